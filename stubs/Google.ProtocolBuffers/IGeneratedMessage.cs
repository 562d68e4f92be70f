// Part of our own replacement for the Google.ProtocolBuffers runtime (not the original package).
namespace Google.ProtocolBuffers {
  /// <summary>What the runtime needs of a nested message whose class it knows only at run time.</summary>
  internal interface IGeneratedMessage {
    byte[] ToByteArray();

    /// <summary>Parses bytes into a new message of this one's class.</summary>
    object ParseFrom(byte[] data);
  }
}
