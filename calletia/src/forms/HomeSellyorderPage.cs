/*
 * Opens a server page named by the launching intent in a web view and reacts to what that page
 * does. The constructor reads the URI, title and activity type from the intent, fills credential
 * placeholders for some modes, and shows a local loading page. It then schedules
 * StartNavigationRunnableAsync, which after a short sleep hands StartNavigationRunnableGUI to the
 * UI thread to attach the Navigating/Navigated handlers and load baseUri. OnNavigationStarting
 * keeps browsing on baseUri's host and runs a progress timer that OnNavigationCompleted ends;
 * successful pages are then read through JavaScript to capture new account credentials or to
 * compare the ELL/LKD state with the first one seen. A difference sets _LoginOnGoBack, which
 * ViewWillDisappear turns into a fresh login.
 */
using System;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using android.content;
using android.text;
using android.util;
using android.widget;
using com.biz.brarivan.android;
using com.biz.brarivan.app.common;
using com.biz.brarivan.app.model;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.j2pcl.lang;
using com.biz.brarivan.toolkit;
using com.biz.brarivan.toolkit.lang;
using calletia.ios;
using calletia.shared;
using Xamarin.Forms;

namespace calletia.forms
{
	public partial class HomeSellyorderPage : ContentPage, ICalleTiaPage, IBrarivanPage, IDisposable
	{
		/// <summary>
		/// Kept in a one-element array so the array itself can be locked; read and written only
		/// through the LoginOnNextNavigation property.
		/// </summary>
		private bool[] _LoginOnNextNavigation;

		/// <summary>
		/// Guards ViewDidLoad so OnViewDidLoad runs at most once.
		/// </summary>
		private bool didLoadYet;

		/// <summary>
		/// Set by Dispose; the progress timers stop on their next tick once it is true, and
		/// reloadContent/OnResetToolbar return early.
		/// </summary>
		private bool disposedYet;

		/// <summary>
		/// Index 0 holds the user name and index 1 the password read from the registration result
		/// page; the array also serves as the lock that keeps the pair consistent between writer
		/// and login calls.
		/// </summary>
		private string[] credentials;

		/// <summary>
		/// Set from the intent's URI at the end of the constructor; its Host is the only host
		/// OnNavigationStarting lets navigation reach.
		/// </summary>
		private Uri baseUri;

		/// <summary>
		/// Constant user agent plus "/" plus the app version name, sent when navigating through
		/// NavigateWithHttpRequestMessage.
		/// </summary>
		private readonly string ua;

		/// <summary>
		/// Keeps the enum's default value when the intent names no activity that can be found.
		/// </summary>
		private CalleTiaActivity.AType homeSellyorderPageMode;

		/// <summary>
		/// True from the start of a navigation until OnNavigationCompleted clears it or 30 timer
		/// ticks pass; the progress timer stops once it is false.
		/// </summary>
		private bool isNavigating;

		private const int HAS_ELLS_INITIALIZED = 0;

		private const int HAS_ELLS = 1;

		/// <summary>
		/// Slot HAS_ELLS_INITIALIZED records whether a baseline was taken, slot HAS_ELLS holds that
		/// first-seen value; the array is also a lock.
		/// </summary>
		private bool[] hasElls;

		private const int LKD_COUNT_INITIALIZED = 0;

		private const int LKD_COUNT_UNLOCKED = 1;

		private const int LKD_COUNT_NOT_UNLOCKED = 2;

		/// <summary>
		/// Slot 0 starts at -1 meaning no baseline yet and becomes 1 once taken; slot 1 holds the
		/// baseline count of ok images and slot 2 the count of warning images.
		/// </summary>
		private int[] lkdCount;

		/// <summary>
		/// Becomes true once any later page differs from its baseline and, being only ever OR-ed,
		/// stays true until the page goes.
		/// </summary>
		private bool[] _LoginOnGoBack;

		public HomeSellyorderPage(Intent intent)
		{
			this._LoginOnNextNavigation = new bool[] { false };
			this.credentials = new string[2];
			this.hasElls = new bool[] { false, false };
			this.lkdCount = new int[] {-1, -1, -1 };
			this._LoginOnGoBack = new bool[] { false };
			this.BindingContext = this;
			this.InitializeComponent();
			this.ua = FoodAppConstant.WIN8USERAGENT + "/" + FoodAppUtils.getVersionName(DefaultXamarinActivity.getFoodApp());
			string homeUri = intent.getStringExtra("page.navigate.activity.sellyorder.home.uri");
			string title = intent.getStringExtra("page.navigate.activity.sellyorder.home.title");
			ICalleTiaActivity activity = DefaultXamarinActivity.currentInstance().getActivity(intent.getStringExtra("page.navigate.activity.type"));
			if (activity != null)
			{
				this.homeSellyorderPageMode = ((CalleTiaActivity)activity).Type;
			}
			if (!TextUtils.isEmpty(title))
			{
				this.Title = title;
			}
			else
			{
				this.Title = "";
			}
			// Without a URI the constructor stops here: no loading page, baseUri stays null, and
			// the navigation runnable and event handlers are never set up.
			if (TextUtils.isEmpty(homeUri))
			{
				return;
			}
			// In these modes the URI is a template whose {0} and {1} receive the URL-encoded user
			// name and password; a user name "a b" is inserted as "a+b". With no stored
			// credentials nothing is loaded.
			if (this.homeSellyorderPageMode == CalleTiaActivity.AType.ADD_ELL || this.homeSellyorderPageMode == CalleTiaActivity.AType.ADD_LKD || this.homeSellyorderPageMode == CalleTiaActivity.AType.APPLY_4_S4U)
			{
				UserCredentials userCredential = DefaultXamarinActivity.getFoodApp().UserCredentials;
				if (userCredential == null)
				{
					return;
				}
				homeUri = homeUri.Replace("{0}", WebUtility.UrlEncode(userCredential.usr)).Replace("{1}", WebUtility.UrlEncode(userCredential.pwd));
				if (this.homeSellyorderPageMode == CalleTiaActivity.AType.APPLY_4_S4U)
				{
					homeUri = homeUri.Replace("{2}", WebUtility.UrlEncode(intent.getStringExtra("page.navigate.activity.apply.s4u.recommended")));
				}
			}
			if (this.homeSellyorderPageMode == CalleTiaActivity.AType.SELLYREPORT_HTML)
			{
				this.xWebView.CookiesURL = homeUri;
				this.xWebView.CookiesEnabled = false;
			}
			NavigationBarPane navigationBarPane = null;
			// When the custom navigation bar is on, the first grid row is sized to its content and
			// the bar is added to the grid.
			if (BrarivanDevice.ContentFragmentHandler_CustomNavigationBar_Enabled)
			{
				this.xCalleTiaPageMainContentGrid.RowDefinitions[0].Height = Xamarin.Forms.GridLength.Auto;
				this.xCalleTiaPageMainContentGrid.Children.Add(navigationBarPane = new NavigationBarPane(this, false, intent));
			}
			// The {0} placeholder receives the localized loading text followed by an ellipsis,
			// shown bottom-centred until the real page replaces it.
			string loadingHtml = "<html>\r\n                <head>\r\n                <style type='text/css'>\r\n                    body {\r\n                        margin : 0;\r\n                    }\r\n\r\n                    .outer-container {\r\n                        display: table;\r\n                        width: 100%;\r\n                        height: 100%;\r\n                    }\r\n\r\n                    .inner-container {\r\n                        display: table-cell;\r\n                        vertical-align: bottom;\r\n                        text-align: center;\r\n                    }\r\n\r\n                    .centered-content {\r\n                        display: inline-block;\r\n                        padding : 20px;\r\n                    }\r\n                </style>\r\n                </head>\r\n                <body>\r\n                    <div class='outer-container'>\r\n                       <div class='inner-container'>\r\n                         <div class='centered-content'>\r\n                            <h2 style='color: #D4D4D4; font-style: italic; font-family: sans-serif;'>{0}&hellip;</h2>\r\n                         </div>\r\n                       </div>\r\n                    </div>\r\n                </body></html>";
			HtmlWebViewSource htmlWebViewSource = new HtmlWebViewSource()
			{
				Html = loadingHtml.Replace("{0}", DefaultXamarinActivity.getFoodApp().Resources.getString("loading_html_content"))
			};
			this.xWebView.Source = htmlWebViewSource;
			// Parsed outside the try below, so a malformed URI throws out of the constructor.
			this.baseUri = new Uri(homeUri);
			try
			{
				// Navigation starts from a worker thread so the constructor returns and the
				// loading page can be shown first.
				DefaultXamarinActivity.getFoodApp().executeThread(new HomeSellyorderPage.StartNavigationRunnableAsync(this));
			}
			catch (System.Exception throwable)
			{
				DefaultXamarinActivity.getFoodApp().handleException(throwable);
			}
		}

		/// <summary>
		/// Shows progress, then a one-second timer counts down 30 ticks and hides it; if the page
		/// is disposed first the timer stops without hiding it.
		/// </summary>
		private void toggleProgressAfterLoginAction()
		{
			int waitForCompletion = 30;
			DefaultXamarinActivity.currentInstance().delayNextDataProgressOff(3000);
			DefaultXamarinActivity.getFoodApp().toggleProgress(true);
			Device.StartTimer(System.TimeSpan.FromSeconds(1), () =>
			{
				if (this.disposedYet)
				{
					return false;
				}
				waitForCompletion--;
				if (waitForCompletion <= 0)
				{
					DefaultXamarinActivity.getFoodApp().toggleProgress(false);
					return false;
				}
				return true;
			});
		}

		private void OnNavigationStarting(object sender, WebNavigatingEventArgs args)
		{
			if (sender == null || args == null)
			{
				return;
			}
			try
			{
				System.Uri uri = args.Url != null ? new System.Uri(args.Url) : null;
				// When the flag is set in registration mode, the pending navigation is cancelled
				// and a login is started instead, reading both credentials under the same lock
				// that wrote them.
				if (this.homeSellyorderPageMode == CalleTiaActivity.AType.REGISTER_ACCOUNT && this.LoginOnNextNavigation)
				{
					args.Cancel = true;
					lock (this.credentials)
					{
						this.toggleProgressAfterLoginAction();
						DefaultXamarinActivity.getFoodApp().setNextIntent4Start(null, null, false);
						DefaultXamarinActivity.getFoodApp().doLogin(this.credentials[0], this.credentials[1], true, true);
					}
					return;
				}
				// Missing URIs or hosts return before the progress timer starts, so no progress is
				// shown for them.
				if (this.baseUri == null || uri == null)
				{
					return;
				}
				if (this.baseUri.Host == null || uri.Host == null)
				{
					return;
				}
				// Hosts compare case-insensitively; a link to any other host is cancelled without
				// notice.
				if (!this.baseUri.Host.Equals(uri.Host, StringComparison.CurrentCultureIgnoreCase))
				{
					args.Cancel = true;
					return;
				}
				// In start-page mode a link whose path contains "sellyapps.htm" is swapped for a
				// fixed absolute URI, registered as an external launch URI and loaded through
				// whichever path the native callback supports, while the original navigation is
				// cancelled.
				if (this.homeSellyorderPageMode == CalleTiaActivity.AType.SELLYAPPS_START_PAGE && FoodAppUtils.isLaunchExternalURIsSupported() && uri.AbsolutePath.ToLower().Contains("sellyapps.htm"))
				{
					System.Uri uri1;
					System.Uri.TryCreate("https://www.vendor.example/sellyapps.htm", UriKind.Absolute, out uri1);
					this.xWebView.ExternalLaunchURIs = new System.Uri[] { uri1 };
					if (!this.xWebView.NativeWebViewCallback.isSupportNavigationWithHttpRequestMessage())
					{
						this.xWebView.Source = uri1;
					}
					else
					{
						this.xWebView.NativeWebViewCallback.NavigateWithHttpRequestMessage(uri1, this.ua);
					}
					args.Cancel = true;
					return;
				}
			}
			catch (System.Exception throwable)
			{
				// A failed check is reported and control falls through to the progress timer, so
				// the navigation still goes ahead.
				DefaultXamarinActivity.getFoodApp().handleException(throwable);
			}
			// Each second the timer hides progress and stops once isNavigating is false; after 30
			// ticks it clears the flag itself, so progress stays at most about 31 seconds. On
			// disposal it hides progress only if still navigating.
			this.isNavigating = true;
			int waitForCompletion = 30;
			DefaultXamarinActivity.getFoodApp().toggleProgress(true);
			Device.StartTimer(System.TimeSpan.FromSeconds(1), () =>
			{
				if (this.disposedYet)
				{
					if (this.isNavigating)
					{
						this.isNavigating = false;
						DefaultXamarinActivity.getFoodApp().toggleProgress(false);
					}
					return false;
				}
				if (!this.isNavigating)
				{
					DefaultXamarinActivity.getFoodApp().toggleProgress(false);
					return false;
				}
				waitForCompletion--;
				if (waitForCompletion <= 0)
				{
					this.isNavigating = false;
				}
				return true;
			});
		}

		private void OnNavigationCompleted(object sender, WebNavigatedEventArgs args)
		{
			// Progress is hidden and the flag cleared before any checks, so even a null event ends
			// the running timer on its next tick.
			DefaultXamarinActivity.getFoodApp().toggleProgress(false);
			this.isNavigating = false;
			if (sender == null || args == null)
			{
				return;
			}
			try
			{
				System.Uri uri = args.Url != null ? new System.Uri(args.Url) : null;
				// Only successful navigations with a non-empty local path are inspected, and only
				// in the registration or ELL/LKD modes.
				if (args.Result == WebNavigationResult.Success)
				{
					string localPath = uri != null ? uri.LocalPath : null;
					if (!TextUtils.isEmpty(localPath))
					{
						if (this.homeSellyorderPageMode == CalleTiaActivity.AType.REGISTER_ACCOUNT)
						{
							this.handleRegisterAccountSuccess(localPath);
						}
						if (this.homeSellyorderPageMode == CalleTiaActivity.AType.ADD_ELL || this.homeSellyorderPageMode == CalleTiaActivity.AType.ADD_LKD)
						{
							this.handleELLAddSuccess(localPath);
						}
					}
				}
			}
			catch (System.Exception throwable)
			{
				DefaultXamarinActivity.getFoodApp().handleException(throwable);
			}
		}

		private void handleRegisterAccountSuccess(string localpath)
		{
			// The page inspection is handed to BrarivanAsyncRunnable instead of running inside the
			// Navigated handler.
			BrarivanAsyncRunnable.Execute(DefaultXamarinActivity.getFoodApp(), (IAsyncRunnableParameters asyncobj) => 
			{
				this.handleRegisterAccountSuccess0(localpath);
			}, null);
		}

		private async void handleRegisterAccountSuccess0(string localpath)
		{
			// Only the registration result page path is inspected.
			if (!localpath.StartsWith("/webapp/qlt/EKFEditPage.faces"))
			{
				return;
			}
			// The whole markup is fetched first so each element lookup runs only when its id
			// appears in it.
			string content = await this.xWebView.EvaluateJavascript("document.documentElement.outerHTML;");
			if (content == null)
			{
				return;
			}
			string usrname = null;
			if (content.Contains("subview1:ekfeditpane:formSuccess:xSilentPingRegResultUsr"))
			{
				usrname = await this.xWebView.EvaluateJavascript("document.getElementById('subview1:ekfeditpane:formSuccess:xSilentPingRegResultUsr').value;");
			}
			if (TextUtils.isEmpty(usrname))
			{
				return;
			}
			string pwd = null;
			if (content.Contains("subview1:ekfeditpane:formSuccess:xSilentPingRegResultPwd"))
			{
				pwd = await this.xWebView.EvaluateJavascript("document.getElementById('subview1:ekfeditpane:formSuccess:xSilentPingRegResultPwd').value;");
			}
			if (TextUtils.isEmpty(pwd))
			{
				return;
			}
			// Both values are stored together under the lock before the GUI step reads them.
			lock (this.credentials)
			{
				this.credentials[0] = usrname;
				this.credentials[1] = pwd;
			}
			BrarivanGUIRunnable.Execute(DefaultXamarinActivity.getFoodApp(), (IGUIRunnableParameters obj) => this.handleLoginAfterRegistration(), null);
		}

		private async void handleLoginAfterRegistration()
		{
			// The login waits until the user dismisses the success alert, then runs on the GUI
			// thread with the stored pair.
			await this.DisplayAlert(DefaultXamarinActivity.getFoodApp().Resources.getString("ekfeditpage_register_success"), 
				DefaultXamarinActivity.getFoodApp().Resources.getString("ekfeditpage_register_msg"), 
				DefaultXamarinActivity.getFoodApp().Resources.getString("ekfeditpage_register_next"));
			BrarivanGUIRunnable.Execute(DefaultXamarinActivity.getFoodApp(), (IGUIRunnableParameters obj) => 
			{
				lock (this.credentials)
				{
					toggleProgressAfterLoginAction();
					DefaultXamarinActivity.getFoodApp().setNextIntent4Start(null, null, false);
					DefaultXamarinActivity.getFoodApp().doLogin(this.credentials[0], this.credentials[1], true, true);
				}
			}, null);
		}

		private void handleELLAddSuccess(string localpath)
		{
			BrarivanAsyncRunnable.Execute(DefaultXamarinActivity.getFoodApp(), (IAsyncRunnableParameters asyncobj) => 
			{
				this.handleELLAddSuccess0(localpath);
			}, null);
		}

		private async void handleELLAddSuccess0(string localpath)
		{
			// Proceeds only when the page has the edit form and its action attribute is non-empty;
			// hasEll is true when the page script refers to the form's lifId field.
			string content = await this.xWebView.EvaluateJavascript("document.documentElement.outerHTML;");
			if (content == null)
			{
				return;
			}
			string action = null;
			if (content.Contains("subview1:ell:editellfrm"))
			{
				action = await this.xWebView.EvaluateJavascript("document.getElementById('subview1:ell:editellfrm').action;");
			}
			if (TextUtils.isEmpty(action))
			{
				return;
			}
			bool hasEll = content.Contains("document.forms['subview1:ell:editellfrm']['lifId'].value");
			// The first call stores the baseline; later calls set _LoginOnGoBack when hasEll
			// differs, for example baseline false and later true. Locks are taken in the order
			// hasElls then _LoginOnGoBack.
			lock (this.hasElls)
			{
				if (!this.hasElls[0])
				{
					this.hasElls[1] = hasEll;
					this.hasElls[0] = true;
				}
				lock (this._LoginOnGoBack)
				{
					this._LoginOnGoBack[0] |= this.hasElls[1] != hasEll;
				}
			}
			int warningCount = 0;
			int okCount = 0;
			// Counts img sources containing the warning and ok icons; a page with three ok images
			// and one warning gives okCount 3 and warningCount 1. Without hasEll both stay 0.
			if (hasEll)
			{
				foreach (Match match in Regex.Matches(content, "<img[^>]*?src=[\"']([^\"']+)[\"'][^>]*>", RegexOptions.IgnoreCase | RegexOptions.Multiline))
				{
					string value = match.Groups[1].Value;
					if (TextUtils.isEmpty(value))
					{
						continue;
					}
					if (value.Contains("/status-warnung.png"))
					{
						warningCount++;
					}
					if (!value.Contains("/status-ok.png"))
					{
						continue;
					}
					okCount++;
				}
			}
			// Same baseline pattern: a baseline of (2 ok, 1 warning) followed by (3, 0) sets
			// _LoginOnGoBack. Lock order is lkdCount then _LoginOnGoBack.
			lock (this.lkdCount)
			{
				if (this.lkdCount[0] < 0)
				{
					this.lkdCount[1] = okCount;
					this.lkdCount[2] = warningCount;
					this.lkdCount[0] = 1;
				}
				lock (this._LoginOnGoBack)
				{
					this._LoginOnGoBack[0] |= (this.lkdCount[1] != okCount || this.lkdCount[2] != warningCount ? true : false);
				}
			}
		}

		private bool LoginOnNextNavigation
		{
			get
			{
				lock (this._LoginOnNextNavigation)
				{
					return this._LoginOnNextNavigation[0];
				}
			}
			set
			{
				lock (this._LoginOnNextNavigation)
				{
					this._LoginOnNextNavigation[0] = value;
				}
			}
		}

		/// <summary>
		/// The back button is never cancelled on this page.
		/// </summary>
		public bool ShouldCancelBackButton()
		{
			return false;
		}

		public void ViewDidLoad()
		{
			if (this.didLoadYet)
			{
				return;
			}
			this.didLoadYet = true;
			try
			{
				this.OnViewDidLoad();
			}
			catch (System.Exception throwable)
			{
				DefaultXamarinActivity.getFoodApp().handleException(throwable);
			}
		}

		public void Dispose()
		{
			if (this.disposedYet)
			{
				return;
			}
			// Set before OnDisposing runs, so the timers stop even if OnDisposing throws and a
			// second Dispose returns at once.
			this.disposedYet = true;
			try
			{
				this.OnDisposing();
			}
			catch (System.Exception throwable)
			{
				DefaultXamarinActivity.getFoodApp().handleException(throwable);
			}
		}

		private void OnViewDidLoad()
		{
		}

		private void OnDisposing()
		{
			// Skips when Content is already gone; otherwise detaches the native callback and drops
			// the web view and page content.
			if (this.Content == null)
			{
				return;
			}
			this.xWebView.NativeWebViewCallback = null;
			this.xWebView = null;
			this.Content = null;
		}

		public void ViewWillDisappear()
		{
			try
			{
				// Only the ELL/LKD modes log in again, and only when a page differed from its
				// baseline; the next intent is cleared even when no stored credentials exist to
				// log in with.
				if (this.homeSellyorderPageMode == CalleTiaActivity.AType.ADD_ELL || this.homeSellyorderPageMode == CalleTiaActivity.AType.ADD_LKD)
				{
					lock (this._LoginOnGoBack)
					{
						if (this._LoginOnGoBack[0])
						{
							DefaultXamarinActivity.getFoodApp().setNextIntent4Start(null, null, false);
							UserCredentials userCredential = DefaultXamarinActivity.getFoodApp().UserCredentials;
							if (userCredential != null)
							{
								this.toggleProgressAfterLoginAction();
								DefaultXamarinActivity.getFoodApp().doLogin(userCredential.usr, userCredential.pwd, true, true);
							}
						}
					}
				}
			}
			catch (System.Exception throwable)
			{
				DefaultXamarinActivity.getFoodApp().handleException(throwable);
			}
		}

		public void OnSubIntentStarted(ICalleTiaPage subPage, Intent subIntent)
		{
			try
			{
			}
			catch (System.Exception throwable)
			{
				DefaultXamarinActivity.getFoodApp().handleException(throwable);
			}
		}

		public calletia.shared.IDisplayActionSheetHandler DisplayActionSheetHandler
		{
			get;
			set;
		}

		public void reloadContent()
		{
			if (this.disposedYet)
			{
				return;
			}
			try
			{
			}
			catch (System.Exception throwable)
			{
				DefaultXamarinActivity.getFoodApp().handleException(throwable);
			}
		}

		public void OnResetToolbar()
		{
			if (this.disposedYet)
			{
				return;
			}
			try
			{
			}
			catch (System.Exception throwable)
			{
				DefaultXamarinActivity.getFoodApp().handleException(throwable);
			}
		}

		private sealed class StartNavigationRunnableAsync : Runnable
		{
			/// <summary>
			/// Holds the page so the GUI runnable can be built from the worker thread.
			/// </summary>
			private readonly HomeSellyorderPage _outer;

			public StartNavigationRunnableAsync(HomeSellyorderPage outer)
			{
				this._outer = outer;
			}

			public void run()
			{
				// A 350 ms pause on the worker thread; if the sleep throws, the error is reported
				// and the GUI step is still posted.
				try
				{
					com.biz.brarivan.j2pcl.lang.Thread.sleep(350L);
				}
				catch (System.Exception throwable)
				{
					DefaultXamarinActivity.getFoodApp().handleException(throwable);
				}
				try
				{
					DefaultXamarinActivity.getFoodApp().invokeLater(new HomeSellyorderPage.StartNavigationRunnableGUI(this._outer));
				}
				catch (System.Exception throwable)
				{
					DefaultXamarinActivity.getFoodApp().handleException(throwable);
				}
			}
		}

		private sealed class StartNavigationRunnableGUI : Runnable
		{
			private readonly HomeSellyorderPage _outer;

			public StartNavigationRunnableGUI(HomeSellyorderPage outer)
			{
				this._outer = outer;
			}

			public void run()
			{
				try
				{
					// Handlers are attached here, not in the constructor, so no navigation events
					// reach the page before the first load is started.
					this._outer.xWebView.Navigated += (object sender, WebNavigatedEventArgs e) =>
					{
						this._outer.OnNavigationCompleted(sender, e);
					};
					this._outer.xWebView.Navigating += (object sender, WebNavigatingEventArgs e) =>
					{
						this._outer.OnNavigationStarting(sender, e);
					};
					// Loads baseUri directly when the native callback cannot navigate with a
					// request message, otherwise sends it with the ua user agent.
					if (!this._outer.xWebView.NativeWebViewCallback.isSupportNavigationWithHttpRequestMessage())
					{
						this._outer.xWebView.Source = this._outer.baseUri;
					}
					else
					{
						this._outer.xWebView.NativeWebViewCallback.NavigateWithHttpRequestMessage(this._outer.baseUri, this._outer.ua);
					}
				}
				catch (System.Exception throwable)
				{
					DefaultXamarinActivity.getFoodApp().handleException(throwable);
				}
			}
		}
	}
}
