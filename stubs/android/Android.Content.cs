// Stand-in for the Android API (Mono.Android): Android.Content, Android.Content.PM and Android.Content.Res.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.Content.PM;
using Android.Content.Res;

namespace Android.Content
{
    /// <summary>
    /// The app's context. All contexts share one package: its resources, package manager, data folder
    /// (<see cref="DataRoot"/>, by default a folder under the user's local application data) and system services.
    /// </summary>
    public class Context : Java.Lang.Object
    {
        public const string VibratorService = "vibrator";
        public const string ConnectivityService = "connectivity";
        public const string NotificationService = "notification";

        /// <summary>The application package name (set by the host before start if needed).</summary>
        public static string AppPackageName = "calletia.Droid";

        /// <summary>Where preferences and the cache live; defaults to LocalApplicationData/calletia.android/PACKAGE.</summary>
        public static string DataRoot;

        static readonly Dictionary<string, Java.Lang.Object> _services = new Dictionary<string, Java.Lang.Object>();
        static readonly Dictionary<string, SharedPreferences> _prefs = new Dictionary<string, SharedPreferences>();

        public Context() { }

        internal static string DataFolder
        {
            get
            {
                if (string.IsNullOrEmpty(DataRoot))
                    DataRoot = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "calletia.android", AppPackageName);
                return DataRoot;
            }
        }

        public virtual Resources Resources => Resources.Default;
        public virtual string PackageName => AppPackageName;
        public virtual PackageManager PackageManager => PackageManager.Default;
        public virtual ApplicationInfo ApplicationInfo => ApplicationInfo.Default;
        public virtual Java.IO.File CacheDir => new Java.IO.File(Path.Combine(DataFolder, "cache"));
        public virtual Context ApplicationContext => Android.App.Application.Context;

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            lock (_services)
            {
                if (_services.TryGetValue(name, out var s)) return s;
                switch (name)
                {
                    case VibratorService: s = new Android.OS.Vibrator(); break;
                    case ConnectivityService: s = new Android.Net.ConnectivityManager(); break;
                    case NotificationService: s = new Android.App.NotificationManager(); break;
                    default: return null;
                }
                _services[name] = s;
                return s;
            }
        }

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            lock (_prefs)
            {
                if (!_prefs.TryGetValue(name, out var p))
                {
                    p = new SharedPreferences(Path.Combine(DataFolder, "shared_prefs", name + ".json"));
                    _prefs[name] = p;
                }
                return p;
            }
        }

        public string GetString(int resId) => Resources.GetString(resId);

        /// <summary>Creates, starts and resumes the activity named by the intent (see <see cref="Android.App.Activity.Start"/>).</summary>
        public virtual void StartActivity(Intent intent) => Android.App.Activity.Start(this, intent);
        public void StartActivity(Type activityType) => StartActivity(new Intent(this, activityType));
    }

    [Flags]
    public enum ActivityFlags
    {
        NoHistory = 0x40000000,
        SingleTop = 0x20000000,
        NewTask = 0x10000000,
        ClearTop = 0x04000000,
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";

        readonly Dictionary<string, object> _extras = new Dictionary<string, object>();

        public Intent() { }
        public Intent(string action) { Action = action; }
        /// <summary>
        /// The context is ignored and only the type is kept, while Android builds the component
        /// name from the context's package and the class.
        /// </summary>
        public Intent(Context packageContext, Type type) { ComponentType = type; }

        public string Action { get; set; }
        public Type ComponentType { get; set; }
        public ActivityFlags Flags { get; set; }
        public string DataString { get; set; }

        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent PutExtra(string name, int value) { _extras[name] = value; return this; }
        public Intent PutExtra(string name, long value) { _extras[name] = value; return this; }
        public Intent PutExtra(string name, bool value) { _extras[name] = value; return this; }
        public Intent PutExtra(string name, string value) { _extras[name] = value; return this; }
    }

    public enum FileCreationMode
    {
        Private = 0,
        Append = 32768,
    }

    public interface ISharedPreferences
    {
        ISharedPreferencesEditor Edit();
        bool Contains(string key);
        IDictionary<string, object> All { get; }
        string GetString(string key, string defValue);
        long GetLong(string key, long defValue);
        bool GetBoolean(string key, bool defValue);
        int GetInt(string key, int defValue);
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor Remove(string key);
        ISharedPreferencesEditor Clear();
        void Apply();
        bool Commit();
    }

    /// <summary>Values in memory, written through to one JSON file per preferences name.</summary>
    sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        readonly string _file;
        readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public SharedPreferences(string file)
        {
            _file = file;
            try
            {
                if (File.Exists(file))
                {
                    var stored = JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(file));
                    foreach (var kv in stored)
                    {
                        string type = kv.Value[0], v = kv.Value[1];
                        switch (type)
                        {
                            case "string": _values[kv.Key] = v; break;
                            case "long": _values[kv.Key] = long.Parse(v, System.Globalization.CultureInfo.InvariantCulture); break;
                            case "int": _values[kv.Key] = int.Parse(v, System.Globalization.CultureInfo.InvariantCulture); break;
                            case "bool": _values[kv.Key] = v == "true"; break;
                        }
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is JsonException || e is FormatException)
            {
                // An unreadable file counts as empty preferences, as on Android.
            }
        }

        public ISharedPreferencesEditor Edit() => new Editor(this);
        public bool Contains(string key) { lock (_values) return _values.ContainsKey(key); }
        public IDictionary<string, object> All { get { lock (_values) return new Dictionary<string, object>(_values); } }
        /// <summary>
        /// A key that holds a value of another type gives the default here, whereas Android throws
        /// ClassCastException.
        /// </summary>
        T Get<T>(string key, T def) { lock (_values) return _values.TryGetValue(key, out var v) && v is T t ? t : def; }
        public string GetString(string key, string defValue) => Get(key, defValue);
        public long GetLong(string key, long defValue) => Get(key, defValue);
        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
        public int GetInt(string key, int defValue) => Get(key, defValue);

        void Write(bool clear, List<(string key, object value, bool remove)> changes)
        {
            Dictionary<string, string[]> snapshot;
            lock (_values)
            {
                if (clear) _values.Clear();
                foreach (var c in changes)
                {
                    if (c.remove) _values.Remove(c.key);
                    else _values[c.key] = c.value;
                }
                snapshot = _values.ToDictionary(kv => kv.Key, kv => new[]
                {
                    kv.Value is string ? "string" : kv.Value is long ? "long" : kv.Value is int ? "int" : "bool",
                    kv.Value is bool b ? (b ? "true" : "false") : Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture),
                });
                Directory.CreateDirectory(Path.GetDirectoryName(_file));
                File.WriteAllText(_file, JsonSerializer.Serialize(snapshot));
            }
        }

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences _owner;
            readonly List<(string, object, bool)> _changes = new List<(string, object, bool)>();
            bool _clear;
            public Editor(SharedPreferences owner) { _owner = owner; }
            ISharedPreferencesEditor Put(string key, object value) { _changes.Add((key, value, false)); return this; }
            public ISharedPreferencesEditor PutString(string key, string value) => value == null ? Remove(key) : Put(key, value);
            public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);
            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
            public ISharedPreferencesEditor Remove(string key) { _changes.Add((key, null, true)); return this; }
            public ISharedPreferencesEditor Clear() { _clear = true; return this; }
            /// <summary>
            /// Writes the file at once on the calling thread, while Android's apply updates memory
            /// at once and writes to disk in the background.
            /// </summary>
            public void Apply() => Commit();
            public bool Commit()
            {
                // A failed write throws an IOException out of this call instead of making Commit
                // return false as on Android. By then the in-memory values have already changed,
                // and the editor keeps its pending changes because the lines below are not
                // reached.
                _owner.Write(_clear, _changes);
                _changes.Clear();
                _clear = false;
                return true;
            }
        }
    }

    public interface IDialogInterface
    {
        void Dismiss();
        void Cancel();
    }

    public interface IDialogInterfaceOnClickListener
    {
        void OnClick(IDialogInterface dialog, int which);
    }

    public interface IDialogInterfaceOnDismissListener
    {
        void OnDismiss(IDialogInterface dialog);
    }

    public interface IDialogInterfaceOnCancelListener
    {
        void OnCancel(IDialogInterface dialog);
    }

    public enum DialogButtonType
    {
        Positive = -1,
        Negative = -2,
        Neutral = -3,
    }

    public sealed class ClipData : Java.Lang.Object
    {
        ClipData(string label, string text) { Label = label; Text = text; }
        public string Label { get; }
        public string Text { get; }
        public static ClipData NewPlainText(string label, string text) => new ClipData(label, text);
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        KeyboardHidden = 0x20,
        Orientation = 0x80,
        ScreenLayout = 0x100,
        ScreenSize = 0x400,
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
        public int VersionCode { get; set; }
    }

    public class ApplicationInfo : Java.Lang.Object
    {
        internal static readonly ApplicationInfo Default = new ApplicationInfo();
        /// <summary>The application label shown by the launcher.</summary>
        public static string Label = "calletia";
        public string LoadLabel(PackageManager pm) => Label;
    }

    /// <summary>
    /// The device's features and the app's granted permissions. By default the device has an
    /// autofocus camera with flash (the host's "scan" line) and the manifest permissions are granted;
    /// the host may change <see cref="Features"/> and <see cref="GrantedPermissions"/>.
    /// </summary>
    public class PackageManager : Java.Lang.Object
    {
        public const string FeatureCamera = "android.hardware.camera";
        public const string FeatureCameraAutofocus = "android.hardware.camera.autofocus";
        public const string FeatureCameraFlash = "android.hardware.camera.flash";

        internal static readonly PackageManager Default = new PackageManager();

        public static string VersionName = "1.0";
        public static int VersionCode = 1;
        public static readonly HashSet<string> Features = new HashSet<string> { FeatureCamera, FeatureCameraAutofocus, FeatureCameraFlash };
        public static readonly HashSet<string> GrantedPermissions = new HashSet<string>
        {
            Android.Manifest.Permission.Camera, Android.Manifest.Permission.Flashlight, Android.Manifest.Permission.Vibrate,
        };

        /// <summary>Every feature query, in order (camera-feature calls are recorded, nothing else happens).</summary>
        public static readonly List<string> FeatureQueries = new List<string>();

        public bool HasSystemFeature(string name)
        {
            lock (FeatureQueries) FeatureQueries.Add(name);
            return Features.Contains(name);
        }

        public PackageInfo GetPackageInfo(string packageName, int flags)
        {
            // Only the app's own package is known here, and the flags are ignored, while Android
            // answers for any installed package.
            if (packageName != Context.AppPackageName) throw new NameNotFoundException(packageName);
            return new PackageInfo { PackageName = packageName, VersionName = VersionName, VersionCode = VersionCode };
        }

        public static Permission CheckPermission(string permission)
        {
            lock (GrantedPermissions) return GrantedPermissions.Contains(permission) ? Permission.Granted : Permission.Denied;
        }

        public class NameNotFoundException : Exception
        {
            public NameNotFoundException(string name) : base(name) { }
        }
    }
}

namespace Android.Content.Res
{
    public enum Orientation
    {
        Undefined = 0,
        Portrait = 1,
        Landscape = 2,
        Square = 3,
    }

    public class Configuration : Java.Lang.Object
    {
        public Orientation Orientation { get; set; } = Orientation.Portrait;
    }

    public class ColorStateList : Java.Lang.Object
    {
        public ColorStateList(int defaultColor) { DefaultColor = defaultColor; }
        public int DefaultColor { get; }
        public static ColorStateList ValueOf(Android.Graphics.Color color) => new ColorStateList(color.ToArgb());
    }

    /// <summary>
    /// The app's resources. Values come from the static tables below, which a later step fills from
    /// the app's resource files (values/strings.xml, colors, dimens, drawables under calletia.Droid/Resources) and the R ids.
    /// Framework (android:) values are prefilled. An id missing from its table throws
    /// <see cref="NotFoundException"/>, as on Android.
    /// </summary>
    public class Resources : Java.Lang.Object
    {
        public static readonly Dictionary<int, string> Strings = new Dictionary<int, string>
        {
            [Android.Resource.String.Ok] = "OK",
            [Android.Resource.String.Cancel] = "Cancel",
        };

        /// <summary>Colour id to ARGB value.</summary>
        public static readonly Dictionary<int, int> Colors = new Dictionary<int, int>
        {
            [Android.Resource.Color.White] = unchecked((int)0xFFFFFFFF),
            [Android.Resource.Color.Transparent] = 0,
        };

        /// <summary>Dimension id to value and unit (e.g. 48, Dip).</summary>
        public static readonly Dictionary<int, (float Value, Android.Util.ComplexUnitType Unit)> Dimensions = new Dictionary<int, (float, Android.Util.ComplexUnitType)>();

        /// <summary>Drawable id to factory. Unlisted ids give a plain shape drawable that remembers its id.</summary>
        public static readonly Dictionary<int, Func<Android.Graphics.Drawables.Drawable>> Drawables = new Dictionary<int, Func<Android.Graphics.Drawables.Drawable>>();

        /// <summary>(type, name) to id, e.g. ("string", "action_cancel"); used by <see cref="GetIdentifier"/>.</summary>
        public static readonly Dictionary<(string Type, string Name), int> Identifiers = new Dictionary<(string, string), int>();

        public static readonly Resources Default = new Resources();

        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
        public Configuration Configuration { get; } = new Configuration();

        public string GetString(int id)
        {
            lock (Strings) if (Strings.TryGetValue(id, out var s)) return s;
            throw new NotFoundException(id);
        }

        public Android.Graphics.Color GetColor(int id) => new Android.Graphics.Color(GetColorValue(id));

        internal int GetColorValue(int id)
        {
            lock (Colors) if (Colors.TryGetValue(id, out var c)) return c;
            throw new NotFoundException(id);
        }

        public ColorStateList GetColorStateList(int id) => new ColorStateList(GetColorValue(id));

        public float GetDimension(int id)
        {
            (float Value, Android.Util.ComplexUnitType Unit) d;
            lock (Dimensions) if (!Dimensions.TryGetValue(id, out d)) throw new NotFoundException(id);
            return Android.Util.TypedValue.ApplyDimension(d.Unit, d.Value, DisplayMetrics);
        }

        public int GetDimensionPixelSize(int id)
        {
            float px = GetDimension(id);
            int size = (int)(px + 0.5f);
            return size != 0 ? size : (px == 0 ? 0 : (px > 0 ? 1 : -1));
        }

        public Android.Graphics.Drawables.Drawable GetDrawable(int id)
        {
            Func<Android.Graphics.Drawables.Drawable> f;
            lock (Drawables) Drawables.TryGetValue(id, out f);
            // An id missing from Drawables still gives a drawable here, where Android throws
            // NotFoundException.
            var d = f != null ? f() : new Android.Graphics.Drawables.GradientDrawable();
            d.ResourceId = id;
            return d;
        }

        public int GetIdentifier(string name, string defType, string defPackage)
        {
            if (string.IsNullOrEmpty(name)) return 0;
            // defPackage is ignored and name is matched only as a bare entry, while Android also
            // accepts fully qualified names of the form package:type/entry.
            lock (Identifiers) return Identifiers.TryGetValue((defType, name), out var id) ? id : 0;
        }

        public string GetResourceEntryName(int id)
        {
            lock (Identifiers) foreach (var kv in Identifiers) if (kv.Value == id) return kv.Key.Name;
            throw new NotFoundException(id);
        }

        public class NotFoundException : Exception
        {
            public NotFoundException(int id) : base("Resource ID #0x" + id.ToString("x")) { }
        }
    }
}
