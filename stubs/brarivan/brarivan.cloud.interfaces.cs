// Stand-in for the vendor framework, namespace com.biz.brarivan.cloud.interfaces: only the members the app calls.
namespace com.biz.brarivan.cloud.interfaces
{
  /// <summary>Builds the intent that opens a page of the given type.</summary>
  public interface IPageNavigateParameter {
    global::android.content.Intent getIntent(global::android.content.Context packageContext, System.Type cls);
  }
}
