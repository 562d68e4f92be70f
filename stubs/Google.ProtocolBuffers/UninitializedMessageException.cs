// Part of our own replacement for the Google.ProtocolBuffers runtime (not the original package).
using System;
using System.Collections.Generic;

namespace Google.ProtocolBuffers {
  /// <summary>Thrown when a message is built, or parsed, with required fields unset.</summary>
  public sealed class UninitializedMessageException : Exception {
    internal UninitializedMessageException(IEnumerable<string> missingFields)
        : base("Message missing required fields: " + string.Join(", ", missingFields)) {
    }
  }
}
