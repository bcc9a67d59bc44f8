// Stand-in for the vendor framework, namespace com.biz.brarivan.cloud.system: only the members the app calls.
using System.Collections.Concurrent;

namespace com.biz.brarivan.cloud.system
{
  /// <summary>Java-style system properties (os.name, java.version, ...) that the platform fills at start.</summary>
  public static class SystemX {
    private static readonly ConcurrentDictionary<string, string> properties = new ConcurrentDictionary<string, string>();
    public static void setProperty(string key, string value) { if (value == null) properties.TryRemove(key, out _); else properties[key] = value; }
  }
  /// <summary>The installed package's identifier and version, as the platform reports them.</summary>
  public static class DefaultPackageManager {
    private static string bundleIdentifier;
    private static System.Version bundleVersion;
    public static void setBundleIdentifier(string identifier) { bundleIdentifier = identifier; }
    public static void setBundleVersion(System.Version version) { bundleVersion = version; }
  }
  /// <summary>The platform's connectivity source; the app asks it whether a network is up.</summary>
  public static class DefaultConnectivityManager {
    private static global::android.util.IDeferredConnectivity connectivity;
    public static void setDeferredConnectivity(global::android.util.IDeferredConnectivity deferredConnectivity) { connectivity = deferredConnectivity; }
    public static global::android.util.IDeferredConnectivity getDeferredConnectivity() { return connectivity; }
  }
}
