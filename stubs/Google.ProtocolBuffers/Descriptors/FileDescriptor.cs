// Part of our own replacement for the Google.ProtocolBuffers runtime (not the original package):
// the schema is parsed by Google.Protobuf.Reflection.
using System.Collections.Generic;
using System.Linq;
using gpr = Google.Protobuf.Reflection;

namespace Google.ProtocolBuffers.Descriptors {
  /// <summary>A schema file, built from its serialized descriptor.</summary>
  public sealed class FileDescriptor {
    public delegate ExtensionRegistry InternalDescriptorAssigner(FileDescriptor descriptor);

    private readonly gpr.FileDescriptor proto;

    private FileDescriptor(gpr.FileDescriptor proto) {
      this.proto = proto;
      MessageTypes = proto.MessageTypes.Select(type => new MessageDescriptor(type)).ToList().AsReadOnly();
    }

    public string Name {
      get { return proto.Name; }
    }

    /// <summary>The file's top-level messages, in declaration order.</summary>
    public IList<MessageDescriptor> MessageTypes { get; private set; }

    /// <summary>
    /// Parses the serialized descriptor (its imports given in import order) and hands the result
    /// to the schema class's assigner, which binds the message classes to it.
    /// </summary>
    public static void InternalBuildGeneratedFileFrom(byte[] descriptorData, FileDescriptor[] dependencies,
        InternalDescriptorAssigner assigner) {
      var files = dependencies.Select(dependency => dependency.proto.SerializedData)
          .Concat(new[] { Google.Protobuf.ByteString.CopyFrom(descriptorData) });
      assigner(new FileDescriptor(gpr.FileDescriptor.BuildFromByteStrings(files).Last()));
    }
  }
}
