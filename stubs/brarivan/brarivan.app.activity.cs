// Stand-in for the vendor framework, namespace com.biz.brarivan.app.activity: only the members the app calls.
namespace com.biz.brarivan.app.activity
{
  public class Activity {
  }
}
