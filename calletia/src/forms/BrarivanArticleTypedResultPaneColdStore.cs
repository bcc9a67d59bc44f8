/*
 * Presents a cold-store list of BSP items for the currently selected BST. It builds a
 * BSP4BSTDetails4ColdStoreTransaction and sends scanned barcodes and extended search text into
 * that transaction's search. When an item is quick-ordered, it shows a status message, scrolls the
 * native list to the item and toggles a success sound. The remove and transfer list actions each
 * ask for confirmation first, then queue a Runnable through invokeLater that clears the records or
 * starts the server setup task. OnDisposing detaches the property-changed handler that
 * CreateResultTransaction attached.
 */
using System;
using Xamarin.Forms;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.db;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.lists;
using com.biz.brarivan.cloud.transactions;
using com.biz.brarivan.android;
using com.biz.brarivan.app.common;
using com.biz.brarivan.j2pcl.lang;
using com.biz.brarivan.j2pcl.util;
using com.biz.brarivan.cloud.receiver;
using calletia.shared;

namespace calletia.forms
{
    public class BrarivanArticleTypedResultPaneColdStore : BrarivanArticleTypedResultPane<BST, LIF, BSP>, ColdStoreNavigationPane3.ContentViewListener, IContinousScanHandler, IScanHandler, QuickOrderObserver
    {
        /// <summary>
        /// Set by CreateResultListView and cleared in OnDisposing, so onNotifyQuickOrder must check
        /// it for null before using it.
        /// </summary>
        private NativeListView2BSP nativeListView2BSP = null;

        /// <summary>
        /// The two action labels passed here are the same localized strings that
        /// OnListActionCommand later compares against, so renaming a resource changes both the list
        /// menu and the dispatch.
        /// </summary>
        public BrarivanArticleTypedResultPaneColdStore(ContentPage parent, android.content.Intent intent) : base(parent, intent, DefaultXamarinActivity.getFoodApp().Resources.getString("bsp_result_list_quick_order_hint"), false, true, false, false, false, new string[] { DefaultXamarinActivity.getFoodApp().Resources.getString("action_coldstore_transfer"), DefaultXamarinActivity.getFoodApp().Resources.getString("action_coldstore_remove") }, true, true, false)
        { }

        public override IContentFragment CreateNavigationFragment()
        { return new ColdStoreNavigationPane3((BSP4BSTDetails4ColdStoreTransaction)BrarivanArticleListTransaction, this); }

        /// <summary>
        /// Keeps the created view in the field so quick-order notifications can scroll it and
        /// trigger its sound.
        /// </summary>
        protected override NativeListView2 CreateResultListView()
        { return nativeListView2BSP = new NativeListView2BSP(); }

        /// <summary>
        /// The out parameter is assigned before the null check, so the caller receives the details
        /// transaction even when this returns null because either filtered model is missing.
        /// </summary>
        protected override WST4WGRDetailsTransaction<BST, LIF, BSP> CreateResultTransaction(out WST7ViewDetails2Transaction<BSP, BST> details)
        {
            BSP4BSTDetails4ColdStoreTransaction tx = new BSP4BSTDetails4ColdStoreTransaction(DefaultXamarinActivity.getFoodApp(), DefaultXamarinActivity.getFoodApp().PresentationModel.BSTSearchModel.Selected, null, null, this);
            details = tx.getViewDetailsTransaction();
            if (tx.FilteredModel == null || tx.getViewDetailsTransaction().FilteredModel == null)
            { return null; }
            // Only attached when the transaction is returned. OnDisposing removes the same handler
            // through BrarivanArticleListTransaction.
            tx.getViewDetailsTransaction().PropertyChanged += observedBrarivanArticle_PropertyChanged;
            return tx;

        }

        /// <summary>
        /// Casts BrarivanArticleListTransaction to the cold-store transaction type, which assumes
        /// it holds the object created in CreateResultTransaction.
        /// </summary>
        protected override void OnDisposing()
        {
            ((BSP4BSTDetails4ColdStoreTransaction)BrarivanArticleListTransaction).getViewDetailsTransaction().PropertyChanged -= observedBrarivanArticle_PropertyChanged;
            nativeListView2BSP = null;
            base.OnDisposing();
        }

        #region ColdStoreNavigationPane3.ContentViewListener

        /// <summary>
        /// The selected group item is only checked for null. Whatever was selected, the base pane
        /// always receives FoodAppConstant.dummyBST.
        /// </summary>
        public void notifySelectableSelected(BSPTContract.BSTTGroupSelectable item)
        {
            try
            {
                if (item == null)
                { return; }
                base.notifySelectableSelected(FoodAppConstant.dummyBST);
            }
            catch (Exception exception) { DefaultXamarinActivity.getFoodApp().handleException(exception); }
        }

        #endregion // ColdStoreNavigationPane3.ContentViewListener

        #region IContinousScanHandler

        /// <summary>
        /// Each scanned barcode goes straight into the transaction's search, using the same numeric
        /// argument as doPerformSearch.
        /// </summary>
        public void OnScanResult(string barcode)
        {
            try
            {
                if (disposedYet)
                { return; }
                ((BSP4BSTDetails4ColdStoreTransaction)BrarivanArticleListTransaction).doPerformSearch(barcode, 19);
            }
            catch (Exception exception) { DefaultXamarinActivity.getFoodApp().handleException(exception); }
        }

        #endregion // IContinousScanHandler

        #region BrarivanArticleTypedResultPane

        public override void doPerformSearch(string searchtext, bool extendedsearch)
        {
            try
            {
                if (disposedYet)
                { return; }
                // Only extended searches reach the transaction. A plain search returns without
                // doing anything.
                if (!extendedsearch) // ignore structured searches!
                { return; }
                ((BSP4BSTDetails4ColdStoreTransaction)BrarivanArticleListTransaction).doPerformSearch(searchtext, 19);
            }
            catch (Exception exception) { DefaultXamarinActivity.getFoodApp().handleException(exception); }
        }

        #endregion // BrarivanArticleTypedResultPane

        #region QuickOrderObserver

        /// <summary>
        /// Returns without feedback when the item or its name is missing, so no message, scroll or
        /// sound happens for a nameless bean.
        /// </summary>
        public void onNotifyQuickOrder(BSP absp, string originalSearch)
        {
            if (absp == null)
            { return; }
            if (android.text.TextUtils.isEmpty(absp.Name))
            { return; }
            string name = DefaultXamarinActivity.getFoodApp().Resources.getString("coldstore_item_has_been_added_2_coldstore");
            // The resource text carries a {0} placeholder that receives the item name, for example
            // "{0} added" becomes "Milk added".
            name = name.Replace("{0}", absp.Name);
            ((BSP4BSTDetails4ColdStoreTransaction)BrarivanArticleListTransaction).getViewDetailsTransaction().ObservedTransactionStatus = new TransactionInfoMessage(name);
            if (nativeListView2BSP != null)
            {
                // Assigning null first and then the item guarantees the property changes even when
                // the same bean was the previous scroll target.
                nativeListView2BSP.Scroll2Bean = null;
                nativeListView2BSP.Scroll2Bean = absp;
                // The sound flag goes false then true for the same reason, so repeated successes
                // each produce a change.
                nativeListView2BSP.SystemSoundSuccess = false;
                nativeListView2BSP.SystemSoundSuccess = true;
            }
            // With an external scanner the search field is cleared and refocused, ready for the
            // next scan. The no-results path below does the same.
            if(DefaultXamarinActivity.getFoodApp().PresentationModel.ColdStoreExternalScannerEnabled)
            { clearSearchAndReFocus(); }
        }

        public void onNotifyQuickOrderNoResults(ITransactionStatus status)
        {
            if (DefaultXamarinActivity.getFoodApp().PresentationModel.ColdStoreExternalScannerEnabled)
            { clearSearchAndReFocus(); }
        }

        /// <summary>
        /// Removal notifications need no reaction in this pane.
        /// </summary>
        public void onNotifyBSPTRemovedOrder(BSP absp)
        { /* nothing here */}

        #endregion // QuickOrderObserver

        #region BrarivanArticle4BSTListPane

        /// <summary>
        /// The base class gets the first chance at the action. The cold-store labels are only
        /// checked when it returns false, and an unmatched action returns false.
        /// </summary>
        public override bool OnListActionCommand(string action)
        {
            if (base.OnListActionCommand(action))
            { return true; }
            if (DefaultXamarinActivity.getFoodApp().Resources.getString("action_coldstore_remove").Equals(action))
            {
                action_coldstore_remove();
                return true;
            }
            if (DefaultXamarinActivity.getFoodApp().Resources.getString("action_coldstore_transfer").Equals(action))
            {
                action_coldstore_transfer();
                return true;
            }
            return false;
        }

        /// <summary>
        /// async void, so the dialog does not block the caller. The result of OnListActionCommand
        /// is already true before the user answers.
        /// </summary>
        private async void action_coldstore_remove()
        {
            if (disposedYet)
            { return; }
            // DisplayAlert returns true only when the accept button, the remove label, is pressed.
            bool remove = await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(DefaultXamarinActivity.getFoodApp().Resources.getString("action_coldstore_remove"), DefaultXamarinActivity.getFoodApp().Resources.getString("action_coldstore_remove_warning"), DefaultXamarinActivity.getFoodApp().Resources.getString("action_bsp_remove_from_coldstore"), DefaultXamarinActivity.getFoodApp().Resources.getString("action_cancel"));
            if (!remove)
            { return; }
            // The clearing is queued through invokeLater rather than run inside this async
            // continuation.
            DefaultXamarinActivity.getFoodApp().invokeLater(new ColdstoreRemoveRunnableGUI(this));
        }

        /// <summary>
        /// Holds the pane only so it can reach its transaction when run executes later.
        /// </summary>
        private class ColdstoreRemoveRunnableGUI : global::com.biz.brarivan.j2pcl.lang.Runnable
        {
            private readonly BrarivanArticleTypedResultPaneColdStore outerInstance;
            public ColdstoreRemoveRunnableGUI(BrarivanArticleTypedResultPaneColdStore outerInstance)
            { this.outerInstance = outerInstance; }
            public void run()
            {
                try
                {
                    ((BSP4BSTDetails4ColdStoreTransaction)outerInstance.BrarivanArticleListTransaction).doColdstoreClearRecords();
                }
                catch (global::System.Exception c) { DefaultXamarinActivity.getFoodApp().handleException(c); }
            }
        }
        /// <summary>
        /// Same confirm-then-queue pattern as removal, with the title, message and OK resources of
        /// the transfer dialog.
        /// </summary>
        private async void action_coldstore_transfer()
        {
            if (disposedYet)
            { return; }
            bool transfer = await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(DefaultXamarinActivity.getFoodApp().Resources.getString("activity_bsp_coldstore_title"), DefaultXamarinActivity.getFoodApp().Resources.getString("activity_bsp_coldstore_transfer_msg2"), DefaultXamarinActivity.getFoodApp().Resources.getString("ok"), DefaultXamarinActivity.getFoodApp().Resources.getString("action_cancel"));
            if (!transfer)
            { return; }
            DefaultXamarinActivity.getFoodApp().invokeLater(new ColdstoreTransferRunnableGUI(this));
        }
        private class ColdstoreTransferRunnableGUI : global::com.biz.brarivan.j2pcl.lang.Runnable
        {
            private readonly BrarivanArticleTypedResultPaneColdStore outerInstance;
            public ColdstoreTransferRunnableGUI(BrarivanArticleTypedResultPaneColdStore outerInstance)
            { this.outerInstance = outerInstance; }
            public void run()
            {
                try
                {
                    // The pane may have been disposed between queuing and running, so the check is
                    // repeated here.
                    if (outerInstance.disposedYet)
                    { return; }
                    // Clears the server-selection flag before the setup task runs.
                    DefaultXamarinActivity.getFoodApp().PresentationModel.BSTSelectedOnServerYet = false;
                    // Looks up the activity by its BSP4BST type name. If none is found, the
                    // transfer is silently skipped.
                    global::com.biz.brarivan.android.ICalleTiaActivity currentActivity = DefaultXamarinActivity.currentInstance().getActivity(global::calletia.ios.CalleTiaActivity.AType.BSP4BST.ToString()); // force the correct activity
                    if (currentActivity == null)
                    { return; }
                    BST bst = ((BSP4BSTDetails4ColdStoreTransaction)outerInstance.BrarivanArticleListTransaction).ObservedBSTSelected;
                    // The 4000 ms delay of the progress-off is requested only when credentials
                    // exist or auto-login is possible.
                    if (DefaultXamarinActivity.getFoodApp().UserCredentials != null || DefaultXamarinActivity.getFoodApp().canAutoLogin())
                    { DefaultXamarinActivity.currentInstance().delayNextDataProgressOff(4000L); }
                    // The BST observed by the transaction is handed to the standard start task,
                    // together with the prepare-server transaction.
                    currentActivity.executeStartTask(DefaultXamarinActivity.getFoodApp(), DefaultXamarinActivity.currentInstance().getPrepareServerTransaction(), true, bst, null); // transfer coldstore content to server via standard setup procedure
                }
                catch (global::System.Exception c) { DefaultXamarinActivity.getFoodApp().handleException(c); }
            }
        }

        /// <summary>
        /// The base runs before the disposed check, so base appearance handling happens even for a
        /// disposed pane. Only the scanner refocus is skipped.
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();
            if (disposedYet)
            { return; }
            if (DefaultXamarinActivity.getFoodApp().PresentationModel.ColdStoreExternalScannerEnabled)
            { clearSearchAndReFocus(); }
        }
        #endregion // BrarivanArticle4BSTListPane

    }

}
