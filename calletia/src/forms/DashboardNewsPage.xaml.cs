/*
 * Shows a web page in a Xamarin WebView, with its title and URL read from the Intent, keeps
 * navigation on the starting host, and shows a progress indicator while a page loads. The
 * constructor sets a local loading placeholder, stores the base Uri and starts
 * StartNavigationRunnableAsync through executeThread. After a 350 ms pause, that runnable hands
 * StartNavigationRunnableGUI to invokeLater, which attaches the navigation handlers and loads the
 * real page. OnNavigationStarting and OnNavigationCompleted share the isNavigating flag with a
 * one-second timer that hides progress, and Dispose sets disposedYet, which stops that timer and
 * detaches the web view.
 */
using System;
using calletia.shared;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.android;
using android.content;
using com.biz.brarivan.j2pcl.lang;
using com.biz.brarivan.app.common;
using android.text;
using Xamarin.Forms;
using android.util;

namespace calletia.forms
{
    public partial class DashboardNewsPage : ContentPage, ICalleTiaPage, IBrarivanPage, IDisposable
    {
        /// <summary>
        /// These flags make the bodies of ViewDidLoad and Dispose run at most once, and the
        /// progress timer also reads disposedYet.
        /// </summary>
        private bool didLoadYet = false;
        private bool disposedYet = false;
        private Uri baseUri;
        /// <summary>
        /// True from an accepted Navigating event until Navigated, the 30-tick timeout or disposal,
        /// and the progress timer polls it.
        /// </summary>
        private bool isNavigating = false;
        /// <summary>
        /// This user agent is passed only when the web view supports navigation with an
        /// HttpRequestMessage.
        /// </summary>
        private readonly string ua;

        public DashboardNewsPage (Intent intent)
		{
            BindingContext = this;
            InitializeComponent ();

            // The agent is the WIN8USERAGENT prefix, a slash and the app's version name; with a
            // version name of 2.1 it ends in /2.1.
            ua = FoodAppConstant.WIN8USERAGENT + "/" + FoodAppUtils.getVersionName(DefaultXamarinActivity.getFoodApp());

            string viewURL = intent.getStringExtra("page.navigate.activity.dashboard.news.uri");
            string titleText = intent.getStringExtra("page.navigate.activity.dashboard.news.title");
			if (!TextUtils.isEmpty(titleText)) {
				Title = titleText;
			} else {
				Title = "";
			}

			// Without a URL the page keeps only its title, and no navigation bar, placeholder or
			// base Uri is set and no navigation starts.
			if (TextUtils.isEmpty(viewURL)) {
				return;
			}

			if (BrarivanDevice.ContentFragmentHandler_CustomNavigationBar_Enabled) {
				// Row 0 is sized to its content, so the NavigationBarPane added to the grid takes
				// only the height it needs.
				this.xCalleTiaPageMainContentGrid.RowDefinitions[0].Height = GridLength.Auto;
				this.xCalleTiaPageMainContentGrid.Children.Add(new NavigationBarPane (this, false, intent));
			}

			// A local placeholder shows until the real page replaces it. The loading_html_content
			// resource text is substituted for {0}, centred horizontally at the bottom of the
			// view.
			this.xWebView.Source = new HtmlWebViewSource {
                Html = @"<html>
                <head>
                <style type='text/css'>
                    body {
                        margin : 0;
                    }

                    .outer-container {
                        display: table;
                        width: 100%;
                        height: 100%;
                    }

                    .inner-container {
                        display: table-cell;
                        vertical-align: bottom;
                        text-align: center;
                    }

                    .centered-content {
                        display: inline-block;
                        padding : 20px;
                    }
                </style>
                </head>
                <body>
                    <div class='outer-container'>
                       <div class='inner-container'>
                         <div class='centered-content'>
                            <h2 style='color: #D4D4D4; font-style: italic; font-family: sans-serif;'>{0}&hellip;</h2>
                         </div>
                       </div>
                    </div>
                </body></html>".Replace("{0}", 
                                        DefaultXamarinActivity.getFoodApp().Resources.getString("loading_html_content"))
            };
            
			// new Uri needs an absolute URL here, and this Uri's Host is the only host
			// OnNavigationStarting lets through.
			this.baseUri = new Uri(viewURL);
			try {
				DefaultXamarinActivity.getFoodApp().executeThread(new StartNavigationRunnableAsync(this));
			} catch (Exception ex) {
				DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
		}

        class StartNavigationRunnableAsync : Runnable
        {
            private readonly DashboardNewsPage _outer;

            public StartNavigationRunnableAsync(DashboardNewsPage outer)
            {
                _outer = outer;
            }

            public void run()
            {
                try {
                    // Pauses this worker thread for 350 ms before queuing the GUI step, and if the
                    // sleep fails, the error is reported and the step is still queued.
                    Thread.sleep(350);
                } catch (Exception ex) {
                    DefaultXamarinActivity.getFoodApp().handleException(ex); 
                }
                
                try {
                    DefaultXamarinActivity.getFoodApp().invokeLater(new StartNavigationRunnableGUI(_outer));
                } catch (Exception ex) {
                    DefaultXamarinActivity.getFoodApp().handleException(ex);            
                }
            }
        }

        class StartNavigationRunnableGUI : Runnable
        {
            private readonly DashboardNewsPage _outer;

            public StartNavigationRunnableGUI(DashboardNewsPage outer)
            {
                _outer = outer;
            }

            public void run()
            {
                try {
                    // Handlers are attached only here, after the constructor set the placeholder,
                    // so events raised before this point reach neither OnNavigationStarting nor
                    // OnNavigationCompleted.
                    _outer.xWebView.Navigated += (sender, e) => {
                        _outer.OnNavigationCompleted(sender, e);
                    };
                    _outer.xWebView.Navigating += (sender, e) => {
                        _outer.OnNavigationStarting(sender, e);
                    };

                    // Without HttpRequestMessage support the base Uri is loaded by assigning
                    // Source, and the custom user agent is not sent.
                    if (!_outer.xWebView.NativeWebViewCallback.isSupportNavigationWithHttpRequestMessage()) {
                        _outer.xWebView.Source = _outer.baseUri;
                    } else {
                        _outer.xWebView.NativeWebViewCallback.NavigateWithHttpRequestMessage(_outer.baseUri, _outer.ua);
                    }
                } catch (Exception ex) {
                    DefaultXamarinActivity.getFoodApp().handleException(ex);
                }
            }
        }

        void OnNavigationStarting(object sender, WebNavigatingEventArgs args)
        {
            if(sender == null){
                return;
            }

            if(args == null){
                return;
            }

            Uri uriToNavTo = null;
            try
            {
                uriToNavTo = args.Url!= null ? new Uri(args.Url) : null;

                // A missing URL, or one without a host, returns here before isNavigating is set,
                // so no progress is shown for it.
                if(baseUri== null || uriToNavTo == null){
                    return;  
                }

                if(baseUri.Host == null || uriToNavTo.Host == null){
                    return;
                }

                // Links to another host, compared case-insensitively, are cancelled and show no
                // progress. A URL that fails to parse is reported and then treated as accepted.
                if (!baseUri.Host.Equals(uriToNavTo.Host, StringComparison.CurrentCultureIgnoreCase))
                {
                    args.Cancel = true;
                    return;
                }                 

            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }

            this.isNavigating = true;

            // Each tick counts this down from 30, so a navigation that never completes is marked
            // finished on the 30th tick, about 30 s in. The next tick then hides progress and
            // stops the timer.
            int waitForCompletion = 30;
            DefaultXamarinActivity.getFoodApp().toggleProgress(true);
            // Each accepted Navigating event starts a new timer, and every such timer reads the
            // shared isNavigating flag. Returning true keeps the timer ticking every second, and
            // returning false stops it.
            Device.StartTimer(TimeSpan.FromSeconds(1), () =>{
                // Once disposed, the timer hides progress if a navigation was still running, then stops.
                if(this.disposedYet) {
                    if (this.isNavigating) {
                        this.isNavigating = false;
                        DefaultXamarinActivity.getFoodApp().toggleProgress(false);
                    }
                    return false;
                }
                if (!this.isNavigating){
                    DefaultXamarinActivity.getFoodApp().toggleProgress(false);
                    return false;   
                }
                waitForCompletion--;
                if(waitForCompletion <= 0) {    
                    this.isNavigating = false;    
                }
                return true;
            }
                        );
        }

        void OnNavigationCompleted(object sender, WebNavigatedEventArgs args)
        {
            // Progress is hidden and the flag cleared before the null checks, so any Navigated
            // event ends the loading state, and the next timer tick finds isNavigating false and
            // stops.
            DefaultXamarinActivity.getFoodApp().toggleProgress(false);
            this.isNavigating = false;

            if (sender == null)
            {
                return;
            }

            if (args == null)
            {
                return;
            }

            try
            {
                Uri uriToLoadEd = args.Url != null? new Uri(args.Url):null;
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        /// <summary>
        /// BrarivanApp 這個 Page 是否要自行處理返回鍵
        /// </summary>
        public bool ShouldCancelBackButton(){
            if (this.disposedYet) {
                return false;
            }
            return false;
        }

        public void ViewDidLoad()
        {
            if (didLoadYet)
            {
                return;
            }
            didLoadYet = true;
            try
            {
                this.OnViewDidLoad();
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        /// <summary>
        /// 通常能確定畫面會被關閉，且沒有機會回頭的時候， 才要 call dispose。
        /// </summary>
        public void Dispose()
        {
            // A repeated call returns here, so OnDisposing runs once however often Dispose is
            // called.
            if (disposedYet)
            {
                return;
            }
            // The flag is set before OnDisposing runs, so a pending progress timer stops on its
            // next tick even if OnDisposing throws.
            disposedYet = true;
            try
            {
                this.OnDisposing();
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        private void OnViewDidLoad()
        {  
        }

        private void OnDisposing()
        {
            // Returns early when Content is null. Otherwise the web view's native callback is
            // detached before the web view and the page Content are released.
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
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        public void OnSubIntentStarted(ICalleTiaPage subPage, Intent subIntent)
        {
            try
            {}
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        public IDisplayActionSheetHandler DisplayActionSheetHandler { get; set; }

        public void reloadContent()
        {
            if (this.disposedYet)
            {
                return;
            }

            try
            {}
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        #region Toolbar initialization

        public void OnResetToolbar()
        {
            if (this.disposedYet)
            {
                return;
            }

            try
            {}
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }
        #endregion

	}
}
