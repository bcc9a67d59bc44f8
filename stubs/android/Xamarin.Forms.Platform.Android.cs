// Stand-in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android, which the platform dll holds): Forms.Init,
// the activity that hosts a Forms application, and the renderer bases. As on Android, the platform creates the
// registered renderer of each element it shows and attaches the current page's renderer to the window.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms.Internals;

// As Forms' Android platform registers its own list view renderer.
[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.ListView), typeof(Xamarin.Forms.Platform.Android.ListViewRenderer))]

namespace Xamarin.Forms
{
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ExportRendererAttribute : HandlerAttribute
	{
		public ExportRendererAttribute(Type handler, Type target) : base(handler, target) { }
	}

	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ExportCellAttribute : HandlerAttribute
	{
		public ExportCellAttribute(Type handler, Type target) : base(handler, target) { }
	}

	public static class Forms
	{
		public static bool IsInitialized { get; private set; }

		[Obsolete("Context is obsolete as of version 2.5.")]
		public static global::Android.Content.Context Context { get; private set; }

		public static void Init(global::Android.Content.Context activity, global::Android.OS.Bundle bundle)
		{
#pragma warning disable 618
			Context = activity;
#pragma warning restore 618
			if (IsInitialized) return;
			IsInitialized = true;
			AndroidHost.TextHost.InitForms();
			Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute), typeof(ExportCellAttribute) });
		}
	}
}

namespace Xamarin.Forms.Platform.Android
{
	using AView = global::Android.Views.View;
	using AViewGroup = global::Android.Views.ViewGroup;
	using AContext = global::Android.Content.Context;

	public interface IVisualElementRenderer : IRegisterable
	{
		VisualElement Element { get; }
		AView View { get; }
		void SetElement(VisualElement element);
	}

	public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
	{
		public ElementChangedEventArgs(TElement oldElement, TElement newElement)
		{
			OldElement = oldElement;
			NewElement = newElement;
		}

		public TElement NewElement { get; }
		public TElement OldElement { get; }
	}

	/// <summary>Shows the pages of a Forms application in an activity's window and renders their elements.</summary>
	public sealed class Platform
	{
		static readonly Dictionary<Element, IVisualElementRenderer> renderers = new Dictionary<Element, IVisualElementRenderer>();
		readonly global::Android.Widget.FrameLayout root;
		Page shown;

		internal Platform(global::Android.App.Activity activity)
		{
			root = new global::Android.Widget.FrameLayout(activity);
			activity.SetContentView(root);
			AndroidHost.TextHost.Refresh = Refresh;
			AndroidHost.TextHost.NativeLines = NativeLines;
			AndroidHost.TextHost.NativeTap = NativeTap;
			AndroidHost.TextHost.NativePick = NativePick;
			AndroidHost.TextHost.NativeScroll = NativeScroll;
			AndroidHost.TextHost.NativeSwipe = NativeSwipe;
			AndroidHost.TextHost.NativeType = NativeType;
			AndroidHost.TextHost.NativeRowButton = NativeRowButton;
			AndroidHost.TextHost.NativeDrag = NativeDrag;
			AndroidHost.TextHost.NativeHasList = e => NativeList(e) != null;
			// A page put on screen gets its renderers at once, as Android lays it out, not only when the host looks.
			if (Application.Current != null) Application.Current.DescendantAdded += (s, e) => { if (e.Element is Page) AndroidHost.UiThread.Post(Refresh); };
		}

		public static IVisualElementRenderer GetRenderer(VisualElement element)
		{
			lock (renderers) return element != null && renderers.TryGetValue(element, out var r) ? r : null;
		}

		/// <summary>The registered renderer of an element, created on first sight (null when none is registered).</summary>
		static IVisualElementRenderer RendererFor(Element element)
		{
			if (!(element is VisualElement ve)) return null;
			lock (renderers)
				if (renderers.TryGetValue(element, out var known)) return known;
			var type = Registrar.Registered.GetHandlerType(element.GetType());
			if (type == null || !typeof(IVisualElementRenderer).IsAssignableFrom(type)) return null;
			var renderer = (IVisualElementRenderer)Activator.CreateInstance(type);
			lock (renderers) renderers[element] = renderer;
			// A page with a renderer is on the platform: its alerts and action sheets go out (Forms queues them until then).
			if (element is Page page) page.IsPlatformEnabled = true;
			renderer.SetElement(ve);
			return renderer;
		}

		/// <summary>Attaches the renderer of the page the user now sees (detaching the one before) and renders new elements.</summary>
		public void Refresh()
		{
			var main = Application.Current?.MainPage;
			var screen = new Rectangle(Point.Zero, Device.Info.ScaledScreenSize);
			if (main != null && main.Bounds != screen) main.Layout(screen);
			if (main != null && !main.IsPlatformEnabled) main.IsPlatformEnabled = true; // the application's main page is on the platform: its alerts go out
			var page = AndroidHost.TextHost.CurrentPage;
			if (page != shown)
			{
				var old = shown;
				shown = page;
				foreach (var p in new[] { page, main }) if (p != null) typeof(VisualElement).GetProperty("IsPlatformEnabled", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).SetValue(p, true); // shown by the platform (the app's main page too): its alerts and action sheets go out
				if (old != null && RendererFor(old) is IVisualElementRenderer oldRenderer) root.RemoveView(oldRenderer.View);
				if (page != null && RendererFor(page) is IVisualElementRenderer renderer) root.AddView(renderer.View);
			}
			if (page != null) Render(page, RendererFor(page)?.View as AViewGroup ?? root);
		}

		internal static void Render(Element element, AViewGroup parent)
		{
			foreach (var child in ((IElementController)element).LogicalChildren.ToList())
			{
				// On the platform, as Android gives every element a renderer: Forms lays it out from now on.
				if (child is VisualElement shown && !shown.IsPlatformEnabled) shown.IsPlatformEnabled = true;
				var renderer = RendererFor(child);
				var host = parent;
				if (renderer != null)
				{
					if (renderer.View.Parent == null) parent.AddView(renderer.View);
					if (renderer.View is AViewGroup group) host = group;
				}
				Render(child, host);
			}
		}

		static IEnumerable<string> NativeLines(Element element)
		{
			if (!(element is VisualElement ve) || element is Page) yield break;
			var renderer = GetRenderer(ve);
			if (renderer == null) yield break;
			if (Tree(renderer.View).OfType<global::Android.Widget.ListView>().FirstOrDefault() is global::Android.Widget.ListView list)
			{
				for (int i = 0; i < list.ChildCount; i++)
				{
					var texts = Shown(list.GetChildAt(i)).OfType<global::Android.Widget.TextView>().Select(t => t.Text.Replace('\n', ' ')).Where(t => !string.IsNullOrEmpty(t)).ToList();
					if (texts.Count > 0) yield return "[" + (list.FirstVisiblePosition + i) + "] " + string.Join(" / ", texts);
				}
				yield break;
			}
			// A frame drawn with fully rounded corners, and a border drawn around the view.
			if (renderer.View is global::Android.Support.V7.Widget.CardView card && card.Width > 0 && card.Radius * 2 >= Math.Min(card.Width, card.Height))
				yield return "CardView round " + card.Width + "x" + card.Height;
			if (renderer.View.Background is global::Android.Graphics.Drawables.GradientDrawable g && g.StrokeWidth > 0)
				yield return "border " + g.StrokeWidth + "px #" + g.StrokeColor.ToArgb().ToString("X8");
			foreach (var view in Tree(renderer.View))
				if (view is global::Android.Widget.TextView tv && view.Visibility == global::Android.Views.ViewStates.Visible && !string.IsNullOrEmpty(tv.Text))
					yield return tv.GetType().Name + " \"" + tv.Text + "\"";
				else if (view is global::Android.Widget.ImageView iv && view.Visibility == global::Android.Views.ViewStates.Visible && iv.ImageBitmap?.Source != null)
					yield return "ImageView \"" + iv.ImageBitmap.Source + "\"";
			foreach (var web in Tree(renderer.View).OfType<global::Android.Webkit.WebView>())
				foreach (var line in web.PageLines()) yield return line;
		}

		/// <summary>Types into a field of the page a shown web view has loaded; true when one has that name.</summary>
		static bool NativeType(string name, string text) => WebViews().Any(web => web.Type(name, text)) || DialogType(name, text);

		/// <summary>Types into a field of the dialog on top, named by its layout id (e.g. bsptinfo); true when it has one.</summary>
		static bool DialogType(string name, string text)
		{
			int id;
			lock (global::Android.Content.Res.Resources.Identifiers)
				if (!global::Android.Content.Res.Resources.Identifiers.TryGetValue(("id", name), out id)) return false;
			var field = global::Android.App.Dialog.Showing.OfType<global::Android.App.AlertDialog>().Reverse().Where(d => d.View != null)
				.SelectMany(d => Tree(d.View)).OfType<global::Android.Widget.EditText>().FirstOrDefault(v => v.Id == id);
			if (field == null) return false;
			field.Text = text;
			return true;
		}

		static IEnumerable<global::Android.Webkit.WebView> WebViews()
		{
			List<IVisualElementRenderer> all;
			lock (renderers) all = renderers.Values.ToList();
			return all.SelectMany(r => Tree(r.View)).OfType<global::Android.Webkit.WebView>().Where(web => web.IsAttachedToWindow).ToList();
		}

		static bool NativeTap(string text)
		{
			List<IVisualElementRenderer> all;
			lock (renderers) all = renderers.Values.ToList();
			foreach (var renderer in all)
				foreach (var view in Tree(renderer.View))
					if (view is global::Android.Widget.TextView tv && (tv.Text == text || tv.Text?.Replace('\n', ' ') == text) && view.IsAttachedToWindow && !Covered(view))
					{
						if (!view.Clickable && !(view is global::Android.Widget.Button) && RowClick(view)) return true;
						return view.PerformClick();
					}
			return WebViews().Any(web => web.Tap(text));
		}

		/// <summary>The row of a native list that a view lies in (the list's child), with the list.</summary>
		static (global::Android.Widget.ListView list, AView row) RowOf(AView view)
		{
			for (var v = view; v?.Parent is AView parent; v = parent)
				if (parent is global::Android.Widget.ListView list) return (list, v);
			return (null, null);
		}

		/// <summary>A view in a closed row of a swipe list while other rows are swiped open: those rows' buttons lie behind their fronts.</summary>
		static bool Covered(AView view)
		{
			var (list, row) = RowOf(view);
			return list is FortySevenDeg.SwipeListView.SwipeListView swipe && swipe.OpenedPositions.Count > 0 && !swipe.OpenedPositions.Contains(swipe.GetPositionForView(row));
		}

		/// <summary>A touch on a view of a native row that takes no clicks itself goes to the row: the list's row click; true when there was a row.</summary>
		static bool RowClick(AView view)
		{
			var (list, row) = RowOf(view);
			if (list == null) return false;
			int position = list.GetPositionForView(row);
			if (list is FortySevenDeg.SwipeListView.SwipeListView swipe) { swipe.PerformClickFrontView(position); return true; }
			return list.PerformItemClick(row, position, list.Adapter.GetItemId(position));
		}

		/// <summary>The views the user can see in a native row: visible ones under visible parents.</summary>
		static IEnumerable<AView> Shown(AView view)
		{
			if (view.Visibility != global::Android.Views.ViewStates.Visible) yield break;
			yield return view;
			if (view is AViewGroup group)
				for (int i = 0; i < group.ChildCount; i++)
					foreach (var v in Shown(group.GetChildAt(i))) yield return v;
		}

		/// <summary>A pick on an element whose renderer shows a native list: the list's own row click (a swipe list's front view).</summary>
		static bool NativePick(Element element, int index)
		{
			var renderer = element is VisualElement ve ? GetRenderer(ve) : null;
			if (renderer == null) return false;
			var list = Tree(renderer.View).OfType<global::Android.Widget.ListView>().FirstOrDefault();
			if (list?.Adapter == null || index < 0 || index >= list.Adapter.Count) return false;
			if (list is FortySevenDeg.SwipeListView.SwipeListView swipe) { swipe.PerformClickFrontView(index); return true; }
			return list.PerformItemClick(list.GetChildAt(index - list.FirstVisiblePosition), index, list.Adapter.GetItemId(index));
		}

		/// <summary>The native list an element's renderer shows, if any.</summary>
		static global::Android.Widget.ListView NativeList(Element element) =>
			element is VisualElement ve && GetRenderer(ve) is IVisualElementRenderer r ? Tree(r.View).OfType<global::Android.Widget.ListView>().FirstOrDefault() : null;

		/// <summary>A shown row of the native list an element's renderer shows, if any.</summary>
		static AView NativeRow(Element element, int index) => NativeList(element) is global::Android.Widget.ListView list ? list.GetChildAt(index - list.FirstVisiblePosition) : null;

		/// <summary>A swipe up to the end of the native list an element's renderer shows.</summary>
		static bool NativeScroll(Element element)
		{
			var list = NativeList(element);
			if (list?.Adapter == null) return false;
			list.SmoothScrollToPosition(list.Adapter.Count - 1);
			return true;
		}

		/// <summary>A swipe on a row of a native swipe list: the row opens and shows its back view's buttons.</summary>
		static bool NativeSwipe(Element element, int index)
		{
			var renderer = element is VisualElement ve ? GetRenderer(ve) : null;
			var list = renderer == null ? null : Tree(renderer.View).OfType<FortySevenDeg.SwipeListView.SwipeListView>().FirstOrDefault();
			if (list?.Adapter == null || index < 0 || index >= list.Adapter.Count) return false;
			list.OpenAnimate(index);
			return true;
		}

		/// <summary>A tap on the text-less button of a native list's row (a row's "more" button); true when the row shows one that takes it.</summary>
		static bool NativeRowButton(Element element, int index)
		{
			var row = NativeRow(element, index);
			return row != null && Shown(row).OfType<global::Android.Widget.Button>().FirstOrDefault(b => string.IsNullOrEmpty(b.Text))?.PerformClick() == true;
		}

		/// <summary>A drag from a row's button (touched down) onto a row of a native list: the drop target gets entered, location, drop and ended.</summary>
		static bool NativeDrag(Element from, int fromRow, Element to, int toRow)
		{
			AView source = NativeRow(from, fromRow), target = NativeRow(to, toRow);
			if (source == null || target == null) return false;
			var down = global::Android.Views.MotionEvent.Obtain(0, 0, global::Android.Views.MotionEventActions.Down, 0, 0, 0);
			if (!Shown(source).Any(v => v.DispatchTouchEvent(down)) || AView.CurrentDrag is not var (_, data, _, state)) return false;
			foreach (var action in new[] { global::Android.Views.DragAction.Entered, global::Android.Views.DragAction.Location, global::Android.Views.DragAction.Drop, global::Android.Views.DragAction.Ended })
				target.DispatchDragEvent(global::Android.Views.DragEvent.Obtain(action, 0, 0, state, data));
			AView.EndDrag();
			return true;
		}

		static IEnumerable<AView> Tree(AView view)
		{
			yield return view;
			if (view is AViewGroup group)
				for (int i = 0; i < group.ChildCount; i++)
					if (!(group.GetChildAt(i) is IVisualElementRenderer))
						foreach (var v in Tree(group.GetChildAt(i))) yield return v;
		}
	}

	/// <summary>The activity that hosts a Forms application.</summary>
	public class FormsAppCompatActivity : global::Android.Support.V7.App.AppCompatActivity
	{
		Application application;
		bool started, stopped;

		public static int ToolbarResource { get; set; }

		protected void LoadApplication(Application app)
		{
			application = app ?? throw new ArgumentNullException(nameof(app));
			new Platform(this);
			if (ToolbarResource != 0)
			{
				try { ((global::Android.Views.ViewGroup)Window.DecorView).AddView(LayoutInflater.Inflate(ToolbarResource, null)); }
				catch (global::Android.Content.Res.Resources.NotFoundException) { }
			}
			AndroidHost.TextHost.Back = OnBackPressed;
		}

		protected override void OnStart()
		{
			base.OnStart();
			if (!started && application != null) { started = true; application.SendStart(); }
		}

		protected override void OnResume()
		{
			base.OnResume();
			if (stopped && application != null) { stopped = false; application.SendResume(); }
		}

		protected override void OnStop()
		{
			base.OnStop();
			if (application != null) { stopped = true; application.SendSleep(); }
		}

		public override void OnBackPressed()
		{
			if (application?.MainPage != null && application.MainPage.SendBackButtonPressed()) return;
			base.OnBackPressed();
		}
	}

	/// <summary>A renderer: an Android view group that shows one Forms element.</summary>
	public abstract class VisualElementRenderer<TElement> : global::Android.Widget.FrameLayout, IVisualElementRenderer where TElement : VisualElement
	{
#pragma warning disable 618
		protected VisualElementRenderer() : base(Forms.Context) { }
#pragma warning restore 618

		protected VisualElementRenderer(AContext context) : base(context) { }

		public TElement Element { get; private set; }

		VisualElement IVisualElementRenderer.Element => Element;

		public AView View => this;

		public event EventHandler<ElementChangedEventArgs<TElement>> ElementChanged;

		public void SetElement(VisualElement element)
		{
			var old = Element;
			if (old != null) old.PropertyChanged -= OnElementPropertyChanged;
			Element = (TElement)element;
			if (Element != null) Element.PropertyChanged += OnElementPropertyChanged;
			OnElementChanged(new ElementChangedEventArgs<TElement>(old, Element));
		}

		protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e) => ElementChanged?.Invoke(this, e);

		protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }
	}

	/// <summary>A renderer that shows its element through one native control.</summary>
	public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : AView
	{
		protected ViewRenderer() { }

		protected ViewRenderer(AContext context) : base(context) { }

		public TNativeView Control { get; private set; }

		protected virtual TNativeView CreateNativeControl() => default(TNativeView);

		protected void SetNativeControl(TNativeView control)
		{
			if (Control != null) RemoveView(Control);
			Control = control;
			if (control != null) AddView(control);
		}

		protected override void OnElementChanged(ElementChangedEventArgs<TView> e)
		{
			// The platform's own renderers (stepper, button, web view) make their control here; an app renderer that
			// overrides CreateNativeControl makes it itself in its OnElementChanged, as on Android.
			if (e.NewElement != null && Control == null && GetType().GetMethod(nameof(CreateNativeControl), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).DeclaringType.Assembly == typeof(Platform).Assembly)
			{
				var control = CreateNativeControl();
				if (control != null) SetNativeControl(control);
			}
			base.OnElementChanged(e);
		}
	}

	public abstract class ViewRenderer : ViewRenderer<View, AView>
	{
	}

	/// <summary>A stepper: a row of a minus and a plus button.</summary>
	public class StepperRenderer : ViewRenderer<Stepper, global::Android.Widget.LinearLayout>
	{
		protected override global::Android.Widget.LinearLayout CreateNativeControl()
		{
			var row = new global::Android.Widget.LinearLayout(Context) { Orientation = global::Android.Widget.Orientation.Horizontal };
			var down = new global::Android.Widget.Button(Context) { Text = "-" };
			var up = new global::Android.Widget.Button(Context) { Text = "+" };
			down.Click += (s, e) => Element.Value = Math.Max(Element.Minimum, Element.Value - Element.Increment);
			up.Click += (s, e) => Element.Value = Math.Min(Element.Maximum, Element.Value + Element.Increment);
			row.AddView(down);
			row.AddView(up);
			return row;
		}
	}

	/// <summary>A button: the native button shows the element's text and sends its clicks.</summary>
	public class ButtonRenderer : ViewRenderer<Button, global::Android.Widget.Button>
	{
		[Obsolete("This constructor is obsolete as of version 2.5.")]
		public ButtonRenderer() { }

		protected override global::Android.Widget.Button CreateNativeControl()
		{
			var button = new global::Android.Widget.Button(Context);
			button.Click += (s, e) => ((IButtonController)Element)?.SendClicked();
			return button;
		}

		protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
		{
			base.OnElementChanged(e);
			if (e.NewElement != null) Sync();
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			Sync();
		}

		void Sync()
		{
			if (Control == null || Element == null) return;
			Control.Text = Element.Text ?? "";
			Control.Enabled = Element.IsEnabled;
			Control.Visibility = Element.IsVisible ? global::Android.Views.ViewStates.Visible : global::Android.Views.ViewStates.Gone;
		}
	}

	/// <summary>A web view: loads the element's source into the native web view and tells the element where it went.</summary>
	public class WebViewRenderer : ViewRenderer<WebView, global::Android.Webkit.WebView>
	{
		protected override global::Android.Webkit.WebView CreateNativeControl()
		{
			var view = new global::Android.Webkit.WebView(Context);
			view.SetWebViewClient(new FormsWebViewClient(this));
			return view;
		}

		bool ignoreSourceChanges;

		/// <summary>Each page the native view starts asks the element (Navigating, which may cancel it); each it finishes is the element's source and is told (Navigated).</summary>
		sealed class FormsWebViewClient : global::Android.Webkit.WebViewClient
		{
			readonly WebViewRenderer renderer;
			WebNavigationResult result;

			public FormsWebViewClient(WebViewRenderer renderer) { this.renderer = renderer; }

			public override void OnPageStarted(global::Android.Webkit.WebView view, string url, global::Android.Graphics.Bitmap favicon)
			{
				if (renderer.Element == null) return;
				var args = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url);
				((IWebViewController)renderer.Element).SendNavigating(args);
				result = args.Cancel ? WebNavigationResult.Cancel : WebNavigationResult.Success;
				if (args.Cancel) view.StopLoading();
			}

			public override void OnReceivedError(global::Android.Webkit.WebView view, int errorCode, string description, string failingUrl) => result = WebNavigationResult.Failure;

			public override void OnPageFinished(global::Android.Webkit.WebView view, string url)
			{
				if (renderer.Element == null) return;
				var source = new UrlWebViewSource { Url = url };
				renderer.ignoreSourceChanges = true;
				((IElementController)renderer.Element).SetValueFromRenderer(WebView.SourceProperty, source);
				renderer.ignoreSourceChanges = false;
				((IWebViewController)renderer.Element).SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, source, url, result));
			}
		}

		protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
		{
			base.OnElementChanged(e);
			if (e.OldElement != null) e.OldElement.EvaluateJavaScriptRequested -= Evaluate;
			if (e.NewElement != null)
			{
				e.NewElement.EvaluateJavaScriptRequested += Evaluate;
				Load();
			}
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			if (e.PropertyName == WebView.SourceProperty.PropertyName && !ignoreSourceChanges) Load();
		}

		System.Threading.Tasks.Task<string> Evaluate(string script)
		{
			Control.LoadUrl("javascript:" + script);
			return System.Threading.Tasks.Task.FromResult<string>(null);
		}

		void Load()
		{
			var controller = (IWebViewController)Element;
			switch (Element.Source)
			{
				case UrlWebViewSource url when !string.IsNullOrEmpty(url.Url):
					Control.LoadUrl(url.Url);
					break;
				case HtmlWebViewSource html:
					Control.LoadDataWithBaseURL(html.BaseUrl, html.Html, "text/html", "UTF-8", null);
					break;
			}
		}
	}

	/// <summary>A list view: a native list whose rows are the element's cells, each made by the cell's registered renderer (GetCell), as Forms' list adapter makes them.</summary>
	public class ListViewRenderer : ViewRenderer<ListView, global::Android.Widget.ListView>
	{
		protected override global::Android.Widget.ListView CreateNativeControl() => new global::Android.Widget.ListView(Context);

		protected override void OnElementChanged(ElementChangedEventArgs<ListView> e)
		{
			base.OnElementChanged(e);
			if (e.NewElement != null) Control.Adapter = new ListViewAdapter(Context, e.NewElement);
		}

		sealed class ListViewAdapter : global::Android.Widget.BaseAdapter
		{
			readonly AContext context;
			readonly ITemplatedItemsList<Cell> cells;

			public ListViewAdapter(AContext context, ListView list)
			{
				this.context = context;
				cells = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
				cells.CollectionChanged += (s, e) => NotifyDataSetChanged();
			}

			public override int Count => cells.Count;

			public override Java.Lang.Object GetItem(int position) => null;

			public override long GetItemId(int position) => position;

			public override AView GetView(int position, AView convertView, AViewGroup parent)
			{
				var cell = cells[position];
				var type = Registrar.Registered.GetHandlerType(cell.GetType());
				var renderer = type != null && typeof(CellRenderer).IsAssignableFrom(type) ? (CellRenderer)Activator.CreateInstance(type) : new CellRenderer();
				return renderer.GetCell(cell, convertView, parent, context);
			}
		}
	}

	/// <summary>A page: the page is told when it is shown in the window and when it leaves it.</summary>
	public class PageRenderer : VisualElementRenderer<Page>
	{
		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			((IPageController)Element)?.SendAppearing();
		}

		protected override void OnDetachedFromWindow()
		{
			((IPageController)Element)?.SendDisappearing();
			base.OnDetachedFromWindow();
		}
	}

	public class FrameRenderer : VisualElementRenderer<Frame>
	{
	}

	public class CellRenderer : IRegisterable
	{
		public AView GetCell(Cell item, AView convertView, AViewGroup parent, AContext context) => GetCellCore(item, convertView, parent, context);

		protected virtual AView GetCellCore(Cell item, AView convertView, AViewGroup parent, AContext context)
		{
			var text = new global::Android.Widget.TextView(context);
			if (item is TextCell tc) text.Text = tc.Text;
			return text;
		}
	}

	public class ViewCellRenderer : CellRenderer
	{
	}

	public static class ColorExtensions
	{
		public static global::Android.Graphics.Color ToAndroid(this Color color)
		{
			if (color.IsDefault) return new global::Android.Graphics.Color(0, 0, 0, 0);
			return new global::Android.Graphics.Color((byte)(color.R * 255), (byte)(color.G * 255), (byte)(color.B * 255), (byte)(color.A * 255));
		}
	}

	public static class ViewExtensions
	{
		public static void RemoveFromParent(this AView view) => (view?.Parent as AViewGroup)?.RemoveView(view);
	}
}

namespace Xamarin.Forms.Platform.Android.AppCompat
{
	using AContext = global::Android.Content.Context;

	public abstract class ViewRenderer<TView, TNativeView> : Xamarin.Forms.Platform.Android.ViewRenderer<TView, TNativeView> where TView : View where TNativeView : global::Android.Views.View
	{
		protected ViewRenderer() { }

		protected ViewRenderer(AContext context) : base(context) { }
	}

	public class ButtonRenderer : Xamarin.Forms.Platform.Android.ButtonRenderer
	{
	}

	/// <summary>A frame drawn as a card.</summary>
	public class FrameRenderer : global::Android.Support.V7.Widget.CardView, IVisualElementRenderer
	{
#pragma warning disable 618
		public FrameRenderer() : base(Forms.Context) { }
#pragma warning restore 618

		protected global::Android.Support.V7.Widget.CardView Control => this;

		protected Frame Element { get; private set; }

		VisualElement IVisualElementRenderer.Element => Element;

		public global::Android.Views.View View => this;

		public void SetElement(VisualElement element)
		{
			var old = Element;
			if (old != null) old.SizeChanged -= Place;
			Element = (Frame)element;
			OnElementChanged(new ElementChangedEventArgs<Frame>(old, Element));
			if (Element != null) { Element.SizeChanged += Place; Place(Element, EventArgs.Empty); }
		}

		/// <summary>The frame's content gets its renderers here, so they are there when a renderer's OnElementChanged goes on.</summary>
		protected virtual void OnElementChanged(ElementChangedEventArgs<Frame> e)
		{
			if (e.NewElement != null) Xamarin.Forms.Platform.Android.Platform.Render(e.NewElement, this);
		}

		/// <summary>The view takes the element's bounds (in pixels) as the platform lays it out.</summary>
		void Place(object sender, EventArgs e)
		{
			if (Element == null || Element.Width < 0 || Element.Height < 0) return;
			float d = Resources.DisplayMetrics.Density;
			var b = Element.Bounds;
			Layout((int)(b.X * d), (int)(b.Y * d), (int)(b.Right * d), (int)(b.Bottom * d));
		}
	}
}
