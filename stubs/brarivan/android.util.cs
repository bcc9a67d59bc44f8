// Stand-in for the vendor framework, namespace android.util: only the members the app calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace android.util
{
  /// <summary>A page the platform page creator builds from an intent.</summary>
  public interface IBrarivanPage {
  }
  /// <summary>Screen size in device-independent units.</summary>
  public class DisplayMetrics {
    public int widthPixels;
    public int heightPixels;
    public bool landscape;
  }
  /// <summary>The platform services the vendor app delegates to (threads, scanner, settings, notifications).</summary>
  public interface IDeferredPlatformHandler {
    string CacheDir { get; }
    string getDBFile(string dbname);
    void startJNLP(global::android.content.Intent intent, string host, string uri, string jnlpname);
    IDeferredPreferences getNamedSettings(string name);
    IDeferredNotification getToastNotification(string atxt, int duration, string param);
    IDeferredNotification getTileNotification();
    Task writeErrorToFile(string appName, string msg);
    IDeferredScanner getScanner();
    void startThreadsNow();
    void executeThread(global::com.biz.brarivan.j2pcl.lang.Runnable runnable);
    void RunOnUIThread(global::com.biz.brarivan.j2pcl.lang.Runnable[] runnables);
  }
  public interface IDeferredScanner {
    bool UseCustomOverlay { set; }
    string TopText { set; }
    string BottomText { set; }
    string CancelButtonText { set; }
    string FlashButtonText { set; }
    void AutoFocus();
    void Torch(bool on);
    global::System.Threading.Tasks.Task<bool> isCameraAccess();
    global::System.Threading.Tasks.Task<IScanResult> ScanWithCaptureEngine();
    void ScanContinuouslyWithCaptureEngine(global::System.Action<IScanResult> scanHandler);
  }
  public interface IScanResult {
    string Text { get; set; }
  }
  /// <summary>The platform's view of the active network.</summary>
  public interface IDeferredConnectivity {
    global::android.net.NetworkInfo ActiveNetworkInfo { get; }
  }
  public interface IDeferredPreferences {
    IDictionary<string, object> Values { get; }
    void commit();
  }
  public interface IDeferredNotification {
    void handleUpdates4Report(string title, string msg, int updcount, int watchedcount, long stmp, bool alert, int alarmmode, string smallimg, string largeimg);
    void ShowToast();
  }
  public interface IDeferredResources {
    string getString(string resid);
    DisplayMetrics getDisplayMetrics();
    double[] GetBoundingRect(double width, double height, string teststring, object font);
  }
  public interface IDeferredProgress {
    void showProgress();
    void hideProgress();
    bool isVisible();
    void showNetworkActivityStatus(bool visible);
  }
  public interface IDeferredAlert {
    void showAlert(string title, string msg);
  }
  /// <summary>Builds the page for an intent and knows the navigation page it is shown in.</summary>
  public interface IDeferredPageCreator {
    IBrarivanPage create(Type page, global::android.content.Intent intent);
    object getCurrentViewController();
    object getRootViewController();
    void setNavigationPageViewController(object ctrl, object view);
  }
  public interface IDeferredPlatformHandlerFactory {
    IDeferredPlatformHandler instance(global::android.content.Context ctx);
  }
  /// <summary>Error log: written to standard error.</summary>
  public static class Log {
    public static void e(string tag, string msg, Exception ex) { Console.Error.WriteLine("E/" + tag + ": " + msg + (ex != null ? Environment.NewLine + ex : "")); }
    public static void e(string tag, string msg) { e(tag, msg, null); }
  }
  /// <summary>
  /// Used when the platform supplies no handler: work runs on the thread pool, GUI runnables on
  /// the Forms UI thread, settings in JSON files under the app's data folder.
  /// </summary>
  internal sealed class LocalPlatformHandler : IDeferredPlatformHandler {
    private readonly Action<global::com.biz.brarivan.j2pcl.lang.Runnable> run;
    private readonly Action<Exception> onError;
    private readonly Action<Action> postToUIThread;
    private readonly string dataDir;
    public LocalPlatformHandler(Action<global::com.biz.brarivan.j2pcl.lang.Runnable> run, Action<Exception> onError, Action<Action> postToUIThread, string dataDir) {
      this.run = run; this.onError = onError; this.postToUIThread = postToUIThread; this.dataDir = dataDir;
    }
    public string CacheDir { get { string d = Path.Combine(Path.GetTempPath(), "com.biz.brarivan", "cache"); Directory.CreateDirectory(d); return d; } }
    public string getDBFile(string dbname) { Directory.CreateDirectory(dataDir); return Path.Combine(dataDir, dbname); }
    public void startJNLP(global::android.content.Intent intent, string host, string uri, string jnlpname) { onError(new NotSupportedException("starting " + jnlpname + " needs a platform")); }
    public IDeferredPreferences getNamedSettings(string name) { return new NamedSettings(Path.Combine(dataDir, name + ".settings.json")); }
    public IDeferredNotification getToastNotification(string atxt, int duration, string param) { return new ConsoleNotification(atxt); }
    public IDeferredNotification getTileNotification() { return new ConsoleNotification(null); }
    public Task writeErrorToFile(string appName, string msg) { return File.AppendAllTextAsync(Path.Combine(CacheDir, (appName ?? "app") + ".errors.log"), DateTime.Now.ToString("s") + " " + msg + Environment.NewLine); }
    /// <summary>No scanner without a camera platform.</summary>
    public IDeferredScanner getScanner() { return null; }
    /// <summary>Nothing is parked here: work starts as soon as it is submitted.</summary>
    public void startThreadsNow() { }
    public void executeThread(global::com.biz.brarivan.j2pcl.lang.Runnable runnable) { Task.Run(() => run(runnable)); }
    public void RunOnUIThread(global::com.biz.brarivan.j2pcl.lang.Runnable[] runnables) { postToUIThread(() => { foreach (var r in runnables) run(r); }); }

    private sealed class NamedSettings : IDeferredPreferences {
      private readonly string file;
      public NamedSettings(string file) {
        this.file = file;
        if (File.Exists(file)) foreach (var e in JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))) Values[e.Key] = e.Value;
      }
      public IDictionary<string, object> Values { get; } = new Dictionary<string, object>();
      public void commit() {
        var copy = new Dictionary<string, string>();
        foreach (var e in Values) copy[e.Key] = e.Value?.ToString();
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, JsonSerializer.Serialize(copy));
      }
    }
    private sealed class ConsoleNotification : IDeferredNotification {
      private readonly string text;
      public ConsoleNotification(string text) { this.text = text; }
      public void handleUpdates4Report(string title, string msg, int updcount, int watchedcount, long stmp, bool alert, int alarmmode, string smallimg, string largeimg) {
        Console.WriteLine("[notification] " + title + ": " + msg + " (" + updcount + " updated, " + watchedcount + " watched)");
      }
      public void ShowToast() { if (text != null) Console.WriteLine("[toast] " + text); }
    }
  }
}
