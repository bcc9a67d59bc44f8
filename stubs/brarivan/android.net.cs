// Stand-in for the vendor framework, namespace android.net: only the members the app calls.
namespace android.net
{
  /// <summary>The state of the active network as the platform reports it.</summary>
  public class NetworkInfo {
    public virtual bool IsConnected { get { return false; } }
  }
}
