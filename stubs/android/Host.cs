// Stand-in for the device the app runs on: its UI thread with timers, its screen and its touch, as a text host.
// The screen is printed as text (element type, x:Name or field name, text, list rows, native views under a renderer, the window's tabs);
// touch comes as lines on standard input: screen, tap NAME|TEXT|LIST INDEX, type NAME TEXT, pick LIST INDEX, scroll LIST, swipe NAME left|right|INDEX, drag LIST INDEX LIST INDEX,
// scan CODE, back, home, resume, wait MS, quit. The posted notifications show on the screen; a tap on one's title sends its pending intent.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace AndroidHost
{
	/// <summary>The UI thread: work posted from any thread runs here, in order, when its time has come.</summary>
	public static class UiThread
	{
		static readonly object gate = new object();
		static readonly List<(DateTime due, long seq, Action action)> queue = new List<(DateTime, long, Action)>();
		static long seq;
		static int threadId = -1;

		public static bool IsUiThread => Thread.CurrentThread.ManagedThreadId == threadId;

		/// <summary>Makes the calling thread the UI thread, with a synchronization context that posts here.</summary>
		public static void Attach()
		{
			threadId = Thread.CurrentThread.ManagedThreadId;
			SynchronizationContext.SetSynchronizationContext(new UiContext());
		}

		public static void Post(Action action) => PostAt(DateTime.UtcNow, action);

		public static void PostAt(DateTime due, Action action)
		{
			lock (gate) queue.Add((due, seq++, action));
		}

		/// <summary>Runs every piece of work that is due; true when something ran.</summary>
		public static bool RunDue()
		{
			bool any = false;
			while (true)
			{
				Action next = null;
				lock (gate)
				{
					var now = DateTime.UtcNow;
					int best = -1;
					for (int i = 0; i < queue.Count; i++)
						if (queue[i].due <= now && (best < 0 || queue[i].due < queue[best].due || (queue[i].due == queue[best].due && queue[i].seq < queue[best].seq)))
							best = i;
					if (best < 0) return any;
					next = queue[best].action;
					queue.RemoveAt(best);
				}
				any = true;
				try { next(); }
				catch (Exception e) { Console.Error.WriteLine("host: unhandled on the UI thread: " + e); }
			}
		}

		/// <summary>Runs the UI thread for the given time.</summary>
		public static void RunFor(TimeSpan time)
		{
			var end = DateTime.UtcNow + time;
			while (DateTime.UtcNow < end)
				if (!RunDue()) Thread.Sleep(5);
		}

		static readonly List<DateTime> working = new List<DateTime>();

		/// <summary>Runs work of the app's thread pool, counted so that settling waits for it.</summary>
		public static void Work(Action work)
		{
			var started = DateTime.UtcNow;
			lock (working) working.Add(started);
			try { work(); } finally { lock (working) working.Remove(started); }
		}

		/// <summary>Pool work that started within the last two seconds (longer work, like the camera's focus loop, runs in the background).</summary>
		static bool Working()
		{
			var since = DateTime.UtcNow.AddSeconds(-2);
			lock (working) return working.Exists(t => t > since);
		}

		/// <summary>Runs the UI thread until nothing has been due for a short while and no fresh pool work, queued pool work or server request is running.</summary>
		public static void Settle(int quietMs = 150, int maxMs = 5000)
		{
			var end = DateTime.UtcNow.AddMilliseconds(maxMs);
			var quietSince = DateTime.UtcNow;
			while (DateTime.UtcNow < end && (DateTime.UtcNow - quietSince).TotalMilliseconds < quietMs)
			{
				if (RunDue()) quietSince = DateTime.UtcNow;
				else { if (Working() || com.biz.brarivan.cloud.connections.ServerHttp.Pending > 0 || ThreadPool.PendingWorkItemCount > 0) quietSince = DateTime.UtcNow; Thread.Sleep(5); }
			}
		}

		sealed class UiContext : SynchronizationContext
		{
			public override void Post(SendOrPostCallback d, object state) => UiThread.Post(() => d(state));

			public override void Send(SendOrPostCallback d, object state)
			{
				if (IsUiThread) { d(state); return; }
				using (var done = new ManualResetEventSlim())
				{
					UiThread.Post(() => { try { d(state); } finally { done.Set(); } });
					done.Wait();
				}
			}

			public override SynchronizationContext CreateCopy() => this;
		}
	}

	/// <summary>Xamarin.Forms' platform services on the headless device: the UI thread, timers, sizes.</summary>
	public sealed class HeadlessPlatformServices : IPlatformServices
	{
		public bool IsInvokeRequired => !UiThread.IsUiThread;

		public OSAppTheme RequestedTheme => OSAppTheme.Light;

		public string RuntimePlatform => Device.Android;

		public void BeginInvokeOnMainThread(Action action) => UiThread.Post(action);

		public Ticker CreateTicker() => new HostTicker();

		public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

		public string GetHash(string input) => GetMD5Hash(input);

		public string GetMD5Hash(string input)
		{
			using (var md5 = System.Security.Cryptography.MD5.Create())
				return string.Concat(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
		}

		public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
		{
			switch (size)
			{
				case NamedSize.Micro: return 10;
				case NamedSize.Small: case NamedSize.Caption: return 12;
				case NamedSize.Medium: return 16;
				case NamedSize.Large: return 20;
				case NamedSize.Subtitle: return 18;
				case NamedSize.Title: return 22;
				case NamedSize.Header: return 24;
				default: return 14;
			}
		}

		public Color GetNamedColor(string name) => Color.Default;

		public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => uri.IsLoopback ? new System.Net.Http.HttpClient().GetStreamAsync(uri) : Task.FromException<Stream>(new InvalidOperationException("no network off this machine: " + uri));

		public IIsolatedStorageFile GetUserStoreForApplication() => new IsolatedStore();

		public void OpenUriAction(Uri uri) => TextHost.Say("opens outside the app: " + uri);

		public void StartTimer(TimeSpan interval, Func<bool> callback)
		{
			void Tick()
			{
				if (callback()) UiThread.PostAt(DateTime.UtcNow + interval, Tick);
			}
			UiThread.PostAt(DateTime.UtcNow + interval, Tick);
		}

		public void QuitApplication() => TextHost.Quit = true;

		public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
		{
			double w = double.IsInfinity(widthConstraint) ? 100 : Math.Min(100, widthConstraint);
			double h = double.IsInfinity(heightConstraint) ? 20 : Math.Min(20, heightConstraint);
			return new SizeRequest(new Size(w, h));
		}

		sealed class HostTicker : Ticker
		{
			bool on;

			protected override void EnableTimer()
			{
				on = true;
				void Tick()
				{
					if (!on) return;
					SendSignals();
					UiThread.PostAt(DateTime.UtcNow.AddMilliseconds(16), Tick);
				}
				UiThread.Post(Tick);
			}

			protected override void DisableTimer() => on = false;
		}
	}

	/// <summary>The screen of a phone held upright.</summary>
	public sealed class HostDeviceInfo : DeviceInfo
	{
		public override Size PixelScreenSize => new Size(1080, 1920);

		public override Size ScaledScreenSize => new Size(360, 640);

		public override double ScalingFactor => 3;
	}

	public sealed class HostSystemResources : ISystemResourcesProvider
	{
		public IResourceDictionary GetSystemResources() => new ResourceDictionary();
	}

	/// <summary>The device's side of the start: the UI thread, the app's application and the launch of an activity.</summary>
	public static class AndroidDevice
	{
		/// <summary>Makes the calling thread the UI thread and launches the activity as Android's launcher does.</summary>
		public static Android.App.Activity Launch(Type activityType) => Start(activityType.Assembly, new Android.Content.Intent(null, activityType));

		/// <summary>Opens a link as Android does for a browser's VIEW intent: the app's activity whose intent filter matches it starts with it; null when none does.</summary>
		public static Android.App.Activity Open(Assembly app, string link)
		{
			var intent = new Android.Content.Intent(Android.Content.Intent.ActionView) { DataString = link };
			if (Uri.TryCreate(link, UriKind.Absolute, out var uri))
				intent.ComponentType = app.GetTypes().FirstOrDefault(t => t.GetCustomAttributes<Android.App.IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action)
					&& f.Categories != null && f.Categories.Contains(Android.Content.Intent.CategoryBrowsable) && f.Categories.Contains(Android.Content.Intent.CategoryDefault)
					&& f.DataScheme == uri.Scheme && (f.DataHost == null || f.DataHost == uri.Host) && (f.DataPathPrefix == null || uri.AbsolutePath.StartsWith(f.DataPathPrefix, StringComparison.Ordinal))));
			if (intent.ComponentType == null) { TextHost.Say("no app opens " + link); return null; }
			return Start(app, intent);
		}

		/// <summary>Makes the calling thread the UI thread, creates the app's application (its [Application] class) and starts the intent's activity.</summary>
		static Android.App.Activity Start(Assembly app, Android.Content.Intent intent)
		{
			ResourceTables.Install(app, Path.Combine(AppContext.BaseDirectory, "Resources"));
			UiThread.Attach();
			Android.OS.Looper.PrepareMainLooper((action, ms) => UiThread.PostAt(DateTime.UtcNow.AddMilliseconds(ms), action));
			Android.App.Application.Create(app.GetTypes().FirstOrDefault(t => t.IsDefined(typeof(Android.App.ApplicationAttribute), false)));
			var activity = Android.App.Activity.Start(Android.App.Application.Context, intent);
			UiThread.Settle();
			TextHost.Refresh();
			return activity;
		}
	}

	/// <summary>The package installer's part: the app's resource ids (its Resource designer classes) and values (its Resources folder).</summary>
	public static class ResourceTables
	{
		/// <summary>Android resource type names of the designer's nested classes, where they differ.</summary>
		static readonly Dictionary<string, string> typeNames = new Dictionary<string, string> { ["Dimension"] = "dimen", ["Attribute"] = "attr", ["Boolean"] = "bool" };

		public static void Install(Assembly app, string folder)
		{
			foreach (var r in app.GetTypes().Where(t => t.Name == "Resource" && !t.IsNested))
				foreach (var kind in r.GetNestedTypes())
				{
					string type = typeNames.TryGetValue(kind.Name, out var t) ? t : kind.Name.ToLowerInvariant();
					foreach (var f in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
						lock (Android.Content.Res.Resources.Identifiers) Android.Content.Res.Resources.Identifiers[(type, f.Name)] = (int)f.GetValue(null);
				}
			LayoutFiles.Install(folder);
			var values = Path.Combine(folder, "values");
			if (!Directory.Exists(values)) return;
			foreach (var file in Directory.GetFiles(values, "*.xml"))
				foreach (var e in System.Xml.Linq.XDocument.Load(file).Root.Elements())
				{
					string name = (string)e.Attribute("name");
					if (name == null) continue;
					switch (e.Name.LocalName)
					{
						case "string":
							// Every string of the values gets an id, as aapt gives it one, whether the designer names it or not.
							int sid = Id("string", name) ?? NewId("string", name);
							lock (Android.Content.Res.Resources.Strings) Android.Content.Res.Resources.Strings[sid] = Unescape(e.Value);
							break;
						case "color":
							if (Id("color", name) is int cid) lock (Android.Content.Res.Resources.Colors) Android.Content.Res.Resources.Colors[cid] = ParseColor(e.Value.Trim());
							break;
						case "dimen":
							if (Id("dimen", name) is int did) lock (Android.Content.Res.Resources.Dimensions) Android.Content.Res.Resources.Dimensions[did] = ParseDimension(e.Value.Trim());
							break;
					}
				}
		}

		static int? Id(string type, string name)
		{
			lock (Android.Content.Res.Resources.Identifiers) return Android.Content.Res.Resources.Identifiers.TryGetValue((type, name), out var id) ? id : (int?)null;
		}

		static int NewId(string type, string name)
		{
			lock (Android.Content.Res.Resources.Identifiers) return Android.Content.Res.Resources.Identifiers[(type, name)] = Android.Content.Res.Resources.Identifiers.Values.DefaultIfEmpty(0x7f000000).Max() + 1;
		}

		static string Unescape(string v)
		{
			if (v.Length >= 2 && v[0] == '"' && v[v.Length - 1] == '"') v = v.Substring(1, v.Length - 2);
			return v.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\@", "@");
		}

		static int ParseColor(string v)
		{
			string hex = v.TrimStart('#');
			if (hex.Length == 3 || hex.Length == 4) hex = string.Concat(hex.Select(c => new string(c, 2)));
			uint argb = Convert.ToUInt32(hex, 16);
			if (hex.Length == 6) argb |= 0xFF000000;
			return unchecked((int)argb);
		}

		static (float, Android.Util.ComplexUnitType) ParseDimension(string v)
		{
			var units = new (string, Android.Util.ComplexUnitType)[] { ("dip", Android.Util.ComplexUnitType.Dip), ("dp", Android.Util.ComplexUnitType.Dip), ("sp", Android.Util.ComplexUnitType.Sp), ("px", Android.Util.ComplexUnitType.Px), ("pt", Android.Util.ComplexUnitType.Pt), ("mm", Android.Util.ComplexUnitType.Mm), ("in", Android.Util.ComplexUnitType.In) };
			foreach (var (suffix, unit) in units)
				if (v.EndsWith(suffix, StringComparison.Ordinal))
					return (float.Parse(v.Substring(0, v.Length - suffix.Length), System.Globalization.CultureInfo.InvariantCulture), unit);
			return (float.Parse(v, System.Globalization.CultureInfo.InvariantCulture), Android.Util.ComplexUnitType.Px);
		}
	}

	/// <summary>The screen and touch as text.</summary>
	public static class TextHost
	{
		public static bool Quit { get; set; }

		static TextWriter output = Console.Out;

		/// <summary>Lines the native views under an element's renderer show (the platform sets it).</summary>
		public static Func<Element, IEnumerable<string>> NativeLines { get; set; } = e => Enumerable.Empty<string>();

		/// <summary>Taps a native view under a renderer by its text (the platform sets it); true when one was found.</summary>
		public static Func<string, bool> NativeTap { get; set; } = t => false;

		/// <summary>Picks a row of a native list under an element's renderer (the platform sets it); true when there was one.</summary>
		public static Func<Element, int, bool> NativePick { get; set; } = (e, i) => false;
		/// <summary>Scrolls a native list under an element's renderer to its end (the platform sets it); true when there was one.</summary>
		public static Func<Element, bool> NativeScroll { get; set; } = e => false;
		/// <summary>Swipes a row of a native swipe list under an element's renderer open (the platform sets it); true when there was one.</summary>
		public static Func<Element, int, bool> NativeSwipe { get; set; } = (e, i) => false;
		/// <summary>Types into a field of a native view under a renderer by its name (the platform sets it); true when one was found.</summary>
		public static Func<string, string, bool> NativeType { get; set; } = (name, text) => false;
		/// <summary>Taps the text-less button of a row of a native list under an element's renderer (the platform sets it); true when the row has one.</summary>
		public static Func<Element, int, bool> NativeRowButton { get; set; } = (e, i) => false;
		/// <summary>Whether an element's renderer shows a native list (the platform sets it).</summary>
		public static Func<Element, bool> NativeHasList { get; set; } = e => false;
		/// <summary>Drags a row's button of one native list onto a row of another (the platform sets it); true when the drag started.</summary>
		public static Func<Element, int, Element, int, bool> NativeDrag { get; set; } = (e, i, t, j) => false;

		/// <summary>Brings the screen up to date before it is read or touched (the platform sets it).</summary>
		public static Action Refresh { get; set; } = () => { };

		/// <summary>The back key of the device (the platform sets it).</summary>
		public static Action Back { get; set; } = () => { };

		/// <summary>A code the camera reads (the scanner stand-in sets it).</summary>
		public static Action<string> Scan { get; set; } = ZXing.Mobile.MobileBarcodeScanner.SubmitScan;

		public static void Say(string line) => output.WriteLine(line);

		/// <summary>Installs the headless device into Xamarin.Forms.</summary>
		public static void InitForms()
		{
			UiThread.Attach();
			Device.PlatformServices = new HeadlessPlatformServices();
			Device.Info = new HostDeviceInfo();
			Device.SetIdiom(TargetIdiom.Phone);
			DependencyService.Register<ISystemResourcesProvider, HostSystemResources>();
			MessagingCenter.Subscribe<Page, AlertArguments>(typeof(TextHost), Page.AlertSignalName, (page, a) => { lock (alerts) alerts.Add(a); });
			MessagingCenter.Subscribe<Page, ActionSheetArguments>(typeof(TextHost), Page.ActionSheetSignalName, (page, a) => { lock (alerts) alerts.Add(a); });
		}

		static readonly List<object> alerts = new List<object>();

		/// <summary>The dialogs on screen: Forms alerts and action sheets, and Android dialogs, as lines (title, message, buttons).</summary>
		public static List<string> Dialogs()
		{
			var lines = new List<string>();
			lock (alerts)
				foreach (var a in alerts)
				{
					if (a is AlertArguments al) lines.Add("alert \"" + al.Title + "\" \"" + al.Message + "\" [" + string.Join("] [", new[] { al.Accept, al.Cancel }.Where(b => b != null)) + "]");
					if (a is ActionSheetArguments sh) lines.Add("menu \"" + sh.Title + "\" [" + string.Join("] [", sh.Buttons.Concat(new[] { sh.Destruction, sh.Cancel }).Where(b => b != null)) + "]");
				}
			foreach (var d in Android.App.Dialog.Showing.OfType<Android.App.AlertDialog>())
			{
				var fields = new List<Android.Widget.EditText>();
				d.View?.FindViewTraversal(v => { if (v is Android.Widget.EditText f) fields.Add(f); return false; });
				lines.Add("dialog: " + string.Join(" / ", new[] { d.Title, d.Message }.Where(t => !string.IsNullOrEmpty(t)))
					+ string.Concat(fields.Select(f => " " + d.Context.Resources.GetResourceEntryName(f.Id) + "=\"" + f.Text + "\""))
					+ string.Concat(new[] { -1, -2, -3 }.Select(d.GetButton).Where(b => b != null && b.Visibility == Android.Views.ViewStates.Visible).Select(b => " [" + b.Text + "]")));
			}
			return lines;
		}

		/// <summary>The tabs of the tab bars the window shows beside the pages (the dashboard's modules).</summary>
		public static List<string> Tabs() => TabViews().Select(t => t.Text).ToList();

		static List<Android.Widget.TextView> TabViews()
		{
			var tabs = new List<Android.Widget.TextView>();
			Android.App.Activity.Current?.Window.DecorView.FindViewTraversal(v =>
			{
				if (v is Android.Support.Design.Widget.TabLayout bar && bar.Visibility == Android.Views.ViewStates.Visible && bar.IsAttachedToWindow)
					for (int i = 0; i < bar.ChildCount; i++) if (bar.GetChildAt(i) is Android.Widget.TextView tab) tabs.Add(tab);
				return false;
			});
			return tabs;
		}

		/// <summary>Presses a button of the dialog on top; true when one had that text.</summary>
		static bool AnswerDialog(string text)
		{
			lock (alerts)
				for (int i = alerts.Count - 1; i >= 0; i--)
				{
					if (alerts[i] is AlertArguments al && (text == al.Accept || text == al.Cancel)) { alerts.RemoveAt(i); al.SetResult(text == al.Accept); return true; }
					if (alerts[i] is ActionSheetArguments sh && (sh.Buttons.Contains(text) || text == sh.Cancel || text == sh.Destruction)) { alerts.RemoveAt(i); sh.SetResult(text); return true; }
				}
			foreach (var d in Android.App.Dialog.Showing.OfType<Android.App.AlertDialog>().Reverse())
				foreach (var b in new[] { -1, -2, -3 }.Select(d.GetButton))
					if (b != null && b.Visibility == Android.Views.ViewStates.Visible && b.Text == text) return b.PerformClick();
			return false;
		}

		/// <summary>Reads commands until quit or the end of input; each command runs on the UI thread, which then settles.</summary>
		public static void Run(TextReader input, TextWriter writer)
		{
			output = writer;
			UiThread.Settle();
			string line;
			while (!Quit && (line = input.ReadLine()) != null)
			{
				line = line.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				Say("> " + line);
				try { Refresh(); Execute(line); }
				catch (Exception e) { Say("host: " + e.GetBaseException().Message); }
				UiThread.Settle();
				Refresh();
				UiThread.Settle();
			}
		}

		public static void Execute(string line)
		{
			var parts = line.Split(new[] { ' ' }, 2);
			string arg = parts.Length > 1 ? parts[1].Trim() : "";
			switch (parts[0])
			{
				case "screen": Screen(); break;
				case "tap": Tap(arg); break;
				case "type": TypeText(arg); break;
				case "key": KeyText(arg); break;
				case "pick": Pick(arg); break;
				case "scroll": if (!NativeScroll(Find(arg))) Say("no list: " + arg); break;
				case "scan": Scan(arg); break;
				case "swipe": Swipe(arg); break;
				case "drag": Drag(arg); break;
				case "back":
					var top = Android.App.Dialog.Showing.LastOrDefault();
					if (top != null) top.Cancel(); else Back();
					break;
				case "home":
					var shown = Android.App.Activity.Current;
					shown?.PerformPause();
					shown?.PerformStop();
					break;
				case "resume":
					var left = Android.App.Activity.Current;
					left?.PerformRestart();
					left?.PerformResume();
					break;
				case "wait": UiThread.RunFor(TimeSpan.FromMilliseconds(int.Parse(arg))); break;
				case "quit": Quit = true; break;
				default: Say("commands: screen, tap NAME|TEXT|LIST INDEX, type NAME TEXT, pick LIST INDEX, scroll LIST, swipe NAME left|right|INDEX, drag LIST INDEX LIST INDEX, scan CODE, back, home, resume, wait MS, quit"); break;
			}
		}

		/// <summary>The page the user sees: the top modal page, else the current page of the navigation.</summary>
		public static Page CurrentPage
		{
			get
			{
				var main = Application.Current?.MainPage;
				if (main == null) return null;
				var modal = main.Navigation.ModalStack.LastOrDefault();
				Page page = modal ?? main;
				while (true)
				{
					if (page is NavigationPage nav && nav.CurrentPage != null) page = nav.CurrentPage;
					else if (page is MasterDetailPage md && md.Detail != null) page = md.Detail;
					else return page;
				}
			}
		}

		/// <summary>The app was sent to the background (`home`): the device shows its home screen.</summary>
		static bool AtHome => Android.App.Activity.Current is Android.App.Activity top && !top.IsResumed;

		/// <summary>The posted notifications as the status bar lists them: title and text.</summary>
		public static List<string> Notifications()
		{
			lock (Android.App.NotificationManager.Posted) return Android.App.NotificationManager.Posted.Values.Select(n => "notification: " + n.Title + " / " + n.Text).ToList();
		}

		public static void Screen()
		{
			foreach (var notification in Notifications()) Say("** " + notification);
			if (AtHome) { Say("(home screen)"); return; }
			var page = CurrentPage;
			if (page == null) { Say("(no page)"); return; }
			foreach (var dialog in Dialogs()) Say("!! " + dialog);
			var names = Names(page);
			Say("== " + page.GetType().Name + (string.IsNullOrEmpty(page.Title) ? "" : " \"" + page.Title + "\""));
			foreach (var item in page.ToolbarItems) Say("  toolbar \"" + item.Text + "\"");
			foreach (var tab in Tabs()) Say("  tab \"" + tab + "\"");
			Print(page, names, 1);
		}

		static void Print(Element element, Dictionary<Element, string> names, int depth)
		{
			if (element is VisualElement ve && !ve.IsVisible) return;
			string pad = new string(' ', depth * 2);
			string text = TextOf(element);
			names.TryGetValue(element, out var name);
			if (!(element is Page))
			{
				double slid = element is VisualElement sv ? sv.TranslationX : 0;
				if (name != null || text != null || element is ListView || element is Picker || element is InputView || slid != 0)
					Say(pad + element.GetType().Name + (name != null ? " " + name : "") + (text != null ? " \"" + text + "\"" : "") + (element is VisualElement v && !v.IsEnabled ? " (disabled)" : "") + (slid != 0 ? " (slid " + slid + ")" : ""));
			}
			var natives = NativeLines(element).ToList();
			foreach (var native in natives) Say(pad + "  | " + native);
			if (element is ListView list) { if (natives.Count > 0) return; int i = 0; foreach (var row in Rows(list)) Say(pad + "  [" + i++ + "] " + row); return; }
			if (element is Picker picker) { for (int i = 0; i < picker.Items.Count; i++) Say(pad + "  [" + i + "] " + picker.Items[i] + (i == picker.SelectedIndex ? " *" : "")); return; }
			foreach (var child in ((IElementController)element).LogicalChildren.ToList()) Print(child, names, depth + 1);
		}

		static string TextOf(Element e)
		{
			switch (e)
			{
				case Label l: return l.Text ?? l.FormattedText?.ToString();
				case Button ib when string.IsNullOrEmpty(ib.Text) && ib.ImageSource is FileImageSource f: return "[" + System.IO.Path.GetFileNameWithoutExtension(f.File) + "]";
				case Button b: return b.Text;
				case Entry en: return en.Text ?? (string.IsNullOrEmpty(en.Placeholder) ? null : "(" + en.Placeholder + ")");
				case Editor ed: return ed.Text;
				case SearchBar s: return s.Text ?? (string.IsNullOrEmpty(s.Placeholder) ? null : "(" + s.Placeholder + ")");
				case Switch sw: return sw.IsToggled ? "on" : "off";
				case Picker p: return p.Title;
				case WebView w: return (w.Source as UrlWebViewSource)?.Url ?? (w.Source is HtmlWebViewSource ? "(html)" : null);
				default: return null;
			}
		}

		/// <summary>The cells of a list's rows, made from its template with the row's item, as the platform makes them.</summary>
		public static List<Cell> Cells(ListView list)
		{
			var cells = new List<Cell>();
			if (list.ItemsSource == null) return cells;
			var items = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
			for (int i = 0; i < items.Count; i++) cells.Add(items[i]);
			return cells;
		}

		/// <summary>The rows of a list as the user reads them: the texts of each row's cell.</summary>
		public static List<string> Rows(ListView list)
		{
			var rows = new List<string>();
			foreach (var cell in Cells(list))
			{
				string text = null;
				if (cell is TextCell tc) text = string.Join(" / ", new[] { tc.Text, tc.Detail }.Where(t => !string.IsNullOrEmpty(t)));
				else if (cell is ViewCell vc && vc.View != null) text = string.Join(" / ", Texts(vc.View));
				rows.Add(string.IsNullOrEmpty(text) ? cell.BindingContext?.ToString() : text);
			}
			return rows;
		}

		static IEnumerable<string> Texts(Element e)
		{
			var t = TextOf(e);
			if (!string.IsNullOrEmpty(t)) yield return t;
			foreach (var c in ((IElementController)e).LogicalChildren)
				foreach (var s in Texts(c)) yield return s;
		}

		/// <summary>The x:Name (or field name) of each element: the fields of the page and of the views that hold them.</summary>
		static Dictionary<Element, string> Names(Element root)
		{
			var names = new Dictionary<Element, string>();
			void Visit(Element e)
			{
				for (var t = e.GetType(); t != null && t.Assembly != typeof(Element).Assembly; t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (typeof(Element).IsAssignableFrom(f.FieldType) && f.GetValue(e) is Element v && !names.ContainsKey(v))
							names[v] = f.Name;
				foreach (var c in ((IElementController)e).LogicalChildren.ToList()) Visit(c);
			}
			Visit(root);
			return names;
		}

		static IEnumerable<Element> All(Element root)
		{
			yield return root;
			if (root is ListView list)
				foreach (var cell in Cells(list))
					foreach (var d in All(cell)) yield return d;
			foreach (var c in ((IElementController)root).LogicalChildren.ToList())
				if (!(c is VisualElement ve) || ve.IsVisible)
					foreach (var d in All(c)) yield return d;
		}

		/// <summary>The visible element of the current page with this name (the front-most: a later one lies over an earlier one), else with this text (the first that no view lies over).</summary>
		public static Element Find(string key)
		{
			var page = CurrentPage;
			if (page == null) return null;
			var names = Names(page);
			var all = All(page).ToList();
			return all.LastOrDefault(e => names.TryGetValue(e, out var n) && n == key)
				?? all.Where(e => TextOf(e) == key).OrderBy(Covered).FirstOrDefault()
				?? all.Where(e => TextOf(e) != null && TextOf(e).StartsWith(key, StringComparison.OrdinalIgnoreCase)).OrderBy(Covered).FirstOrDefault();
		}

		/// <summary>Whether a visible view laid later over one of the element's containers in a grid takes the touches meant for it (a glass pane over the details).</summary>
		static bool Covered(Element e)
		{
			for (var x = e; x != null; x = x.Parent)
				if (x is View v && v.Parent is Grid g && g.Children.Skip(g.Children.IndexOf(v) + 1).Any(o => o.IsVisible && !o.InputTransparent && Overlap(o, v))) return true;
			return false;
		}

		/// <summary>Focuses or unfocuses a view as the platform does when the user touches it or leaves it.</summary>
		public static void SetFocused(VisualElement view, bool focused)
		{
			var key = (BindablePropertyKey)typeof(VisualElement).GetField("IsFocusedPropertyKey", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
			((IElementController)view).SetValueFromRenderer(key, focused);
		}

		public static void Tap(string key)
		{
			if (AtHome) { if (!Android.App.NotificationManager.Tap(key)) Say("nothing to tap: " + key); return; }
			if (AnswerDialog(key)) return;
			var page = CurrentPage;
			var item = page?.ToolbarItems.FirstOrDefault(t => t.Text == key);
			if (item != null) { ((IMenuItemController)item).Activate(); return; }
			var tabView = TabViews().FirstOrDefault(t => t.Text == key);
			if (tabView != null) { tabView.PerformClick(); return; }
			var e = Find(key);
			if (e == null)
			{
				if (!NativeTap(key) && !RowButton(key) && !Android.App.NotificationManager.Tap(key)) Say("nothing to tap: " + key);
				return;
			}
			if (e is VisualElement ve && !ve.IsEnabled) { Say("disabled: " + key); return; }
			if (e is Button b) { Click(b); return; }
			if (e is Switch sw) { sw.IsToggled = !sw.IsToggled; return; }
			for (var x = e.Parent; x != null; x = x.Parent)
			{
				if (!(x is Cell cell)) continue;
				var target = cell is ViewCell vc && vc.View != null ? All(vc.View).OfType<Button>().FirstOrDefault(t => string.IsNullOrEmpty(t.Text)) : null;
				if (target != null) { Click(target); return; }
				if (cell.Parent is ListView owner) { ((IListViewController)owner).NotifyRowTapped(Cells(owner).IndexOf(cell), cell); return; }
			}
			// A touch reaches a textless button laid over the touched view in a grid, or lying beneath it when the view lets touches through.
			for (var x = e as View; x != null; x = x.Parent as View)
			{
				if (!(x.Parent is Grid g)) continue;
				var over = g.Children.Where(o => ButtonOf(o) is Button ob && string.IsNullOrEmpty(ob.Text) && o.IsVisible && o != x && Overlap(o, x) && (x.InputTransparent || g.Children.IndexOf(o) > g.Children.IndexOf(x))).LastOrDefault();
				if (over != null) { Click(ButtonOf(over)); return; }
			}
			for (var x = e; x != null; x = x.Parent)
			{
				if (x is View v)
				{
					var tap = v.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
					if (tap != null) { tap.SendTapped(v); return; }
				}
			}
			if (e is Label && InRow(e, x => x is Switch) is Switch rowSwitch) { rowSwitch.IsToggled = !rowSwitch.IsToggled; return; }
			if (e is VisualElement focusable) { SetFocused(focusable, true); return; }
			Say("nothing to tap: " + key);
		}

		/// <summary>`tap LIST INDEX`: taps the text-less button of a native list's row (e.g. its "more" button).</summary>
		static bool RowButton(string key)
		{
			int cut = key.LastIndexOf(' ');
			return cut > 0 && int.TryParse(key.Substring(cut + 1), out int row) && Find(key.Substring(0, cut)) is Element list && NativeRowButton(list, row);
		}

		/// <summary>The first element that matches in the row of a label: beside it in its grid row, or the field under it when it is a caption in a stack.</summary>
		static Element InRow(Element label, Func<Element, bool> match)
		{
			if (!(label is View x && x.Parent is Layout<View> p)) return null;
			var row = p is Grid ? p.Children.Where(c => c != x && Grid.GetRow(c) == Grid.GetRow(x)) : p.Children.SkipWhile(c => c != x).Skip(1).Take(1);
			return row.Where(c => c.IsVisible).SelectMany(All).FirstOrDefault(match);
		}

		/// <summary>The button a touch on the view reaches: the view itself, or the button a frame holds.</summary>
		static Button ButtonOf(View v) => v as Button ?? (v as Frame)?.Content as Button;

		static bool Overlap(View a, View b) =>
			Grid.GetRow(a) < Grid.GetRow(b) + Grid.GetRowSpan(b) && Grid.GetRow(b) < Grid.GetRow(a) + Grid.GetRowSpan(a)
			&& Grid.GetColumn(a) < Grid.GetColumn(b) + Grid.GetColumnSpan(b) && Grid.GetColumn(b) < Grid.GetColumn(a) + Grid.GetColumnSpan(a);

		static void Click(Button b)
		{
			var c = (IButtonController)b;
			c.SendPressed();
			c.SendReleased();
			c.SendClicked();
		}

		static void TypeText(string arg)
		{
			var parts = arg.Split(new[] { ' ' }, 2);
			var e = Find(parts[0]);
			if (e is Label) e = InRow(e, x => x is InputView) ?? e;
			string text = parts.Length > 1 ? parts[1] : "";
			switch (e)
			{
				case Entry en: en.Text = text; ((IEntryController)en).SendCompleted(); break;
				case Editor ed: ed.Text = text; ((IEditorController)ed).SendCompleted(); break;
				case SearchBar s: s.Text = text; ((ISearchBarController)s).OnSearchButtonPressed(); break;
				default: if (!NativeType(parts[0], text)) Say("nothing to type into: " + parts[0]); break;
			}
		}

		/// <summary>`key NAME TEXT`: the user puts the focus in an entry, editor or search bar and types TEXT there without pressing enter.</summary>
		static void KeyText(string arg)
		{
			var parts = arg.Split(new[] { ' ' }, 2);
			if (!(Find(parts[0]) is InputView field)) { Say("nothing to type into: " + parts[0]); return; }
			SetFocused(field, true);
			field.Text = parts.Length > 1 ? parts[1] : "";
		}

		/// <summary>`swipe NAME left|right`: swipes across the element (a pager moves on); `swipe LIST INDEX`: swipes a row of a native list open.</summary>
		static void Swipe(string arg)
		{
			var parts = arg.Split(' ');
			var e = Find(parts[0]);
			if (e != null && int.TryParse(parts[parts.Length - 1], out int row)) { if (!NativeSwipe(e, row)) Say("no row " + row); return; }
			var direction = parts[parts.Length - 1] == "right" ? SwipeDirection.Right : SwipeDirection.Left;
			for (var x = e as View; x != null; x = x.Parent as View)
			{
				var swipe = x.GestureRecognizers.OfType<SwipeGestureRecognizer>().FirstOrDefault(g => g.Direction == direction);
				if (swipe != null) { swipe.SendSwiped(x, direction); return; }
			}
			Say("nothing to swipe: " + arg);
		}

		/// <summary>`drag LIST INDEX TARGET INDEX`: touches a row's drag button and drops it on a row of the target list.</summary>
		static void Drag(string arg)
		{
			var p = arg.Split(' ');
			if (p.Length != 4 || !NativeDrag(Find(p[0]), int.Parse(p[1]), Find(p[2]), int.Parse(p[3]))) Say("nothing to drag: " + arg);
		}

		static void Pick(string arg)
		{
			var parts = arg.Split(' ');
			var e = Find(parts[0]);
			if (e == null && int.TryParse(parts[0], out int nth) && CurrentPage != null)
				e = All(CurrentPage).Where(x => x is ListView || x is Picker || NativeHasList(x)).ElementAtOrDefault(nth);
			int index = int.Parse(parts[parts.Length - 1]);
			switch (e)
			{
				case ListView list:
					var items = list.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
					if (index < 0 || index >= items.Count) { Say("no row " + index); return; }
					((IListViewController)list).NotifyRowTapped(index, Cells(list)[index]);
					break;
				case Picker picker:
					if (index < 0 || index >= picker.Items.Count) { Say("no entry " + index); return; }
					SetFocused(picker, true);
					picker.SelectedIndex = index;
					SetFocused(picker, false);
					break;
				default: if (e == null || !NativePick(e, index)) Say("no list: " + parts[0]); break;
			}
		}
	}
}
