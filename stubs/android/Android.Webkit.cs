// Stand-in for the Android API (Mono.Android): Android.Webkit (web view, settings, cookies, script bridge).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.Webkit
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class JavascriptInterfaceAttribute : Attribute
    {
    }

    public interface IValueCallback
    {
        void OnReceiveValue(Java.Lang.Object value);
    }

    public class WebSettings : Java.Lang.Object
    {
        bool _supportZoom = true;
        public bool BuiltInZoomControls { get; set; }
        public bool UseWideViewPort { get; set; }
        public bool JavaScriptEnabled { get; set; }
        public string UserAgentString { get; set; } = "Mozilla/5.0 (Linux; Android 9; stand-in) AppleWebKit/537.36 (KHTML, like Gecko) Mobile";
        public void SetSupportZoom(bool support) => _supportZoom = support;
        public bool SupportZoom() => _supportZoom;
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
        public virtual void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon) { }
        public virtual void OnPageFinished(WebView view, string url) { }
    }

    /// <summary>
    /// Renders nothing. It records the URLs it is given (<see cref="Url"/>, <see cref="History"/>),
    /// tells its WebViewClient about each page, and hands "javascript:" URLs to <see cref="ScriptRunner"/>
    /// (set by the host; it gets the view, whose <see cref="JavascriptInterfaces"/> it may call through
    /// <see cref="InvokeJavascriptInterface"/>).
    /// </summary>
    public class WebView : ViewGroup
    {
        public static Action<WebView, string> ScriptRunner;

        readonly Dictionary<string, Java.Lang.Object> _interfaces = new Dictionary<string, Java.Lang.Object>();
        WebViewClient _client = new WebViewClient();

        public WebView(Context context) : base(context) { }

        public WebSettings Settings { get; } = new WebSettings();
        public string Url { get; private set; }
        public List<string> History { get; } = new List<string>();
        public IReadOnlyDictionary<string, Java.Lang.Object> JavascriptInterfaces => _interfaces;

        public void SetWebViewClient(WebViewClient client) => _client = client ?? new WebViewClient();

        public void AddJavascriptInterface(Java.Lang.Object obj, string interfaceName) => _interfaces[interfaceName] = obj;

        public void LoadUrl(string url)
        {
            if (url != null && url.StartsWith("javascript:", StringComparison.Ordinal))
            {
                if (Settings.JavaScriptEnabled) ScriptRunner?.Invoke(this, url.Substring("javascript:".Length));
                return;
            }
            if (_client.ShouldOverrideUrlLoading(this, url)) return;
            Url = url;
            History.Add(url);
            _client.OnPageStarted(this, url, null);
            var client = _client;
            new Handler(Looper.MainLooper).Post(() => client.OnPageFinished(this, url));
        }

        /// <summary>Shows a page given as text: it is kept in <see cref="Html"/> under the base URL.</summary>
        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            Html = data;
            Url = baseUrl;
        }

        public string Html { get; private set; }

        /// <summary>Calls a [JavascriptInterface] method of a registered bridge object, as the page's script would.</summary>
        public object InvokeJavascriptInterface(string interfaceName, string method, params object[] args)
        {
            if (!_interfaces.TryGetValue(interfaceName, out var target)) return null;
            var m = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length && x.GetCustomAttribute<JavascriptInterfaceAttribute>() != null);
            return m?.Invoke(target, args);
        }
    }

    /// <summary>Cookies by URL (scheme, host and path prefix), in memory.</summary>
    public class CookieManager : Java.Lang.Object
    {
        readonly Dictionary<string, Dictionary<string, string>> _cookies = new Dictionary<string, Dictionary<string, string>>();
        public static CookieManager Instance { get; } = new CookieManager();
        public bool AcceptCookie { get; set; } = true;

        static string Key(string url)
        {
            var u = new Uri(url);
            return u.Scheme + "://" + u.Authority;
        }

        public void SetCookie(string url, string value)
        {
            int eq = value.IndexOf('=');
            string name = (eq < 0 ? value : value.Substring(0, eq)).Trim();
            string v = eq < 0 ? "" : value.Substring(eq + 1).Split(';')[0].Trim();
            lock (_cookies)
            {
                if (!_cookies.TryGetValue(Key(url), out var jar)) _cookies[Key(url)] = jar = new Dictionary<string, string>();
                jar[name] = v;
            }
        }

        public string GetCookie(string url)
        {
            lock (_cookies)
                return _cookies.TryGetValue(Key(url), out var jar) && jar.Count > 0 ? string.Join("; ", jar.Select(kv => kv.Key + "=" + kv.Value)) : null;
        }
    }
}
