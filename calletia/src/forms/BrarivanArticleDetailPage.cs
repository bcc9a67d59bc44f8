/*
 * Hosts an article detail pane built from the bean in the page's intent, sizes it to the page
 * width, and slides a complain pane in and out over it. CreateDetailsFragment builds the detail
 * pane once and subscribes to Content.SizeChanged. Size changes are debounced on a background
 * runnable, then applied on the GUI thread by OnSizeChanged0. OnComplain4PRDX slides the complain
 * pane in from the right edge, and OnCancelComplain and OnReportComplain slide it back out. A
 * report stores a message that ViewWillDisappear passes to the handler, and after Dispose most
 * entry points return early through disposedYet.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using calletia.shared;
using com.biz.brarivan.app.common;
using android.content;
using android.util;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.android;
using com.biz.brarivan.j2pcl.lang;
using System.Reflection;

namespace calletia.forms
{
	public partial class BrarivanArticleDetailPage : ContentPage, ICalleTiaPage, IDetailsContentFragmentFactory, IPRDXComplainHandler, MNCComplainBSP4MNCPane.MNCComplainBSP4MNCHandler, MNCComplainBSP4MNCPane2.MNCComplainBSP4MNCHandler
	{

		#region Attributes

		/// <summary>
		/// Set by ViewDidLoad so that OnViewDidLoad runs at most once.
		/// </summary>
		private bool didLoadYet = false;
		/// <summary>
		/// Set once by Dispose; most handlers and the queued opacity runnable check it and do
		/// nothing afterwards.
		/// </summary>
		private bool disposedYet = false;

		/// <summary>
		/// Created lazily by CreateDetailsFragment; it is null before that and again after
		/// disposal.
		/// </summary>
		private ContentView sellyarticledetailspane = null;
		/// <summary>
		/// Last content size applied to the pane; OnSizeChanged0 resizes only when the width or
		/// height differs from these values.
		/// </summary>
		private double refwidth = 0d;
		private double refheight = 0d;

		/// <summary>
		/// Read from the intent in the constructor, passed to the detail pane, and cleared on
		/// disposal.
		/// </summary>
		private BrarivanArticle initialBean = null;

		/// <summary>
		/// Created on the first complain request and reused afterwards; shown or hidden only by
		/// animating TranslationX.
		/// </summary>
		private IMNCComplainBSP4MNCPane prdxComplainPane = null;
		private IDataBeanMenuActionHandler prdxComplainHandler = null;
		/// <summary>
		/// Set after a report is sent; ViewWillDisappear delivers it to prdxComplainHandler once
		/// and then clears it.
		/// </summary>
		private string prdxComplainMessage = null;
		/// <summary>
		/// Debounce deadline in Unix milliseconds, boxed in an array so it can be locked and shared
		/// with the worker delegate; 0 means no worker is pending.
		/// </summary>
		private long[] onSizeChangedStmp = new long[] { 0l };
		/// <summary>
		/// Latest width and height from SizeChanged; the worker reads them when it fires, so only
		/// the last values reported are applied.
		/// </summary>
		private double[] onSizeChangedParams = new double[] { 0d, 0d };

		#endregion



		#region Constructors

		public BrarivanArticleDetailPage(Intent intent)
		{
			// BEST PRACTICE: share binding context
			BindingContext = this;

			InitializeComponent();

            Title = "";

			// The extra under this key is cast to BrarivanArticle, so the caller must put an
			// article there.
			initialBean = (BrarivanArticle) intent.getParcelableExtra("page.navigate.param.1");

			// With the custom navigation bar enabled, row 0 sizes to its content and holds a
			// NavigationBarPane; otherwise row 0 keeps its declared height.
			if (BrarivanDevice.ContentFragmentHandler_CustomNavigationBar_Enabled)
			{
				xCalleTiaPageMainContentGrid.RowDefinitions[0].Height = GridLength.Auto;
				xCalleTiaPageMainContentGrid.Children.Add(new NavigationBarPane(this, false, intent));
			}
		}

		#endregion



		#region Public methods

		/// <summary>
		/// Builds the pane only on the first call that finds Content set, and returns that same
		/// pane on every later call; before that it returns null.
		/// </summary>
		public IDetailsContentFragment CreateDetailsFragment(ContentFragmentHandler contentFragmentHandler, DetailFragmentHandler detailFragmentHandler)
		{
			if (sellyarticledetailspane == null && Content != null)
			{
				sellyarticledetailspane = new BrarivanArticleDetailPane(contentFragmentHandler, detailFragmentHandler, false, this, initialBean);
				xPageContentGrid.Children.Add(sellyarticledetailspane, 0, 0);
				var bounds = Content.Bounds;
				// The factor of 1 leaves the full content width: a 400-wide page gives a pane and
				// column of 400, while the tile width is whatever setDetailPaneWidth returns for
				// 400 and the insets.
				var setmax = ((double) bounds.Width) * 1;
				var newwidth = detailFragmentHandler.setDetailPaneWidth(setmax, ((IDetailsContentFragment) sellyarticledetailspane).HorizontalInsets);
				((IDetailsContentFragment) sellyarticledetailspane).setBrarivanArticleTileWidth(newwidth);
				sellyarticledetailspane.WidthRequest = setmax;
				xPageContentGrid.ColumnDefinitions[0].Width = setmax;

				// Recorded so that a later SizeChanged reporting the same size causes no resize in
				// OnSizeChanged0.
				refwidth = Content.Width;
				refheight = Content.Height;

				Content.SizeChanged += delegate (object sender, EventArgs e) {
					if (e == null)
					{
						return;
                    }
					if (Content == null)
					{
						return;
					}
					OnSizeChanged(Content.Width, Content.Height, detailFragmentHandler);
				};

				// The grid starts transparent and fades in once WaitForAppearance runs.
				xPageContentGrid.Opacity = 0d;
				WaitForAppearance();
			}

			return (IDetailsContentFragment) sellyarticledetailspane;
		}

		private async void WaitForAppearance()
		{
			// After the fade finishes, the opacity is also set to 1 through invokeLater; that
			// runnable skips the change if the page has been disposed by then.
			await xPageContentGrid.FadeTo(1, 150u, Easing.CubicIn);
			((BrarivanApp<FoodAppPresentationModel>) DefaultXamarinActivity.getFoodApp()).invokeLater(new PageContentGridOpacity { _outer = this, _opacity = 1d });
		}

		class PageContentGridOpacity : Runnable
		{
			public BrarivanArticleDetailPage _outer { get; set; }
			public double _opacity { get; set; }
			public void run()
			{
				if (!_outer.disposedYet)
				{
					_outer.xPageContentGrid.Opacity = _opacity;
				}
			}
		}

		/// <summary>
		/// Each call moves the deadline to now plus 500 ms, and only a call made while no worker is
		/// pending starts one. For events at t=0, 200 and 350, the deadline ends at 850, giving one
		/// resize near 850 with the size from t=350.
		/// </summary>
		private void OnSizeChanged(double width, double height, DetailFragmentHandler detailFragmentHandler)
		{
			onSizeChangedParams[0] = width;
			onSizeChangedParams[1] = height;
			lock (onSizeChangedStmp)
			{
				var stmp = DateTimeHelperClass.CurrentUnixTimeMillis() + 500;
				if (onSizeChangedStmp[0] > 0)
				{
					onSizeChangedStmp[0] = stmp;
					return;
				}
				onSizeChangedStmp[0] = stmp;
			}
			BrarivanAsyncRunnable.Execute(DefaultXamarinActivity.getFoodApp(), delegate (IAsyncRunnableParameters aobj) {
				while (true)
				{
					long sleepms = 0l;
					lock (onSizeChangedStmp)
					{
						if (onSizeChangedStmp[0] <= 0)
						{
							return;
						}
						// Recomputed on each pass because calls made during the sleep push the
						// deadline later.
						sleepms = onSizeChangedStmp[0] - DateTimeHelperClass.CurrentUnixTimeMillis();
					}
					if (sleepms <= 0)
					{
						break;
					}
					Thread.sleep(sleepms);
				}

				lock (onSizeChangedStmp)
				{
					// Reset before posting, so a SizeChanged arriving after this point starts a
					// new worker instead of being absorbed.
					onSizeChangedStmp[0] = 0l;
				}

				BrarivanGUIRunnable.Execute(DefaultXamarinActivity.getFoodApp(), new Action<IGUIRunnableParameters>(gobj => OnSizeChanged0(onSizeChangedParams[0], onSizeChangedParams[1], detailFragmentHandler)), null);

            }, null);
		}

		/// <summary>
		/// Runs on the GUI thread and repeats the sizing done in CreateDetailsFragment for the new
		/// width.
		/// </summary>
		private void OnSizeChanged0(double width, double height, DetailFragmentHandler detailFragmentHandler)
		{
			if (disposedYet)
			{
				return;
			}
			if (sellyarticledetailspane != null)
			{
				if (refwidth != width || refheight != height)
				{
					try
					{
						var newwidth = ((double) width) * 1;
						var setwid = detailFragmentHandler.setDetailPaneWidth(newwidth, ((IDetailsContentFragment) sellyarticledetailspane).HorizontalInsets);
						((IDetailsContentFragment) sellyarticledetailspane).setBrarivanArticleTileWidth(setwid);
						sellyarticledetailspane.WidthRequest = ((double) newwidth) * 1;
						xPageContentGrid.ColumnDefinitions[0].Width = ((double) newwidth) * 1;
						refwidth = width;
						refheight = height;

						// The hidden position of the complain pane is Bounds.Width + 10, so the
						// pane is slid back out after a resize.
						OnCancelComplain();
					}
					catch (Exception e)
					{
						DefaultXamarinActivity.getFoodApp().handleException(e);
					}
				}
			}
		}

		#endregion



		#region IBrarivanPage

		/// <summary>
		/// The complain pane counts as open when its TranslationX is at most 10. In that case the
		/// back press closes it and is consumed.
		/// </summary>
		public bool ShouldCancelBackButton()
		{
			if (disposedYet)
			{
				return false;
			}
			if (prdxComplainPane != null && ((ContentView) prdxComplainPane).TranslationX <= 10d)
			{
				OnCancelComplain();
				return true;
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
				OnViewDidLoad();
			}
			catch (Exception e)
			{
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}

		/// <summary>
		/// Can be called repeatedly; only the first call runs OnDisposing, and its exceptions are
		/// reported to the app rather than thrown.
		/// </summary>
		public void Dispose()
		{
			if (disposedYet)
			{
				return;
			}
			disposedYet = true;

			try
			{
				OnDisposing();
			}
			catch (Exception e)
			{
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}

		protected override bool OnBackButtonPressed()
		{
			return base.OnBackButtonPressed();
		}

		#endregion



		#region Concrete implementation

		private void OnViewDidLoad()
		{
		}

		private void OnDisposing()
		{
			if (Content == null)
			{
				return;
			}

			initialBean = null;

			if (sellyarticledetailspane != null)
			{
				((IContentFragment) sellyarticledetailspane).Dispose();
				sellyarticledetailspane = null;
			}

			if (prdxComplainPane != null)
			{
				xPageContentGrid.Children.Remove((ContentView) prdxComplainPane);
				((IContentFragment) prdxComplainPane).Dispose();
				prdxComplainPane = null;
			}

			// With Content cleared, later ViewWillDisappear and OnDisposing calls return early.
			Content = null;
		}

		public void ViewWillDisappear()
		{
			if (Content == null)
			{
				return;
			}
			if (disposedYet)
			{
				return;
			}

			try
			{
				if (prdxComplainHandler != null && !string.IsNullOrWhiteSpace(prdxComplainMessage))
				{
					// The handler's runtime type must expose a writable ObservedTransactionStatus
					// property; otherwise GetRuntimeProperty returns null and the resulting
					// exception is caught and reported.
					prdxComplainHandler.GetType().GetRuntimeProperty("ObservedTransactionStatus").SetValue(prdxComplainHandler, new TransactionInfoMessage(prdxComplainMessage));
					prdxComplainMessage = null;
				}
			}
			catch (Exception e)
			{
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}

		public void OnSubIntentStarted(ICalleTiaPage subPage, Intent subIntent)
		{
			try
			{
			}
			catch (Exception e)
			{
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}

		public IDisplayActionSheetHandler DisplayActionSheetHandler { get; set; }

		public void reloadContent()
		{
			if (disposedYet)
			{
				return;
			}
			try
			{
			}
			catch (Exception e)
			{
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}

		public void OnResetToolbar()
		{
			if (disposedYet)
			{
				return;
			}
			try
			{
			}
			catch (Exception e)
			{
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}

		/// <summary>
		/// Only beans[0] is used, cast to BrarivanArticle. Later calls reuse the existing pane, so
		/// their beans are not passed to it.
		/// </summary>
		public void OnComplain4PRDX(IList<object> beans, IDataBeanMenuActionHandler handler, IFoodAppMenueAction beanaction)
		{
			if (disposedYet)
			{
				return;
			}
			if (beans == null)
			{
				return;
			}
			if (beans.Count <= 0)
			{
				return;
			}
			try
			{
				if (prdxComplainPane == null)
				{
					// The UWP pane takes no data context; other platforms get the handler cast to
					// IBrarivanDataBeanContext.
					if (BrarivanDevice.OS == BrarivanTargetPlatform.UWP)
					{
						prdxComplainPane = new MNCComplainBSP4MNCPane((BrarivanArticle) beans[0], this, this, MNCEditManualDialogType.MNCComplainBSP4MNCPane, true);
					}
					else
					{
						prdxComplainPane = new MNCComplainBSP4MNCPane2((IBrarivanDataBeanContext) handler, (BrarivanArticle) beans[0], this, this, MNCEditManualDialogType.MNCComplainBSP4MNCPane, true);
					}

					((ContentView) prdxComplainPane).TranslationX = base.Bounds.Width + 10;
					((ContentView) prdxComplainPane).BackgroundColor = Color.White;
					xPageContentGrid.Children.Add((ContentView) prdxComplainPane, 0, 1, 0, 1);
				}

				((ContentView) prdxComplainPane).TranslateTo(0, ((ContentView) prdxComplainPane).Y, 250, Easing.CubicIn);
				// Replaced on each call, so OnReportComplain reports through the most recent
				// handler.
				prdxComplainHandler = handler;
			}
			catch (Exception e)
			{
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}

		public void OnCancelComplain()
		{
			if (disposedYet)
			{
				return;
			}
			if (prdxComplainPane == null)
			{
				return;
			}
			try
			{
				// The pane slides back to its hidden position but stays in the grid for reuse.
				prdxComplainPane.UnFocusFields();
				((ContentView) prdxComplainPane).TranslateTo(base.Bounds.Width + 10, ((ContentView) prdxComplainPane).Y, 250, Easing.CubicIn);
			}
			catch (Exception e)
			{
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}

		public void OnReportComplain(BrarivanArticle abean)
		{
			if (disposedYet)
			{
				return;
			}
			if (prdxComplainPane == null)
			{
				return;
			}
			if (abean == null)
			{
				return;
			}
			try
			{
				prdxComplainPane.UnFocusFields();
				((ContentView) prdxComplainPane).TranslateTo(base.Bounds.Width + 10, ((ContentView) prdxComplainPane).Y, 250, Easing.CubicIn);
				// Reports abean through the stored handler as a report-complaint action labelled
				// with localized menu text. The confirmation message is then queued for
				// ViewWillDisappear.
				prdxComplainHandler.OnDataBeanMenuAction(abean, null, new FoodAppMenueAction(ServerEventType4FoodAppConst.WST7_R_PLB_INS, MenuActionDescriptor.SELLYARTICLEDETAILS_ACTION_ID_FLBINS_HYGIENE_REPORT_COMPLAINT, DefaultXamarinActivity.getFoodApp().Resources.getString("action_menu_plb_ins_complain_menutxt")));
				prdxComplainMessage = DefaultXamarinActivity.getFoodApp().Resources.getString("action_foodinspection_plbins_complained_msg");
			}
			catch (Exception e)
			{
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}

		#endregion

	}

}
