// Stand-in for the vendor framework, namespace com.biz.brarivan.toolkit.pcl2.control: only the members the app calls.
using System;

namespace com.biz.brarivan.toolkit.pcl2.control
{
  /// <summary>
  /// The food app as a platform creates it: onCreate makes it the running app
  /// (DefaultXamarinActivity.STATIC_FOODAPP_INSTANCE0); the platform supplies its handler, SQLite
  /// platform, distribution channel and process/thread ids. The handler (DeferredPlatformHandlerOverride)
  /// is read once and kept by BrarivanApp.DeferredPlatformHandler, which executeThread and invokeLater use.
  /// </summary>
  public class DefaultFoodApp : global::com.biz.brarivan.android.FoodApp {
    public DefaultFoodApp(string name, bool isMainProcess) : base(name) { }
    public virtual void onCreate() { global::com.biz.brarivan.android.DefaultXamarinActivity.STATIC_FOODAPP_INSTANCE0 = this; }
    public virtual object getSQLiteIPlatform() { return null; }
    public virtual FoodAppDistributionChannel getMSDistributionChannel() { return FoodAppDistributionChannel.Development; }
    public virtual int getCurrentProcessID() { return Environment.ProcessId; }
    public virtual int getCurrentThreadID() { return Environment.CurrentManagedThreadId; }
  }
  /// <summary>How the app was distributed.</summary>
  public enum FoodAppDistributionChannel { AppStore, Enterprise, Development }
}
