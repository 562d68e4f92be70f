// Part of our own replacement for the Google.ProtocolBuffers runtime (not the original package).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Google.ProtocolBuffers.Collections {
  /// <summary>
  /// The list of a repeated field: changeable in a builder, read-only in a built message, where
  /// every change throws NotSupportedException.
  /// </summary>
  public sealed class PopsicleList<T> : Collection<T>, IFrozenCopy {
    public PopsicleList() {
    }

    private PopsicleList(IList<T> items) : base(items) {
    }

    object IFrozenCopy.FrozenCopy() {
      return new PopsicleList<T>(new List<T>(this).AsReadOnly());
    }
  }

  /// <summary>Lets a builder freeze a copy of a list whose element type it knows only at run time.</summary>
  internal interface IFrozenCopy {
    object FrozenCopy();
  }
}
