// Part of our own replacement for the Google.ProtocolBuffers runtime (not the original package):
// the wire encoding is Google.Protobuf's.
using System;
using System.Collections;
using System.Linq;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Google.ProtocolBuffers.Collections;

namespace Google.ProtocolBuffers.FieldAccess {
  /// <summary>One field of a message class: its schema, its C# type, its default and its wire form.</summary>
  internal sealed class FieldAccessor {
    private readonly Type type;
    private readonly IGeneratedMessage prototype;

    internal FieldAccessor(int index, FieldDescriptor field, Type type) {
      Index = index;
      Field = field;
      this.type = type;
      if (field.FieldType == FieldType.Message) {
        prototype = (IGeneratedMessage) Activator.CreateInstance(type);
      }
      if (field.IsRepeated) {
        Default = ((IFrozenCopy) NewList()).FrozenCopy();
      } else if (field.FieldType == FieldType.String) {
        Default = "";
      } else if (field.FieldType == FieldType.Bytes) {
        Default = ByteString.Empty;
      } else if (field.FieldType == FieldType.Enum) {
        Default = Enum.ToObject(type, field.EnumType.Values[0].Number);
      } else {
        Default = prototype ?? Activator.CreateInstance(type);
      }
    }

    internal int Index { get; private set; }

    internal FieldDescriptor Field { get; private set; }

    /// <summary>What an unset field reads as: its schema default, an empty message, an empty read-only list.</summary>
    internal object Default { get; private set; }

    /// <summary>A new, changeable list for a repeated field.</summary>
    internal IList NewList() {
      return (IList) Activator.CreateInstance(typeof(PopsicleList<>).MakeGenericType(type));
    }

    /// <summary>Writes one value (one element of a repeated field) with its tag.</summary>
    internal void Write(CodedOutputStream output, object value) {
      var fieldType = Field.FieldType;
      output.WriteTag(Field.FieldNumber, fieldType == FieldType.String || fieldType == FieldType.Bytes || fieldType == FieldType.Message
          ? WireFormat.WireType.LengthDelimited
          : fieldType == FieldType.Double ? WireFormat.WireType.Fixed64 : WireFormat.WireType.Varint);
      switch (fieldType) {
        case FieldType.String: output.WriteString((string) value); break;
        case FieldType.Bytes: output.WriteBytes(Google.Protobuf.ByteString.CopyFrom(((ByteString) value).ToByteArray())); break;
        case FieldType.Message: output.WriteBytes(Google.Protobuf.ByteString.CopyFrom(((IGeneratedMessage) value).ToByteArray())); break;
        case FieldType.Double: output.WriteDouble((double) value); break;
        case FieldType.Int32: output.WriteInt32((int) value); break;
        case FieldType.Int64: output.WriteInt64((long) value); break;
        case FieldType.Bool: output.WriteBool((bool) value); break;
        case FieldType.Enum: output.WriteEnum(Convert.ToInt32(value)); break;
        default: throw new NotSupportedException("Field type " + fieldType + " of " + Field.FullName);
      }
    }

    /// <summary>
    /// Reads one value (one element of a repeated field) whose tag has just been read; a message
    /// read where the field already holds one is merged into it.
    /// </summary>
    internal object Read(CodedInputStream input, object previous = null) {
      switch (Field.FieldType) {
        case FieldType.String: return input.ReadString();
        case FieldType.Bytes: return ByteString.CopyFrom(input.ReadBytes().ToByteArray());
        case FieldType.Message: return prototype.ParseFrom(previous == null ? input.ReadBytes().ToByteArray()
            : ((IGeneratedMessage) previous).ToByteArray().Concat(input.ReadBytes()).ToArray());
        case FieldType.Double: return input.ReadDouble();
        case FieldType.Int32: return input.ReadInt32();
        case FieldType.Int64: return input.ReadInt64();
        case FieldType.Bool: return input.ReadBool();
        case FieldType.Enum: return Enum.ToObject(type, input.ReadEnum());
        default: throw new NotSupportedException("Field type " + Field.FieldType + " of " + Field.FullName);
      }
    }
  }
}
