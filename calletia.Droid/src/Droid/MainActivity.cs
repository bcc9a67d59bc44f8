/*
 * Hosts the Xamarin.Forms app on Android. At creation it picks a dimension theme by testing how
 * many small cell images fit across the screen's shorter side. It then publishes that scale
 * factor, the split flags and palette colours into shared static settings, loads the forms app and
 * docks a tab control at the bottom of the window. While resumed it registers itself as the app's
 * current activity, and it clears that registration on pause or destroy. Home and back presses go
 * first to the current forms page, which may cancel them, and after rotation the toolbar is
 * reinstalled after a short delay.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

using Xamarin.Forms.Platform.Android;
using com.biz.brarivan.android;
using com.biz.brarivan.android.deferred;
using com.biz.brarivan.cloud.app;
using calletia.android;
using calletia.ios;
using calletia.shared;
using Xamarin.Forms;
using calletia.forms;
using com.biz.brarivan.cloud.model;
using System.Threading.Tasks;
using com.biz.brarivan.j2pcl.lang;

namespace calletia.Droid
{
	/// <summary>
	/// Screen size and orientation changes do not recreate the activity and are handled in
	/// OnConfigurationChanged instead. The intent filters let view intents for two web schemes on
	/// one host and for two custom schemes open it.
	/// </summary>
	[Activity(Label = "calletia", Icon = "@mipmap/ic_launcher", Theme = "@style/MyCustomDimenTheme100", ConfigurationChanges = (ConfigChanges.ScreenSize | ConfigChanges.Orientation), WindowSoftInputMode=SoftInput.AdjustPan, MainLauncher = false)]
	[IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable }, DataScheme = "http", DataHost = "mobile.shoporder.example", DataPathPrefix = "/")]
	[IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable }, DataScheme = "https", DataHost = "mobile.shoporder.example", DataPathPrefix = "/")]
	[IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable }, DataScheme = "sellyapps")]
	[IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable }, DataScheme = "calletia")]
	public class MainActivity : FormsAppCompatActivity, FoodAppApplication
	{
		// A theme qualifies only if at least this many small images fit across the shorter side;
		// for example, 1080 px / 108 px = 10 qualifies, while 1080 / 120 = 9 does not.
		private const float MIN_COUNT_SMALL_IMG_PER_ROW = 9.25f;

		private bool _goBack2DashboardOnActivation;
		private bool _refreshStatisticsOnActivation;

		// Every access reads the shared static instance, so this activity does not own the app
		// object or its lifetime.
		public FoodApp FoodApp {
			get { return DefaultXamarinActivity.STATIC_FOODAPP_INSTANCE0; }
		}

		calletia.forms.CalleTiaApp _formsApp;
		// Created on first access with false and the shared FoodApp; LoadApplication in OnCreate
		// is the normal first use, and later menu and back handlers reuse the same instance.
		calletia.forms.CalleTiaApp FormsApp {
			get {
				if (_formsApp == null) {
					_formsApp = new calletia.forms.CalleTiaApp(false, FoodApp);
				}
				return _formsApp;
			}
		}

		protected override void OnDestroy() {
			try {
				// The reference is cleared only if it still points here, so an activity that
				// already registered itself in the meantime stays current; exceptions are
				// swallowed so the base call always runs.
				if (MyAndroidApp.STATIC_CURRENT_ACTIVITY == this) {
					MyAndroidApp.STATIC_CURRENT_ACTIVITY = null;
				}
			} catch {}
			base.OnDestroy();
		}

		protected override void OnPause() {
			try {
				// Together with OnResume, this means the static reference names this activity only
				// while it is resumed.
				if (MyAndroidApp.STATIC_CURRENT_ACTIVITY == this) {
					MyAndroidApp.STATIC_CURRENT_ACTIVITY = null;
				}
			} catch {}
			base.OnPause();
		}

		protected override void OnResume() {
			if (MyAndroidApp.STATIC_CURRENT_ACTIVITY != this) {
				MyAndroidApp.STATIC_CURRENT_ACTIVITY = this;
			}

			base.OnResume();

			// If the app asks to switch to start, the stored credentials and session values are
			// cleared and the app's current activity is finished; any failure is ignored.
			BrarivanGUIRunnable.Execute(FoodApp, delegate (IGUIRunnableParameters guiobj) {
				try {
					if (FoodApp.SwitchToStartRecommended) {
						FoodApp.clearUserCredentials();
						FoodApp.ServletWriter.sessionId = null;
						FoodApp.ServletWriter.brarivanExecute = null;

						if (FoodApp.CurrentActivity != null) {
							((global::android.app.Activity)(DefaultXamarinActivity)FoodApp.CurrentActivity).finish();
						}
					}
				} catch {}
			}, null);

			// If the handler is not a DeferredPlatformHandler, the cast throws and the exception
			// is swallowed.
			try {
				((DeferredPlatformHandler)FoodApp.DeferredPlatformHandler).resetScanner();
			} catch {}
		}

		protected override void OnCreate(Bundle savedInstanceState) {
			// FormsAppCompatActivity reads ToolbarResource during base.OnCreate, so it must be set
			// first.
			FormsAppCompatActivity.ToolbarResource = Resource.Layout.Toolbar;

			// #### INIT ####
			bool bestScreenSizePortraitMatch, bestScreenSizeLandscapeMatch;
			int bestTheme;
			float frameworkFactor;
			// The theme is chosen before base.OnCreate because SetTheme must run before any views
			// are inflated.
			findBestTheme(out bestScreenSizePortraitMatch, out bestScreenSizeLandscapeMatch, out bestTheme, out frameworkFactor);

			// #### SET PROPER PORTRAIT/LANDSCAPE THEME ####
			if (bestTheme < 0) {
				// A negative value means no candidate reached the threshold even at factor 1.0, so
				// the 100 theme is used and the factor stays at 1.
				bestTheme = Resource.Style.MyCustomDimenTheme100;
			}
			SetTheme(bestTheme);

			// #### INIT XAMARIN ####
			base.OnCreate(savedInstanceState);
			global::Xamarin.Forms.Forms.Init(this, savedInstanceState);

			// demand creation
			if (!UIConstant.dummyInit) {
				UIConstant.dummyInit = true;
			}
			if (!SharedResources.dummyInit) {
				SharedResources.dummyInit = true;
			}

			// These statics are set before LoadApplication so forms pages built during loading see
			// the chosen factor and split flags.
			SharedResources.THEME_FACTOR = frameworkFactor;
			SharedResources.SPLIT_PORTRAIT_ENABLED = bestScreenSizePortraitMatch;
			SharedResources.SPLIT_LANDSCAPE_ENABLED = bestScreenSizeLandscapeMatch;
						
			try {
				// Each resource colour is read as an ARGB int, stored as a uint and converted into
				// a Forms colour; if a lookup fails, the remaining assignments are skipped and the
				// earlier values stay.
				UIConstant.color_tint = (uint)Android.Support.V4.Content.ContextCompat.GetColor(this, Resource.Color.tint_color);
				SharedResources.color_tint = Xamarin.Forms.Color.FromUint(UIConstant.color_tint);

				UIConstant.primary = (uint)Android.Support.V4.Content.ContextCompat.GetColor(this, Resource.Color.primary);
				SharedResources.primary = Xamarin.Forms.Color.FromUint(UIConstant.primary);

				UIConstant.primaryDark = (uint)Android.Support.V4.Content.ContextCompat.GetColor(this, Resource.Color.primaryDark);
				SharedResources.primaryDark = Xamarin.Forms.Color.FromUint(UIConstant.primaryDark);

				BrarivanDevice.AndroidScaleFactor = Resources.DisplayMetrics.Density;
			} catch {}

			// the tab control is read by the forms app's navigation page as it is built
			TabControlLayout tabControlLayout = new TabControlLayout(this);
			DashBoard.tabControlLayout = tabControlLayout;

			FoodApp initFoodApp = this.FoodApp;
			// After loading, the tab control is added to the decor view with full width, content
			// height and bottom gravity.
			LoadApplication(FormsApp);
			((global::Android.Views.ViewGroup)Window.DecorView).AddView(tabControlLayout, new FrameLayout.LayoutParams(global::Android.Views.ViewGroup.LayoutParams.MatchParent, global::Android.Views.ViewGroup.LayoutParams.WrapContent, GravityFlags.Bottom));

			try {
				if ((int)Build.VERSION.SdkInt < 21) {
					// Below API 21 the statistics tiles get a padding of 3 × factor, for example
					// 3.6 at factor 1.2.
					BrarivanStatisticsTileSizes.StatisticsTileCompatPadding = new Xamarin.Forms.Thickness(3 * SharedResources.THEME_FACTOR);
				}
			} catch {}

			try {
				// work away to get toolbar properly
				global::Android.Support.V7.Widget.Toolbar toolbar = FindViewById<global::Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
				if (toolbar != null) {
					toolbar.SetTitleTextColor(global::Android.Graphics.Color.Black);
					toolbar.SetSubtitleTextColor(global::Android.Graphics.Color.Black);
					
					toolbar.SetBackgroundColor(global::Android.Graphics.Color.White);
					SetSupportActionBar(toolbar);

					// Walks upward from the toolbar while each parent is a ViewGroup, ending at
					// the topmost ViewGroup ancestor; the self-parent check stops a loop on a view
					// that reports itself as its own parent.
					IViewParent foo = toolbar.Parent;
					while (foo != null && foo.Parent != foo) {
						if (foo.Parent == null || !(foo.Parent is global::Android.Views.ViewGroup)) {
							break;
						}
						foo = foo.Parent;
					}
					// Only a FrameLayout ancestor is handed to the page creator as the navigation
					// page's container.
					if (foo != null && foo is FrameLayout) {
						DefaultPageCreationManager.getDeferredPageCreator().setNavigationPageViewController(null, foo);
					}

					// Enabling home makes the toolbar's home button arrive in
					// OnOptionsItemSelected as Android's Home id.
					SupportActionBar.SetDisplayHomeAsUpEnabled(true);
					SupportActionBar.SetHomeButtonEnabled(true);
				}
			} catch {}
		}

		// Sizes are dimension pixels multiplied by THEME_FACTOR, so this must run after OnCreate
		// has set the factor; for example, 80 px at factor 1.25 gives a 100×100 image URL. On
		// failure, any URLs not yet assigned keep their previous values.
		public static void initImageURLs(Android.Content.Res.Resources res, FoodApp sellyapp) {
			try {
				int imgSize = (int)(res.GetDimensionPixelSize(Resource.Dimension.calletia_CellImageSmallWidth) * SharedResources.THEME_FACTOR);
				int imgLargeSize = (int)(res.GetDimensionPixelSize(Resource.Dimension.calletia_ImageSemiLargeWidth) * SharedResources.THEME_FACTOR);
				int imgSizeCert = (int)(res.GetDimensionPixelSize(Resource.Dimension.calletia_CellImageCertificationSize) * SharedResources.THEME_FACTOR);
				SharedResources._BrarivanArticleCellImageSmallURL = FoodAppUtils.getImageServletURL(sellyapp, imgSize, imgSize);
				SharedResources._BrarivanArticleImageSemiLargeURL = FoodAppUtils.getImageServletURL(sellyapp, imgLargeSize, imgLargeSize);
				SharedResources._BrarivanArticleImageCertificationsURL = FoodAppUtils.getImageServletURL(sellyapp, imgSizeCert, imgSizeCert);
			} catch {}
		}

		private void findBestTheme(out bool splitPortraitEnabled, out bool splitLandscapeEnabled, out int currentTheme, out float currentFactor) {
			// The portrait size is the shorter side and the landscape size is the longer one,
			// whatever the current orientation.
			float portraitScreenSize = Math.Min(Resources.DisplayMetrics.WidthPixels, Resources.DisplayMetrics.HeightPixels);
			float landscapeScreenSize = Math.Max(Resources.DisplayMetrics.WidthPixels, Resources.DisplayMetrics.HeightPixels);

			splitPortraitEnabled = false;
			splitLandscapeEnabled = false;
			currentTheme = -1;
			currentFactor = 1;

			// The three arrays are parallel and ordered from the largest factor to the smallest,
			// so index i pairs one scale with its dimension and theme.
			var factors = new float[] { 1.5f, 1.45f, 1.4f, 1.35f, 1.3f, 1.25f, 1.2f, 1.15f, 1.1f, 1.05f, 1f };
			var resIds = new int[] { Resource.Dimension.calletia_CellImageSmallWidth150, Resource.Dimension.calletia_CellImageSmallWidth145, Resource.Dimension.calletia_CellImageSmallWidth140, Resource.Dimension.calletia_CellImageSmallWidth135, Resource.Dimension.calletia_CellImageSmallWidth130, Resource.Dimension.calletia_CellImageSmallWidth125, Resource.Dimension.calletia_CellImageSmallWidth120, Resource.Dimension.calletia_CellImageSmallWidth115, Resource.Dimension.calletia_CellImageSmallWidth110, Resource.Dimension.calletia_CellImageSmallWidth105, Resource.Dimension.calletia_CellImageSmallWidth100 };
			var imageThemes = new int[] { Resource.Style.MyCustomDimenTheme150, Resource.Style.MyCustomDimenTheme145, Resource.Style.MyCustomDimenTheme140, Resource.Style.MyCustomDimenTheme135, Resource.Style.MyCustomDimenTheme130, Resource.Style.MyCustomDimenTheme125, Resource.Style.MyCustomDimenTheme120, Resource.Style.MyCustomDimenTheme115, Resource.Style.MyCustomDimenTheme110, Resource.Style.MyCustomDimenTheme105, Resource.Style.MyCustomDimenTheme100 };

			// The first candidate that fits wins. Because splitLandscapeEnabled is reassigned on
			// every pass, it reflects the last candidate tested, which is the 1.0 one when nothing
			// fits.
			for (int i = 0; i < resIds.Length; ++i) {
				float currentImgSizePixel = Resources.GetDimensionPixelSize(resIds[i]);
				float macimumCountPerRow = portraitScreenSize / currentImgSizePixel;
				splitLandscapeEnabled = landscapeScreenSize / currentImgSizePixel >= MIN_COUNT_SMALL_IMG_PER_ROW;
				if (macimumCountPerRow >= MIN_COUNT_SMALL_IMG_PER_ROW) {
					currentTheme = imageThemes[i];
					currentFactor = factors[i];
					splitPortraitEnabled = true;
					break;
				}
			}
		}

		public override bool OnOptionsItemSelected(IMenuItem item) {
			Page currentPage = FormsApp.CurrentPage;
			// On the dashboard, home toggles navigation; on an ICalleTiaPage that cancels the
			// press it is consumed; otherwise the base handles it.
			if (item.ItemId == global::Android.Resource.Id.Home) {
				if (currentPage != null && currentPage is DashBoard) {
					((DashBoard)currentPage).toggleNavigation();
					return true;
				} else
				if (currentPage != null && currentPage is ICalleTiaPage) {
					if (((ICalleTiaPage)currentPage).ShouldCancelBackButton()) {
						return true;
					}
				}
			}

			bool result = base.OnOptionsItemSelected(item);
			return result;
		}

		public override void OnBackPressed() {
			Page currentPage = FormsApp.CurrentPage;
			// Pages that are not ICalleTiaPage, or a null current page, always get the default
			// back behaviour.
			if (currentPage != null && currentPage is ICalleTiaPage) {
				if (((ICalleTiaPage)currentPage).ShouldCancelBackButton()) {
					return;
				}
			}
			base.OnBackPressed();
		}

		public override bool OnKeyDown(Keycode keyCode, KeyEvent e) {
			bool result = base.OnKeyDown(keyCode, e);
			return result;
		}

		public override void OnConfigurationChanged(global::Android.Content.Res.Configuration newConfig) {
			base.OnConfigurationChanged(newConfig);
			switch (newConfig.Orientation) {
			case global::Android.Content.Res.Orientation.Portrait:
			case global::Android.Content.Res.Orientation.Landscape:
			case global::Android.Content.Res.Orientation.Square:
				// A thread-pool task blocks for 500 ms, then the continuation runs OnResetToolbar
				// on the UI context captured here, because this callback runs on the UI thread.
				Task task = new Task(() => {
					Task.Delay(500).Wait();
				});
				task.ContinueWith((t) => {
					OnResetToolbar();
				}, TaskScheduler.FromCurrentSynchronizationContext());

				task.Start();
				break;
			}
		}

		void OnResetToolbar() {
			// The toolbar is fetched again and reinstalled as the support action bar, with home
			// re-enabled so it still reaches OnOptionsItemSelected.
			global::Android.Support.V7.Widget.Toolbar toolbar = FindViewById<global::Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
			SetSupportActionBar(toolbar);
			SupportActionBar.SetDisplayHomeAsUpEnabled(true);
			SupportActionBar.SetHomeButtonEnabled(true);
			
			// The app's current activity is then asked to reset its own toolbar, but only if it is
			// a CalleTiaDefaultActivity; failures are ignored.
			BrarivanGUIRunnable.Execute(FoodApp, delegate (IGUIRunnableParameters guiobj) {
				try {
					if (FoodApp.CurrentActivity != null && FoodApp.CurrentActivity is CalleTiaDefaultActivity) {
						((CalleTiaDefaultActivity)FoodApp.CurrentActivity).OnResetToolbar();
					}
				} catch {}
			}, null);
		}

		public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) {
			base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
		}
	}
}
