// Stand-in for the vendor framework, namespace android.view: only the members the app calls.
namespace android.view
{
  public class ScrollView {
  }
}
