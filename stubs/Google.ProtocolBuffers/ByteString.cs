// Part of our own replacement for the Google.ProtocolBuffers runtime (not the original package).
using System.Text;

namespace Google.ProtocolBuffers {
  /// <summary>An immutable string of bytes, the value of a bytes field.</summary>
  public sealed class ByteString {
    public static readonly ByteString Empty = new ByteString(new byte[0]);

    private readonly byte[] bytes;

    private ByteString(byte[] bytes) {
      this.bytes = bytes;
    }

    public static ByteString CopyFrom(byte[] bytes) {
      return new ByteString((byte[]) bytes.Clone());
    }

    public static ByteString CopyFromUtf8(string text) {
      return new ByteString(Encoding.UTF8.GetBytes(text));
    }

    public int Length {
      get { return bytes.Length; }
    }

    public byte[] ToByteArray() {
      return (byte[]) bytes.Clone();
    }

    public string ToStringUtf8() {
      return Encoding.UTF8.GetString(bytes);
    }
  }
}
