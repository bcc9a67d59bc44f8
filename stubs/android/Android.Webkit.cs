// Stand-in for the Android API (Mono.Android): Android.Webkit (web view, settings, cookies, script bridge).
using System;
using System.Text;
using System.Threading.Tasks;
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using AngleSharp.Js;
using AngleSharp.Scripting;
using Jint.Native;
using Jint.Runtime;
using Jint.Runtime.Interop;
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
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
        public virtual void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon) { }
        public virtual void OnPageFinished(WebView view, string url) { }
        public virtual void OnReceivedError(WebView view, int errorCode, string description, string failingUrl) { }
    }

    /// <summary>
    /// Renders nothing. It records the URLs it is given (<see cref="Url"/>, <see cref="History"/>), loads each
    /// page from the vendor's server through the app's HTTP layer (ServerHttp) into an AngleSharp document
    /// with scripting, tells its WebViewClient about each page, and runs "javascript:" URLs on the loaded page
    /// (or hands them to <see cref="ScriptRunner"/> when the host sets one), where the objects added with
    /// <see cref="AddJavascriptInterface"/> are window properties whose [JavascriptInterface] methods the
    /// script calls. The host may read the page (<see cref="PageLines"/>), type into its fields and tap its
    /// buttons and links.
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

        public void SetWebViewClient(WebViewClient client) => _client = client ?? new WebViewClient();

        public void AddJavascriptInterface(Java.Lang.Object obj, string interfaceName) => _interfaces[interfaceName] = obj;

        public void LoadUrl(string url)
        {
            if (url != null && url.StartsWith("javascript:", StringComparison.Ordinal))
            {
                if (Settings.JavaScriptEnabled) (ScriptRunner ?? RunScript)(this, url.Substring("javascript:".Length));
                return;
            }
            Open("GET", url, null, null);
        }

        int _load;

        /// <summary>The page loaded last (null before the first or after a failed load).</summary>
        public IDocument Document { get; private set; }

        /// <summary>Drops the page being loaded: its answer is not shown and no OnPageFinished follows.</summary>
        public void StopLoading() => _load++;

        /// <summary>Loads a page on a worker; back on the UI thread it becomes the document, and the client hears of it.</summary>
        void Open(string method, string url, byte[] body, string mimeType)
        {
            int load = ++_load;
            Url = url;
            History.Add(url);
            _client.OnPageStarted(this, url, null);
            if (load != _load) return;
            var ui = new Handler(Looper.MainLooper);
            Task.Run(() => AndroidHost.UiThread.Work(() =>
            {
                (int status, string url, string text) page = (0, url, null);
                IDocument doc = null;
                string error = null;
                try
                {
                    page = com.biz.brarivan.cloud.connections.ServerHttp.Page(method, url, body, mimeType);
                    doc = BrowsingContext.New(Configuration.Default.WithJs()).OpenAsync(r => r.Content(page.text).Address(page.url)).GetAwaiter().GetResult();
                }
                catch (Exception e) { error = e.GetBaseException().Message; }
                ui.Post(() =>
                {
                    if (load != _load) return;
                    if (page.url != Url)
                    {
                        Url = page.url;
                        History.Add(page.url);
                        _client.OnPageStarted(this, page.url, null);
                        if (load != _load) return;
                    }
                    Document = doc;
                    if (error != null || page.status >= 400) _client.OnReceivedError(this, page.status, error ?? "HTTP " + page.status, Url);
                    _client.OnPageFinished(this, Url);
                });
            }));
        }

        /// <summary>Runs a script on the loaded page, with the added interfaces as window properties.</summary>
        static void RunScript(WebView view, string script)
        {
            var doc = view.Document;
            if (doc == null) return;
            var engine = doc.Context.GetService<JsScriptingService>().GetOrCreateJint(doc);
            foreach (var bridge in view._interfaces)
            {
                var obj = new JsObject(engine);
                foreach (var m in bridge.Value.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).Where(x => x.GetCustomAttribute<JavascriptInterfaceAttribute>() != null))
                {
                    string name = bridge.Key, method = m.Name;
                    obj.Set(method, new ClrFunction(engine, method, (self, args) =>
                    {
                        view.InvokeJavascriptInterface(name, method, args.Select(a => a.Type == Types.Null || a.Type == Types.Undefined ? null : (object)TypeConverter.ToString(a)).ToArray());
                        return JsValue.Undefined;
                    }));
                }
                engine.SetValue(bridge.Key, obj);
            }
            doc.ExecuteScript(script);
        }

        /// <summary>What the host prints of the loaded page: its title, its fields, its buttons and links and its table rows.</summary>
        public IEnumerable<string> PageLines()
        {
            if (Document == null) yield break;
            yield return "page \"" + Document.Title + "\"";
            var fields = Document.QuerySelectorAll("input:not([type=hidden]):not([type=submit]), select, textarea").Select(f => f.GetAttribute("name") + "=\"" + ((f as IHtmlInputElement)?.Value ?? (f as IHtmlSelectElement)?.Value ?? (f as IHtmlTextAreaElement)?.Value) + "\"").ToList();
            if (fields.Count > 0) yield return "fields " + string.Join(" ", fields);
            var taps = Document.QuerySelectorAll("button, input[type=submit], a[href]").Select(TextOf).ToList();
            if (taps.Count > 0) yield return "buttons [" + string.Join("] [", taps) + "]";
            foreach (var row in Document.QuerySelectorAll("tr")) yield return "row " + string.Join(" | ", row.Children.Select(c => c.TextContent.Trim()));
        }

        static string TextOf(IElement e) => e is IHtmlInputElement i ? i.Value : e.TextContent.Trim();

        /// <summary>Types into the page's field of that name (a list takes the option with that value or text); false when none.</summary>
        public bool Type(string name, string text)
        {
            var field = Document?.QuerySelectorAll("input, select, textarea").FirstOrDefault(f => f.GetAttribute("name") == name || f.Id == name);
            switch (field)
            {
                case IHtmlInputElement input: input.Value = text; return true;
                case IHtmlTextAreaElement area: area.Value = text; return true;
                case IHtmlSelectElement list:
                    var option = list.Options.FirstOrDefault(o => o.Value == text || o.Text.Trim() == text);
                    if (option == null) return false;
                    list.Value = option.Value;
                    return true;
            }
            return false;
        }

        /// <summary>Taps the page's button or link with that text: its onclick script runs, then a button submits its form and a link opens.</summary>
        public bool Tap(string text)
        {
            var target = Document?.QuerySelectorAll("button, input[type=submit], a[href]").FirstOrDefault(e => TextOf(e) == text);
            if (target == null) return false;
            var onclick = target.GetAttribute("onclick");
            if (!string.IsNullOrEmpty(onclick) && Settings.JavaScriptEnabled) Document.ExecuteScript(onclick);
            if (target is IHtmlAnchorElement a)
            {
                if (!_client.ShouldOverrideUrlLoading(this, a.Href)) Open("GET", a.Href, null, null);
                return true;
            }
            var form = (target as IHtmlButtonElement)?.Form ?? (target as IHtmlInputElement)?.Form;
            if (form == null) return true;
            var request = form.GetSubmission((IHtmlElement)target);
            if (request == null) return true;
            byte[] body = null;
            if (request.Body != null && request.Body.Length > 0)
                using (var copy = new System.IO.MemoryStream()) { request.Body.CopyTo(copy); body = copy.ToArray(); }
            Open(request.Method.ToString().ToUpperInvariant(), request.Target.Href, body, request.MimeType);
            return true;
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

    }
}
