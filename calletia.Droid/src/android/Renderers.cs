/*
 * Android renderers that restyle several Xamarin.Forms controls after the base renderer has built
 * their native views. RegularFrameRenderer finds a NativeStatisticsButtonRenderer inside a
 * BorderFrame through a view tag and hands it the frame, whose outline colour then becomes the
 * button's stroke. NativeWebViewRenderer installs a JavaScript bridge so EvaluateJavascriptAsync
 * can block until the page reports a result or 5 seconds pass. CustomContentPageRenderer forwards
 * window attach and detach to the page and refreshes the cached image URLs when the session id
 * changes. The remaining renderers set backgrounds, elevation, radius, alpha, or bold the untyped
 * part of a search suggestion.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Xamarin.Forms.Platform.Android;
using calletia.forms;
using ZXing.Mobile;
using Android.Graphics;
using Xamarin.Forms;
using Android.Support.V4.Content;
using Android.Graphics.Drawables;
using calletia.shared;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.android;
using Java.Util;
using com.biz.brarivan.j2pcl.lang;
using com.biz.brarivan.app.common;
using Android.OS;
using System.Threading;
using FortySevenDeg.SwipeListView;
using Android.Webkit;
using Android.Media;
using Android.Net;
using Android.Support.V7.Widget;
using Xamarin.Forms;
using Android.Support.V4.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using calletia.forms;
using calletia.shared;
using calletia.Droid;

namespace calletia.android
{
    public class NativeStepperRenderer : StepperRenderer
    {
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Stepper> e)
        {
            base.OnElementChanged(e);
            
            var linearlayout = base.Control;
            if (linearlayout == null)
            {
                return;
            }
            // Restyling happens only when the native layout holds exactly two children, the two
            // stepper buttons; any other layout is left unchanged.
            if (linearlayout.ChildCount != 2)
            {
                return;
            }
            var button1 = (Android.Widget.Button)(linearlayout.GetChildAt(0));
            var button2 = (Android.Widget.Button)(linearlayout.GetChildAt(1));

            button1.SetBackgroundResource(Resource.Drawable.bgStepper);
            button1.SetTextColor(ContextCompat.GetColorStateList(this.Context, Resource.Drawable.zbtn_text_selector));

            button2.SetBackgroundResource(Resource.Drawable.bgStepper);
            button2.SetTextColor(ContextCompat.GetColorStateList(this.Context, Resource.Drawable.zbtn_text_selector));

            // Inserts a spacer view at index 1, between the buttons, with zero height. Its width
            // is the oneDIP dimension times THEME_FACTOR, truncated; for example, 3 px times 1.5
            // gives 4 px.
            linearlayout.AddView(new Android.Views.View(this.Context), 1, new Android.Widget.LinearLayout.LayoutParams(
                (int)( this.Context.Resources.GetDimensionPixelSize(Resource.Dimension.oneDIP) * SharedResources.THEME_FACTOR), 
                0));
        }
    }


    public class NativeStatisticsButtonRenderer : Xamarin.Forms.Platform.Android.AppCompat.ButtonRenderer
    {
        private BorderFrame _borderframe;
        /// <summary>
        /// The setter re-applies the stroke immediately, so assigning the frame from
        /// RegularFrameRenderer restyles the button.
        /// </summary>
        public BorderFrame borderFrame
        {
            get
            {
                return _borderframe;
            }
            set
            {
                _borderframe = value;
                changeStroke();
            }
        }
        
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Button> e)
        {
            base.OnElementChanged(e);
            // This tag is how RegularFrameRenderer finds this renderer with FindViewWithTag.
            this.Tag = new Java.Lang.String("NativeStatisticsButton");
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // Only visibility changes re-apply the stroke, and only once a frame has been
            // assigned.
            if (e.PropertyName == Xamarin.Forms.VisualElement.IsVisibleProperty.PropertyName)
            {
                if (this.borderFrame != null)
                {
                    changeStroke();
                }
            }
        }

        /// <summary>
        /// Mutate gives this button its own copy of the drawable's state, so changing stroke and
        /// fill does not alter other users of the same resource. Any exception, such as a missing
        /// frame or a drawable that is not a GradientDrawable, is discarded and the current
        /// background stays.
        /// </summary>
        void changeStroke()
        {
            try
            {
                int res = Resource.Drawable.bg_control_borderframe_normal;
                Drawable background = ContextCompat.GetDrawable(this.Context, res);
                background = background.Mutate();
                ((GradientDrawable)background).SetStroke(this.Context.Resources.GetDimensionPixelSize(Resource.Dimension.one_dip),
                    borderFrame.OutlineColor.ToAndroid());
                ((GradientDrawable)background).SetColor((int)Android.Graphics.Color.Transparent);
                this.Background = background;
            }
            catch
            {
            }
        }
    }


    public class NativeWebViewRenderer : Xamarin.Forms.Platform.Android.WebViewRenderer, INativeWebViewCallback
    {
        protected override void OnElementChanged(ElementChangedEventArgs<global::Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);
            // Returns early when the element has been removed. The cast requires the element to be
            // a NativeWebView.
            var nativewebview = (NativeWebView)this.Element;
            if (nativewebview == null)
            {
                return;
            }

            this.Control.Settings.BuiltInZoomControls = true;
            this.Control.Settings.SetSupportZoom(true);
            this.Control.Settings.UseWideViewPort = true;
            
            this.Control.Settings.JavaScriptEnabled = true;
            // The user agent is the constant followed by "/" and the app's version name.
            this.Control.Settings.UserAgentString = FoodAppConstant.WIN8USERAGENT + "/" + FoodAppUtils.getVersionName(DefaultXamarinActivity.getFoodApp());

            // https://forums.xamarin.com/discussion/52177/webkit-xamarin-android-inject-js
            this.Control.AddJavascriptInterface(new OldStyleValueCallback(htmlsource), "HTMLOUT");
            // Registering this renderer lets shared code call EvaluateJavascriptAsync through the
            // element.
            nativewebview.NativeWebViewCallback = this;

            if (!nativewebview.CookiesEnabled)
            {
                // With cookies disabled, sets JSESSIONID to an empty value for the root path of
                // CookiesURL, since combining the URL with "/" keeps only scheme and host.
                CookieManager.Instance.SetCookie(new System.Uri(new System.Uri(nativewebview.CookiesURL), "/").AbsoluteUri, "JSESSIONID=");
            }
        }

        public void NavigateWithHttpRequestMessage(System.Uri auri, String ua)
        {
            // do nothing, iOS only
        }

        public bool isSupportNavigationWithHttpRequestMessage()
        {
            return false;
        }

        private sealed class ValueCallback : Java.Lang.Object, IValueCallback
        {
            public void OnReceiveValue(Java.Lang.Object value)
            {
            }
        }

        /// <summary>
        /// Single-slot array shared by reference with the bridge object. It serves as both the
        /// result slot and the monitor that EvaluateJavascriptAsync waits on.
        /// </summary>
        private readonly string[] htmlsource = { "" };
        private sealed class OldStyleValueCallback : Java.Lang.Object
        {
            private readonly string[] htmlsource;
            public OldStyleValueCallback(string[] htmlsource)
            {
                this.htmlsource = htmlsource;
            }

            /// <summary>
            /// Exposed to page JavaScript as window.HTMLOUT.processHTML. It stores the value, with
            /// null turned into an empty string, and wakes the waiting caller.
            /// </summary>
            [Java.Interop.ExportAttribute()]
            [JavascriptInterface()]
            public void processHTML(string value)
            {
                lock (htmlsource)
                {
                    htmlsource[0] = (value == null ? "" : value);
                    Monitor.PulseAll(htmlsource);
                }
            }
        }

        /// <summary>
        /// Drops one trailing semicolon so the script can be wrapped as a function argument. For
        /// example, "document.title;" becomes
        /// "javascript:window.HTMLOUT.processHTML(document.title);". Monitor.Wait releases the lock
        /// so processHTML can store the result. If nothing arrives within 5000 ms, the empty string
        /// set just before is returned.
        /// </summary>
        public async Task<string> EvaluateJavascriptAsync(string script)
        {
            await Task.Delay(1);
            lock (htmlsource)
            {
                if (script.EndsWith(";"))
                {
                    script = script.Substring(0, script.Length - 1);
                }
                htmlsource[0] = "";
                BrarivanGUIRunnable.Execute(DefaultXamarinActivity.getFoodApp(), (guiobj) =>
                {
                    this.Control.LoadUrl("javascript:window.HTMLOUT.processHTML(" + script + ");");
                });
                Monitor.Wait(htmlsource, TimeSpan.FromMilliseconds(5000));

                return htmlsource[0];
            }
        }
    }


    /// <summary>
    /// Forwards the window attach and detach events to ICalleTiaPage pages as ViewDidLoad and
    /// ViewWillDisappear.
    /// </summary>
    public class CustomContentPageRenderer : PageRenderer
    {
        private ICalleTiaPage calletiapage = null;
        private bool isdashboard = false;

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Xamarin.Forms.Page> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                // Only pages implementing ICalleTiaPage are tracked; any other page leaves the
                // previous value in place.
                if (e.NewElement is ICalleTiaPage)
                {
                    calletiapage = (ICalleTiaPage) e.NewElement;
                    isdashboard = calletiapage is DashBoard;
                }
            }
        }

        /// <summary>
        /// Returns false when no page is tracked, so the back button is not cancelled.
        /// </summary>
        public bool ShouldCancelBackButton()
        {
            if (calletiapage == null)
            {
                return false;
            }
            return calletiapage.ShouldCancelBackButton();
        }


        protected override void OnAttachedToWindow()
        {
            if (calletiapage != null)
            {
                // The page hears ViewDidLoad before the base attach runs.
                calletiapage.ViewDidLoad();
            }
            base.OnAttachedToWindow();

            // Rebuilds the image URLs when they were never set, or when a session id exists that
            // the cached small-image URL does not contain.
            if (SharedResources._BrarivanArticleCellImageSmallURL == null ||
                (DefaultXamarinActivity.getFoodApp().ServletWriter.sessionId != null && 
                    !SharedResources._BrarivanArticleCellImageSmallURL.Contains(DefaultXamarinActivity.getFoodApp().ServletWriter.sessionId)))
            {
                MainActivity.initImageURLs(this.Context.Resources, DefaultXamarinActivity.getFoodApp());
            }
        }

        protected override void OnDetachedFromWindow()
        {
            if (calletiapage != null)
            {
                calletiapage.ViewWillDisappear();
            }
            base.OnDetachedFromWindow();
        }

        protected override void Dispose(bool disposing)
        {
            // The page is disposed before base disposal; the cast throws if the page does not
            // implement IDisposable.
            if (calletiapage != null)
            {
                ((IDisposable) calletiapage).Dispose();
                calletiapage = null;
                isdashboard = false;
            }

            base.Dispose(disposing);
        }
    }

    public class ShadowFrameRenderer : Xamarin.Forms.Platform.Android.FrameRenderer
	{
		protected override void OnElementChanged(ElementChangedEventArgs<global::Xamarin.Forms.Frame> e)
		{
			base.OnElementChanged(e);
			applyNativeChanges();
		}

		private void applyNativeChanges()
		{
			if (this.Element == null)
			{
				return;
			}
			// Replaces whatever background the base renderer set with the frame drawable resource.
			this.SetBackgroundResource(Resource.Drawable.bg_control_normal_frame);
		}
	}


    public class RegularFrameRenderer : Xamarin.Forms.Platform.Android.AppCompat.FrameRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<global::Xamarin.Forms.Frame> e)
        {
            base.OnElementChanged(e);
            applyNativeChanges();
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            if (this.Control != null)
            {
                if (this.Element != null)
                {
                    if (this.Element is BorderFrame)
                    {
                        // fix planned for xamarin forms 3.3.x
                        // https://github.com/xamarin/Xamarin.Forms/issues/2279

                        if (w >= 0)
                        {
                            // Integer division happens before the float conversion, so a width of
                            // 121 px gives a radius of 60, turning a square frame into a circle.
                            Control.Radius = (float)(w / 2); // radius is half the diameter 
                        }
                    }
                }
            }

            base.OnSizeChanged(w, h, oldw, oldh);
        }

        private void applyNativeChanges()
        {
            if (this.Element == null)
            {
                return;
            }
            if (this.Control == null)
            {
                return;
            }

            var frame = this.Control;
            var res = frame.Resources;
            var dm = res.DisplayMetrics;
            float density = dm.Density;


            if (this.Element is BorderFrame)
            {
                frame.PreventCornerOverlap = false;
                frame.UseCompatPadding = false;

                if ((int)Android.OS.Build.VERSION.SdkInt >= 21)
                {
                    frame.CardElevation = (float) this.Context.Resources.GetDimensionPixelSize(Resource.Dimension.shadowframe_max_elevation);
                }
                else
                {
                    // shadow frame looks too flat at 1.2 in android => show only at 5.0 API+
                    frame.CardElevation = 0f;
                }

                // lets check whether the frame holds an inner icon
                var button = this.FindViewWithTag(new Java.Lang.String("NativeStatisticsButton"));
                // FindViewWithTag searches this frame and its descendants. The tagged view is the
                // statistics button renderer itself, which makes the cast valid.
                if (button != null)
                {
                    ((NativeStatisticsButtonRenderer) button).borderFrame = (BorderFrame) Element; // implicitly applies changeStroke()
                }
                return;
            }

            if (this.Element.HasShadow || this.Element is SettingsSectionFrame)
            {
                // For example, a density of 3.0 gives a radius of 7.5.
                frame.Radius = 2.5f * density; // in whichever metric this value is taken
                frame.CardElevation = (float)this.Context.Resources.GetDimensionPixelSize(Resource.Dimension.card_maxelevation);
                return;
            }

            // Frames with no shadow and not a SettingsSectionFrame get square corners and no
            // elevation.
            frame.Radius = 0f;
            frame.CardElevation = 0f;
        }
    }



    public class CustomButtonRenderer : Xamarin.Forms.Platform.Android.ButtonRenderer
    {
        private Android.Graphics.Drawables.Drawable drawable;

        /// <summary>
        /// Prepares a mutated copy of the button background, which the first applyNativeChanges
        /// call installs.
        /// </summary>
        public CustomButtonRenderer()
        {
            int res = Resource.Drawable.bgbutton;
            drawable = ContextCompat.GetDrawable(this.Context, res).Mutate();
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Button> e)
        {
            base.OnElementChanged(e);
            applyNativeChanges();

            var backgroundcolor = Element.BackgroundColor;
            // Removes horizontal padding and keeps the current vertical padding.
            this.Control.SetPadding(0, this.Control.PaddingTop, 0, this.Control.PaddingBottom);

            this.Control.SetTextColor(SharedResources.color_tint.ToAndroid());
            this.Control.SetBackgroundColor(Element.BackgroundColor.ToAndroid());

            // After the first element change the drawable is null, so later property changes only
            // adjust alpha.
            drawable = null;
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            applyNativeChanges();
        }

        private void applyNativeChanges()
        {
            if (this.Element == null)
            {
                return;
            }
            if (this.Control == null)
            {
                return;
            }

            changeBackgroundStyle();
        }

        private void changeBackgroundStyle()
        {
            try
            {
                if (drawable != null && this.Control.Background != drawable)
                {
                    this.Control.Background = drawable;
                }
                // Enabled buttons are fully opaque and disabled ones use 0.33. Alpha is only
                // rewritten when it is more than 0.1 away from the target, so 0.3 stays for a
                // disabled button.
                float alpha = this.Control.Enabled ? 1f : 0.33f;
                if (this.Control.Alpha > alpha + 0.1f || this.Control.Alpha < alpha - 0.1f)
                {
                    this.Control.Alpha = alpha;
                }
            }
            catch
            {
            }
        }
    }

    
    /**
     * used by search suggestion popup menu. bug: the backcolor must be identical to the popup.
     * */
    public class SearchSuggestionAndroidCellRenderer : ViewCellRenderer
    {
        public SearchSuggestionAndroidCellRenderer()
        {
        }

        protected override Android.Views.View GetCellCore(Cell item, Android.Views.View convertView, ViewGroup parent, Context context)
        {
            var cell = convertView;
            TextView textview = null;
            // Inflation and text styling happen only for new cells; a recycled convertView keeps
            // its earlier styling.
            if (cell == null)
            {
                cell = (context as Activity).LayoutInflater.Inflate(global::Android.Resource.Layout.SimpleListItem1, null);
                cell.SetMinimumHeight((int) (
                     Xamarin.Forms.Forms.Context.Resources.GetDimensionPixelSize(Resource.Dimension.bottomMenue_height) * SharedResources.THEME_FACTOR));
                textview = cell.FindViewById<TextView>(global::Android.Resource.Id.Text1);
                textview.SetTextColor(SharedResources.color_navi_or_menue_selection_item_fg_strong.ToAndroid());
                textview.SetTextSize(Android.Util.ComplexUnitType.Sp, 18f * SharedResources.THEME_FACTOR);
            }

            // For a recycled view the text view still has to be looked up.
            if (textview == null)
            {
                textview = cell.FindViewById<TextView>(global::Android.Resource.Id.Text1);
            }

            try
            {
                // A missing pattern counts as empty, so every suggestion matches and is shown
                // fully bold.
                String currentsuggestion_start = (DefaultXamarinActivity.getFoodApp().PresentationModel.CurrentSearchSuggestionPattern != null) ? DefaultXamarinActivity.getFoodApp().PresentationModel.CurrentSearchSuggestionPattern : "";
                var searchsuggestioncell = ((SearchSuggestionCell)item);
                
                System.Text.StringBuilder sb = new System.Text.StringBuilder("<html>");
                var startlen = currentsuggestion_start.Length;
                var suggestion = searchsuggestioncell.Suggestion;

                // simple search: bold for partial match == matchstart of SearchBrowser in handler.
                if (suggestion.StartsWith(currentsuggestion_start))
                {
                    // For the pattern "pi" and the suggestion "pizza", this builds
                    // "<html>pi<b>zza</b></html>": the typed prefix is plain and the rest is bold.
                    sb.Append(suggestion.Substring(0, currentsuggestion_start.Length));
                    sb.Append("<b>");
                    sb.Append(suggestion.Substring(startlen));
                    sb.Append("</b></html>");
                    textview.TextFormatted = Android.Text.Html.FromHtml(sb.ToString());
                }
                else
                {
                    textview.Text = suggestion;
                }

            }
            catch (Exception e1)
            {
                // Errors, including an item that is not a SearchSuggestionCell, go to the app's
                // exception handler, and the cell is returned without updated text.
                DefaultXamarinActivity.getFoodApp().handleException(e1);
            }

            return cell;
        }
    }
}
