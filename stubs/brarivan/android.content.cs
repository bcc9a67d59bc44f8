// Stand-in for the vendor framework, namespace android.content: only the members the app calls.
using System;
using System.Collections.Generic;

namespace android.content
{
  /// <summary>A navigation request: the target page type plus named extras that travel with it.</summary>
  public class Intent {
    private readonly Dictionary<string, object> extras = new Dictionary<string, object>();
    public Intent() { }
    public Intent(Context context, Type cls) { Component = new IntentComponent(cls); }
    public Intent(Intent other) { if (other == null) return; Component = other.Component; lock (other.extras) foreach (var e in other.extras) extras[e.Key] = e.Value; }
    public IntentComponent Component { get; set; }
    public Intent putExtra(string name, object value) { lock (extras) extras[name] = value; return this; }
    public object getExtra(string name) { lock (extras) return extras.TryGetValue(name, out var v) ? v : null; }
    public string getStringExtra(string name) { return getExtra(name) as string; }
    public string[] getStringArrayExtra(string name) { return getExtra(name) as string[]; }
    public object getParcelableExtra(string name) { return getExtra(name); }
    public bool getBooleanExtra(string name, bool defaultValue) { return getExtra(name) is bool b ? b : defaultValue; }
    public int getIntExtra(string name, int defaultValue) { var v = getExtra(name); return IsNumber(v) ? Convert.ToInt32(v) : defaultValue; }
    public long getLongExtra(string name, long defaultValue) { var v = getExtra(name); return IsNumber(v) ? Convert.ToInt64(v) : defaultValue; }
    private static bool IsNumber(object v) { return v is int || v is long || v is short || v is byte || v is double || v is float || v is decimal; }
    public override string ToString() { lock (extras) return "Intent{" + Component + ", " + string.Join(", ", extras.Keys) + "}"; }
  }
  /// <summary>The target of an intent: the page (or activity) class.</summary>
  public class IntentComponent {
    public IntentComponent(Type classType) { ClassType = classType; }
    public Type ClassType { get; }
    public string ClassName { get { return ClassType?.FullName; } }
    public override string ToString() { return ClassName; }
  }
  /// <summary>The application environment; its resources are the app's strings and the screen metrics.</summary>
  public class Context {
    private res.Resources resources;
    public virtual res.Resources Resources { get { return resources ?? (resources = new res.Resources()); } }
  }
  /// <summary>Receives the broadcasts (service results) it was registered for.</summary>
  public class BroadcastReceiver {
  }
}

namespace android.content.res
{
  /// <summary>
  /// The app's resources. Strings come from the registered platform resources
  /// (com.biz.brarivan.android.DefaultResources) or from the string table filled from the app's
  /// values/strings.xml; a name found in neither is returned as is.
  /// </summary>
  public class Resources {
    public static readonly Dictionary<string, string> Strings = new Dictionary<string, string>();
    public virtual string getString(string name) {
      if (name == null) return null;
      var deferred = global::com.biz.brarivan.android.DefaultResources.getDeferredResources();
      string value = null;
      try { value = deferred?.getString(name); } catch (Exception) { value = null; }
      if (value != null) return value;
      lock (Strings) if (Strings.TryGetValue(name, out value)) return value;
      return name;
    }
    /// <summary>Screen size in device-independent units, from the platform, else from the shown main page.</summary>
    public virtual global::android.util.DisplayMetrics DisplayMetrics {
      get {
        var deferred = global::com.biz.brarivan.android.DefaultResources.getDeferredResources();
        if (deferred != null) return deferred.getDisplayMetrics();
        var page = Xamarin.Forms.Application.Current?.MainPage;
        int w = page != null && page.Width > 0 ? (int)page.Width : 0, h = page != null && page.Height > 0 ? (int)page.Height : 0;
        return new global::android.util.DisplayMetrics { widthPixels = w, heightPixels = h, landscape = w > h };
      }
    }
    /// <summary>Width and height the text takes when wrapped at the given width.</summary>
    public virtual double[] GetBoundingRect(double width, double height, string text) {
      var deferred = global::com.biz.brarivan.android.DefaultResources.getDeferredResources();
      if (deferred != null) return deferred.GetBoundingRect(width, height, text, null);
      // Without a platform: a 14-unit font, about 7 units per character and 17 per line.
      const double charWidth = 7, lineHeight = 17;
      int lines = 0; double widest = 0;
      foreach (var line in (text ?? "").Replace("\r\n", "\n").Split('\n')) {
        double w = line.Length * charWidth;
        int n = width <= 0 || double.IsInfinity(width) || width >= double.MaxValue ? 1 : Math.Max(1, (int)Math.Ceiling(w / width));
        lines += n; widest = Math.Max(widest, n > 1 ? width : w);
      }
      return new double[] { widest, Math.Min(height, lines * lineHeight) };
    }
  }
}
