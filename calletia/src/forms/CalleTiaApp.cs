/*
 * Xamarin.Forms application root that builds a navigation stack rooted at DashBoard, starts three
 * services through FoodApp.Services and records launch completion in
 * CalleTiaDefaultActivity.AppLaunchFinished. The delayedStart flag picks one of two paths. With
 * it, the services start inside the constructor, and the first OnStart shows a plain placeholder
 * page while DelayedStart waits 250 ms and queues DelayedStartGUI, which installs the navigation
 * page and sets AppLaunchFinished. Without it, the navigation page is shown at once, and
 * InitServicesAsync waits 250 ms before queueing InitServicesGUI to start the services. startedYet
 * ties OnStart and OnReStart together: OnStart's work runs once, and OnReStart does nothing before
 * it.
 */
using System;
using System.Linq;

using com.biz.brarivan.android;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.model;
using static com.biz.brarivan.cloud.model.FoodAppServices;
using com.biz.brarivan.cloud.app;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using com.biz.brarivan.cloud;
using android.widget;
using calletia.shared;
using calletia.ios;
using android.app;
using android.view;
using android.content;
using android.util;
using com.biz.brarivan.j2pcl.lang;

namespace calletia.forms
{
    public partial class CalleTiaApp : Application
    {
		/// <summary>
		/// Set by the first OnStart, so later OnStart calls do no start work again, and OnReStart
		/// does nothing until the app has started.
		/// </summary>
		private bool startedYet = false;
        private readonly NavigationPage naviPage;
		private readonly CalleTiaDefaultActivity activity;
		/// <summary>
		/// Kept because OnStart needs the launch path chosen in the constructor.
		/// </summary>
		private readonly bool _delayedStart;

        public CalleTiaApp(bool delayedStart, FoodApp _sellyapp)
        {
			_delayedStart = delayedStart;
			
            InitializeComponent();

			naviPage = new MyNavigationPage();

            // Each step sits in its own try block, so a failing service start still lets the
            // preferences load and the activity get built.
            try
            {
				if (delayedStart)
				{
					_sellyapp.Services.startPRDXService(new InitServiceCallback1());
					_sellyapp.Services.startReportService(new InitServiceCallbackQueryABOStatistics(), true);
					_sellyapp.Services.startReportService(new InitServiceCallbackQueryEKSStatistics(), true);
				}
            }
            catch (Exception ex)
            {
                _sellyapp.handleException(ex);
            }

            try
            {
                // Falls back to pane index 0 when the preference is absent.
                SharedResources.SELLYARTICLEDETAILS_CURRENT_PANE = (int)_sellyapp.getPreference("i.foodapp.articles.details.pane.idx", 0);
                // Comparing from the literal side turns a missing (null) preference into false
                // instead of throwing; only the exact string "true" opens the pane.
                SharedResources.SELLYARTICLEDETAILS_NAVIGATION_PANE_OPEN = "true".Equals(_sellyapp.getPreference("i.foodapp.articles.navigation.pane.open"));
            }
            catch (Exception ex)
            {
                _sellyapp.handleException(ex);
            }

            activity = new CalleTiaDefaultActivity(_sellyapp, new MyProgressHandler(), new RootFrame(naviPage, typeof(DashBoard), new DummyPageNavigateParameter(0).getIntent(_sellyapp, typeof(DashBoard)), _sellyapp));
			
			// On a delayed start, MainPage stays unset here; OnStart supplies a placeholder, and
			// DelayedStartGUI later installs naviPage and sets this flag to true.
			if(delayedStart)
			{
				activity.AppLaunchFinished = false;
			}
			else
			{
				activity.AppLaunchFinished = true;
				
				MainPage = naviPage;

				try
				{
					// On this path the services were not started above, so they start here, after
					// a 250 ms wait, through InitServicesAsync and InitServicesGUI.
					_sellyapp.executeThread(new InitServicesAsync());
				}
				catch (Exception ex)
				{
					_sellyapp.handleException(ex);
				}
			}
        }


        protected override void OnStart()
        {
            base.OnStart();

            if (startedYet) return;
            startedYet = true;

            DisplayMetrics displaymetrics = DefaultXamarinActivity.getFoodApp().Resources.DisplayMetrics;
            var screenWidth = displaymetrics.widthPixels;
            var screenHeight = displaymetrics.heightPixels;
            var maxScreenDim = System.Math.Max(screenWidth, screenHeight);
            var isTablet = (maxScreenDim >= FoodAppConstant.TABLET_DISPLAY_THRESHOLD);

			if(_delayedStart)
			{
				// DelayedStart queues DelayedStartGUI, which replaces the placeholder page
				// assigned just below with naviPage.
				DefaultXamarinActivity.getFoodApp().executeThread(new DelayedStart(this, naviPage, activity));

				ContentPage simplePage = new ContentPage();
				simplePage.BackgroundColor = SharedResources.color_app_global_background;
				MainPage = simplePage;

				Thread.sleep(1250);
			}
        }

        public void OnReStart()
        {
            // Before the first OnStart nothing is cleared, so credentials and the session survive
            // a restart signal that arrives before the app has started.
            if(!startedYet) return;

            DefaultXamarinActivity.getFoodApp().clearUserCredentials();

            // Will force new connection upon next webservice call:
            DefaultXamarinActivity.getFoodApp().ServletWriter.sessionId = null;
            DefaultXamarinActivity.getFoodApp().ServletWriter.brarivanExecute = null;
        }

        protected override void OnSleep()
        {
            // Any failure from dismiss is swallowed, so base.OnSleep always runs.
            try { DefaultXamarinActivity.getFoodApp().ServerConnector.dismiss(); } catch { }

            base.OnSleep();
        }

        public Page CurrentPage
        {
            // Reads the navigation stack even while a delayed start still shows the placeholder as
            // MainPage.
            get { return this.naviPage.CurrentPage; }
        }

        protected override void OnResume()
        {
            base.OnResume();
        }
		
		private sealed class MyNavigationPage : NavigationPage
		{
			public MyNavigationPage()
			{
				// Registers only if DashBoard.tabControlLayout already exists when this page is
				// constructed; nothing here retries the registration later.
				if(DashBoard.tabControlLayout != null)
				{
					DashBoard.tabControlLayout.initEventsFor(this);
				}
			}
			
			protected override bool OnBackButtonPressed()
			{
				// On Android the top ICalleTiaPage may veto back navigation. Returning true
				// consumes the press.
				if (BrarivanDevice.OS == BrarivanTargetPlatform.ANDROID && CurrentPage != null && CurrentPage is ICalleTiaPage)
				{
					ICalleTiaPage spPage = (ICalleTiaPage)CurrentPage;

                    if (spPage.ShouldCancelBackButton())
                        return true;
				}
				
				return base.OnBackButtonPressed();
			}
		}
		
		private class InitServicesAsync : Runnable
		{
			public void run()
			{
				try
				{
					// Only the pause runs on the executeThread side; the service start itself is
					// handed to invokeLater.
					Thread.sleep(250);
		
					DefaultXamarinActivity.getFoodApp().invokeLater(new InitServicesGUI());
				}
				catch (Exception ex)
				{
					DefaultXamarinActivity.getFoodApp().handleException(ex);
				}
			}
		}
		
		private class InitServicesGUI : Runnable
		{
			public void run()
			{
				try
				{
					DefaultXamarinActivity.getFoodApp().Services.startPRDXService(new InitServiceCallback1());
					DefaultXamarinActivity.getFoodApp().Services.startReportService(new InitServiceCallbackQueryABOStatistics(), true);
					DefaultXamarinActivity.getFoodApp().Services.startReportService(new InitServiceCallbackQueryEKSStatistics(), true);
				}
				catch (Exception ex)
				{
					DefaultXamarinActivity.getFoodApp().handleException(ex);
				}
			}
		}
		
		private class DelayedStart : Runnable
		{
			private readonly CalleTiaApp _app;
			private readonly NavigationPage _page;
			private readonly CalleTiaDefaultActivity _activity;

			public DelayedStart(CalleTiaApp app, NavigationPage page, CalleTiaDefaultActivity activity)
			{
				_app = app;
				_page = page;
				_activity = activity;
			}
			
			public void run()
			{
				// The pause has its own try block, so a sleep that fails still leads to the
				// invokeLater call below.
				try
				{
					Thread.sleep(250);
				}
				catch (Exception ex)
				{
					DefaultXamarinActivity.getFoodApp().handleException(ex);
				}
				
				try
				{
					DefaultXamarinActivity.getFoodApp().invokeLater(new DelayedStartGUI(_app, _page, _activity));
				}
				catch (Exception ex)
				{
					DefaultXamarinActivity.getFoodApp().handleException(ex);
				}
			}
		}
		
		private class DelayedStartGUI : Runnable
		{
			private readonly CalleTiaApp _app;
			private readonly NavigationPage _page;
			private readonly CalleTiaDefaultActivity _activity;

			public DelayedStartGUI(CalleTiaApp app, NavigationPage page, CalleTiaDefaultActivity activity)
			{
				_app = app;
				_page = page;
				_activity = activity;
			}
			
			public void run()
			{
				try
				{
					// MainPage is set before the flag, so AppLaunchFinished turns true only once
					// naviPage is in place; if the assignment throws, the flag stays false.
					_app.MainPage = _page;
					
					_activity.AppLaunchFinished = true;
				}
				catch (Exception ex)
				{
					DefaultXamarinActivity.getFoodApp().handleException(ex);
				}
			}
		}
    }
}
