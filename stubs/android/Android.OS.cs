// Stand-in for the Android API (Mono.Android): Android.OS, Android.Util, Android.Net, Android.Media, Android.Database, Android.Manifest and the framework ids in Android.Resource.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        public bool ContainsKey(string key) => _values.ContainsKey(key);
        public object Get(string key) => _values.TryGetValue(key, out var v) ? v : null;
        public void PutString(string key, string value) => _values[key] = value;
        public void PutInt(string key, int value) => _values[key] = value;
        public void PutLong(string key, long value) => _values[key] = value;
        public void PutBoolean(string key, bool value) => _values[key] = value;
        public string GetString(string key) => Get(key) as string;
        public int GetInt(string key, int defaultValue = 0) => Get(key) is int i ? i : defaultValue;
        public long GetLong(string key, long defaultValue = 0) => Get(key) is long l ? l : defaultValue;
        public bool GetBoolean(string key, bool defaultValue = false) => Get(key) is bool b ? b : defaultValue;
    }

    public enum BuildVersionCodes
    {
        JellyBean = 16,
        Kitkat = 19,
        Lollipop = 21,
        M = 23,
        N = 24,
        O = 26,
        P = 28,
    }

    /// <summary>Describes the stand-in device; the host may change the values before the app starts.</summary>
    public static class Build
    {
        public static string Product = "calletia_host";
        public static string Manufacturer = "stand-in";
        public static string Model = "text host";
        public static string Brand = "calletia";

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt = BuildVersionCodes.P;
            public static string Codename = "REL";
            public static string Release = "9";
        }
    }

    /// <summary>
    /// A message queue bound to one thread. The main looper belongs to the thread that calls
    /// <see cref="PrepareMainLooper"/> (or, failing that, to the first thread that asks for it);
    /// the host pumps it with <see cref="RunPending"/>, <see cref="RunFor"/> or <see cref="Loop"/>.
    /// </summary>
    public sealed class Looper : Java.Lang.Object
    {
        static readonly object _sync = new object();
        static Looper _main;
        [ThreadStatic] static Looper _mine;

        readonly List<(long due, long seq, Action action)> _queue = new List<(long, long, Action)>();
        long _seq;
        bool _quit;
        Action<Action, long> _dispatch;

        Looper(System.Threading.Thread thread) { Thread = Java.Lang.Thread.Of(thread); }

        public Java.Lang.Thread Thread { get; }

        public static Looper MainLooper
        {
            get
            {
                lock (_sync)
                {
                    if (_main == null) { _main = new Looper(System.Threading.Thread.CurrentThread); _mine = _main; }
                    return _main;
                }
            }
        }

        /// <summary>
        /// Makes the calling thread the UI thread. A host that already runs a UI queue passes its
        /// post function (action, delay in ms); the main looper's messages then go there and the
        /// host pumps them, instead of this looper's own queue.
        /// </summary>
        public static void PrepareMainLooper(Action<Action, long> dispatcher = null)
        {
            lock (_sync) { _main = new Looper(System.Threading.Thread.CurrentThread) { _dispatch = dispatcher }; _mine = _main; }
        }

        public static Looper MyLooper() => _mine ?? (MainLooper.Thread.ManagedThread == System.Threading.Thread.CurrentThread ? MainLooper : null);

        static long Now => Environment.TickCount64;

        internal void Enqueue(Action action, long delayMillis)
        {
            if (_dispatch != null) { _dispatch(action, Math.Max(0, delayMillis)); return; }
            lock (_queue)
            {
                var item = (Now + Math.Max(0, delayMillis), _seq++, action);
                int i = _queue.Count;
                while (i > 0 && (_queue[i - 1].due > item.Item1)) i--;
                _queue.Insert(i, item);
                Monitor.PulseAll(_queue);
            }
        }

        internal void RemoveAll(Action action)
        {
            lock (_queue) _queue.RemoveAll(x => x.action == action);
        }

        Action TakeDue()
        {
            lock (_queue)
            {
                if (_queue.Count == 0 || _queue[0].due > Now) return null;
                var a = _queue[0].action;
                _queue.RemoveAt(0);
                return a;
            }
        }

        /// <summary>Runs every message that is due now (including ones posted while running). Returns how many ran.</summary>
        public int RunPending()
        {
            int n = 0;
            Action a;
            while ((a = TakeDue()) != null) { a(); n++; }
            return n;
        }

        /// <summary>Pumps the queue for the given time, running messages as they fall due.</summary>
        public void RunFor(TimeSpan time)
        {
            long end = Now + (long)time.TotalMilliseconds;
            while (true)
            {
                RunPending();
                long left = end - Now;
                if (left <= 0) break;
                lock (_queue)
                {
                    long wait = left;
                    if (_queue.Count > 0) wait = Math.Min(wait, Math.Max(0, _queue[0].due - Now));
                    if (wait > 0) Monitor.Wait(_queue, TimeSpan.FromMilliseconds(wait));
                }
            }
        }

        /// <summary>Runs messages until <see cref="Quit"/> is called.</summary>
        public void Loop()
        {
            _quit = false;
            while (!_quit)
            {
                RunPending();
                lock (_queue)
                {
                    if (_quit) break;
                    long wait = _queue.Count > 0 ? Math.Max(0, _queue[0].due - Now) : 1000;
                    if (wait > 0) Monitor.Wait(_queue, TimeSpan.FromMilliseconds(wait));
                }
            }
        }

        /// <summary>
        /// Pending messages stay queued, and Loop may be entered again because it resets the flag.
        /// On Android, quit discards them and the looper cannot run again.
        /// </summary>
        public void Quit()
        {
            lock (_queue) { _quit = true; Monitor.PulseAll(_queue); }
        }
    }

    public class Handler : Java.Lang.Object
    {
        /// <summary>
        /// A thread with no looper falls back to the main looper here, while Android throws when
        /// the calling thread has none.
        /// </summary>
        public Handler() : this(Looper.MyLooper() ?? Looper.MainLooper) { }
        public Handler(Looper looper) { Looper = looper ?? throw new ArgumentNullException(nameof(looper)); }
        public Looper Looper { get; }
        /// <summary>
        /// Always returns true, even after Quit, while Android returns false once the looper is
        /// exiting.
        /// </summary>
        public bool Post(Action action) { Looper.Enqueue(action, 0); return true; }
        public bool Post(Java.Lang.IRunnable runnable) => Post(runnable.Run);
        public bool PostDelayed(Action action, long delayMillis) { Looper.Enqueue(action, delayMillis); return true; }
        public bool PostDelayed(Java.Lang.IRunnable runnable, long delayMillis) => PostDelayed(runnable.Run, delayMillis);
    }

    /// <summary>Records each request; the host may print <see cref="Requests"/>. Nothing vibrates.</summary>
    public class Vibrator : Java.Lang.Object
    {
        public static readonly List<long> Requests = new List<long>();
        public void Vibrate(long milliseconds) { lock (Requests) Requests.Add(milliseconds); }
        public void Cancel() { }
    }
}

namespace Android.Util
{
    public interface IAttributeSet
    {
        int AttributeCount { get; }
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
        Pt = 3,
        In = 4,
        Mm = 5,
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; } = 3f;
        public float ScaledDensity { get; set; } = 3f;
        public int WidthPixels { get; set; } = 1080;
        public int HeightPixels { get; set; } = 1920;
        public float Xdpi { get; set; } = 480f;
    }

    public static class TypedValue
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            switch (unit)
            {
                case ComplexUnitType.Dip: return value * metrics.Density;
                case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
                case ComplexUnitType.Pt: return value * metrics.Xdpi / 72f;
                case ComplexUnitType.In: return value * metrics.Xdpi;
                case ComplexUnitType.Mm: return value * metrics.Xdpi / 25.4f;
                default: return value;
            }
        }
    }
}

namespace Android.Net
{
    public enum ConnectivityType
    {
        Mobile = 0,
        Wifi = 1,
    }

    public class NetworkInfo : Java.Lang.Object
    {
        public NetworkInfo(ConnectivityType type, bool connected) { Type = type; IsConnected = connected; }
        public ConnectivityType Type { get; }
        public bool IsConnected { get; }
    }

    /// <summary>The host decides the network state through <see cref="Network"/> (default: connected Wi-Fi; null = no network).</summary>
    public class ConnectivityManager : Java.Lang.Object
    {
        public static NetworkInfo Network = new NetworkInfo(ConnectivityType.Wifi, true);
        public NetworkInfo ActiveNetworkInfo => Network;
    }
}

namespace Android.Media
{
    /// <summary>Plays nothing: records which raw resource was started (see <see cref="Played"/>).</summary>
    public class MediaPlayer : Java.Lang.Object
    {
        public static readonly List<int> Played = new List<int>();
        public int ResourceId { get; private set; }
        public bool IsPlaying { get; private set; }
        public bool Released { get; private set; }

        /// <summary>
        /// Always gives a player, while Android's create returns null when the resource cannot be
        /// prepared.
        /// </summary>
        public static MediaPlayer Create(Android.Content.Context context, int resid) => new MediaPlayer { ResourceId = resid };

        public void Start()
        {
            // This throws InvalidOperationException where Android throws IllegalStateException for
            // starting a released player.
            if (Released) throw new InvalidOperationException("MediaPlayer was released");
            IsPlaying = true;
            lock (Played) Played.Add(ResourceId);
        }

        /// <summary>
        /// A stopped player can be started again here without being prepared, which Android does
        /// not allow.
        /// </summary>
        public void Stop() => IsPlaying = false;
        public void Release() { IsPlaying = false; Released = true; }
    }
}

namespace Android.Database
{
    public abstract class DataSetObserver : Java.Lang.Object
    {
        public virtual void OnChanged() { }
        public virtual void OnInvalidated() { }
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string Camera = "android.permission.CAMERA";
            public const string Flashlight = "android.permission.FLASHLIGHT";
            public const string Vibrate = "android.permission.VIBRATE";
        }
    }

    /// <summary>Framework resource ids (the android: package). Values live in the 0x01 package, apart from the app's 0x7f ids.</summary>
    public static class Resource
    {
        public static class Animation
        {
            public const int FadeIn = 0x010a0000;
            public const int SlideInLeft = 0x010a0002;
            public const int SlideOutRight = 0x010a0003;
        }

        public static class Attribute
        {
            public const int ProgressBarStyleLarge = 0x0101007a;
        }

        public static class Color
        {
            public const int White = 0x0106000b;
            public const int Transparent = 0x0106000d;
        }

        public static class Id
        {
            public const int Text1 = 0x01020014;
            public const int Home = 0x0102002c;
            public const int Content = 0x01020002;
        }

        public static class Layout
        {
            public const int SimpleListItem1 = 0x01090003;
        }

        public static class String
        {
            public const int Cancel = 0x01040000;
            public const int Ok = 0x0104000a;
        }
    }
}
