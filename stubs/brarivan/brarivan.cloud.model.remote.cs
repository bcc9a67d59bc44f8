// Stand-in for the vendor framework, namespace com.biz.brarivan.cloud.model.remote: only the members the app calls.
using com.biz.brarivan.android;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.j2pcl.util;
namespace com.biz.brarivan.cloud.model.remote
{
  /// <summary>Told when the customer numbers (LKD) of the suppliers have been refreshed.</summary>
  public interface LKDObserver {
    void onNotifyLKDChanged();
  }
  /// <summary>Screen-wide display switches shared by all list rows.</summary>
  public class ScreenResources {
    private static volatile bool _brarivanArticlePosValueVisible;
    /// <summary>Whether list rows show the position value of an article.</summary>
    public bool BrarivanArticlePosValueVisible { get { return _brarivanArticlePosValueVisible; } set { _brarivanArticlePosValueVisible = value; } }
  }
  /// <summary>Told when a locally stored list has changed.</summary>
  public interface DataConsumerObserver<T1> {
    void notifyDataSetChanged(J2CList<T1> observedList);
  }
  // Activity markers: the intents of the vendor's login, dashboard and loading screens name these types.
  public class LoginActivity2 {
  }
  public class DashboardActivity {
  }
  public class LoadingActivity {
  }
  /// <summary>
  /// Receives the answer of the report service to an LKD refresh (REPORT_SERVICE_QUERY_LKDS4LIF):
  /// marks the refresh as received in the presentation model and tells the observer.
  /// </summary>
  public class LKDServiceBroadcastReceiver<T1,T2> : global::android.content.BroadcastReceiver, FoodAppServices.IServiceResultReceiver {
    private readonly FoodApp _app;
    private readonly LKDObserver _observer;
    private readonly bool _notifyOnUIThread;
    public LKDServiceBroadcastReceiver(FoodApp app, LKDObserver observer, FoodAppSearchModel<T1,T2> articleListModel, bool notifyOnUIThread) {
      _app = app; _observer = observer; ArticleListModel = articleListModel; _notifyOnUIThread = notifyOnUIThread;
    }
    public FoodAppSearchModel<T1,T2> ArticleListModel { get; private set; }
    public void onServiceResult(global::android.content.Intent result) {
      _app.PresentationModel.setSuccessfulLKDServiceBroadcastReceived(true);
      if (ArticleListModel != null) ArticleListModel.notifyDataHasChanged();
      if (_observer == null) return;
      if (_notifyOnUIThread) _app.invokeLater(new FoodAppServices.NotifyRunnable(_observer.onNotifyLKDChanged));
      else _observer.onNotifyLKDChanged();
    }
  }
}
