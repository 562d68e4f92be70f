// Part of our own replacement for the Google.ProtocolBuffers runtime (not the original package):
// the wire decoding is Google.Protobuf's.
using System.Collections;
using System.Linq;
using System.Runtime.CompilerServices;
using Google.Protobuf;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers.FieldAccess;

namespace Google.ProtocolBuffers {
  /// <summary>The base of every message's builder: changeable field values that Build() turns into a message.</summary>
  public abstract class GeneratedBuilder<TMessage, TBuilder>
      where TMessage : GeneratedMessage<TMessage, TBuilder>, new()
      where TBuilder : GeneratedBuilder<TMessage, TBuilder>, new() {
    private static readonly FieldAccessorTable<TMessage, TBuilder> table = new TMessage().InternalFieldAccessors;

    private readonly object[] values = new object[table.Fields.Length];

    /// <summary>
    /// The value of the field bound to the calling property, or its default where unset; a
    /// repeated field's list is made on first use, so that it can be added to.
    /// </summary>
    protected T Get<T>([CallerMemberName] string name = null) {
      var field = table[name];
      if (field.Field.IsRepeated && values[field.Index] == null) {
        values[field.Index] = field.NewList();
      }
      return (T) (values[field.Index] ?? field.Default);
    }

    protected void Set(object value, [CallerMemberName] string name = null) {
      values[table[name].Index] = value;
    }

    /// <summary>
    /// A message with the values set so far, its lists read-only copies; throws
    /// UninitializedMessageException where a required field is unset.
    /// </summary>
    public TMessage Build() {
      var missing = table.Fields.Where(field => field.Field.IsRequired && values[field.Index] == null)
          .Select(field => field.Field.Name).ToList();
      if (missing.Count > 0) {
        throw new UninitializedMessageException(missing);
      }
      var message = new TMessage();
      message.Values = values.Select(value => value is IFrozenCopy ? ((IFrozenCopy) value).FrozenCopy() : value).ToArray();
      return message;
    }

    /// <summary>Reads fields from the wire into this builder, skipping field numbers the schema doesn't know.</summary>
    internal void MergeFrom(byte[] data) {
      var input = new CodedInputStream(data);
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        var field = table.Find(WireFormat.GetTagFieldNumber(tag));
        if (field == null) {
          input.SkipLastField();
        } else if (field.Field.IsRepeated) {
          ((IList) (values[field.Index] ?? (values[field.Index] = field.NewList()))).Add(field.Read(input));
        } else {
          values[field.Index] = field.Read(input, values[field.Index]);
        }
      }
    }
  }
}
