// Stand-in for the vendor framework, namespace com.biz.brarivan.webservices: only the members the app calls.
namespace com.biz.brarivan.webservices
{
  /// <summary>How the server can be reached.</summary>
  public enum NetworkStatus { NotReachable, WiFi, WWAN }
  /// <summary>A network state given by its reachability.</summary>
  public class DefaultNetworkInfo : global::android.net.NetworkInfo {
    public DefaultNetworkInfo(NetworkStatus status) { Status = status; }
    public NetworkStatus Status { get; }
    public override bool IsConnected { get { return Status != NetworkStatus.NotReachable; } }
  }
}
