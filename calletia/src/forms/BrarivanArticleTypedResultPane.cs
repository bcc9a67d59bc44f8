/*
 * Builds a searchable result list page that shows articles or other selectable beans and routes
 * list gestures, menu actions, detail panes and navigation to handlers and to the next activity.
 * The constructor creates the list view and, by reading BrarivanArticleListTransaction, the result
 * and details transactions. It then wraps them in a BrarivanArticleResultPane and hands the grids
 * and toolbar to a ContentFragmentHandler. Property-change names from the transaction drive a
 * shared progress state (extendedSearchProgress) and a timed status banner; relayedDataSetChanged
 * forwards selection changes to the detail handler. Calls are expected in the order constructor,
 * ViewDidLoad, then Dispose, and every entry point after Dispose returns early because disposedYet
 * is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;
using com.biz.brarivan.android;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.lists;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.receiver;
using com.biz.brarivan.cloud.transactions;
using com.biz.brarivan.j2pcl.lang;
using com.biz.brarivan.j2pcl.util;
using calletia.ios;
using calletia.shared;

namespace calletia.forms
{
	/// <summary>
	/// Subclasses supply the concrete result transaction, the list view, the navigation fragment
	/// and the search. E is the row bean type, F the data bean type and G the article type held in
	/// the filtered model.
	/// </summary>
	public abstract class BrarivanArticleTypedResultPane<E,F,G> : ContentView, RelayedNotifactionListener, IContentFragmentFactory, ISearchTransactionListener, IColdstoreHandler, IListActionHandler, IEKLSelectHandler, IPRDXComplainHandler, IBrandshopInvokeHandler, IMNCComplainHandler, IDisposable, IResultContentFragment<E,F>, IContentFragment where E:SelectableDataBean where F:BrarivanDataBeanIf where G:BrarivanArticle
	{

		/// <summary>
		/// Set once by Dispose; every timer callback, runnable and public entry point checks it and
		/// stops work after disposal.
		/// </summary>
		protected bool disposedYet = false;
		/// <summary>
		/// Guards ViewDidLoad so OnViewDidLoad runs at most once per instance.
		/// </summary>
		private bool didLoadYet = false;

		/// <summary>
		/// Created together with _detailsTransaction by CreateResultTransaction inside the
		/// BrarivanArticleListTransaction getter, and committed and cleared in OnDisposing.
		/// </summary>
		private WST4WGRDetailsTransaction<E,F,G> _resultTransaction;
		private WST7ViewDetails2Transaction<G,E> _detailsTransaction;

		/// <summary>
		/// Built in the same getter as the transactions, from the BST currently selected in the
		/// presentation model.
		/// </summary>
		private BSP4BSTDetails4BSTTransaction _bspViewModel;

		/// <summary>
		/// Last row selected when row swipe is disabled; a row must be selected again while it is
		/// still stored here before its details are opened.
		/// </summary>
		private BrarivanArticle lastSelectedArticle = null;

		private ContentFragmentHandler contentFragmentHandler = null;
		private DetailFragmentHandler detailFragmentHandler = null;
		private SearchHandler searchHandler = null;

		private NativeListView2 listView = null;
		private BrarivanArticleResultPane resultPane = null;
		private ContentPage parent = null;

		protected readonly global::android.content.Intent _intent = null;

		private RelayedNotifaction relayedNotification;
		/// <summary>
		/// Becomes true only after the getter has created relayedNotification; the relay calls
		/// check it so they never reach a null relayedNotification, and OnDisposing turns it off
		/// again.
		/// </summary>
		private bool handleRelayedCommands = false;

		/// <summary>
		/// Set when CreateDetailsFragment is called; from then on row selection toggles the
		/// navigation pane instead of starting a details activity.
		/// </summary>
		private bool detailFragmentCreated = false;
		private readonly bool navigationFragmentLocked = false;

		/// <summary>
		/// Indexes into extendedSearchProgress: WST7, PRINS and REPORT mark a running search,
		/// STATUS records that this pane switched the global progress indicator on.
		/// </summary>
		private const int E_SRCH_WST7 = 0;
		private const int E_SRCH_PRINS = 1;
		private const int E_SRCH_STATUS = 2;
		private const int E_SRCH_REPORT = 3;

		/// <summary>
		/// All four flags start false; they are only touched from property-change handling,
		/// relayedDataSetChanged and the one-second timer.
		/// </summary>
		private bool[] extendedSearchProgress = new bool[4];

		/// <summary>
		/// Keeps a single status-clearing timer at a time; later ObservedTransactionStatus changes
		/// are ignored while it runs.
		/// </summary>
		private bool clearTransactionStatusTimerStarted = false;

		/// <summary>
		/// Order matters: the list view must exist before the transaction is read through its
		/// BindingContext, and the result pane must exist before the handlers that receive its
		/// grids are built. listActions and singleRowActions go straight to ContentFragmentHandler,
		/// and isFoodInspectionOn only to DetailFragmentHandler.
		/// </summary>
		protected BrarivanArticleTypedResultPane(ContentPage parent, global::android.content.Intent _intent, String searchBarPlaceHolder, bool issearchsupport, bool isscansupported, bool isdetailssupported, bool isimagesupported, bool navigationFragmentLocked, String[] listActions, bool singleRowActions, bool isArticleResult = true, bool isFoodInspectionOn = false)
		{

			// The view's own bindings resolve against the pane itself, while the list view is
			// given the transaction as its own binding context below.
			this.BindingContext = this;
			this.parent = parent;
			this._intent = _intent;

			listView = CreateResultListView();

			listView.VerticalOptions = LayoutOptions.FillAndExpand;
			listView.HorizontalOptions = LayoutOptions.FillAndExpand;

			// Article results bind to the article search model and selection; other results bind
			// to the selectable model. In both cases the selection binding is two-way, so tapping
			// a row writes back into the transaction.
			if (isArticleResult) {
				listView.SetBinding(listView.getItemsProperty(), "ObservedBrarivanArticleSearchModel");
				listView.SetBinding(listView.getSelectedProperty(), new Binding("ObservedBrarivanArticleSelected", BindingMode.TwoWay));
			}
			else {
				listView.SetBinding(listView.getItemsProperty(), "ObservedSelectableSearchModel");
				listView.SetBinding(listView.getSelectedProperty(), new Binding("ObservedSelectableSelected", BindingMode.TwoWay));
			}

			// Reading BrarivanArticleListTransaction here creates _resultTransaction and
			// _detailsTransaction on first access. Every later constructor line that uses them
			// depends on this assignment coming first.
			listView.BindingContext = BrarivanArticleListTransaction;

			resultPane = new BrarivanArticleResultPane((ICalleTiaPage)parent, listView, issearchsupport, _resultTransaction, _detailsTransaction, _intent, isArticleResult);

			// The detail handler starts with the transaction's current selection. Brandshop
			// browsing defaults to allowed when the intent carries no such extra.
			detailFragmentHandler = isdetailssupported ? new DetailFragmentHandler(_detailsTransaction, (BrarivanArticle)_resultTransaction.ObservedBrarivanArticleSelected, DefaultXamarinActivity.getFoodApp(), isFoodInspectionOn, _intent.getBooleanExtra("page.navigate.brandshop.browsing.allowed", true)) : null;

			this.navigationFragmentLocked = navigationFragmentLocked;
			contentFragmentHandler = new ContentFragmentHandler(_detailsTransaction, 
				parent, 
				this, 
				resultPane.PageContentGrid, 
				resultPane.SearchResultsGrid, 
				resultPane.NavigationViewGrid, 
				resultPane.ListViewFrame, 
				resultPane.BottomToolBarMenuItems, 
				detailFragmentHandler, 
				navigationFragmentLocked, 
				isscansupported ? (IScanHandler)(object)this : null,
				this, 
				this, 
				this, 
				listActions, 
				singleRowActions,
				resultPane.NavigationBarPane,
				DefaultXamarinActivity.getFoodApp().PresentationModel.ViewBrarivanArticlesAsSellyorderList);

			// Row accessories are shown only when details are supported and the handler is not
			// already showing article details in the same screen.
			listView.TableViewAsSellyorderList = contentFragmentHandler.resultAsBrarivanOrderList;
			listView.TableViewCellAccessoryEnabled = (!contentFragmentHandler.sellyarticledetailsvisible && detailFragmentHandler != null);
			listView.TableViewCellImageEnabled = isimagesupported;

			// Null except on iOS under the conditions checked in
			// getAnimateRowActionsOnFirstImpressionKey.
			listView.AnimateRowActionsOnFirstImpressionKey = getAnimateRowActionsOnFirstImpressionKey(singleRowActions, _intent);

			// These five subscriptions are removed in OnDisposing.
			listView.ItemSelected += xResultList_ItemSelected;
			listView.ItemTapped += xResultList_ItemTapped;
			listView.SetBSPMEAction += xResultList_SetBSPMEItemAction;
			listView.SetBSP4MNCAction += xResultList_SetBSP4MNCItemAction;
			listView.SetPopupMenuAction += xResultList_ExecutePopupMenuCommand;

			searchHandler =  new SearchHandler(this, resultPane.SearchBar);
			resultPane.SearchBar.Placeholder = searchBarPlaceHolder;

			// Search suggestions are wired only when the page supports search; the SearchHandler
			// itself is always created.
			if (issearchsupport) {
				searchHandler.HandleSearchSuggestions(resultPane.SuggestionListView);
			}

			this.Content = resultPane;

		}

		public BSP4BSTDetails4BSTTransaction BspViewModel
		{
			get
			{
				return _bspViewModel;
			}
		}

		/// <summary>
		/// Lazy: the first read creates both transactions, registers this pane as their EKL, PRDX
		/// and brandshop handler, and builds the BSP view model. If that model has no
		/// FilteredModel, this first read returns null, but _resultTransaction is already set, so
		/// later reads return it. In that case no relay is created and handleRelayedCommands stays
		/// false.
		/// </summary>
		public WST4WGRDetailsTransaction<E,F,G> BrarivanArticleListTransaction
		{
			get
			{
				if (_resultTransaction == null)	{

					_resultTransaction = CreateResultTransaction (out _detailsTransaction);
					_detailsTransaction.setEKLSelectHandler (this);
					_detailsTransaction.setPRDXComplainHandler (this);
					_detailsTransaction.setBrandshopInvokeHandler (this);

					_bspViewModel = new BSP4BSTDetails4BSTTransaction(DefaultXamarinActivity.getFoodApp(), DefaultXamarinActivity.getFoodApp().PresentationModel.BSTSearchModel.Selected as BST, (Type)null, (String)null, (QuickOrderObserver)null, (ColdStoreRecordTransferHandler)null, false);

					if(_bspViewModel.FilteredModel == null) {
						return null;
					}
	
					relayedNotification = new RelayedNotifaction(DefaultXamarinActivity.getFoodApp(), this);
					handleRelayedCommands = true;
				}

				return _resultTransaction;
			}
		}

		protected abstract WST4WGRDetailsTransaction<E,F,G> CreateResultTransaction(out WST7ViewDetails2Transaction<G,E> details);

		protected abstract NativeListView2 CreateResultListView();

		public abstract void doPerformSearch(String searchtext, bool extendedsearch);

		
		/// <summary>
		/// Reacts to PropertyChanged names raised by the transaction. Each call first pushes the
		/// current selection to contentFragmentHandler, then dispatches on the name: selection and
		/// notify names are relayed, search-start names raise progress flags, and success names
		/// clear one flag each.
		/// </summary>
		protected void observedBrarivanArticle_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            if (disposedYet) {
                return;
            }
            if (e == null)
			{
				return;
			}

			contentFragmentHandler.setSelectedArticle((BrarivanArticle)_resultTransaction.ObservedBrarivanArticleSelected);

            switch (e.PropertyName)
            {

            case "ObservedBrarivanArticleSelected":
            case "onNotifyABOChanged":
            case "onNotifyESPChanged":
            case "onNotifyPRDXChanged":
			case "onNotifyPLBChanged":
				case "onNotifyPLBComplainDialog":

				if (handleRelayedCommands) {
					relayedNotification.relayedNotification (e.PropertyName);
				}

                break;
            case "onDoPerformWST7SearchAlternative":

                if (handleRelayedCommands) {
					relayedNotification.relayedNotification (e.PropertyName);
				}

                break;

            case "onDoPerformWST7Search":
                // Each start call sets only its own flag; flags already set by other searches stay
                // set.
                toggleProgress4ExtendedSearch(true, false, false);
                break;
            case "onDoPerformPRD7Search":
                toggleProgress4ExtendedSearch(false, true, false);
                break;
            case "onDoPerformBrarivanReportSearch":
                toggleProgress4ExtendedSearch(false, false, true);
                break;

            case "onNotifyWST7SearchSucceeded":
                // Clearing one flag turns progress off only when the other two searches are also
                // done.
                extendedSearchProgress[E_SRCH_WST7] = false;
                checkSearchProgress();
                break;
            case "onNotifyBrarivanReportSearchSucceeded":
                extendedSearchProgress[E_SRCH_REPORT] = false;
                checkSearchProgress();
                break;

            case "onNotifyPrinsSearchSucceeded":
                extendedSearchProgress[E_SRCH_PRINS] = false;
                checkSearchProgress();
                break;

            // Shows the new status in the result pane and polls every 2600 ms. The banner and the
            // status are cleared once the status is Aged; polling also stops when the status turns
            // null or the pane is disposed.
            case "ObservedTransactionStatus":

                if (clearTransactionStatusTimerStarted) {
					return;
				}

				if (_detailsTransaction.ObservedTransactionStatus == null) {
					return;
				}

                clearTransactionStatusTimerStarted = true;

				resultPane.CurrentTransactionStatus = _detailsTransaction.ObservedTransactionStatus;

				Device.StartTimer(TimeSpan.FromMilliseconds(2600), () =>
                {

                    if (disposedYet)
                    {
						clearTransactionStatusTimerStarted = false;
						return false;
					}

					if (_detailsTransaction.ObservedTransactionStatus == null) {
						clearTransactionStatusTimerStarted = false;
						resultPane.CurrentTransactionStatus = null;
						return false;			
					}

					if (_detailsTransaction.ObservedTransactionStatus.Aged) {
						clearTransactionStatusTimerStarted = false;
						resultPane.CurrentTransactionStatus = null;
						_detailsTransaction.ObservedTransactionStatus = null;
						return false;					
					}

					return true;
				});
					
                break;
            }
        }

		/// <summary>
		/// Called through the relay with the property names that changed. It turns the names into
		/// flags for the detail handler, so a selection change also counts as a PRDX help change
		/// and a nutrition facts change. A relayed vegetarian alternative request starts a WST
		/// search from the presentation model's current WST7 search.
		/// </summary>
		public virtual void relayedDataSetChanged(String[] propertynames)
		{
            if (propertynames == null) {
				return;
			}
				
            if (!handleRelayedCommands) {
                return;
            }
			
			if (disposedYet) {
				return;
			}

            bool propertyArticleSelected = propertynames.Contains("ObservedBrarivanArticleSelected");
			bool propertyPRDXHelp = propertyArticleSelected || propertynames.Contains("onNotifyPRDXChanged");
			bool propertyNutritionFacts = propertyArticleSelected;
			bool propertyBrarivanArticleHeaderUpdate = propertynames.Contains("onNotifyESPChanged");
			bool propertyABOViewChanged = propertynames.Contains("onNotifyABOChanged");

			bool actionPRDVegetarian = propertynames.Contains("onDoPerformWST7SearchAlternative");
            
			try {

                BrarivanArticle sbean = null;

                if (_resultTransaction != null)
				{
					sbean = (BrarivanArticle)_resultTransaction.ObservedBrarivanArticleSelected;
				}

				if (detailFragmentHandler != null) {
					detailFragmentHandler.OnObservedPropertyChanged(sbean, propertyArticleSelected, propertyPRDXHelp, propertyNutritionFacts, propertyBrarivanArticleHeaderUpdate, propertyABOViewChanged);
				}

				if (propertyArticleSelected) {
                    // A new selection can end the progress shown for a finished extended search,
                    // via the STATUS flag.
                    checkSearchProgress();
				}

				if (actionPRDVegetarian)
				{
					action_wst_search(DefaultXamarinActivity.getFoodApp().PresentationModel.CurrentWST7FISearch, null);
				}

            }
			catch(Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException(e);
            }
		}

        /// <summary>
        /// Switches the global progress off only when none of the three searches is pending and
        /// this pane was the one that switched it on. Example: WST7 done but REPORT still set, so
        /// nothing changes until REPORT clears as well.
        /// </summary>
        private void checkSearchProgress()
		{
            try
            {
                if (!extendedSearchProgress[E_SRCH_WST7] && !extendedSearchProgress[E_SRCH_PRINS] && !extendedSearchProgress[E_SRCH_REPORT])
                {
                    if (extendedSearchProgress[E_SRCH_STATUS])
                    {
						DefaultXamarinActivity.getFoodApp().toggleProgress(false);
                        extendedSearchProgress[E_SRCH_STATUS] = false;
                    }
                }
            }
			catch(Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException(e);
            }
		}

		/// <summary>
		/// Flags are OR-ed in, so toggleProgress4ExtendedSearch(false, true, false) while WST7 is
		/// running leaves WST7 set and adds PRINS.
		/// </summary>
		protected void toggleProgress4ExtendedSearch (bool wst7Search, bool prinsSearch, bool sellyreportSearch)
		{
			try {

				extendedSearchProgress[E_SRCH_WST7] = extendedSearchProgress[E_SRCH_WST7] || wst7Search;
				extendedSearchProgress[E_SRCH_PRINS] = extendedSearchProgress[E_SRCH_PRINS] || prinsSearch;
				extendedSearchProgress[E_SRCH_REPORT] = extendedSearchProgress[E_SRCH_REPORT] || sellyreportSearch;

                toggleProgress4ExtendedSearch();
			}
			catch(Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException(e);
            }
		}

		/// <summary>
		/// Turns progress on and starts a one-second timer that stops when all three flags are
		/// cleared or after 30 ticks. On timeout it clears every flag, including STATUS. Each call
		/// starts its own timer with its own counter.
		/// </summary>
		private void toggleProgress4ExtendedSearch()
		{
			if (!extendedSearchProgress[E_SRCH_WST7] && !extendedSearchProgress[E_SRCH_PRINS] && !extendedSearchProgress[E_SRCH_REPORT]) {
				return;
			}

			if (disposedYet) {
				return;
			}

			// Captured by the timer lambda and decremented each tick; after 30 ticks, about 30
			// seconds, the wait gives up.
			int waitForCompletion = 30;//seconds, anyhow...

			DefaultXamarinActivity.currentInstance().delayNextDataProgressOff(500);

			DefaultXamarinActivity.getFoodApp().toggleProgress(true);
			// Marks that this pane owns the progress indicator, so checkSearchProgress may later
			// switch it off.
			extendedSearchProgress[E_SRCH_STATUS] = true;

			Device.StartTimer(TimeSpan.FromSeconds(1), () => {

				if (disposedYet) {
					return false;
				}

				if (--waitForCompletion <= 0) {
					
					DefaultXamarinActivity.getFoodApp().toggleProgress(false);

					extendedSearchProgress[E_SRCH_WST7] = false;
					extendedSearchProgress[E_SRCH_PRINS] = false;
					extendedSearchProgress[E_SRCH_STATUS] = false;
					extendedSearchProgress[E_SRCH_REPORT] = false;

					return false;
				}

				if (extendedSearchProgress[E_SRCH_WST7] || extendedSearchProgress[E_SRCH_PRINS] || extendedSearchProgress[E_SRCH_REPORT]) {
					return true;
				}

				DefaultXamarinActivity.getFoodApp().toggleProgress(false);

				extendedSearchProgress[E_SRCH_STATUS] = false;
				return false;

			});

		}

        /// <summary>
        /// Opens the navigation pane for a selected bean unless a detail fragment already exists;
        /// null items and a disposed handler are ignored.
        /// </summary>
        public void notifySelectableSelected(E item)
		{
             try {
				if (item == null) {
					return;
				}
				if (contentFragmentHandler == null) {
					return;
				}

				// On Android detail is swipe as fragment, on iOS IPages in navigation controller list is hidden then
				if (detailFragmentCreated) {
					return;
				}

				contentFragmentHandler.toggleNavigationPane(true, 250, false);
			}
			catch(Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException(e);
            }
        }

        /// <summary>
        /// Each of the three BST dialog helpers checks disposal, the transaction and the handler
        /// before delegating, and reports exceptions instead of throwing.
        /// </summary>
        protected void showBSTRemarkDialog(BSP4BSTDetails4BSTTransaction _transaction)
		{
			try {
				if (disposedYet) {
					return;
				}

				if (_transaction == null) {
					return;
				}

				if (contentFragmentHandler == null) {
					return;
				}
				contentFragmentHandler.ShowBSTRemarkDialog(_transaction);
			}
			catch(Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException(e);
            }
		}

		protected void showBSTLDateDialog(BSP4BSTDetails4BSTTransaction _transaction)
		{
			try {
				if (disposedYet) {
					return;
				}

				if (_transaction == null) {
					return;
				}

				if (contentFragmentHandler == null) {
					return;
				}

				contentFragmentHandler.ShowBSTLDateDialog(_transaction);
			}
			catch(Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException(e);
            }
		}

		protected void showBSTConfirmDialog(BSP4BSTDetails4BSTTransaction _transaction)
		{
			try {
				if (disposedYet) {
					return;
				}

				if (_transaction == null) {
					return;
				}

				if (contentFragmentHandler == null) {
					return;
				}
				contentFragmentHandler.ShowBSTConfirmDialog(_transaction);
			}
			catch(Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}

		/// <summary>
		/// The list view passes a SetBSPMEActionEvent inside SelectedItem; a null payload is
		/// ignored.
		/// </summary>
		private void xResultList_SetBSPMEItemAction(object sender, SelectedItemChangedEventArgs e)
		{
			try {

				if (e == null) {
					return;
				}
				if (contentFragmentHandler == null) {
					return;
				}

				NativeListView2.SetBSPMEActionEvent item = (NativeListView2.SetBSPMEActionEvent)(e.SelectedItem);
				if (item == null) {
					return;
				}
					
				contentFragmentHandler.ShowBSPMeDialog(item.bean, item.handler, item.beanaction);

			}
			catch(Exception ee) {
				DefaultXamarinActivity.getFoodApp().handleException(ee);
            }
		}

        /// <summary>
        /// Dispatches on the menu action descriptor. Candidate and allergen actions run the action
        /// on the details transaction before their dialog opens; any other descriptor does nothing.
        /// </summary>
        private void xResultList_SetBSP4MNCItemAction(object sender, SelectedItemChangedEventArgs e)
        {
			try {
				
                if (e == null) {
                    return;
                }
                if (contentFragmentHandler == null) {
                    return;
                }
					
				NativeListView2.SetBSP4MNCActionEvent item = (NativeListView2.SetBSP4MNCActionEvent)(e.SelectedItem);
				if (item == null) {
					return;
				}

				switch (item.beanaction.Descriptor) {
				case MenuActionDescriptor.GET_MNC_SELECTION_4_BEAN:
					contentFragmentHandler.ShowMNCSelectionDialog(item.bean, item.handler, item.beanaction);
					break;
				case MenuActionDescriptor.SET_MNC_CANDIDATES_4_COMPLAIN:
					_detailsTransaction.OnDataBeanMenuAction(item.bean, null, item.beanaction);
					ShowMNCEditManualDialog(item.bean, MNCEditManualDialogType.MNCEditBSP4MNCPane, false);
					break;
				case MenuActionDescriptor.SET_MNC_ALLERGENS_CANDIDATES:
					_detailsTransaction.OnDataBeanMenuAction(item.bean, null, item.beanaction);
					contentFragmentHandler.ShowMNCEditAllergensDialog(item.bean, item.handler, item.beanaction, this is IMNCManualEditHandler ? (IMNCManualEditHandler)this : null);
					break;
				}
			}
            catch(Exception ee) {
				DefaultXamarinActivity.getFoodApp().handleException(ee);
            }
        }

		/// <summary>
		/// Optional handler interfaces are passed as this when the concrete subclass implements
		/// them, otherwise null. IMNCComplainHandler is declared on this class, so that argument is
		/// always this.
		/// </summary>
		protected void ShowMNCEditManualDialog(BrarivanArticle bean, MNCEditManualDialogType edittype, bool updateDialogPosition)
		{
			try {
				if (disposedYet) {
					return;
				}

				if (contentFragmentHandler == null) {
					return;
				}

				contentFragmentHandler.ShowMNCEditManualDialog(bean, edittype, this is IMNCComplainHandler ? (IMNCComplainHandler)this : null, this is IMNCAddressHandler ? (IMNCAddressHandler)this : null, this is IMNCRecipeHandler ? (IMNCRecipeHandler)this : null, this is IMNCManualEditHandler ? (IMNCManualEditHandler)this : null, this is IMNCProtocolCompletedHandler ? (IMNCProtocolCompletedHandler)this : null, BrarivanArticleListTransaction, updateDialogPosition);

			}
			catch(Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}

		/// <summary>
		/// A tap asks the handler to show the row's data menu actions; the sender is passed as the
		/// menu handler when it implements IDataBeanMenuActionHandler, otherwise null.
		/// </summary>
		private void xResultList_ItemTapped(object sender, SelectedItemChangedEventArgs e)
		{
			try {
		
				if (e == null) {
					return;
				}
				if (contentFragmentHandler == null) {
					return;
				}

				BrarivanArticle item = (BrarivanArticle)(e.SelectedItem);
				IDataBeanMenuActionHandler handler = sender as IDataBeanMenuActionHandler;

				if (item == null) {
					return;
				}

				contentFragmentHandler.showDataMenuActions(parent, item, listView, handler);

			}
			catch(Exception ee) {
				DefaultXamarinActivity.getFoodApp().handleException(ee);
            }
		}

		/// <summary>
		/// Popup menu commands arrive as SetPopupMenuActionEvent and go straight to the handler.
		/// </summary>
		protected virtual void xResultList_ExecutePopupMenuCommand(object sender, SelectedItemChangedEventArgs e)
		{
			try {
		
				if (e == null) {
					return;
				}
				if (contentFragmentHandler == null) {
					return;
				}

				NativeListView2.SetPopupMenuActionEvent item = (NativeListView2.SetPopupMenuActionEvent)(e.SelectedItem);
				if (item == null) {
					return;
				}

				contentFragmentHandler.executePopupMenuCommand(item.bean, item.handler, item.beanaction);
				
			}
			catch(Exception ee) {
				DefaultXamarinActivity.getFoodApp().handleException(ee);
			}
		}
			
		/// <summary>
		/// A zoom row starts the extended search. Once a detail fragment exists, selection only
		/// toggles the drawer when the subclass asks for it. Otherwise, without row swipe, the
		/// first selection of a new row is only remembered. Any later selection of the stored row
		/// starts the article details activity, as long as details are supported.
		/// </summary>
		protected virtual void xResultList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			try {
		
				if (e == null) {
					return;
				}
				if (contentFragmentHandler == null) {
					return;
				}

				BrarivanArticle item = (BrarivanArticle)(e.SelectedItem);
				if (item == null) {
					return;
				}

				// The search bar loses focus so the keyboard does not stay open over the next
				// view.
				resultPane.SearchBar.Unfocus();

				if (item.IsZoom) {
					// The extended search runs through BrarivanGUIRunnable rather than inline, and
					// its exceptions are handled inside the callback.
					BrarivanGUIRunnable.Execute(DefaultXamarinActivity.getFoodApp(), (IGUIRunnableParameters obj) => {
						try {
							OnListActionCommand(DefaultXamarinActivity.getFoodApp().Resources.getString("action_list_extended_search"));
						}
						catch(Exception ee) {
							DefaultXamarinActivity.getFoodApp().handleException(ee);
						}
					}, null);
					return;
				}

				if (detailFragmentCreated) {
					
					if (autoCloseDetailDrawerOnTablets()) {
						contentFragmentHandler.toggleNavigationPane(true, 250, false);
					}
					return;
				}
				
				if (!BrarivanDevice.ContentFragmentHandler_ListViewRow_Swipe_Enabled && !item.Equals (lastSelectedArticle)) {
					// one observed change leads to two onItemSelected signals, but and onItemTapped follows
					// on iOS you have to tap twice to start details (CalleTiaDetailsContentFragment)
					lastSelectedArticle = item;
					return;
				}
					
				if (detailFragmentHandler == null) {
					return;
				}

				ICalleTiaActivity nextactivity = DefaultXamarinActivity.currentInstance().getActivity(CalleTiaActivity.AType.SELLYARTICLE_DETAILS.ToString());
				if (nextactivity == null) {
					return;
				}

				global::android.content.Intent _intent = ((CalleTiaActivity)nextactivity).NavigateParameter.getIntent(DefaultXamarinActivity.getFoodApp(), ((CalleTiaActivity)nextactivity).ClassType);
				_intent.putExtra("page.navigate.param.1", item);
				// The sub-page level is one deeper than this page; an intent without a level
				// counts as 1, so the details page gets 2.
				_intent.putExtra("page.navigate.level", this._intent.getIntExtra("page.navigate.level", 1) + 1);

				nextactivity.executeStartTask(DefaultXamarinActivity.getFoodApp(), DefaultXamarinActivity.currentInstance().getPrepareServerTransaction(), false, null, _intent);
			}
			catch(Exception ee) {
				DefaultXamarinActivity.getFoodApp().handleException(ee);
            }
		}

		/// <summary>
		/// Runs OnViewDidLoad once; exceptions go to the app's handler instead of the caller.
		/// </summary>
		public void ViewDidLoad()
		{
			if (didLoadYet) {
				return;
			}
			didLoadYet = true;
			try {
				OnViewDidLoad();
			}
			catch(Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}

		/// <summary>
		/// Idempotent: the flag is set before OnDisposing so callbacks already queued see the pane
		/// as disposed.
		/// </summary>
		public void Dispose()
		{
			if (disposedYet) {
				return;
			}
			disposedYet = true;
			try {
				OnDisposing();
			}
			catch(Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException(e);
				}
		}

		/// <summary>
		/// Replays a selection change so the detail handler starts with the current article; the
		/// replay does nothing when handleRelayedCommands is false. The tablet navigation pane is
		/// opened at start only when the pane is not locked, either the shared setting asks for it
		/// or there are no details, and article details are visible.
		/// </summary>
		protected virtual void OnViewDidLoad()
		{
			this.relayedDataSetChanged(new String[]{"ObservedBrarivanArticleSelected"});

			contentFragmentHandler.BeginHandlingSizeChanges(parent);

			if (!navigationFragmentLocked && (SharedResources.SELLYARTICLEDETAILS_NAVIGATION_PANE_OPEN || detailFragmentHandler == null)) {
                if (contentFragmentHandler.sellyarticledetailsvisible) {
					contentFragmentHandler.toggleNavigationPaneInitOnlyForTablet();
				}
			}
		}

		public virtual void OnAppearing()
		{
			if (disposedYet) {
				return;
			}

			CurrentSubPage = null;
		}

		/// <summary>
		/// Returns at once when Content is already null, so a second run does nothing. Handlers are
		/// unsubscribed before the list is dropped, and both models are committed before the
		/// references are cleared.
		/// </summary>
		protected virtual void OnDisposing()
		{
			if (Content == null) {
				return;
			}
				
			CurrentSubPage = null;
				
			listView.SetPopupMenuAction -= xResultList_ExecutePopupMenuCommand;
			listView.SetBSP4MNCAction -= xResultList_SetBSP4MNCItemAction;
			listView.SetBSPMEAction -= xResultList_SetBSPMEItemAction;
			listView.ItemSelected -= xResultList_ItemSelected;
			listView.ItemTapped -= xResultList_ItemTapped;
			listView = null;
			handleRelayedCommands = false;

			searchHandler.Dispose();
			searchHandler = null;

			contentFragmentHandler.Dispose();
			contentFragmentHandler = null;

			if (detailFragmentHandler != null) {
				detailFragmentHandler.Dispose();
				detailFragmentHandler = null;
			}

			// The BSP view model and the result transaction are created together in the
			// BrarivanArticleListTransaction getter, so both are committed and released together
			// here.
			if (_resultTransaction != null) {

				_bspViewModel.commit();
				_resultTransaction.commit();
				
				_bspViewModel = null;
				_resultTransaction = null;
			}

            resultPane.Content = null;
            resultPane = null;
			parent = null;
			Content = null;
		}

		/// <summary>
		/// Forwarded only while the handler still exists, so calls after disposal are ignored.
		/// </summary>
		public void ViewWillDisappear()
		{
			if (contentFragmentHandler == null) {
				return;
			}

			contentFragmentHandler.ViewWillDisappear();
		}

		/// <summary>
		/// Set by OnSubIntentStarted, cleared in OnAppearing and OnDisposing; while set, PRDX
		/// complaints are forwarded to it.
		/// </summary>
		private ICalleTiaPage CurrentSubPage { get; set; }

		/// <summary>
		/// Lets a started sub-page build its details fragment from this pane's handlers and share
		/// the base transactions, when it implements the matching interfaces. Nothing happens
		/// without a detail handler.
		/// </summary>
		public virtual void OnSubIntentStarted(ICalleTiaPage subPage, global::android.content.Intent subIntent)
		{
			if (disposedYet || subPage == null || subIntent == null || detailFragmentHandler == null) {
				return;
			}

            CurrentSubPage = subPage;

            try
			{
				if (subPage is IDetailsContentFragmentFactory)
				{
					((IDetailsContentFragmentFactory)subPage).CreateDetailsFragment(contentFragmentHandler, detailFragmentHandler);
				}

				if (subPage is INestedTransactionView<E,F,G>) {
					((INestedTransactionView<E,F,G>)subPage).SetBaseTransaction(_resultTransaction, _detailsTransaction);
				}
			}
			catch(Exception ex)
			{
			    DefaultXamarinActivity.getFoodApp().handleException (ex);
			}

		}

		/// <summary>
		/// Returns true when the back press was consumed: either the handler handled it, or an open
		/// phone navigation pane was closed instead of leaving the page.
		/// </summary>
		public virtual bool ShouldCancelBackButton()
		{
			if(disposedYet)
			{
				return false;
			}
			if(contentFragmentHandler == null)
			{
				return false;
			}
			if(contentFragmentHandler.ShouldCancelBackButton())
			{
				return true;
			}
			
            bool naviPane4PhoneOpen = contentFragmentHandler.isNavigationPane4PhoneOpen();

            if (naviPane4PhoneOpen)
            {
                contentFragmentHandler.toggleNavigationPane(true, 250, false);
            }
			return naviPane4PhoneOpen;
		}

		public abstract IContentFragment CreateNavigationFragment();

        /// <summary>
        /// Marks the detail fragment as created even when no detail handler exists and a dummy pane
        /// is returned.
        /// </summary>
        public IDetailsContentFragment CreateDetailsFragment(ContentFragmentHandler aContentFragmentHandler)
		{
			detailFragmentCreated = true;

			if (detailFragmentHandler != null)
			{
				return new BrarivanArticleDetailPane(aContentFragmentHandler, detailFragmentHandler, true, null, (BrarivanArticle)_resultTransaction.ObservedBrarivanArticleSelected);
			}

			return new DummyBrarivanArticleDetailPane();
		}

		/// <summary>
		/// Collects every non-null bean in the details filtered model that is not a remark or
		/// header row, then copies them using the result transaction's selected ELL and LKD.
		/// </summary>
		public void OnAdd2Coldstore()
		{
			if (disposedYet) {
				return;
			}

			J2CList<Object> fullfilteredbeans =  new J2CVector<Object>();

			foreach(G sbean in _detailsTransaction.FilteredModel.List) {
				if (sbean != null && !sbean.RemarkOrHeader) {
					fullfilteredbeans.Add(sbean);
				}
			}
			OnAdd2Coldstore(fullfilteredbeans);
		}

		public virtual void OnAdd2Coldstore(IList<Object> beans)
		{
			if (disposedYet) {
				return;
			}

			if (beans == null) {
				return;
			}

			OnAdd2Coldstore(beans, _resultTransaction.ObservedELLSelected, _resultTransaction.ObservedLKDSelected);
		}

		/// <summary>
		/// A single copy runs at a time: the flag is tested and set under the lock, and later calls
		/// return while it is set. Progress is shown only for more than one bean; if scheduling
		/// throws, progress and the flag are reset here.
		/// </summary>
		protected void OnAdd2Coldstore(IList<Object> beans, LIF aell, LKD alkd)
		{
			if (disposedYet) {
				return;
			}

			if (beans == null) {
				return;
			}

			lock(copy2ColdstoreRunning) {
				if (copy2ColdstoreRunning[0]) {
					return;
				}
				copy2ColdstoreRunning[0] = true;
			}

			try {
				
				if (beans.Count > 1) {
					DefaultXamarinActivity.getFoodApp().toggleProgress(true);
				}

	            DefaultXamarinActivity.getFoodApp().executeThread(new Copy2ColdStoreAsync{ outer = this, beans = beans, aell = aell, alkd = alkd});

			} catch (Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException(e);

				DefaultXamarinActivity.getFoodApp().toggleProgress(false);

				lock(copy2ColdstoreRunning) {
					copy2ColdstoreRunning[0] = false;
				}
			}
		}

		/// <summary>
		/// Runs on the worker thread started by executeThread. The result is posted to the GUI
		/// thread only when returnstatus reports at least one row. The finally block always resets
		/// progress and the running flag, also for a single bean.
		/// </summary>
		private void copyColdStoreAsync0(IList<Object> beans, LIF aell, LKD alkd)
		{
			try {

				long returnstatus;
				QuickOrderTransaction.copyColdStore(DefaultXamarinActivity.getFoodApp(), _detailsTransaction.FilteredModel.List, beans, aell, alkd, out returnstatus);
				
				// may take a while cause internal calls, must be executed in order and async from GUI thread
				if (returnstatus > 0) {
					DefaultXamarinActivity.getFoodApp().invokeLater(new Copy2ColdStoreResultsGUI{ outer = this, rowcount = returnstatus, beans = beans});
				}
			}
			catch(Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
			finally {
				DefaultXamarinActivity.getFoodApp().toggleProgress(false);
				lock(copy2ColdstoreRunning) {
					copy2ColdstoreRunning[0] = false;
				}
			}
		}

		/// <summary>
		/// Returns true only for the extended search action, which is started with the current
		/// search bar text; subclasses handle other actions.
		/// </summary>
		public virtual bool OnListActionCommand(String action)
		{
			if (DefaultXamarinActivity.getFoodApp().Resources.getString("action_list_extended_search").Equals(action))
			{
				action_wst_search(null, resultPane.SearchBar.Text);
				return true;
			}
			return false;
		}

		protected void refreshBrarivanArticleDetails()
		{
            if (disposedYet) {
                return;
            }

			if (detailFragmentHandler == null) {
				return;
			}

			detailFragmentHandler.refreshBrarivanArticleDetails();
		}

        /// <summary>
        /// A one-element array serves as both the lock object and the running flag, because a bool
        /// value cannot be locked on.
        /// </summary>
        private readonly bool[] copy2ColdstoreRunning = new bool[1];
		
		/// <summary>
		/// The clearing runs through invokeLater, where ClearSearchAndReFocusGUI checks disposal
		/// again.
		/// </summary>
		protected void clearSearchAndReFocus()
		{
	        if(disposedYet) {
	            return;
	        }

			DefaultXamarinActivity.getFoodApp().invokeLater(new ClearSearchAndReFocusGUI {outer = this});
		}

		protected void setSearchText(String pattern)
		{
	        if(disposedYet) {
	            return;
	        }
				
			resultPane.SearchBar.Text = pattern;
		}
			
		/// <summary>
		/// Subclasses return true to close the detail drawer when a row is selected after the
		/// detail fragment exists.
		/// </summary>
		protected virtual bool autoCloseDetailDrawerOnTablets()
		{
            // for iOS custom!!!
            return false;
		}

		/// <summary>
		/// Returns the preference key only on iOS, with single-row actions and an intent that names
		/// a component class. The preference for that key must be below 5 and the submitted BST
		/// count below 3. Example: key value 4 and count 2 return the key; key value 5 returns
		/// null.
		/// </summary>
		private String getAnimateRowActionsOnFirstImpressionKey(bool singleRowActions, global::android.content.Intent _intent)
		{
				if (BrarivanDevice.OS != BrarivanTargetPlatform.iOS)
				{
				    return null;
				}
				
				if (!singleRowActions)
				{
					return null; 
				}
				
				if (_intent == null)
				{
					return null;
				}
				
                var classname = _intent.Component?.ClassName;
                if (classname == null)
				{
					return null; 
				}

                string key = "i.animated.row.first.impression." + classname;

				if (DefaultXamarinActivity.getFoodApp().PresentationModel.getPrefLong(key, 0) >= 5)
				{
				    return null; // memory reset limit
				}
				
				if (DefaultXamarinActivity.getFoodApp().PresentationModel.getPrefLong("i.device.submitted.bst.count", 0) >= 3)
				{
				    return null; // stay tuned until orders have been executed
				}

                return key;
		}			

        /// <summary>
        /// Shows the EKL selection dialog for a non-empty bean list using the details transaction's
        /// filtered EKL collection.
        /// </summary>
        public void OnEKLSelect4Bean(IList<Object> beans, IDataBeanMenuActionHandler handler, IFoodAppMenueAction beanaction)
        {
            if (disposedYet) {
                return;
            }
				
            if (beans == null) {
                return;
            }
					
            if (beans.Count <= 0) {
                return;
            }

            try {
					
                contentFragmentHandler.ShowEKLSelectDialog(_detailsTransaction, beans, handler, beanaction, _detailsTransaction.FilteredEKLSelectCollection);

            }
            catch (Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException (e);
            }
        }

		/// <summary>
		/// With a sub-page open, the complaint goes to it only if it implements
		/// IPRDXComplainHandler and is otherwise dropped. Without a sub-page, the manual MNC
		/// complain dialog opens for the first bean.
		/// </summary>
		public void OnComplain4PRDX(IList<object> beans, IDataBeanMenuActionHandler handler, IFoodAppMenueAction beanaction)
		{
			if (disposedYet) {
				return;
			}
				
			if (beans == null) {
				return;
			}
				
			if (beans.Count <= 0) {
				return;
			}

			try {

				if (CurrentSubPage != null)
				{
					if (CurrentSubPage is IPRDXComplainHandler)
					{
						((IPRDXComplainHandler)CurrentSubPage).OnComplain4PRDX(beans, handler, beanaction);
					}
				}
				else 
				{
					ShowMNCEditManualDialog((BrarivanArticle)beans[0], MNCEditManualDialogType.MNCComplainBSP4MNCPane, false);
				}
			}
			catch (Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException (e);
			}
		}
        
        /// <summary>
        /// Opens the brandshop page for the first bean's PRD. A temporary ERZ carrying only the
        /// PRD's ERZ id is used to look up the model's own ERZ; the page is not opened if none
        /// matches. Changing the selection clears the dependent LRZ and PRD models so they reload
        /// for the new ERZ.
        /// </summary>
        public void OnBrowseBrandshop4ERZ(IList<Object> beans, IDataBeanMenuActionHandler handler, IFoodAppMenueAction beanaction)
        {
            if (disposedYet) {
                return;
            }
				
            if (beans == null) {
                return;
            }
					
            if (beans.Count <= 0) {
                return;
            }

            try {
					
                PRD prd = beans[0] != null ? ((BrarivanArticle )beans[0]).PRD0 : null;
                if (prd == null) {
                    return;
                }
				
                CalleTiaActivity nextactivity = (CalleTiaActivity)(DefaultXamarinActivity.currentInstance().getActivity(CalleTiaActivity.AType.BRANDSHOP.ToString()));
                if (nextactivity != null) {
					
                    ERZ temp = new ERZ(prd.ERZ_ID, null, null, false);
                    ERZSearchModel model = DefaultXamarinActivity.getFoodApp().PresentationModel.ERZSearchModel;

                    ERZ oldselected = model.Selected;
                    ERZ newselected = model.getItem(temp);

                    if (newselected == null) {
                        return;
                    }

                    model.Selected = newselected;

                    if (!newselected.Equals(oldselected)) {
						DefaultXamarinActivity.getFoodApp().PresentationModel.LRZ4ERZSearchModel.clear(newselected);
						DefaultXamarinActivity.getFoodApp().PresentationModel.LRZ4ERZSearchModel.notifyDataHasChanged();
						DefaultXamarinActivity.getFoodApp().PresentationModel.PRD4LRZSearchModel.clear();
						DefaultXamarinActivity.getFoodApp().PresentationModel.PRD4LRZSearchModel.notifyDataHasChanged();
                    }

                    global::android.content.Intent _intent = nextactivity.NavigateParameter.getIntent(DefaultXamarinActivity.currentInstance(), nextactivity.ClassType);
                    _intent.putExtra("page.navigate.title", newselected.name);
                    nextactivity.executeStartTask(DefaultXamarinActivity.getFoodApp(), DefaultXamarinActivity.currentInstance().getPrepareServerTransaction(), true, null, _intent);
                }
            } catch (Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException (e);
            }
        }

		/// <summary>
		/// Shortcut without the unrestricted ELL flag.
		/// </summary>
		protected virtual void action_wst_search(WST7FISearch fisearch, String token)
		{
			if (disposedYet) {
				return;
			}

			action_wst_search(fisearch, token, false);
		}

		/// <summary>
		/// Starts the WST search activity as a sub-activity of this page. A usable alternative
		/// search, with more than 3 trimmed characters and a wstid, takes precedence; otherwise the
		/// token is passed as an extended search when longer than 3 trimmed characters and a
		/// current WST7 search exists. Example: token "abc " trims to 3 characters and adds neither
		/// extra.
		/// </summary>
		protected virtual void action_wst_search(WST7FISearch fisearch, String token, bool ellunrestricted)
		{
			if (disposedYet) {
				return;
			}

			try {

				CalleTiaActivity nextactivity =  (CalleTiaActivity)(DefaultXamarinActivity.currentInstance().getActivity(CalleTiaActivity.AType.WST4SEARCH.ToString()));
				if (nextactivity != null) {

					global::android.content.Intent _intent = nextactivity.NavigateParameter.getIntent(DefaultXamarinActivity.currentInstance(), nextactivity.ClassType);

					_intent.putExtra("page.navigate.sub.activity.of", this._intent.getStringExtra("page.navigate.activity.type"));

					if (ellunrestricted) {
						_intent.putExtra("page.navigate.search.ell.unrestricted", ellunrestricted);
					}

					_intent.putExtra("page.navigate.brandshop.browsing.allowed", this._intent.getBooleanExtra("page.navigate.brandshop.browsing.allowed", true));

					if (fisearch != null && !String.IsNullOrEmpty(fisearch.search) && (fisearch.search.Trim().Length > 3) && (!String.IsNullOrEmpty(fisearch.wstid))) {

						_intent.putExtra("page.navigate.search.alternative", fisearch);
					}
					else if ((DefaultXamarinActivity.getFoodApp().PresentationModel.CurrentWST7FISearch != null) && (!String.IsNullOrEmpty(token)) && (token.Trim().Length > 3)) {

						_intent.putExtra("page.navigate.search.extended", token.Trim());
					}

					nextactivity.executeStartTask(DefaultXamarinActivity.getFoodApp(), DefaultXamarinActivity.currentInstance().getPrepareServerTransaction(), true,  _resultTransaction.ObservedELLSelected, _intent);
				}
			}
			catch(Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException(e);
            }
		}


        /// <summary>
        /// Resets the toolbar through the handler; nothing happens after disposal.
        /// </summary>
        public void OnResetToolbar()
        {
            if(disposedYet) {
                return;
            }

			try {
			    if (contentFragmentHandler != null) {
					contentFragmentHandler.OnResetToolbar();
				}
			}
			catch(Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException(e);
            }
		}

		/// <summary>
		/// Runs a PLB complaint action on the details transaction and then sets an info status
		/// message.
		/// </summary>
		public virtual void OnReportComplain(BrarivanArticle sbean)
		{
			if (disposedYet) {
				return;
			}

			if (sbean == null) {
				return;
			}

			try {

				_detailsTransaction.OnDataBeanMenuAction(sbean, null, new FoodAppMenueAction(ServerEventType4FoodAppConst.WST7_R_PLB_INS, MenuActionDescriptor.PLB_INS_COMPLAIN_ON_MENUTXT, DefaultXamarinActivity.getFoodApp().Resources.getString("action_menu_plb_ins_complain_menutxt")));

				String str = DefaultXamarinActivity.getFoodApp().Resources.getString("action_foodinspection_plbins_complained_msg");
				// Setting the status triggers the timed display in
				// observedBrarivanArticle_PropertyChanged.
				_detailsTransaction.ObservedTransactionStatus = new TransactionInfoMessage(str);

				return;
			}
			catch(Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException(e);
            }
		}


		/// <summary>
		/// Restarts the activity type named in the given intent, or in this page's own intent when
		/// null. The start is run through BrarivanGUIRunnable and handles its own exceptions.
		/// </summary>
		protected void OnReloadContentActivity(global::android.content.Intent aintent)
		{

            if (disposedYet)
			{
                return;
            }

			try {

				if (aintent == null) {
					aintent = _intent;
				}

				ICalleTiaActivity nextactivity =  DefaultXamarinActivity.currentInstance().getActivity(aintent.getStringExtra("page.navigate.activity.type"));
				if (nextactivity == null) {
					return;
				}

				BrarivanGUIRunnable.Execute(DefaultXamarinActivity.getFoodApp(), (gobj) => {
					
					try {
						nextactivity.executeStartTask(DefaultXamarinActivity.getFoodApp(), DefaultXamarinActivity.currentInstance().getPrepareServerTransaction(), true, null, aintent);
					}
					catch(Exception e) {
						DefaultXamarinActivity.getFoodApp().handleException(e);
					}
				}, null);
			}
			catch(Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}








		// helper classes that implement Runnable

		private sealed  class Copy2ColdStoreAsync : Runnable
		{
			public IList<Object> beans { get; set; }
			public BrarivanArticleTypedResultPane<E, F, G> outer { get; set; }
			public LIF aell { get; set; }
			public LKD alkd { get; set; }

			/// <summary>
			/// Checks disposal on the worker before copying; when disposed it resets progress and
			/// the running flag itself, because copyColdStoreAsync0 and its finally block never
			/// run.
			/// </summary>
			public void run()
			{
				try {

					if (outer.disposedYet) {
						DefaultXamarinActivity.getFoodApp().toggleProgress(false);
						lock(outer.copy2ColdstoreRunning) {
							outer.copy2ColdstoreRunning[0] = false;
						}
						return;
					}
									
					outer.copyColdStoreAsync0(beans, aell, alkd);
				}
				catch(Exception e) {
					DefaultXamarinActivity.getFoodApp().handleException(e);
				}
			}
		}

		/// <summary>
		/// Updates the copied rows in the result model and posts a status message with the row
		/// count.
		/// </summary>
		private sealed  class Copy2ColdStoreResultsGUI : Runnable
		{
			public long rowcount { get; set; }
			public IList<Object> beans { get; set; }
			public BrarivanArticleTypedResultPane<E, F, G> outer { get; set; }

			public void run()
			{
				try {

					if(outer.disposedYet) {
						return;
					}

					// Each copied bean is written back at the index the model already holds for
					// it; beans not found in the model are skipped.
					foreach (G asbean in beans) {
						if (asbean == null) {
							continue;
						}

					    int index = outer._resultTransaction.ObservedBrarivanArticleSearchModel.IndexOf(asbean);
						if(index < 0 || index >= outer._resultTransaction.ObservedBrarivanArticleSearchModel.Count)
						{
							continue;
						}

						outer._resultTransaction.ObservedBrarivanArticleSearchModel[index] = asbean;
					}

					// One row picks the singular text, any other count the plural; {0} is replaced
					// by the count, so 3 rows insert "3".
					String str = rowcount == 1 ? DefaultXamarinActivity.getFoodApp().Resources.getString("ekp_item_has_been_copied_2_coldstore") : DefaultXamarinActivity.getFoodApp().Resources.getString("ekp_items_have_been_copied_2_coldstore");
					str = str.Replace("{0}", rowcount.ToString());
					outer._detailsTransaction.ObservedTransactionStatus = new TransactionInfoMessage(str);

				}
				catch(Exception e) {
					DefaultXamarinActivity.getFoodApp().handleException(e);
				}
			}
		}

		/// <summary>
		/// Empties the search bar and focuses it again, unless the pane was disposed before the GUI
		/// thread ran it.
		/// </summary>
		private sealed  class ClearSearchAndReFocusGUI : Runnable
		{
			public BrarivanArticleTypedResultPane<E, F, G> outer { get; set; }

			public void run()
			{
		        if(outer.disposedYet) {
		            return;
		        }

				try {
					outer.resultPane.SearchBar.Text = "";
					outer.resultPane.SearchBar.Focus();
				}
				catch(Exception e) {
					DefaultXamarinActivity.getFoodApp().handleException(e);
				}
			}
		}
	}
}
