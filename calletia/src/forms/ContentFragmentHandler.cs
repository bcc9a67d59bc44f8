/*
 * Lays out a content page with an article list, an optional details pane beside it and a
 * navigation pane that slides in, and it also runs the page's dialogs, bottom toolbar buttons and
 * barcode scanning. The constructor uses display metrics and page bounds to decide whether the
 * details pane sits next to the list (split mode) and whether navigation is fixed on the left. It
 * then sizes grid columns through calculateNavigationMetrics and fills the bottom toolbar. Toggle
 * requests go to the GUI thread through invokeLater and are throttled by the shared nextToggleStmp
 * timestamp, while size changes are debounced on a background runnable before OnSizeChanged0 lays
 * out again. Dialogs are created lazily inside xPageContentGrid and hidden together by
 * hideAllDialogs, and disposedYet stops queued callbacks after Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using Xamarin.Forms;

using android.text;
using android.util;

using calletia.shared;

using com.biz.brarivan.app.common;
using com.biz.brarivan.android;

using com.biz.brarivan.j2pcl.@lang;
using com.biz.brarivan.j2pcl.util;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.lists;
using com.biz.brarivan.cloud.transactions;


namespace calletia.forms {
	/// <summary>
	/// Holds the layout and dialog state of one page. Create it once per page and call Dispose when
	/// the page is discarded, so that queued runnables and attached event handlers stop acting
	/// through their disposedYet checks.
	/// </summary>
	public class ContentFragmentHandler : IDisposable {

		/// <summary>
		/// Set once by Dispose. Public entry points, queued runnables and button lambdas test it
		/// and return early, because callbacks can still arrive after disposal.
		/// </summary>
		private Boolean disposedYet = false;

		/// <summary>
		/// Default menu action handler in showDataMenuActions when no local handler is passed. When
		/// it is null, showDataMenuActions and executePopupMenuCommand show nothing. It is also
		/// handed to the MNC dialogs.
		/// </summary>
		private readonly IBrarivanDataBeanContext _dataBeanContext = null;

		/// <summary>
		/// Created lazily by whichever of toggleNavigationPane4Phone, toggleNavigationPane4Tablet
		/// or setNavigationOnLeftSideWidths runs first, and always placed in column 1 of
		/// navigationViewGrid.
		/// </summary>
		private ContentView navigationpane = null;

		/// <summary>
		/// Transparent button laid over the search results and created only on the phone path. It
		/// is visible while the navigation pane is slid open, so a tap anywhere on the results
		/// closes the pane.
		/// </summary>
		private Button glassButtonToggleNaviBack = null;

		// brarivan product pane: contains the article details of the currently selected article
		private ContentView sellyarticledetailspane = null;

		/// <summary>
		/// Layout roots supplied by the page. In xPageContentGrid, column 2 holds the details pane
		/// and column 0 holds navigation when it is fixed on the left. Dialogs are added spanning
		/// columns 0 to 2 of row 0.
		/// </summary>
		private readonly Grid xPageContentGrid;
		private readonly Grid xSearchResultsGrid;
		private readonly Grid navigationViewGrid;
		private readonly Frame listViewFrame;

		/// <summary>
		/// May be null. Without it, navigation is never placed on the left and the details pane
		/// width is not passed on for tile sizing.
		/// </summary>
		private readonly DetailFragmentHandler detailFragmentHandler;
		private readonly IColdstoreHandler coldstoreHandler;
		private readonly IEKLSelectHandler eklSelectHandler;

		/// <summary>
		/// Page size last laid out. OnSizeChanged0 does nothing while the reported size equals this
		/// pair, and updates it only after a relayout succeeds.
		/// </summary>
		private Double refwidth = 0;
		private Double refheight = 0;

		/// <summary>
		/// Tested by the SizeChanged handler on every event. Clearing it suspends relayout without
		/// unsubscribing the handler.
		/// </summary>
		public Boolean handleSizeChanges = false;

		/// <summary>
		/// Negative, so subtracting it widens the overlapping navigation column by 8 units. For
		/// example, a pane width of 400 gives a navigation width of 408.
		/// </summary>
		private const Double navigationViewGridLeftInset = -8d; 

		/// <summary>
		/// Fraction of the page width given to the details pane, and to the overlapping navigation
		/// pane when navigation is not on the left. Each calculateNavigationMetrics call resets it
		/// to defNavigationViewWidthFactor and may then lower it.
		/// </summary>
		private Double navigationViewWidthFactor = .5d;

		/// <summary>
		/// One-element array used as both the lock object and the flag, so at most one details-pane
		/// slide animation runs at a time.
		/// </summary>
		private readonly Boolean[] delayedToggleDetailsPaneRunning = new Boolean[1] { false };

		private const Double defNavigationViewWidthFactor = .5d;

		/// <summary>
		/// True in split mode. It is fixed in the constructor and chooses between the tablet toggle
		/// path (sliding the details pane) and the phone toggle path (sliding the list frame).
		/// </summary>
		public Boolean sellyarticledetailsvisible { get; private set; } = false;

		/// <summary>
		/// Fixed at construction. When true, navigation permanently occupies column 0 and is never
		/// toggled.
		/// </summary>
		private readonly Boolean naviVisibleOnLeftSide = false;

		/// <summary>
		/// The caller's request for list mode, kept only when left-side navigation is possible. It
		/// feeds the width calculation on construction and on every size change.
		/// </summary>
		public Boolean resultAsBrarivanOrderList { get; private set; } = false;

		/// <summary>
		/// The constructor argument OR'ed with naviVisibleOnLeftSide. When true, no hamburger
		/// button is added and toggleNavigationPaneInitOnlyForTablet does nothing.
		/// </summary>
		private readonly Boolean xNavigationFragmentLocked = false;

		/// <summary>
		/// One-element array used as the lock and as the debounce deadline in Unix milliseconds.
		/// The value 0 means no debounce worker is waiting.
		/// </summary>
		private readonly Int64[] onSizeChangedStmp = new Int64[1] {0L};

		/// <summary>
		/// Latest width and height from SizeChanged. The worker reads them only when the debounce
		/// ends, so only the last size of a burst is applied.
		/// </summary>
		private readonly Double[] onSizeChangedParams = new Double[2] {0d, 0d};

		/// <summary>
		/// Builds the navigation and details fragments. DisplayDataMenuActionSheetRunnableGUI also
		/// casts it with `as` to the MNC handler interfaces, which yields null for any interface it
		/// does not implement.
		/// </summary>
		private readonly IContentFragmentFactory fragmentFactory = null;

		/// <summary>
		/// Set through setSelectedArticle and read when the single-row action button is tapped.
		/// While it is null, that button shows nothing.
		/// </summary>
		private BrarivanArticle currentSelectedArticle = null;
		/// <summary>
		/// Each dialog is created on first show, added to xPageContentGrid and reused afterwards.
		/// hideAllDialogs hides it and Dispose disposes it and resets the field to null.
		/// </summary>
		private BSPMENumberDialog _bspMeNumberDialog = null;
		private BSTRemarkDialog _bstRemarkDialog = null;
		private BSTLDateDialog _bstLDateDialog = null;
		private BSTConfirmDialog _bstConfirmDialog = null;
		private MNCSelectionDialog _mncSelectionDialog = null;
		private MNCEditManualDialog _mncEditManualDialog = null;
		private MNCEditAllergensDialog _mncEditAllergensDialog = null;
		private EKLSelectDialog _eklSelectDialog = null;

		private readonly ContentPage _parent = null;
		private readonly StackLayout _xBottomToolBarMenuItems = null;
		/// <summary>
		/// Number of fixed bottom buttons (scan, list actions, single row) added by the
		/// constructor. Buttons at this index or later are per-article toolbar actions and are
		/// removed by resetDataMenuActionSheetAsToolbar1.
		/// </summary>
		private readonly Int32 _xBottomToolBarMenuItemsDefaultCount = 0;

		/// <summary>
		/// Set only when the hamburger was added as a page ToolbarItem. OnResetToolbar rebuilds the
		/// toolbar only in that case.
		/// </summary>
		private Boolean checkToolBarAfterOrientationChange = false;

		/// <summary>
		/// Non-null only when the toolbar-actions platform flag is set. It holds the state that
		/// per-article bottom buttons read when they are tapped.
		/// </summary>
		private readonly DataMenuActionSheetAsToolbar _dataMenuActionSheetAsToolbar = null;

		// is used to lazy the events
		private Int64 nextToggleStmp;

		/// <summary>
		/// The order of steps matters. naviVisibleOnLeftSide must be set before
		/// calculateNavigationMetrics reads it, the navigation grid must be placed before the
		/// details pane, and every fixed bottom button must be added before
		/// _xBottomToolBarMenuItemsDefaultCount is captured.
		/// </summary>
		public ContentFragmentHandler(IBrarivanDataBeanContext _dataBeanContext, ContentPage parent, IContentFragmentFactory factory, 
		                              Grid xPageContentGrid, Grid xSearchResultsGrid, Grid navigationViewGrid, Frame listViewFrame, StackLayout xBottomToolBarMenuItems,
		                              DetailFragmentHandler detailhandler, Boolean navigationFragmentLocked,
		                              IScanHandler scanHandler, IColdstoreHandler aColdstoreHandler, IEKLSelectHandler aEKLSelectHandler, 
		                              IListActionHandler aListActionHandler, String[] listActions, Boolean singleRowActions, NavigationBarPane xNavigationBarPane,
		                              Boolean xResultAsBrarivanOrderList
		                              ) {

			this._dataBeanContext = _dataBeanContext;

			// no scanner for windows platform
			scanHandler = BrarivanDevice.ContentFragmentHandler_IsScanningSupportedOnPlatform ? scanHandler : null;

			_parent = parent;
			_xBottomToolBarMenuItems = xBottomToolBarMenuItems;
			
			this.fragmentFactory = factory;
			coldstoreHandler = aColdstoreHandler;
			eklSelectHandler = aEKLSelectHandler;
			this.xPageContentGrid = xPageContentGrid;
			this.xSearchResultsGrid = xSearchResultsGrid;
			this.navigationViewGrid = navigationViewGrid;
			this.listViewFrame = listViewFrame;

			detailFragmentHandler = detailhandler;
			// Starts at the minimum tile width with zero insets. In split mode the real pane width
			// overwrites this further down.
			if (detailFragmentHandler != null) {
				detailFragmentHandler.setDetailPaneWidth(SharedResources.BrarivanArticleTileMinWidth, 0);
				// Whenever the shown article detail changes, any toggle in the following 750 ms is
				// ignored.
				detailFragmentHandler.OnBrarivanArticleDetailChanged += 
					delegate(BrarivanArticle _article) {
						if (disposedYet) {
							return;
						}
						nextToggleStmp = DateTimeHelperClass.CurrentUnixTimeMillis() + 750L;
					};
			}
			
			DisplayMetrics displaymetrics = DefaultXamarinActivity.getFoodApp().Resources.DisplayMetrics;
			// Split mode first needs the larger pixel dimension to reach SMALL_DISPLAY_THRESHOLD
			// on platforms that allow left-side navigation, or TABLET_DISPLAY_THRESHOLD on the
			// others.
			Boolean detailspanevisible = (Math.Max(displaymetrics.widthPixels, displaymetrics.heightPixels) >= (BrarivanDevice.ContentFragmentHandler_NavigationOnLeftSidePossible ? FoodAppConstant.SMALL_DISPLAY_THRESHOLD : FoodAppConstant.TABLET_DISPLAY_THRESHOLD));

			Xamarin.Forms.Rectangle rect = Xamarin.Forms.Application.Current.MainPage.Bounds;
			// Each per-orientation SPLIT setting, when it has a value, replaces the screen-size
			// result in either direction.
			if (!displaymetrics.landscape && SharedResources.SPLIT_PORTRAIT_ENABLED.HasValue) {
				detailspanevisible = SharedResources.SPLIT_PORTRAIT_ENABLED.Value;
			}
			if (displaymetrics.landscape && SharedResources.SPLIT_LANDSCAPE_ENABLED.HasValue) {
				detailspanevisible = SharedResources.SPLIT_LANDSCAPE_ENABLED.Value;
			}
			// The page bounds width must also be at least 90% of the smaller pixel dimension. For
			// example, with 1200x1920 pixels the width must be at least 1080.
			sellyarticledetailsvisible = detailspanevisible && (rect.Width >= (Math.Min((Double) displaymetrics.widthPixels, (Double) displaymetrics.heightPixels)) * .9d);

			// Left-side placement is possible only in split mode, on a page wider than
			// DESKTOP_DISPLAY_THRESHOLD, on a platform that allows it. The same condition gates
			// list mode and the view-as button.
			Boolean navionleftpossible = sellyarticledetailsvisible && (rect.Width > FoodAppConstant.DESKTOP_DISPLAY_THRESHOLD) && BrarivanDevice.ContentFragmentHandler_NavigationOnLeftSidePossible;
			this.resultAsBrarivanOrderList = xResultAsBrarivanOrderList && navionleftpossible;

			// Placing navigation on the left also needs a detail handler, no lock from the caller,
			// and 368 extra units of width when list mode is kept. For example, a threshold T
			// requires a width above T+368.
			naviVisibleOnLeftSide = (sellyarticledetailsvisible && !navigationFragmentLocked && detailFragmentHandler != null && rect.Width > (FoodAppConstant.DESKTOP_DISPLAY_THRESHOLD + (resultAsBrarivanOrderList ? 368 : 0)) && BrarivanDevice.ContentFragmentHandler_NavigationOnLeftSidePossible);

			// Run here so that navigationViewWidthFactor is ready for panewidth below. It returns
			// 0 when navigation is not on the left.
			Double naviOnLeftSideWidth = this.calculateNavigationMetrics(rect.Width, resultAsBrarivanOrderList);

			// Navigation fixed on the left counts as locked, which suppresses the hamburger
			// buttons further down.
			navigationFragmentLocked = navigationFragmentLocked || naviVisibleOnLeftSide;
			this.xNavigationFragmentLocked = navigationFragmentLocked;

			if (sellyarticledetailsvisible) {

				// Removes and re-adds the grid to move it to column 0 (left) or to column 2, where
				// it lies under the details pane.
				xPageContentGrid.Children.Remove(navigationViewGrid);
				xPageContentGrid.Children.Add(navigationViewGrid, 
				                              naviVisibleOnLeftSide ? 0 : 2, 0);

				// Added after the navigation grid, so it is drawn on top in column 2. Translating
				// it to the right uncovers the navigation beneath.
				this.sellyarticledetailspane = (ContentView) this.fragmentFactory.CreateDetailsFragment(this);
				xPageContentGrid.Children.Add(this.sellyarticledetailspane, 2, 0);
				this.sellyarticledetailspane.BackgroundColor = SharedResources.color_very_light_gray;

				// For example, a page width of 1280 with factor 0.5 gives 640.
				Double panewidth = rect.Width * this.navigationViewWidthFactor;
				if (detailFragmentHandler != null) {
					// setDetailPaneWidth returns the tile width for the given pane width and
					// fragment insets, and that value goes to the fragment.
					Double tileWidth = detailFragmentHandler.setDetailPaneWidth(panewidth, ((IDetailsContentFragment)this.sellyarticledetailspane).HorizontalInsets);
					((IDetailsContentFragment)this.sellyarticledetailspane).setBrarivanArticleTileWidth(tileWidth);
				}
				this.sellyarticledetailspane.WidthRequest = panewidth;
				xPageContentGrid.ColumnDefinitions[2].Width = new GridLength(panewidth);

				// An overlapping navigation gets the pane width plus the inset. Fixed left
				// navigation gets its own column widths.
				if (!naviVisibleOnLeftSide) {
					navigationViewGrid.WidthRequest = panewidth - navigationViewGridLeftInset;
					navigationViewGrid.ColumnDefinitions[1].Width = new GridLength(panewidth - navigationViewGridLeftInset);
				} else {
					this.setNavigationOnLeftSideWidths(naviOnLeftSideWidth);
				}
			}

			// The view-as button flips the stored presentation setting and reloads the page. The
			// lambda captures the requested xResultAsBrarivanOrderList rather than the effective
			// field, so each tap inverts what was requested.
			if (navionleftpossible && xNavigationBarPane != null && BrarivanDevice.ContentFragmentHandler_CustomNavigationBar_Enabled) {
				NativeButton viewAsButton = new NativeButton {
					Image = xResultAsBrarivanOrderList ? "Images/Tabbar_viewaslist.png" : "Images/Tabbar_viewasgrid.png"
				};
				xNavigationBarPane.AddToolbarItem(viewAsButton);
				viewAsButton.Clicked += 
					delegate(object c, EventArgs e) {
						try {

							DefaultXamarinActivity.getFoodApp().PresentationModel.ViewBrarivanArticlesAsSellyorderList = !xResultAsBrarivanOrderList;
							((ICalleTiaPage) parent).reloadContent();

						} catch (Exception ex) {
							DefaultXamarinActivity.getFoodApp().handleException(ex);
						}
					};
			}

			// The hamburger toggle is added in phone mode, or in split mode with a detail handler,
			// and only when navigation is not locked.
			if (!sellyarticledetailsvisible || detailFragmentHandler != null) {

				if (!navigationFragmentLocked) {
					// Without the custom navigation bar the toggle is a page ToolbarItem, and it
					// is marked so that OnResetToolbar can rebuild it.
					if (!BrarivanDevice.ContentFragmentHandler_CustomNavigationBar_Enabled) {

						checkToolBarAfterOrientationChange = true;

						((Page) parent).ToolbarItems.Add(
							new ToolbarItem("Filter", "Images/Tabbar_hamburger.png", 
							                () => { 
												try {

													// Passes byUser true, so the tablet path stores the
													// resulting open state as a preference.
													toggleNavigationPane(false, 250, true);

												} catch (Exception ex) {
													DefaultXamarinActivity.getFoodApp().handleException(ex);
												}
							                }, 
							                ToolbarItemOrder.Default, 0));
					} else {
						if (xNavigationBarPane != null) {
							NativeButton hamburgerButton = new NativeButton {
								Image = "Images/Tabbar_hamburger.png"
							};
							xNavigationBarPane.AddToolbarItem(hamburgerButton);
							hamburgerButton.Clicked += 
							 	delegate(object c, EventArgs e) {
								 	try {
										toggleNavigationPane(false, 250, true);
									} catch (Exception ex) {
										DefaultXamarinActivity.getFoodApp().handleException(ex);
									}
							};
						}
					}
				}
			}

			// Rebuilds the bottom bar from empty, so buttons from a previous handler on the same
			// StackLayout are gone.
			xBottomToolBarMenuItems.Children.Clear();

			// scanHandler was set to null above on platforms without scanning, which leaves out
			// the camera button.
			if (scanHandler != null) {

				IList<View> bottomItems = xBottomToolBarMenuItems.Children;
				Button Scanning = new NativeButton {
					HorizontalOptions = LayoutOptions.FillAndExpand,
						VerticalOptions = LayoutOptions.FillAndExpand,
						Image = "Images/Tabbar_camera.png"
				};
				bottomItems.Add(Scanning as View);

				Scanning.Clicked += (object sender, EventArgs e) => {
					try {

						// Continuous-capable handlers are offered a choice between scanning once
						// and scanning continuously. Any other handler scans once directly.
						if (scanHandler is IContinousScanHandler){
							showScanningActions(parent, scanHandler);
						} else {
							startScanningOnce(parent, scanHandler);
						}

				   	} catch (Exception ex) {

						DefaultXamarinActivity.getFoodApp().handleException(ex);
					}
				};
			}

			// The list-action button needs a non-empty action array and a handler.
			if (listActions != null && listActions.Length > 0 && aListActionHandler != null) {
				IList<View> bottomItems = xBottomToolBarMenuItems.Children;
				Button btn = new NativeButton {
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Image = "Images/Tabbar_select.png"
				};
				bottomItems.Add(btn);

				btn.Clicked += (object sender, EventArgs e) => {
					try {

						showSearchModelActions(parent, aListActionHandler, listActions, btn);

				   	} catch (Exception ex) {

						DefaultXamarinActivity.getFoodApp().handleException(ex);
					}
				};
			}

			// The single-row button appears only when swipe row actions are off and the caller
			// asked for single-row actions. It acts on currentSelectedArticle at the time of the
			// tap.
			if (!BrarivanDevice.ContentFragmentHandler_ListViewRow_Swipe_Enabled & singleRowActions){
				IList<View> bottomItems = xBottomToolBarMenuItems.Children;
				Button btn = new NativeButton {
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Image = "Images/Tabbar_selectsingle.png"
				};
				bottomItems.Add(btn);
				
				btn.Clicked += (object sender, EventArgs e) => {
					try {

						showDataMenuActions(parent, this.currentSelectedArticle, btn, null);

				   	} catch (Exception ex) {

						DefaultXamarinActivity.getFoodApp().handleException(ex);
					}
				};
			}

			// Captured after every fixed button exists, so later per-article buttons can be
			// removed by index without touching the fixed ones.
			this._xBottomToolBarMenuItemsDefaultCount = xBottomToolBarMenuItems.Children.Count;

			// In toolbar mode, showDataMenuActions and the toolbar buttons dereference this object
			// only under the same flag.
			if (BrarivanDevice.ContentFragmentHandler_ShowDataMenuActionsInToolBar_Windows) {
				this._dataMenuActionSheetAsToolbar = new DataMenuActionSheetAsToolbar();
			} else {
				this._dataMenuActionSheetAsToolbar = null;
			}
		} // .ctor

		/// <summary>
		/// Records the current size as the reference, so an event reporting that same size causes
		/// no relayout. It subscribes only in split mode, and each call adds one more handler.
		/// </summary>
		public void BeginHandlingSizeChanges(ContentPage parent) {
			refwidth = parent.Width;
			refheight = parent.Height;
			if (sellyarticledetailsvisible) {
				handleSizeChanges = true;
			
				parent.SizeChanged += (object sender, EventArgs e) => {
					if (e == null) {
						return;
					}

					if (!handleSizeChanges) {
						return;
					}

					// Passes resultAsBrarivanOrderList, which was fixed at construction, so
					// list-mode sizing stays the same across resizes.
					this.OnSizeChanged(parent.Width, parent.Height, resultAsBrarivanOrderList);
				};
			}
		}

		public void setSelectedArticle(BrarivanArticle article) {
			this.currentSelectedArticle = article;
		}

		/// <summary>
		/// In split mode, unless locked, creates the navigation fragment without animating it and
		/// shifts the details pane right by the open offset, so the page starts with navigation
		/// uncovered.
		/// </summary>
		public void toggleNavigationPaneInitOnlyForTablet() {

			if (disposedYet) {
				return;
			}

			if (sellyarticledetailsvisible && !this.xNavigationFragmentLocked) {
				toggleNavigationPane4Tablet(false, 1, false, true);
				this.sellyarticledetailspane.TranslationX = Xamarin.Forms.Application.Current.MainPage.Bounds.Width * this.navigationViewWidthFactor + 10;
			}
		}

		/// <summary>
		/// Returns true when any dialog's HideDialog reported true, so the page can treat the back
		/// press as used.
		/// </summary>
		public Boolean ShouldCancelBackButton() {
			return hideAllDialogs();
		}

		/// <summary>
		/// Uses |= rather than ||, so every dialog is hidden even after an earlier one returned
		/// true. The details pane's ESA selection dialog is included.
		/// </summary>
		private Boolean hideAllDialogs() {
			Boolean shouldcancel = false;
			if (_bspMeNumberDialog != null) {
				shouldcancel |= _bspMeNumberDialog.HideDialog();
			}
			if (_bstRemarkDialog != null) {
				shouldcancel |= _bstRemarkDialog.HideDialog();
			}
			if (_bstLDateDialog != null) {
				shouldcancel |= _bstLDateDialog.HideDialog();
			}
			if (_bstConfirmDialog != null) {
				shouldcancel |= _bstConfirmDialog.HideDialog();
			}
			if (_mncSelectionDialog != null) {
				shouldcancel |= _mncSelectionDialog.HideDialog();
			}
			if (_mncEditManualDialog != null) {
				shouldcancel |= _mncEditManualDialog.HideDialog();
			}
			if (_mncEditAllergensDialog != null) {
				shouldcancel |= _mncEditAllergensDialog.HideDialog();
			}
			if (this.sellyarticledetailspane != null) {
				shouldcancel |= ((IDetailsContentFragment)this.sellyarticledetailspane).HideESASelectionDialog();
			}
			if (_eklSelectDialog != null) {
				shouldcancel |= _eklSelectDialog.HideDialog();
			}
			return shouldcancel;
		}

		/// <summary>
		/// Callable from any thread. The work runs later on the GUI thread in
		/// toggleNavigationPaneGUI0 through ToggleNavigationPaneGUIRunnable.
		/// </summary>
		public void toggleNavigationPane(Boolean hideNow, uint animationlength = 250, Boolean byUser = false) {
			
			((BrarivanApp<FoodAppPresentationModel>)DefaultXamarinActivity.getFoodApp()).invokeLater(new ToggleNavigationPaneGUIRunnable {
				outer = this,
				hideNow = hideNow,
				animationlength = animationlength,
				byUser = byUser
			});
		}
		
		/// <summary>
		/// Hides all dialogs first, then takes the tablet path in split mode and the phone path
		/// otherwise.
		/// </summary>
		private void toggleNavigationPaneGUI0(Boolean hideNow, uint animationlength = 250, Boolean byUser = false) {
			if (disposedYet) {
				return;
			}
			
			this.hideAllDialogs();
			
			if (sellyarticledetailsvisible) {
				toggleNavigationPane4Tablet(hideNow, animationlength, byUser);
				return;
			}
			
			toggleNavigationPane4Phone(hideNow, animationlength);
		}

		/// <summary>
		/// On the phone path, the pane counts as open while the list frame is translated to the
		/// left. In split mode this always returns false.
		/// </summary>
		public Boolean isNavigationPane4PhoneOpen() {
			if (disposedYet) {
				return false;
			}

			if (sellyarticledetailsvisible) {
				return false;
			}
			
			return this.listViewFrame.TranslationX < 0;
		}
		
		/// <summary>
		/// The navigation pane lies under listViewFrame, and opening slides the frame left by
		/// maxwidth. maxwidth is 5/6 of the width in portrait and 2/3 in landscape, capped at 500:
		/// portrait 360 gives 300, and landscape 900 gives 500 rather than 600.
		/// </summary>
		private void toggleNavigationPane4Phone(Boolean hideNow, uint animationlength = 250) {
			Xamarin.Forms.Rectangle rect = Xamarin.Forms.Application.Current.MainPage.Bounds;
			Double maxwidth = Math.Min(rect.Width * (5d / 6d), 500d);
			if (rect.Width > rect.Height) {
				maxwidth = Math.Min(rect.Width * (2d / 3d), 500d);
			}
			// The first call creates the pane and the glass button. The glass button goes in
			// column 0, rows 0 to 1, of xSearchResultsGrid. Creation happens even if the throttle
			// below then rejects the call.
			if (this.navigationpane == null) {
				this.navigationpane = (ContentView) this.fragmentFactory.CreateNavigationFragment();
				this.navigationViewGrid.Children.Add(this.navigationpane, 1, 0);
				this.navigationpane.WidthRequest = maxwidth;
				this.navigationViewGrid.ColumnDefinitions[1].Width = new GridLength(maxwidth);

				glassButtonToggleNaviBack = new NativeButton();
				glassButtonToggleNaviBack.BackgroundColor = Xamarin.Forms.Color.Transparent;
				glassButtonToggleNaviBack.BorderWidth = 0;
				glassButtonToggleNaviBack.BorderRadius = 0;
				this.xSearchResultsGrid.Children.Add(glassButtonToggleNaviBack, 0, 1, 0, 2);
				glassButtonToggleNaviBack.Clicked += this.glassButtonToggleNaviBack_Clicked;
			}

			Int64 ctime = DateTimeHelperClass.CurrentUnixTimeMillis();
			// A call within 750 ms of the last accepted toggle is dropped.
			if (nextToggleStmp > ctime) {
				return;
			}
			nextToggleStmp = ctime + 750L;

			// hideNow always closes and never opens.
			if (hideNow) {
				this.listViewFrame.TranslateTo(0, this.listViewFrame.Y, animationlength, Easing.CubicIn);

				this.glassButtonToggleNaviBack.IsVisible = false;
				return;
			}

			// Otherwise the call is a real toggle, and an open pane is closed.
			if (this.listViewFrame.TranslationX < 0) {
				this.listViewFrame.TranslateTo(0, this.listViewFrame.Y, animationlength, Easing.CubicIn);

				this.glassButtonToggleNaviBack.IsVisible = false;
				return;
			}

			// Width is applied again before opening, because an orientation change may have
			// changed maxwidth since the pane was created.
			this.navigationpane.WidthRequest = maxwidth;
			this.navigationViewGrid.ColumnDefinitions[1].Width = new GridLength(maxwidth);

			this.listViewFrame.TranslateTo(-maxwidth, this.listViewFrame.Y, animationlength, Easing.CubicOut);

			this.glassButtonToggleNaviBack.IsVisible = true;
		}

		/// <summary>
		/// The navigation lies under the details pane. Opening slides the details pane right by its
		/// width plus 10, and closing returns it to 0. initOnly only makes sure the navigation
		/// fragment exists.
		/// </summary>
		private void toggleNavigationPane4Tablet(Boolean hideNow, uint animationlength = 250, Boolean byUser = false, Boolean initOnly = false) {

			Xamarin.Forms.Rectangle rect = Xamarin.Forms.Application.Current.MainPage.Bounds;
			Double panewidth = rect.Width * this.navigationViewWidthFactor;
			if (this.navigationpane == null) {
				this.navigationpane = (ContentView) this.fragmentFactory.CreateNavigationFragment();
				this.navigationViewGrid.Children.Add(this.navigationpane, 1, 0);
				this.navigationpane.WidthRequest = panewidth - navigationViewGridLeftInset;
				this.navigationViewGrid.ColumnDefinitions[1].Width = new GridLength(panewidth - navigationViewGridLeftInset);
			}

			if (initOnly) {
				return;
			}

			Boolean isopenNow = false;

			// The throttle is checked after the initOnly return, so initialisation never uses up
			// the 750 ms window.
			Int64 ctime = DateTimeHelperClass.CurrentUnixTimeMillis();
			if (nextToggleStmp > ctime) {
				return;
			}
			nextToggleStmp = ctime + 750L;

			// Stays true only when hideNow finds the pane already closed. No animation runs in
			// that case, so the animation flag acquired below must be released here.
			Boolean forceClosing = true;
			if (!hideNow) {
				// Returns while a slide animation is still running. toggleNavigationPaneDelayed
				// clears the flag in its finally block.
				if (!startDelayedToggleDetailsPaneRunning()) {
					return;
				}

				// A TranslationX above 0 means the pane is open, so it is closed. Otherwise it is
				// opened, and isopenNow is true only in this opening case.
				if (this.sellyarticledetailspane.TranslationX > 0) {
					forceClosing = false;
					toggleNavigationPaneDelayed(0, this.sellyarticledetailspane.Y, animationlength, Easing.CubicIn);
				} else {
					forceClosing = false;
					toggleNavigationPaneDelayed(this.sellyarticledetailspane.Width + 10, this.sellyarticledetailspane.Y, animationlength, Easing.CubicOut);
					isopenNow = true;
				}
			} else {
				if (!startDelayedToggleDetailsPaneRunning()) {
					return;
				}

				if (this.sellyarticledetailspane.TranslationX > 0) {
					forceClosing = false;
					toggleNavigationPaneDelayed(0, this.sellyarticledetailspane.Y, animationlength, Easing.CubicIn);
				}
			}

			if (forceClosing) {
				this.stopDelayedToggleDetailsPaneRunning();
			}

			// Only user toggles store the state, both in SharedResources and as a string
			// preference. Calls dropped by the throttle or by a running animation return before
			// this point.
			if (byUser) {
				try {
					SharedResources.SELLYARTICLEDETAILS_NAVIGATION_PANE_OPEN = isopenNow;
					DefaultXamarinActivity.getFoodApp().putPreference("i.foodapp.articles.navigation.pane.open", isopenNow ? "true" : "false");
				} catch (Exception ex) {
					DefaultXamarinActivity.getFoodApp().handleException(ex);
				}
			}
		}

		/// <summary>
		/// Test-and-set under the lock. It returns false if an animation already holds the flag.
		/// </summary>
		private Boolean startDelayedToggleDetailsPaneRunning() {
			lock (delayedToggleDetailsPaneRunning) {
				if (this.delayedToggleDetailsPaneRunning[0]) {
					return false;
				}
				this.delayedToggleDetailsPaneRunning[0] = true;
				return true;
			}
		}
		private void stopDelayedToggleDetailsPaneRunning() {
			lock (delayedToggleDetailsPaneRunning) {
				this.delayedToggleDetailsPaneRunning[0] = false;
			}
		}
		
		/// <summary>
		/// The caller does not await this method. It delays the detail handler's next collection
		/// change and then animates, and finally releases the flag whether the animation completes
		/// or throws.
		/// </summary>
		private async void toggleNavigationPaneDelayed(Double x, Double y, uint length, Easing easing) {
			
			if (detailFragmentHandler != null) {
				this.detailFragmentHandler.delayNextCollectionChange();
			}

			try {
				await this.sellyarticledetailspane.TranslateTo(x, y, length, easing);
			} catch (Exception ex) {
				DefaultXamarinActivity.getFoodApp().handleException(ex);
			} finally {
				this.stopDelayedToggleDetailsPaneRunning();
			}
		}

		// trigger it only if the navigationview has been opened
		private void glassButtonToggleNaviBack_Clicked(Object sender, EventArgs e) {
			if (sender == null) {
				return;
			}
			
			if (e == null) {
				return;
			}
			
			// Always closes and never reopens, whatever the current state.
			toggleNavigationPane(true, 250, false);
		}

		// must be synchrone as otherwise the objects would be disposed first!
		public void Dispose() {

			// Safe to call twice. The flag is set first so pending runnables return early, and
			// then the glass button, dialogs and both fragments are released. Toolbar items and
			// the SizeChanged handler stay attached and rely on the disposedYet checks.
			if (disposedYet) {
				return;
			}
			disposedYet = true;

			if (glassButtonToggleNaviBack != null) {
				glassButtonToggleNaviBack.Clicked -= this.glassButtonToggleNaviBack_Clicked;
				glassButtonToggleNaviBack = null;
			}

			if (_bspMeNumberDialog != null) {
				_bspMeNumberDialog.Dispose();
				_bspMeNumberDialog = null;
			}
			if (_bstRemarkDialog != null) {
				_bstRemarkDialog.Dispose();
				_bstRemarkDialog = null;
			}
			if (_bstLDateDialog != null) {
				_bstLDateDialog.Dispose();
				_bstLDateDialog = null;
			}
			if (_bstConfirmDialog != null) {
				_bstConfirmDialog.Dispose();
				_bstConfirmDialog = null;
			}
			if (_mncSelectionDialog != null) {
				_mncSelectionDialog.Dispose();
				_mncSelectionDialog = null;
			}
			if (_mncEditManualDialog != null) {
				_mncEditManualDialog.Dispose();
				_mncEditManualDialog = null;
			}
			if (_mncEditAllergensDialog != null) {
				_mncEditAllergensDialog.Dispose();
				_mncEditAllergensDialog = null;
			}

			if (this.navigationpane != null) {
				((IContentFragment)this.navigationpane).Dispose();
				this.navigationpane = null;
			}
			if (this.sellyarticledetailspane != null) {
				((IContentFragment)this.sellyarticledetailspane).Dispose();
				this.sellyarticledetailspane = null;
			}
			if (_eklSelectDialog != null) {
				_eklSelectDialog.Dispose();
				_eklSelectDialog = null;
			}
		}

		public void ViewWillDisappear() {
			try {

				// close the navigation pane to prevent that it will be open when returning on a page with no navigation pane
				if (this.navigationpane != null && this.listViewFrame.X < 0){
					toggleNavigationPane(true, 1);
				}
				
			} catch (Exception ex) {
				DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
		}

		/// <summary>
		/// Debounces bursts of size events. For example, events at 0, 200 and 400 ms move the
		/// deadline to 900 ms and start one worker, which relays out once with the size from 400
		/// ms. Each event also moves the toggle throttle to 750 ms ahead.
		/// </summary>
		private void OnSizeChanged(Double width, Double height, Boolean calculate4BrarivanOrderList) {
			this.onSizeChangedParams[0] = width;
			this.onSizeChangedParams[1] = height;
			lock (this.onSizeChangedStmp) {
				Int64 nstmp = DateTimeHelperClass.CurrentUnixTimeMillis() + 500L;
				this.nextToggleStmp = nstmp + 250;
				// A worker is already waiting, so only its deadline moves.
				if (this.onSizeChangedStmp[0] > 0) {
					this.onSizeChangedStmp[0] = nstmp;
					return;
				}
				this.onSizeChangedStmp[0] = nstmp;
			}

			// The worker sleeps until the deadline and checks again, because the deadline may have
			// moved meanwhile. With a deadline of 500 moved to 700 at 200 ms, it sleeps 500 ms,
			// then 200 ms, and then breaks.
			BrarivanAsyncRunnable.Execute(DefaultXamarinActivity.getFoodApp(), (aobj) => {
				Int64 ctmp = 0;

				Int64[] lockobj;
				while (true) {
					lock (lockobj = this.onSizeChangedStmp) {
						// A deadline reset to 0 by another path means there is nothing to apply,
						// so the worker exits without a relayout.
						if (onSizeChangedStmp[0] <= 0) {
							return;
						}
						ctmp = this.onSizeChangedStmp[0] - DateTimeHelperClass.CurrentUnixTimeMillis();
					}

					if (ctmp > 0) {
						Thread.sleep(ctmp);
					}

					if (ctmp <= 0) {
						break;
					}
				}
				
				// Resetting to 0 lets the next size event start a new worker.
				lock (lockobj = this.onSizeChangedStmp) {
					onSizeChangedStmp[0] = 0;
				}

				BrarivanGUIRunnable.Execute(DefaultXamarinActivity.getFoodApp(), (gobj) => {
					// Moved again on the GUI thread, so a toggle right after the relayout is
					// ignored.
					this.nextToggleStmp = DateTimeHelperClass.CurrentUnixTimeMillis() + 750L;
					this.OnSizeChanged0(this.onSizeChangedParams[0], this.onSizeChangedParams[1], calculate4BrarivanOrderList);
				}, null);
			}, null);
		}

		/// <summary>
		/// Relays out only if not disposed, the details pane exists and the size differs from the
		/// reference. It repeats the constructor's split sizing with new metrics and updates the
		/// reference only when no exception occurs.
		/// </summary>
		private void OnSizeChanged0(Double width, Double height, Boolean calculate4BrarivanOrderList) {
			if (!disposedYet && this.sellyarticledetailspane != null) {
				if (refwidth != width || refheight != height){

					try {
						// before everything is laid out, there is a custom size command called.
						// It is caused by VisualElement "Width" and "Height".

						this.hideAllDialogs();

						// Called first, so that navigationViewWidthFactor matches the new width
						// before panewidth is derived from it.
						Double naviOnLeftSideWidth = this.calculateNavigationMetrics(width, calculate4BrarivanOrderList);
						
						// An open details pane is moved to the new open offset, using the main
						// page's current width.
						if (this.sellyarticledetailspane.TranslationX > 0) {
							this.sellyarticledetailspane.TranslationX = Xamarin.Forms.Application.Current.MainPage.Bounds.Width * this.navigationViewWidthFactor + 10;
						}
						
						Double panewidth = width * this.navigationViewWidthFactor;
						if (this.detailFragmentHandler != null) {
							Double tileWidth = detailFragmentHandler.setDetailPaneWidth(panewidth, ((IDetailsContentFragment)this.sellyarticledetailspane).HorizontalInsets);
							((IDetailsContentFragment)this.sellyarticledetailspane).setBrarivanArticleTileWidth(tileWidth);
						}
						this.sellyarticledetailspane.WidthRequest = panewidth;
						xPageContentGrid.ColumnDefinitions[2].Width = new GridLength(panewidth);
						
						if (!naviVisibleOnLeftSide) {
							navigationViewGrid.WidthRequest = panewidth - navigationViewGridLeftInset;
							navigationViewGrid.ColumnDefinitions[1].Width = new GridLength(panewidth - navigationViewGridLeftInset);
						} else {
							this.setNavigationOnLeftSideWidths(naviOnLeftSideWidth);
						}
						
						refwidth = width;
						refheight = height;

					} catch (Exception ex) {
						DefaultXamarinActivity.getFoodApp().handleException(ex);
					}
				}
			}
		}

		/// <summary>
		/// Resets the factor to its default and returns the left navigation width, which is 0 when
		/// the width is 0 or less or navigation is not on the left. When the page width equals
		/// DESKTOP_DISPLAY_THRESHOLD, the left navigation gets 256 and the details pane gets half
		/// of the remaining width, capped at TABLET_DISPLAY_THRESHOLD/2.
		/// </summary>
		private Double calculateNavigationMetrics(Double pagewidth, Boolean calculate4BrarivanOrderList) {

			this.navigationViewWidthFactor = defNavigationViewWidthFactor;
			if (pagewidth <= 0) {
				return 0;
			}

			if (!this.naviVisibleOnLeftSide) {

				// List mode recomputes the factor even without left navigation, using a left width
				// of 0.
				if (calculate4BrarivanOrderList) {
					// naviOnLeftSideWidth == 0
					this.calculateNavigationMetrics4SellyorderList(0, pagewidth);
				}
				return 0;
			}
			
			Double naviOnLeftSideWidth = (256 * (pagewidth / FoodAppConstant.DESKTOP_DISPLAY_THRESHOLD));
			
			if (calculate4BrarivanOrderList) {

				this.calculateNavigationMetrics4SellyorderList(naviOnLeftSideWidth, pagewidth);

			} else {

				this.navigationViewWidthFactor = ((pagewidth - naviOnLeftSideWidth) / pagewidth) / 2;
				if ((pagewidth * this.navigationViewWidthFactor) > (FoodAppConstant.TABLET_DISPLAY_THRESHOLD / 2)) {
					this.navigationViewWidthFactor = ((FoodAppConstant.TABLET_DISPLAY_THRESHOLD / 2) / pagewidth);
				}
			}
			
			return naviOnLeftSideWidth;
		}
	
		/// <summary>
		/// The scale P/DESKTOP_DISPLAY_THRESHOLD cancels out, leaving factor = (P − L)/(3P), so the
		/// details pane gets one third of the width left after the left navigation. For example, P
		/// = 1200 and L = 0 give 400, before the cap of TABLET_DISPLAY_THRESHOLD/2.
		/// </summary>
		private void calculateNavigationMetrics4SellyorderList(Double naviOnLeftSideWidth, Double pagewidth) {

			// 1300 width pixel
			// 704: listview width = 2 * 256 (navi on left side)
			// navionleft: 256
			// 512: details view width

			// 1920: desktop 
			// 764: 2 * (256 * (1920 / 1300))
			// 765: 256 * (1920 / 1300)
			// 1535: 765 + 260 * 3 (260 == (512 * (1920 / 1300)))

			Double naviDetailsFixed = 512 * (pagewidth / FoodAppConstant.DESKTOP_DISPLAY_THRESHOLD);
			
			Double naviOnLeftWidthFixed = 256 * (pagewidth / FoodAppConstant.DESKTOP_DISPLAY_THRESHOLD);
			
			Double totalFixed = naviDetailsFixed + naviOnLeftWidthFixed;
			
			Double tabletRest = pagewidth - naviOnLeftSideWidth;
			
			Double factor = tabletRest / totalFixed;
			
			Double widthPercent = ((factor * naviOnLeftWidthFixed) / pagewidth);
			this.navigationViewWidthFactor = widthPercent;
			
			if ((pagewidth * this.navigationViewWidthFactor) > (FoodAppConstant.TABLET_DISPLAY_THRESHOLD / 2)) {
				this.navigationViewWidthFactor = ((FoodAppConstant.TABLET_DISPLAY_THRESHOLD / 2) / pagewidth);
			}
		}

		/// <summary>
		/// Gives page column 0 the left width. Inside navigationViewGrid, columns 0, 1 and 2 get 0,
		/// width − 0.5 and 0.5; for example, 256 gives a pane of 255.5. Creates the navigation
		/// fragment if it is still missing.
		/// </summary>
		private void setNavigationOnLeftSideWidths(Double naviOnLeftSideWidth) {
			
			xPageContentGrid.ColumnDefinitions[0].Width = new GridLength(naviOnLeftSideWidth);
			
			this.navigationViewGrid.WidthRequest = naviOnLeftSideWidth;
			this.navigationViewGrid.ColumnDefinitions[0].Width = new GridLength(0);
			this.navigationViewGrid.ColumnDefinitions[1].Width = new GridLength(naviOnLeftSideWidth - 0.50d);
			this.navigationViewGrid.ColumnDefinitions[2].Width = new GridLength(0.50d);

			if (this.navigationpane == null) {
				this.navigationpane = (ContentView) this.fragmentFactory.CreateNavigationFragment();
				this.navigationViewGrid.Children.Add(this.navigationpane, 1, 0);
			}
			this.navigationpane.WidthRequest = naviOnLeftSideWidth - 0.50d;
		}

		/// <summary>
		/// The dialog methods share one pattern: return if disposed, hide the others, create the
		/// dialog once inside xPageContentGrid, then show it with the current arguments.
		/// </summary>
		public void ShowBSTRemarkDialog(BSP4BSTDetails4BSTTransaction _transaction) {
			if (disposedYet) {
				return;
			}

			this.hideAllDialogs();

			if (_bstRemarkDialog == null) {
				_bstRemarkDialog = new BSTRemarkDialog();
				xPageContentGrid.Children.Add(_bstRemarkDialog, 0, 3, 0, 1);
			}

			_bstRemarkDialog.ShowDialog(_transaction);
		}

		/// <summary>
		/// The transaction reaches the dialog constructor only on first creation. Later calls reuse
		/// the dialog and call ShowDialog with no transaction.
		/// </summary>
		public void ShowBSTConfirmDialog(BSP4BSTDetails4BSTTransaction _transaction) {
			if (disposedYet) {
				return;
			}

			this.hideAllDialogs();

			if (_bstConfirmDialog == null) {
				_bstConfirmDialog = new BSTConfirmDialog(_transaction);
				xPageContentGrid.Children.Add(_bstConfirmDialog, 0, 3, 0, 1);
			}

			_bstConfirmDialog.ShowDialog();
		}

		public void ShowBSTLDateDialog(BSP4BSTDetails4BSTTransaction _transaction) {
			if (disposedYet) {
				return;
			}

			this.hideAllDialogs();

			if (_bstLDateDialog == null) {
				_bstLDateDialog = new BSTLDateDialog();
				xPageContentGrid.Children.Add(_bstLDateDialog, 0, 3, 0, 1);
			}

			_bstLDateDialog.ShowDialog(_transaction);
		}

		/// <summary>
		/// Passes the bean as a one-element array. Without a coldstore handler, nothing happens
		/// beyond hiding the dialogs.
		/// </summary>
		private void Add2Coldstore(BrarivanArticle bean, IDataBeanMenuActionHandler handler, IFoodAppMenueAction beanaction) {
			if (disposedYet) {
				return;
			}

			this.hideAllDialogs();

			if (coldstoreHandler == null) {
				return;
			}

			this.coldstoreHandler.OnAdd2Coldstore(new BrarivanArticle[1] { bean });
		}

		/// <summary>
		/// Passes the bean as a one-element array together with the handler and action. Without an
		/// EKL handler, nothing happens beyond hiding the dialogs.
		/// </summary>
		private void Add2EKL(BrarivanArticle bean, IDataBeanMenuActionHandler handler, IFoodAppMenueAction beanaction) {

			if (disposedYet) {
				return;
			}

			this.hideAllDialogs();

			if (this.eklSelectHandler == null) {
				return;
			}

			this.eklSelectHandler.OnEKLSelect4Bean(new BrarivanArticle[1] { bean }, handler, beanaction);
		}

		public void ShowBSPMeDialog(BrarivanArticle bean, IDataBeanMenuActionHandler handler, IFoodAppMenueAction beanaction) {
			if (disposedYet) {
				return;
			}

			this.hideAllDialogs();

			if (_bspMeNumberDialog == null) {
				_bspMeNumberDialog = new BSPMENumberDialog();
				xPageContentGrid.Children.Add(_bspMeNumberDialog, 0, 3, 0, 1);
			}

			_bspMeNumberDialog.ShowDialog(bean, handler, beanaction);
		}

		public void ShowMNCSelectionDialog(BrarivanArticle bean, IDataBeanMenuActionHandler handler, IFoodAppMenueAction beanaction) {
			if (disposedYet) {
				return;
			}

			this.hideAllDialogs();

			if (_mncSelectionDialog == null) {
				_mncSelectionDialog = new MNCSelectionDialog();
				xPageContentGrid.Children.Add(_mncSelectionDialog, 0, 3, 0, 1);
			}

			_mncSelectionDialog.ShowDialog(bean, handler, beanaction);
		}

		/// <summary>
		/// Position updates are requested only in split mode with navigation not fixed on the left.
		/// The data bean context is bound once, at creation.
		/// </summary>
		public void ShowMNCEditManualDialog(BrarivanArticle bean, MNCEditManualDialogType edittype, IMNCComplainHandler complainHandler, IMNCAddressHandler addressHandler, IMNCRecipeHandler recipeHandler, IMNCManualEditHandler manualEditHandler, IMNCProtocolCompletedHandler protocolCompletedHandler, Object bindingTransaction, Boolean updateDialogPosition) {
			if (disposedYet) {
				return;
			}

			this.hideAllDialogs();

			if (_mncEditManualDialog == null) {
				_mncEditManualDialog = new MNCEditManualDialog(this._dataBeanContext);
				xPageContentGrid.Children.Add(_mncEditManualDialog, 0, 3, 0, 1);
			}

			_mncEditManualDialog.ShowDialog(bean, this._parent, edittype, complainHandler, addressHandler, recipeHandler, manualEditHandler, protocolCompletedHandler, bindingTransaction, updateDialogPosition && (sellyarticledetailsvisible && !this.naviVisibleOnLeftSide));
		}

		public void ShowMNCEditAllergensDialog(BrarivanArticle bean, IDataBeanMenuActionHandler handler, IFoodAppMenueAction beanaction, IMNCManualEditHandler manualEditHandler) {
			if (disposedYet) {
				return;
			}

			this.hideAllDialogs();

			if (_mncEditAllergensDialog == null) {
				_mncEditAllergensDialog = new MNCEditAllergensDialog();
				xPageContentGrid.Children.Add(_mncEditAllergensDialog, 0, 3, 0, 1);
			}

			_mncEditAllergensDialog.ShowDialog(this._dataBeanContext, bean, handler, beanaction, this._parent, manualEditHandler);
		}

		/// <summary>
		/// Returns true once the dialog is in the page grid, and adds it only if absent. Outside
		/// split mode it returns false and sets deferredAddingEnabled, so the caller places it
		/// elsewhere. A null dialog returns false without deferral.
		/// </summary>
		public Boolean AddESASelectionDialog(ESASelectionDialog esaDialog, out Boolean deferredAddingEnabled) {
			deferredAddingEnabled = false;

			if (disposedYet) {
				return false;
			}

			this.hideAllDialogs();

			if (esaDialog == null) {
				return false;
			}

			if (!sellyarticledetailsvisible) {
				deferredAddingEnabled = true;
				return false;
			}

			if (!xPageContentGrid.Children.Contains(esaDialog)) {
				xPageContentGrid.Children.Add(esaDialog, 0, 3, 0, 1);
			}

			return true;
		}

		/// <summary>
		/// Runs one known action directly, with no action sheet, queued on the GUI thread. Null
		/// beans, remark or header beans and a missing context are ignored.
		/// </summary>
		public void executePopupMenuCommand(BrarivanArticle bean, IDataBeanMenuActionHandler handler, IFoodAppMenueAction beanaction) {

			if (disposedYet) {
				return;
			}

			this.hideAllDialogs();

			if (bean == null){
				return;
			}

			if (bean.RemarkOrHeader) { 
				return;
			}

			if (_dataBeanContext == null) {
				return;
			}

			((BrarivanApp<FoodAppPresentationModel>)DefaultXamarinActivity.getFoodApp()).invokeLater(
				new DisplayDataMenuActionSheetRunnableGUI(this, handler, bean, beanaction));
		}

		/// <summary>
		/// Shows the context actions for one article. Only CONTEXT-type actions are kept, with
		/// labels resolved from resources, so commands and actions share indexes. The result goes
		/// either to bottom toolbar buttons or to an action sheet anchored at aview.
		/// </summary>
		public void showDataMenuActions(Page parent, BrarivanArticle bean, Xamarin.Forms.View aview, IDataBeanMenuActionHandler localHandler) {
			if (disposedYet) {
				return;
			}

			if (!BrarivanDevice.ContentFragmentHandler_ShowDataMenuActionsInToolBar_Windows) {
				this.hideAllDialogs();
			} else {
				// Stored state is reset before any early return. Buttons left from the previous
				// article then find a null handler or commands and do nothing until the new
				// article's actions are stored.
				this._dataMenuActionSheetAsToolbar.Parent = parent;
				this._dataMenuActionSheetAsToolbar.Handler = null;
				this._dataMenuActionSheetAsToolbar.Bean = bean;
				this._dataMenuActionSheetAsToolbar.Actions = null;
				this._dataMenuActionSheetAsToolbar.Commands = null;
			}

			if (bean == null){
				return;
			}
			
			if (bean.RemarkOrHeader) { 
				return;
			}

			if (_dataBeanContext == null) {
				return;
			}

			// A local handler overrides the data bean context for both listing and running the
			// actions.
			IDataBeanMenuActionHandler handler = (localHandler == null ? this._dataBeanContext : localHandler);
			IList<IFoodAppMenueAction> dataBeanMenuActions = handler.getDataBeanMenuActions(bean, DataBeanMenuActionEvent.CONTEXT_ROW);
			if (this._dataMenuActionSheetAsToolbar != null) {
				this._dataMenuActionSheetAsToolbar.Handler = handler;
			}
			if (dataBeanMenuActions == null || dataBeanMenuActions.Count <= 0) {
				return;
			}
			
			J2CVector<String> with = new J2CVector<String>();
			J2CVector<IFoodAppMenueAction> list = new J2CVector<IFoodAppMenueAction>();
			foreach (IFoodAppMenueAction iFoodAppMenueAction in dataBeanMenuActions) {
				
				if (iFoodAppMenueAction.ActionType == MenuActionType.CONTEXT){
					with.Add(DefaultXamarinActivity.getFoodApp().Resources.getString(iFoodAppMenueAction.Label));
					list.Add(iFoodAppMenueAction);
				}
			}
			
			if (with.Count <= 0) {
				return;
			}

			if (BrarivanDevice.ContentFragmentHandler_ShowDataMenuActionsInToolBar_Windows) {
				DisplayDataMenuActionSheetAsToolbar(parent, handler, bean, with.ToArray(), list.ToArray());
				return;
			}
			DisplayDataMenuActionSheet(parent, handler, bean, DefaultXamarinActivity.getFoodApp().Resources.getString("action_cancel"), with.ToArray(), list.ToArray(), aview);
		}
		
		/// <summary>
		/// Removes from the end down to the fixed-button count, so the constructor's buttons stay.
		/// Does nothing outside toolbar mode.
		/// </summary>
		private void resetDataMenuActionSheetAsToolbar1() {
			if (!BrarivanDevice.ContentFragmentHandler_ShowDataMenuActionsInToolBar_Windows) {
				return;
			}

			for (Int32 i = _xBottomToolBarMenuItems.Children.Count - 1; i >= this._xBottomToolBarMenuItemsDefaultCount; i--) {
				_xBottomToolBarMenuItems.Children.RemoveAt(i);
			}
		}

		/// <summary>
		/// Builds a signature of the actions that fit into the 3 slots left after the fixed
		/// buttons, plus a marker when more remain. With 2 fixed buttons and 3 actions, one action
		/// button and one more button are created. With 3 fixed buttons, only the more button
		/// appears.
		/// </summary>
		private void DisplayDataMenuActionSheetAsToolbar(Page parent, IDataBeanMenuActionHandler handler, BrarivanArticle bean, String[] commands, IFoodAppMenueAction[] actions) {
			
			String str = "";
			for (Int32 i = 0; i < actions.Length; i++) {
				if (i + this._xBottomToolBarMenuItemsDefaultCount < 3) {
					str += actions[i].ActionType.ToString();
					str += ":";
					str += actions[i].Descriptor.ToString();
					str += ";";
					continue;
				} else {
					str += "$$$showmore$$$";
					break;
				}
			}

			this._dataMenuActionSheetAsToolbar.Commands = commands;
			this._dataMenuActionSheetAsToolbar.Actions = actions;
			// An unchanged signature means the existing buttons still fit. They read Commands and
			// Actions when tapped, and both were just updated.
			if (str == this._dataMenuActionSheetAsToolbar.VisibleCommands) {
				return;
			}

			this._dataMenuActionSheetAsToolbar.VisibleCommands = str;

			// clear previously created buttons
			resetDataMenuActionSheetAsToolbar1();

			for (Int32 j = 0; j < commands.Length; j++) {
				if ((j + this._xBottomToolBarMenuItemsDefaultCount) < 3) {
					createDataMenuActionSheetAsToolbarItem(handler, bean, actions[j], j);
					continue;
				}
				
				IList<View> bottomItems = this._xBottomToolBarMenuItems.Children;
				Button btn = new NativeButton {
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Image = "Images/Toolbar_more.png"
				};
				bottomItems.Add(btn as View);
				
				// The more button opens the full action sheet from the stored state. It checks all
				// five fields because showDataMenuActions may have cleared some of them.
				btn.Clicked += (object sender, EventArgs e) => {
					try {
						
						if (disposedYet) {
							return;
						}

						if (this._dataMenuActionSheetAsToolbar.Commands == null) {
							return;
						}
						if (this._dataMenuActionSheetAsToolbar.Actions == null){
							return;
						}
						if (this._dataMenuActionSheetAsToolbar.Bean == null){
							return;
						}
						if (this._dataMenuActionSheetAsToolbar.Parent == null){
							return;
						}
						if (this._dataMenuActionSheetAsToolbar.Handler == null){
							return;
						}
						this.DisplayDataMenuActionSheet(this._dataMenuActionSheetAsToolbar.Parent, this._dataMenuActionSheetAsToolbar.Handler, this._dataMenuActionSheetAsToolbar.Bean, DefaultXamarinActivity.getFoodApp().Resources.getString("action_cancel"), this._dataMenuActionSheetAsToolbar.Commands, this._dataMenuActionSheetAsToolbar.Actions, btn);
						
				   	} catch (Exception ex) {

						DefaultXamarinActivity.getFoodApp().handleException(ex);
					}
				};
				break;
			}
		}
		
		/// <summary>
		/// The icon comes from the action descriptor. A tap reads Actions[selaction] from the
		/// stored state rather than the captured action, so a reused button acts on the current
		/// article.
		/// </summary>
		private void createDataMenuActionSheetAsToolbarItem(IDataBeanMenuActionHandler handler, BrarivanArticle bean, IFoodAppMenueAction action, Int32 selaction) {
			IList<View> bottomItems = this._xBottomToolBarMenuItems.Children;
			Button btn = new NativeButton {
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Image = BrarivanToolBarActions.getImage(action.Descriptor)
			};
			bottomItems.Add(btn as View);
			
			btn.Clicked += (object sender, EventArgs e) => {
				try {
					
					if (disposedYet) {
						return;
					}
					
					if (this._dataMenuActionSheetAsToolbar.Commands == null) {
						return;
					}
					if (this._dataMenuActionSheetAsToolbar.Actions == null){
						return;
					}
					if (this._dataMenuActionSheetAsToolbar.Bean == null){
						return;
					}
					if (this._dataMenuActionSheetAsToolbar.Parent == null){
						return;
					}
					if (this._dataMenuActionSheetAsToolbar.Handler == null){
						return;
					}

					((BrarivanApp<FoodAppPresentationModel>)DefaultXamarinActivity.getFoodApp()).invokeLater(
						new DisplayDataMenuActionSheetRunnableGUI(this, this._dataMenuActionSheetAsToolbar.Handler, this._dataMenuActionSheetAsToolbar.Bean, this._dataMenuActionSheetAsToolbar.Actions[selaction]));

			   	} catch (Exception ex) {

					DefaultXamarinActivity.getFoodApp().handleException(ex);
				}
			};
		}

		/// <summary>
		/// Uses the page's positioned action-sheet handler, anchored at aview's screen position,
		/// when there is one, and the standard sheet otherwise. The chosen label is mapped back to
		/// the action by index, and cancel or any unknown label gives nothing. With duplicate
		/// labels, the first index wins.
		/// </summary>
		private async void DisplayDataMenuActionSheet(Page parent, IDataBeanMenuActionHandler handler, BrarivanArticle bean, String cancel, String[] commands, IFoodAppMenueAction[] actions, Xamarin.Forms.View aview) {

			try {
				
				String action = null;

				if (((ICalleTiaPage)parent).DisplayActionSheetHandler != null){
					
					Double screenx, screeny;
					SharedResources.convertPositionToScreen(aview, out screenx, out screeny);

					action = await ((ICalleTiaPage)parent).DisplayActionSheetHandler.DisplayActionSheet(null, cancel, null,
						(Int32) screenx, (Int32) screeny, commands);
					
				} else {
					action = await parent.DisplayActionSheet(null, cancel, null, commands);
				}
				
				if (action == null) {
					return;
				}
				
				IFoodAppMenueAction fact = commands.Contains(action) ? actions[Array.IndexOf(commands, action)] : null;
				
				if (fact == null) {
					return;
				}

				((BrarivanApp<FoodAppPresentationModel>)DefaultXamarinActivity.getFoodApp()).invokeLater(
					new DisplayDataMenuActionSheetRunnableGUI(this, handler, bean, fact));
				
			} catch (Exception ex) {

				DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
		}
		
		/// <summary>
		/// Configures the shared scanner with localized texts, autofocus and the torch switched on
		/// before the user picks a scan mode.
		/// </summary>
		public void showScanningActions(Page parent, IScanHandler scanHandler) {
			
			if (disposedYet) {
				return;
			}

			this.hideAllDialogs();

			IDeferredScanner scanner = DefaultXamarinActivity.getFoodApp().DeferredPlatformHandler.getScanner();
			scanner.UseCustomOverlay = false;
			scanner.TopText = DefaultXamarinActivity.getFoodApp().Resources.getString("action_scanning_top_text");
			scanner.BottomText = DefaultXamarinActivity.getFoodApp().Resources.getString("action_scanning_bottom_text");
			scanner.FlashButtonText = DefaultXamarinActivity.getFoodApp().Resources.getString("scan_flash_button_text");
			scanner.CancelButtonText = DefaultXamarinActivity.getFoodApp().Resources.getString("action_cancel");
			scanner.AutoFocus();
			scanner.Torch(true);
			
			DisplayScanningActionSheet(parent, scanHandler, scanner);
		}
		
		/// <summary>
		/// Same configuration as showScanningActions, but without autofocus or torch, and it scans
		/// once straight away.
		/// </summary>
		public void startScanningOnce(Page parent, IScanHandler scanHandler) {
			if (disposedYet) {
				return;
			}

			this.hideAllDialogs();

			IDeferredScanner scanner = DefaultXamarinActivity.getFoodApp().DeferredPlatformHandler.getScanner();
			scanner.UseCustomOverlay = false;
			scanner.TopText = DefaultXamarinActivity.getFoodApp().Resources.getString("action_scanning_top_text");
			scanner.BottomText = DefaultXamarinActivity.getFoodApp().Resources.getString("action_scanning_bottom_text");
			scanner.FlashButtonText = DefaultXamarinActivity.getFoodApp().Resources.getString("scan_flash_button_text");
			scanner.CancelButtonText = DefaultXamarinActivity.getFoodApp().Resources.getString("action_cancel");

			startScanning(false, scanHandler, scanner);
		}

		/// <summary>
		/// Checks camera access first. A single scan posts one non-empty result, and continuous
		/// mode registers a callback that posts every non-empty result. Results reach the handler
		/// on the GUI thread through PromoteScanResultRunnableGUI.
		/// </summary>
		private async void startScanning(Boolean continuously, IScanHandler scanHandler, IDeferredScanner scanner) {

			try {
				if (!await scanner.isCameraAccess()) {
					return;
				}

				if (!continuously) {
					IScanResult result = await scanner.ScanWithCaptureEngine();
					if (result != null && !TextUtils.isEmpty(result.Text)) {
						((BrarivanApp<FoodAppPresentationModel>)DefaultXamarinActivity.getFoodApp()).invokeLater(
							new PromoteScanResultRunnableGUI(this, scanHandler, result.Text));
					}
				} else {
					scanner.ScanContinuouslyWithCaptureEngine(
						(obj) => {
							if (obj == null) {
								return;
							}
							if (!(TextUtils.isEmpty(obj.Text))) {
								((BrarivanApp<FoodAppPresentationModel>)DefaultXamarinActivity.getFoodApp()).invokeLater(
									new PromoteScanResultRunnableGUI(this, scanHandler, obj.Text));
							}
						});
				}
			} catch (Exception ex) {
				DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
		}

		private async void DisplayScanningActionSheet(Page parent, IScanHandler scanHandler, IDeferredScanner scanner) {
			
			try {
				
				String[] commands = new String[]{
						DefaultXamarinActivity.getFoodApp().Resources.getString("action_scan_once"),
						DefaultXamarinActivity.getFoodApp().Resources.getString("action_scan_continuously")
					};
				
				String action = await parent.DisplayActionSheet(null, DefaultXamarinActivity.getFoodApp().Resources.getString("action_cancel"), null, commands);

				if (action == null) {
					return;
				}
				
				if (!(commands.Contains(action))) {
					return;
				}
				
				// The second option means continuous scanning. Cancel and unknown labels were
				// rejected above.
				Boolean continuously = action.Equals(commands[1]);
				startScanning(continuously, scanHandler, scanner);
				
			} catch (Exception ex) {

				DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
		}

		private void showSearchModelActions(Page parent, IListActionHandler aListActionHandler, String[] listActions, Xamarin.Forms.View aview) {
			
			if (disposedYet) {
				return;
			}

			this.hideAllDialogs();
			
			DisplaySearchModelActionSheet(parent, aListActionHandler, listActions, aview);
		}
		
		/// <summary>
		/// The chosen label is queued for the list handler in every case. When it equals the
		/// localized coldstore label and a coldstore handler exists, a copy of the whole list is
		/// queued as well, so the two can both run.
		/// </summary>
		private async void DisplaySearchModelActionSheet(Page parent, IListActionHandler aListActionHandler, String[] commands, Xamarin.Forms.View aview) {
			
			try {

				String action = null;
				if (((ICalleTiaPage)parent).DisplayActionSheetHandler != null){
					
					Double screenx, screeny;
					SharedResources.convertPositionToScreen(aview, out screenx, out screeny);

					action = await ((ICalleTiaPage)parent).DisplayActionSheetHandler.DisplayActionSheet(null, DefaultXamarinActivity.getFoodApp().Resources.getString("action_cancel"), null,
						(Int32) screenx, (Int32) screeny, commands);
					
				} else {
					action = await parent.DisplayActionSheet(null, DefaultXamarinActivity.getFoodApp().Resources.getString("action_cancel"), null, commands);
				}

				if (action == null) {
					return;
				}
				
				if (!(commands.Contains(action))) {
					return;
				}
				
				if (action.Equals(DefaultXamarinActivity.getFoodApp().Resources.getString("action_list_2_coldstore")) && this.coldstoreHandler != null) {
					((BrarivanApp<FoodAppPresentationModel>)DefaultXamarinActivity.getFoodApp()).invokeLater(
						new CopyAll2ColdstoreRunnableGUI(this, this.coldstoreHandler));
				}
				
				if (aListActionHandler != null) {
					((BrarivanApp<FoodAppPresentationModel>)DefaultXamarinActivity.getFoodApp()).invokeLater(
						new ListActionRunnableGUI(this, aListActionHandler, action));
				}

			} catch (Exception ex) {

				DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
		}

		/// <summary>
		/// bctx and the filtered collection are used only when the dialog is first created. Later
		/// calls reuse it with the new beans.
		/// </summary>
		public void ShowEKLSelectDialog(IBrarivanDataBeanContext bctx, IList<Object> beans, IDataBeanMenuActionHandler handler, IFoodAppMenueAction beanaction, EKLSearchModel afilteredEKLSelectCollection) {
			if (disposedYet) {
				return;
			}

			this.hideAllDialogs();

			if (_eklSelectDialog == null) {
				_eklSelectDialog = new EKLSelectDialog(bctx, afilteredEKLSelectCollection);
				xPageContentGrid.Children.Add(_eklSelectDialog, 0, 3, 0, 1);
			}

			_eklSelectDialog.ShowDialog(beans, handler, beanaction);
		}
		
		/// <summary>
		/// Clears every page ToolbarItem, not only the hamburger, and adds the hamburger back. Runs
		/// only when the hamburger was added as a page ToolbarItem.
		/// </summary>
		public void OnResetToolbar(){
			
			if (disposedYet) {
				return;
			}		   

			// only if it is enabled, the class resets the toolbar!
			if (!this.checkToolBarAfterOrientationChange){
				return;
			}

			try {

				((Page) _parent).ToolbarItems.Clear();
					
				((Page) _parent).ToolbarItems.Add(
					new ToolbarItem("Filter", "Images/Tabbar_hamburger.png", 
					                () => { 
										try {
											toggleNavigationPane(false, 250, true);
				   						} catch (Exception ex) {
											DefaultXamarinActivity.getFoodApp().handleException(ex);
										}
					                }, 
					                ToolbarItemOrder.Default, 0));

		   	} catch (Exception ex) {

				DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
		} // onResetToolbar

		/// <summary>
		/// Carries the toggle arguments to the GUI thread. toggleNavigationPaneGUI0 performs the
		/// disposed check itself.
		/// </summary>
		private sealed class ToggleNavigationPaneGUIRunnable : Runnable {
			public ContentFragmentHandler outer { get; set; }
			public Boolean hideNow { get; set; }
			public uint animationlength { get; set; }
			public Boolean byUser { get; set; }

			public void run() {
				try {
					outer.toggleNavigationPaneGUI0(hideNow, animationlength, byUser);
				} catch (Exception ex) {
					DefaultXamarinActivity.getFoodApp().handleException(ex);
				}
			}
		}

		/// <summary>
		/// Runs a chosen menu action on the GUI thread. The next loading progress indicator is
		/// skipped except for ESA selection and article details. Dialog descriptors open their
		/// dialog, and both MNC edit cases notify the handler before opening it. Every other
		/// descriptor goes only to the handler.
		/// </summary>
		private sealed class DisplayDataMenuActionSheetRunnableGUI : Runnable {
			private readonly ContentFragmentHandler _outer;
			private readonly IDataBeanMenuActionHandler handler;
			private readonly BrarivanArticle bean;
			private readonly IFoodAppMenueAction beanaction;

			public DisplayDataMenuActionSheetRunnableGUI(ContentFragmentHandler _outer, IDataBeanMenuActionHandler handler, BrarivanArticle bean, IFoodAppMenueAction beanaction) {
				this._outer = _outer;
				this.handler = handler;
				this.bean = bean;
				this.beanaction = beanaction;
			}

			public void run() {
				try {
					if (_outer.disposedYet) {
						return;
					}

					MenuActionDescriptor descriptor = beanaction.Descriptor;
					if (descriptor != MenuActionDescriptor.SHOW_ESA_SELECTION && descriptor != MenuActionDescriptor.SHOW_ARTICLE_DETAILS) {
						DefaultXamarinActivity.currentInstance().skipNextDataLoadingProgress();
					}

					switch (beanaction.Descriptor) {
						case MenuActionDescriptor.BSP_ME_NUMBER:
						case MenuActionDescriptor.BST_ME_NUMBER:
							_outer.ShowBSPMeDialog(bean, handler, beanaction);
							break;
						case MenuActionDescriptor.ADD_2_COLDSTORE:
							_outer.Add2Coldstore(bean, handler, beanaction);
							break;
						case MenuActionDescriptor.MNC_EDIT_MANUAL:
							handler.OnDataBeanMenuAction(bean, null, beanaction);
							// Handlers come from the fragment factory through `as` casts. Any
							// interface it does not implement arrives as null.
							_outer.ShowMNCEditManualDialog(bean, MNCEditManualDialogType.MNCEditBSP4MNCPane,
								_outer.fragmentFactory as IMNCComplainHandler,
								_outer.fragmentFactory as IMNCAddressHandler,
								_outer.fragmentFactory as IMNCRecipeHandler,
								_outer.fragmentFactory as IMNCManualEditHandler,
								_outer.fragmentFactory as IMNCProtocolCompletedHandler,
								null, false);
							break;
						case MenuActionDescriptor.MNC_EDIT_ALLERGENS:
							handler.OnDataBeanMenuAction(bean, null, beanaction);
							_outer.ShowMNCEditAllergensDialog(bean, handler, beanaction, _outer.fragmentFactory as IMNCManualEditHandler);
							break;
						case MenuActionDescriptor.MNC_SELECTION:
							_outer.ShowMNCSelectionDialog(bean, handler, beanaction);
							break;
						default:
							handler.OnDataBeanMenuAction(bean, null, beanaction);
							break;
					}
				} catch (Exception ex) {
					DefaultXamarinActivity.getFoodApp().handleException(ex);
				}
			}
		}

		/// <summary>
		/// Forwards the barcode to the scan handler unless the outer handler has been disposed.
		/// </summary>
		private sealed class PromoteScanResultRunnableGUI : Runnable {
			private readonly ContentFragmentHandler _outer;
			private readonly IScanHandler scanHandler;
			private readonly String barcode;

			public PromoteScanResultRunnableGUI(ContentFragmentHandler _outer, IScanHandler scanHandler, String barcode) {
				this._outer = _outer;
				this.scanHandler = scanHandler;
				this.barcode = barcode;
			}

			public void run() {
				try {
					if (scanHandler == null) {
						return;
					}
					if (!_outer.disposedYet) {
						scanHandler.OnScanResult(barcode);
					}
				} catch (Exception ex) {
					DefaultXamarinActivity.getFoodApp().handleException(ex);
				}
			}
		}

		/// <summary>
		/// Calls the parameterless OnAdd2Coldstore, unlike Add2Coldstore, which passes a single
		/// article.
		/// </summary>
		private sealed class CopyAll2ColdstoreRunnableGUI : Runnable {
			private readonly ContentFragmentHandler _outer;
			private readonly IColdstoreHandler coldstoreHandler;

			public CopyAll2ColdstoreRunnableGUI(ContentFragmentHandler _outer, IColdstoreHandler coldstoreHandler) {
				this._outer = _outer;
				this.coldstoreHandler = coldstoreHandler;
			}

			public void run() {
				try {
					if (coldstoreHandler == null) {
						return;
					}
					if (!_outer.disposedYet) {
						coldstoreHandler.OnAdd2Coldstore();
					}
				} catch (Exception ex) {
					DefaultXamarinActivity.getFoodApp().handleException(ex);
				}
			}
		}

		/// <summary>
		/// Forwards the chosen action label to the list handler unless the outer handler has been
		/// disposed.
		/// </summary>
		private sealed class ListActionRunnableGUI : Runnable {
			private readonly ContentFragmentHandler _outer;
			private readonly IListActionHandler listactionHandler;
			private readonly String action;

			public ListActionRunnableGUI(ContentFragmentHandler _outer, IListActionHandler alistactionHandler, String aaction) {
				this._outer = _outer;
				listactionHandler = alistactionHandler;
				action = aaction;
			}

			public void run() {
				try {
					if (listactionHandler == null) {
						return;
					}
					if (!_outer.disposedYet) {
						listactionHandler.OnListActionCommand(action);
					}
				} catch (Exception ex) {
					DefaultXamarinActivity.getFoodApp().handleException(ex);
				}
			}
		}

		/// <summary>
		/// State shared between showDataMenuActions and the bottom toolbar buttons, which read it
		/// when tapped. VisibleCommands stores the signature of the buttons currently shown.
		/// </summary>
		private sealed class DataMenuActionSheetAsToolbar {
			public Page Parent { get; set; } = null;
			public IDataBeanMenuActionHandler Handler { get; set; } = null;
			public BrarivanArticle Bean { get; set; } = null;
			public String[] Commands { get; set; } = null;
			public IFoodAppMenueAction[] Actions { get; set; } = null;
			public String VisibleCommands { get; set; } = null;
		}
	} // class
} // namespace
