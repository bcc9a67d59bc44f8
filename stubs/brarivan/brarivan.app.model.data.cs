// Stand-in for the vendor framework, namespace com.biz.brarivan.app.model.data: only the members the app calls.
namespace com.biz.brarivan.app.model.data
{
  public class Transaction {
  }
}
