// Part of our own replacement for the Google.ProtocolBuffers runtime (not the original package):
// the wire encoding is Google.Protobuf's.
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;
using Google.Protobuf;
using Google.ProtocolBuffers.Descriptors;
using Google.ProtocolBuffers.FieldAccess;

namespace Google.ProtocolBuffers {
  /// <summary>
  /// The base of every message class: an immutable set of field values, read through the
  /// class's accessor table and written to the protobuf wire format.
  /// </summary>
  public abstract class GeneratedMessage<TMessage, TBuilder> : IGeneratedMessage
      where TMessage : GeneratedMessage<TMessage, TBuilder>, new()
      where TBuilder : GeneratedBuilder<TMessage, TBuilder>, new() {
    /// <summary>The set fields' values by field index, null for an unset one; null for a message with none set.</summary>
    internal object[] Values;

    protected internal abstract FieldAccessorTable<TMessage, TBuilder> InternalFieldAccessors { get; }

    public MessageDescriptor DescriptorForType {
      get { return InternalFieldAccessors.Descriptor; }
    }

    /// <summary>The value of the field bound to the calling property, or its default where unset.</summary>
    protected T Get<T>([CallerMemberName] string name = null) {
      var field = InternalFieldAccessors[name];
      return (T) ((Values == null ? null : Values[field.Index]) ?? field.Default);
    }

    /// <summary>Writes the set fields in declaration order.</summary>
    public byte[] ToByteArray() {
      var stream = new MemoryStream();
      var output = new CodedOutputStream(stream);
      foreach (var field in InternalFieldAccessors.Fields) {
        object value = Values == null ? null : Values[field.Index];
        if (value == null) {
          continue;
        }
        if (field.Field.IsRepeated) {
          foreach (object item in (IList) value) {
            field.Write(output, item);
          }
        } else {
          field.Write(output, value);
        }
      }
      output.Flush();
      return stream.ToArray();
    }

    public ByteString ToByteString() {
      return ByteString.CopyFrom(ToByteArray());
    }

    /// <summary>Parses a whole message; throws UninitializedMessageException where a required field is missing.</summary>
    public static TMessage ParseFrom(byte[] data) {
      var builder = new TBuilder();
      builder.MergeFrom(data);
      return builder.Build();
    }

    public static TMessage ParseFrom(ByteString data) {
      return ParseFrom(data.ToByteArray());
    }

    object IGeneratedMessage.ParseFrom(byte[] data) {
      return ParseFrom(data);
    }
  }
}
