// Part of our own replacement for the Google.ProtocolBuffers runtime (not the original package):
// the schema is parsed by Google.Protobuf.Reflection.
using System.Collections.Generic;
using gpr = Google.Protobuf.Reflection;

namespace Google.ProtocolBuffers.Descriptors {
  /// <summary>A message type of a schema file.</summary>
  public sealed class MessageDescriptor {
    internal MessageDescriptor(gpr.MessageDescriptor proto) {
      Name = proto.Name;
      Fields = proto.Fields.InDeclarationOrder();
    }

    public string Name { get; private set; }

    /// <summary>The message's fields, in declaration order.</summary>
    public IList<gpr.FieldDescriptor> Fields { get; private set; }
  }
}
