// Stand-in for the vendor framework, namespace android.widget: only the members the app calls.
namespace android.widget
{
  public class TextView {
  }
  public class ImageView {
  }
}
