// Stand-in for the vendor framework, namespace android.app: only the members the app calls.
namespace android.app
{
  public class Fragment {
  }
  /// <summary>A screen of the app; finishing it closes what it shows.</summary>
  public class Activity : global::android.content.Context {
    public bool IsFinishing { get; private set; }
    public virtual void finish() { IsFinishing = true; }
  }
}
