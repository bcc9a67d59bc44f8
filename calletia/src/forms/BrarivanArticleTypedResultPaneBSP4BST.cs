/*
 * Connects a BSP4BSTDetails4BSTTransaction to a result list and reacts to its callbacks: scans and
 * extended searches go to the transaction, quick-order outcomes show a status message, scroll the
 * list and toggle a success or failure sound, and found cold-store records are either moved
 * automatically or after the user confirms. The BST passed in the intent is kept only for the
 * first cold-store match. A cold-store callback that arrives before the constructor body finishes
 * is stored and replayed in OnAppearing. The details transaction's DML listener is registered
 * while a sub page is open and removed when this pane appears again.
 */
using System;

using android.content;
using android.text;

using Xamarin.Forms;
using com.biz.brarivan.j2pcl.math;

using com.biz.brarivan.cloud.transactions;
using com.biz.brarivan.cloud.lists;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.android;
using com.biz.brarivan.cloud.receiver;
using calletia.shared;

namespace calletia.forms
{

	public class BrarivanArticleTypedResultPaneBSP4BST : BrarivanArticleTypedResultPane<BST, LIF, BSP>, BSP2BSTNavigationPane3.ContentViewListener, IContinousScanHandler, IScanHandler, QuickOrderObserver, ColdStoreRecordTransferHandler
	{

		/// <summary>
		/// Kept so quick-order callbacks can drive scrolling and sounds; it is null after disposal,
		/// so each use checks it first.
		/// </summary>
		private NativeListView2BSP nativeListView2BSP;

		/// <summary>
		/// Read once after the base constructor, used by the first onColdStoreRecordsFound call and
		/// then cleared.
		/// </summary>
		private BST intentedBST;
		public BrarivanArticleTypedResultPaneBSP4BST(ContentPage parent, Intent intent) : base(parent, intent, DefaultXamarinActivity.getFoodApp().Resources.getString("bsp_result_list_quick_order_hint"), false, true, true, true, false, new string[]{DefaultXamarinActivity.getFoodApp().Resources.getString("action_list_extended_search"), DefaultXamarinActivity.getFoodApp().Resources.getString("action_bst_remove")}, true, true, false)
		{
			intentedBST = intent.getParcelableExtra("page.navigate.activity.bean") as BST;
			// Set last, so onColdStoreRecordsFound calls made earlier, when intentedBST is still
			// unset, are stored instead of handled.
			_constructedYet = true;
		}

		public override IContentFragment CreateNavigationFragment()
		{
			return new BSP2BSTNavigationPane3(BrarivanArticleListTransaction as BSP4BSTDetails4BSTTransaction, this);
		}

		protected override NativeListView2 CreateResultListView()
		{
			return nativeListView2BSP = new NativeListView2BSP();
		}

		protected override WST4WGRDetailsTransaction<BST, LIF, BSP> CreateResultTransaction(out WST7ViewDetails2Transaction<BSP, BST> details)
		{
			BSP4BSTDetails4BSTTransaction transaction = new BSP4BSTDetails4BSTTransaction(DefaultXamarinActivity.getFoodApp(), DefaultXamarinActivity.getFoodApp().PresentationModel.BSTSearchModel.Selected, null, null, this , this, true);
			details = transaction.getViewDetailsTransaction();

			// If either filtered model is missing, null is returned and no PropertyChanged handler
			// is attached.
			if(transaction.FilteredModel == null || details.FilteredModel == null)
			{
				return null;
			}

			// Removed again in OnDisposing.
			details.PropertyChanged += observedBrarivanArticle_PropertyChanged;

			return transaction;
		}

		/// <summary>
		/// Detaches the handler added in CreateResultTransaction before the base disposes the pane.
		/// </summary>
		protected override void OnDisposing()
		{
			(BrarivanArticleListTransaction as BSP4BSTDetails4BSTTransaction).getViewDetailsTransaction().PropertyChanged -= observedBrarivanArticle_PropertyChanged;
			nativeListView2BSP = null;
			base.OnDisposing();
		}

		public void OnScanResult(string barcode)
		{
			try
			{
				if(disposedYet)
				{
					return;
				}

				(BrarivanArticleListTransaction as BSP4BSTDetails4BSTTransaction).doPerformSearch(barcode, false, 17);
			}catch(System.Exception e)
			{
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}
		public override void doPerformSearch(string searchtext, bool extendedsearch)
		{
			try
			{
				if(disposedYet)
				{
					return;
				}
				// Only extended searches are forwarded here; a plain search text returns without
				// doing anything.
				if(!extendedsearch)
				{
					return;
				}

				(BrarivanArticleListTransaction as BSP4BSTDetails4BSTTransaction).doPerformSearch(searchtext, extendedsearch, 18);
			}catch(System.Exception e)
			{
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}

		public void onNotifyQuickOrder (BSP absp, string originalSearch)
		{

			// Order submission is initialised whenever it is not yet possible, even when absp is
			// null and nothing else happens.
			if(!(BrarivanArticleListTransaction as BSP4BSTDetails4BSTTransaction).ObservedCanSubmitOrder){
				(BrarivanArticleListTransaction as BSP4BSTDetails4BSTTransaction).initOrderSubmit();
			}

			if(absp == null)
			{
				return;
			}

			// The bean from the filtered model is shown rather than absp; if the model has no
			// match, or the match has no name, no message appears.
			BSP toShow = (BrarivanArticleListTransaction as BSP4BSTDetails4BSTTransaction).getViewDetailsTransaction().FilteredModel.getItem(absp);

			if(toShow == null || TextUtils.isEmpty(toShow.Name))
			{
				return;
			}

			string msg = DefaultXamarinActivity.getFoodApp().Resources.getString("bsp_item_has_been_added_2_bst");
			// The resource text's "{0}" placeholder is replaced with the item name, for example
			// giving the text with "Milk" in place of "{0}".
			msg = msg.Replace("{0}", toShow.Name);
			(BrarivanArticleListTransaction as BSP4BSTDetails4BSTTransaction).getViewDetailsTransaction().ObservedTransactionStatus = new TransactionInfoMessage(msg);
			if(nativeListView2BSP != null)
			{
				// Clearing before setting makes the assignment a change even when the same bean is
				// added twice in a row.
				nativeListView2BSP.Scroll2Bean = null;
				nativeListView2BSP.Scroll2Bean = toShow;
				// The false-then-true pair makes the success sound flag change on every call, not
				// just the first.
				nativeListView2BSP.SystemSoundSuccess = false;
				nativeListView2BSP.SystemSoundSuccess = true;
			}
			// With an external scanner, the search field is cleared and refocused so the next scan
			// can follow at once.
			if(DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4BSTExternalScannerEnabled)
			{
				clearSearchAndReFocus();
			}
		}

		public void onNotifyQuickOrderNoResults (ITransactionStatus status)
		{
			(BrarivanArticleListTransaction as BSP4BSTDetails4BSTTransaction).getViewDetailsTransaction().ObservedTransactionStatus = status;

			if(nativeListView2BSP != null)
			{
				// Same false-then-true pair as the success sound, for a failed quick order.
				nativeListView2BSP.SystemSoundFailure = false;
				nativeListView2BSP.SystemSoundFailure = true;
			}
			if(DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4BSTExternalScannerEnabled)
			{
				clearSearchAndReFocus();
			}
		}

		public void onNotifyBSPTRemovedOrder(BSP absp)
		{

		}

		public void OnBSTRemarkClicked(BSP4BSTDetails4BSTTransaction _transaction)
		{
			showBSTRemarkDialog(_transaction);
		}

		public void OnBSTLDateClicked(BSP4BSTDetails4BSTTransaction _transaction)
		{
			showBSTLDateDialog(_transaction);
		}


        public override bool OnListActionCommand(string action)
        {
            if (base.OnListActionCommand(action)) return true;

            // Checked only after the base declined the action; the text is compared with the same
            // resource used for the constructor's action list.
            if (DefaultXamarinActivity.getFoodApp().Resources.getString("action_bst_remove").Equals(action))
            {
                action_bst_remove();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Fire-and-forget: the list action returns true before the user has answered.
        /// </summary>
        private async void action_bst_remove()
        {
            if (disposedYet) return;
            var opt = await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(DefaultXamarinActivity.getFoodApp().Resources.getString("action_bst_remove")
                                                 , DefaultXamarinActivity.getFoodApp().Resources.getString("action_bst_remove_warning")
                                                 , DefaultXamarinActivity.getFoodApp().Resources.getString("action_bsp_remove_from_basket")
                                                 , DefaultXamarinActivity.getFoodApp().Resources.getString("action_cancel"));

            // Cancelling the dialog leaves the BST untouched.
            if (!opt) return;

            (BrarivanArticleListTransaction as BSP4BSTDetails4BSTTransaction).doRemoveBST();
        }

        private bool _constructedYet;
        /// <summary>
        /// Holds a cold-store result that arrived before construction finished; OnAppearing replays
        /// it.
        /// </summary>
        private BSPSearchModel _onColdStoreRecordsFoundBSPSearchModelDuringConstruction;
		protected override void OnViewDidLoad ()
		{
			base.OnViewDidLoad ();
			(BrarivanArticleListTransaction as BSP4BSTDetails4BSTTransaction).initOrderSubmit();
        }

        /// <summary>
        /// Runs the stored cold-store result, refocuses the search for an external scanner, and
        /// removes the DML listener registered when a sub page opened.
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();
            if (disposedYet) return;
            if(_onColdStoreRecordsFoundBSPSearchModelDuringConstruction != null)
            {
                // onColdStoreRecordsFound clears this field, so the stored result is replayed only
                // once.
                onColdStoreRecordsFound(_onColdStoreRecordsFoundBSPSearchModelDuringConstruction);
            }

            if (DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4BSTExternalScannerEnabled)
            {
                clearSearchAndReFocus();
            }
            try
            {
                (BrarivanArticleListTransaction as BSP4BSTDetails4BSTTransaction).getViewDetailsTransaction().removeBSPDMLListener();
            }
            catch (Exception e)
            {
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }
        }

        /// <summary>
        /// Shows the confirm dialog and then starts submission in that order; a null transaction or
        /// a disposed pane does nothing.
        /// </summary>
        public void OnSubmitOrderNow (BSP4BSTDetails4BSTTransaction _transaction)
		{
			try
			{
				if(disposedYet)
				{
					return;
				}
				
				if(_transaction == null)
				{
					return;
				}

				showBSTConfirmDialog(_transaction);
				_transaction.startOrderSubmit();
			}
			catch (System.Exception e) 
			{
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}

        /// <summary>
        /// Registers the DML listener while a sub page is open; OnAppearing removes it again.
        /// </summary>
        public override void OnSubIntentStarted(ICalleTiaPage subPage, Intent subIntent)
        {
            base.OnSubIntentStarted(subPage, subIntent);
            if (disposedYet) return;
            try
            {
                (BrarivanArticleListTransaction as BSP4BSTDetails4BSTTransaction).getViewDetailsTransaction().registerBSPDMLListener();
            }
            catch (Exception e)
            {
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }
        }

        /// <summary>
        /// Transfers automatically only when the intended BST has a non-zero lifId and a non-empty
        /// lfknr that both equal those of bspModel.Parent; for example lifId 5 and lfknr "A1" on
        /// both sides transfer without asking. Any other case, including a null Parent or a second
        /// call after intentedBST was cleared, asks the user.
        /// </summary>
        public void onColdStoreRecordsFound(BSPSearchModel bspModel)
        {
            if (!_constructedYet)
            {
                _onColdStoreRecordsFoundBSPSearchModelDuringConstruction = bspModel;
                return;
            }
            _onColdStoreRecordsFoundBSPSearchModelDuringConstruction = null;
            if (disposedYet) return;
            if(intentedBST != null)
            {
                bool didItAutomatically = false;
                if(bspModel.Parent != null)
                { 
                    BigDecimal searchLifId = intentedBST.lifId;
                    string searchLfKnr = intentedBST.lfknr;
                    if (searchLifId != null 
                        && searchLifId.Equals(BigDecimal.ZERO) == false
                        && string.IsNullOrEmpty(searchLfKnr) == false)
                    {
                        if(searchLifId.Equals( bspModel.Parent.lifId) && searchLfKnr.Equals(bspModel.Parent.lfknr))
                        {
                            (BrarivanArticleListTransaction as BSP4BSTDetails4BSTTransaction).doTransferColdStoreRecords(bspModel);
                            didItAutomatically = true;
                        }
                    }
                }
                // Cleared whether or not the match succeeded, so only the first cold-store result
                // can be transferred without asking.
                intentedBST = null;
                if (didItAutomatically) return;
            }
            onColdStoreRecordsFoundAskUsr(bspModel);
        }

        /// <summary>
        /// Asks the user; on OK, the transfer is queued through invokeLater rather than run
        /// directly.
        /// </summary>
        private async void onColdStoreRecordsFoundAskUsr(BSPSearchModel bspModel)
        {
            if (disposedYet) return;
            var opt = await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(DefaultXamarinActivity.getFoodApp().Resources.getString("activity_bsp_coldstore_title")
                                                 , DefaultXamarinActivity.getFoodApp().Resources.getString("activity_bsp_coldstore_transfer_msg")
                                                 , DefaultXamarinActivity.getFoodApp().Resources.getString("ok")
                                                 , DefaultXamarinActivity.getFoodApp().Resources.getString("action_cancel"));

            if (!opt) return;

            DefaultXamarinActivity.getFoodApp().invokeLater(new ColdstoreTransferRunnableGUI(this, bspModel));
        }

        /// <summary>
        /// Deferred transfer queued by onColdStoreRecordsFoundAskUsr; it holds the pane and the
        /// model until run.
        /// </summary>
        private class ColdstoreTransferRunnableGUI : com.biz.brarivan.j2pcl.lang.Runnable
        {

            private BrarivanArticleTypedResultPaneBSP4BST outerInstance;
            private BSPSearchModel bspModel;

            public ColdstoreTransferRunnableGUI(BrarivanArticleTypedResultPaneBSP4BST outerInstance, BSPSearchModel bspModel)
            {
                this.outerInstance = outerInstance;
                this.bspModel = bspModel;
            }

            public void run()
            {
                try
                {

                    // The pane may be disposed between the dialog and this run, so it is checked
                    // again here.
                    if (outerInstance.disposedYet)
                    {
                        return;
                    }

                    (outerInstance.BrarivanArticleListTransaction as BSP4BSTDetails4BSTTransaction).doTransferColdStoreRecords(bspModel);
                }
                catch (System.Exception t)
                {
                    DefaultXamarinActivity.getFoodApp().handleException(t);
                }
            }
        }
    }
}
