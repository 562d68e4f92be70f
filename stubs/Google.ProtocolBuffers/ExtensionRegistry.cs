// Part of our own replacement for the Google.ProtocolBuffers runtime (not the original package).
namespace Google.ProtocolBuffers {
  /// <summary>The registry a schema registers its extensions in; neither schema declares any.</summary>
  public sealed class ExtensionRegistry {
  }
}
