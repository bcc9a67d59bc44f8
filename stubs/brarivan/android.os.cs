// Stand-in for the vendor framework, namespace android.os: only the members the app calls.
using System.Collections.Generic;

namespace android.os
{
  /// <summary>A flattened bean: the values of its public fields and settable properties, by name.</summary>
  public sealed class Parcel {
    internal readonly Dictionary<string, object> values = new Dictionary<string, object>();
  }
}
