// Stand-in for the vendor framework, namespace com.biz.brarivan.cloud.helper: only the members the app calls.
namespace com.biz.brarivan.cloud.helper
{
  public interface BrarivanReportObserver {
    void onNotifyReportPeriodEntitiesChanged(global::com.biz.brarivan.cloud.beans.ReportQUERY aquery);
  }
}
