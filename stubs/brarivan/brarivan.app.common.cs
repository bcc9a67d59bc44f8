// Stand-in for the vendor framework, namespace com.biz.brarivan.app.common: only the members the app calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace com.biz.brarivan.app.common
{
  /// <summary>
  /// The application object: presentation model, preferences (persisted to a file under the
  /// user's local data folder), worker and UI-thread dispatch, error handling and the intent to
  /// open at the next start.
  /// </summary>
  public abstract class BrarivanApp<T1> : global::android.content.Context where T1 : class {
    private readonly object prefLock = new object();
    private Dictionary<string, string> prefs;
    private T1 presentationModel;
    private global::android.util.IDeferredPlatformHandler platformHandler;
    private global::android.content.Intent nextIntent4Start;

    public BrarivanApp() : this("BrarivanApp") { }
    public BrarivanApp(string name) {
      AppName = name;
      string safe = string.Concat((name ?? "app").Split(Path.GetInvalidFileNameChars())).Trim(':', ' ');
      PreferencesFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create),
        "com.biz.brarivan", (safe.Length == 0 ? "app" : safe) + ".prefs.json");
    }
    public string AppName { get; }
    /// <summary>The file the preferences are kept in; set it before the first preference access to use another file.</summary>
    public string PreferencesFile { get; set; }

    /// <summary>Created on first use by createPresentationModel, unless one was set before.</summary>
    public T1 PresentationModel {
      get { if (presentationModel == null) presentationModel = createPresentationModel(); return presentationModel; }
      set { presentationModel = value; }
    }
    protected abstract T1 createPresentationModel();

    // ---- preferences ----
    private Dictionary<string, string> Prefs {
      get {
        if (prefs != null) return prefs;
        prefs = new Dictionary<string, string>();
        try { if (File.Exists(PreferencesFile)) prefs = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(PreferencesFile)) ?? prefs; }
        catch (Exception e) { handleException(e); }
        return prefs;
      }
    }
    private void savePrefs() {
      try {
        Directory.CreateDirectory(Path.GetDirectoryName(PreferencesFile));
        string tmp = PreferencesFile + ".tmp";
        File.WriteAllText(tmp, JsonSerializer.Serialize(prefs, new JsonSerializerOptions { WriteIndented = true }));
        File.Move(tmp, PreferencesFile, true);
      } catch (Exception e) { handleException(e); }
    }
    /// <summary>The stored value, or null when the key was never stored.</summary>
    public string getPreference(string key) { lock (prefLock) return Prefs.TryGetValue(key, out var v) ? v : null; }
    /// <summary>The stored value as a number, or the default when absent or not a number.</summary>
    public int getPreference(string key, int defaultValue) { return int.TryParse(getPreference(key), out int v) ? v : defaultValue; }
    public long getPreference(string key, long defaultValue) { return long.TryParse(getPreference(key), out long v) ? v : defaultValue; }
    public void putPreference(string key, string value) {
      if (value == null) { removePreference(key); return; }
      lock (prefLock) { Prefs[key] = value; savePrefs(); }
    }
    public void putPreference(string key, int value) { putPreference(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
    public void putPreference(string key, long value) { putPreference(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
    public void removePreference(string key) { lock (prefLock) { if (Prefs.Remove(key)) savePrefs(); } }

    // ---- threads ----
    /// <summary>
    /// The platform's handler (worker pool, UI queue, scanner): DeferredPlatformHandlerOverride is read
    /// once and its result kept, so the app has one handler (its parked work and scanner live there).
    /// </summary>
    public global::android.util.IDeferredPlatformHandler DeferredPlatformHandler {
      get {
        lock (prefLock) {
          return platformHandler ?? (platformHandler = DeferredPlatformHandlerOverride ?? new global::android.util.LocalPlatformHandler(
            runRunnable, handleException, postToUIThread, Path.GetDirectoryName(PreferencesFile)));
        }
      }
    }
    /// <summary>The platform supplies its handler here; without one, work runs on the thread pool and the Forms UI thread.</summary>
    protected virtual global::android.util.IDeferredPlatformHandler DeferredPlatformHandlerOverride { get { return null; } }

    /// <summary>Runs the runnable on a worker thread.</summary>
    public void executeThread(global::com.biz.brarivan.j2pcl.lang.Runnable runnable) {
      if (runnable == null) return;
      try { DeferredPlatformHandler.executeThread(runnable); } catch (Exception e) { handleException(e); }
    }
    /// <summary>Posts the runnable to the UI thread.</summary>
    public void invokeLater(global::com.biz.brarivan.j2pcl.lang.Runnable runnable) {
      if (runnable == null) return;
      try { DeferredPlatformHandler.RunOnUIThread(new[] { runnable }); } catch (Exception e) { handleException(e); }
    }
    /// <summary>Runs the runnable here and reports what it throws.</summary>
    public void runRunnable(global::com.biz.brarivan.j2pcl.lang.Runnable runnable) {
      try { runnable?.run(); } catch (Exception e) { handleException(e); }
    }
    /// <summary>Runs the action on the Forms UI thread, inline when no UI thread exists.</summary>
    public static void postToUIThread(Action action) {
      Xamarin.Forms.Internals.IPlatformServices services = null;
      try { services = Xamarin.Forms.Device.PlatformServices; } catch (InvalidOperationException) { } // Forms not initialised: no UI thread
      if (services == null) action(); else Xamarin.Forms.Device.BeginInvokeOnMainThread(action);
    }

    // ---- errors ----
    public Exception LastException { get; private set; }
    /// <summary>Logs the exception (error log on standard error) and keeps it as LastException.</summary>
    public virtual void handleException(Exception e) {
      if (e == null) return;
      LastException = e;
      global::android.util.Log.e(AppName ?? "BrarivanApp", e.Message, e);
    }

    // ---- next intent ----
    /// <summary>Remembers the intent to open after the next login/start (null forgets it); with startNow it is started at once.</summary>
    public virtual void setNextIntent4Start(global::android.content.Context context, global::android.content.Intent intent, bool startNow) {
      lock (prefLock) nextIntent4Start = intent;
      if (startNow && intent != null) startIntent(intent);
    }
    /// <summary>Returns the remembered intent and forgets it.</summary>
    public global::android.content.Intent takeNextIntent4Start() { lock (prefLock) { var i = nextIntent4Start; nextIntent4Start = null; return i; } }
    /// <summary>Starts an intent through the current activity.</summary>
    protected abstract void startIntent(global::android.content.Intent intent);

  }
  /// <summary>Preference values that log each add, replace and remove, so a commit writes only what changed.</summary>
  public class PrefDictionary : IDictionary<string, object> {
    public enum CollectionChange { ItemAdd, ItemReplace, ItemRemove }
    public sealed class PrefDictionaryChangedEventArgs : EventArgs {
      public PrefDictionaryChangedEventArgs(CollectionChange change, string key) { CollectionChange = change; Key = key; }
      public CollectionChange CollectionChange { get; }
      public string Key { get; }
    }
    private readonly Dictionary<string, object> values = new Dictionary<string, object>();
    private readonly global::com.biz.brarivan.j2pcl.util.J2CVector<PrefDictionaryChangedEventArgs> changeLog = new global::com.biz.brarivan.j2pcl.util.J2CVector<PrefDictionaryChangedEventArgs>();
    public PrefDictionary() { }
    /// <summary>Starts with the stored values; they are not logged as changes.</summary>
    public PrefDictionary(IEnumerable<KeyValuePair<string, object>> stored) { if (stored != null) foreach (var e in stored) values[e.Key] = e.Value; }
    /// <summary>The changes since the last commit cleared the log.</summary>
    public global::com.biz.brarivan.j2pcl.util.J2CVector<PrefDictionaryChangedEventArgs> getChangeLog() { return changeLog; }
    public object this[string key] {
      get { return values[key]; }
      set { bool had = values.ContainsKey(key); values[key] = value; changeLog.Add(new PrefDictionaryChangedEventArgs(had ? CollectionChange.ItemReplace : CollectionChange.ItemAdd, key)); }
    }
    public void Add(string key, object value) { values.Add(key, value); changeLog.Add(new PrefDictionaryChangedEventArgs(CollectionChange.ItemAdd, key)); }
    public bool Remove(string key) { if (!values.Remove(key)) return false; changeLog.Add(new PrefDictionaryChangedEventArgs(CollectionChange.ItemRemove, key)); return true; }
    public void Clear() { foreach (var k in new List<string>(values.Keys)) Remove(k); }
    public bool ContainsKey(string key) { return values.ContainsKey(key); }
    public bool TryGetValue(string key, out object value) { return values.TryGetValue(key, out value); }
    public ICollection<string> Keys { get { return values.Keys; } }
    public ICollection<object> Values { get { return values.Values; } }
    public int Count { get { return values.Count; } }
    public bool IsReadOnly { get { return false; } }
    public void Add(KeyValuePair<string, object> item) { Add(item.Key, item.Value); }
    public bool Contains(KeyValuePair<string, object> item) { return ((ICollection<KeyValuePair<string, object>>)values).Contains(item); }
    public void CopyTo(KeyValuePair<string, object>[] array, int index) { ((ICollection<KeyValuePair<string, object>>)values).CopyTo(array, index); }
    public bool Remove(KeyValuePair<string, object> item) { return Contains(item) && Remove(item.Key); }
    public IEnumerator<KeyValuePair<string, object>> GetEnumerator() { return values.GetEnumerator(); }
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return values.GetEnumerator(); }
  }
  // BrarivanArticleDetail4EKS is an app-compiled BrarivanArticleDetail (calletia/src/shared/BrarivanArticleDetail4EKS.cs).
}
