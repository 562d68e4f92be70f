// Part of our own replacement for the Google.ProtocolBuffers runtime (not the original package).
using System;
using System.Collections.Generic;
using Google.ProtocolBuffers.Descriptors;

namespace Google.ProtocolBuffers.FieldAccess {
  /// <summary>
  /// Binds each field of a message type to the property of the same position in propertyNames
  /// (a repeated field: the name plus "List") on the message class and on its builder. The
  /// messages read and write their fields through it.
  /// </summary>
  public sealed class FieldAccessorTable<TMessage, TBuilder> {
    private readonly Dictionary<string, FieldAccessor> byName = new Dictionary<string, FieldAccessor>();
    private readonly Dictionary<int, FieldAccessor> byNumber = new Dictionary<int, FieldAccessor>();

    public FieldAccessorTable(MessageDescriptor descriptor, string[] propertyNames) {
      Descriptor = descriptor;
      Fields = new FieldAccessor[descriptor.Fields.Count];
      for (int i = 0; i < Fields.Length; i++) {
        var field = descriptor.Fields[i];
        string name = propertyNames[i] + (field.IsRepeated ? "List" : "");
        var property = typeof(TMessage).GetProperty(name);
        if (property == null || typeof(TBuilder).GetProperty(name) == null) {
          throw new ArgumentException(typeof(TMessage).Name + " or its builder has no property " + name, "propertyNames");
        }
        var type = field.IsRepeated ? property.PropertyType.GetGenericArguments()[0] : property.PropertyType;
        Fields[i] = byName[name] = byNumber[field.FieldNumber] = new FieldAccessor(i, field, type);
      }
    }

    internal MessageDescriptor Descriptor { get; private set; }

    /// <summary>The fields in declaration order.</summary>
    internal FieldAccessor[] Fields { get; private set; }

    internal FieldAccessor this[string propertyName] {
      get { return byName[propertyName]; }
    }

    /// <summary>The field with this number, or null where the schema has none.</summary>
    internal FieldAccessor Find(int fieldNumber) {
      FieldAccessor field;
      byNumber.TryGetValue(fieldNumber, out field);
      return field;
    }
  }
}
