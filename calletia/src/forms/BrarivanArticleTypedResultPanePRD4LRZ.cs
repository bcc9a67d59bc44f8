/*
 * A result pane that lists ABO entries for LRZ, with barcode readout on and no extra list menu
 * actions. The result transaction is built from the selection in LRZ4ERZSearchModel. Every search
 * goes through doPerformSearch, which forwards only extended searches and passes that selection
 * again, read fresh on each call. Three paths trigger an extended search: scanned barcodes, the
 * initial load when the PRD4LRZ search model is empty, and a WST7FISearch action. The WST7FISearch
 * action first stores a new current search object and then hands the text to the base
 * implementation.
 */
using System; 
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.transactions;
using calletia.shared;
using android.app;
using android.content;
using com.biz.brarivan.android;
using com.biz.brarivan;
using com.biz.brarivan.cloud.lists;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.j2pcl.lang;
using com.biz.brarivan.j2pcl.io;
using com.biz.brarivan.j2pcl.math;
using android.view;
using com.biz.brarivan.j2pcl.util;

using Xamarin.Forms;

namespace calletia.forms
{
    public class BrarivanArticleTypedResultPanePRD4LRZ : 
		BrarivanArticleTypedResultPane<LRZ
                                                            , ERZ
                                                            , ABO
                                                                    >, PRD4LRZNavigationPane3.ContentViewListener, IScanHandler
    {
        /// <summary>
        /// The empty action array gives this pane no additional list menu entries.
        /// </summary>
        public BrarivanArticleTypedResultPanePRD4LRZ(ContentPage parent, Intent intent)
            : base(parent, intent, DefaultXamarinActivity.getFoodApp().Resources.getString("wst7_search_input_hint"),
                   /*local=*/false,
                   /*barcodereadout=*/true,
				   /*scanboxhint=*/true,
                   /*navigation=*/true,
                   /*disablesearch=*/false,
                   new string[] { },
				   /*meniceactionsyet=*/true,
				   /*incremental=*/true,
                   /*useHTTP=*/false)
        {
        }

        public override IContentFragment CreateNavigationFragment()
        {
            return new PRD4LRZNavigationPane3(
                (PRD4LRZDetails4LRZTransaction)BrarivanArticleListTransaction,
                this
                );
        }

        protected override NativeListView2 CreateResultListView()
        {
            return new NativeListView2ABO();
        }

        /// <summary>
        /// Same pattern as the LGP pane: details are always assigned, and null is returned without
        /// attaching a handler when a filtered model is missing.
        /// </summary>
        protected override WST4WGRDetailsTransaction<
                LRZ,  ERZ, 
                ABO
            > CreateResultTransaction(
                        out WST7ViewDetails2Transaction<ABO, LRZ>
                        details
                )
        {
            var trans = new PRD4LRZDetails4LRZTransaction(
                  DefaultXamarinActivity.getFoodApp(),
                  DefaultXamarinActivity.getFoodApp().PresentationModel.LRZ4ERZSearchModel.Selected,
                  null,
                  null);
            details = trans.getViewDetailsTransaction();
            if ((trans.FilteredModel == null)||(trans.getViewDetailsTransaction().FilteredModel == null))
            {
                return null;
            }
            trans.getViewDetailsTransaction().PropertyChanged +=
                observedBrarivanArticle_PropertyChanged;
            return trans;
        }

        /// <summary>
        /// Removes the handler added in CreateResultTransaction before base disposal.
        /// </summary>
        protected override void OnDisposing()
        {
            ((PRD4LRZDetails4LRZTransaction)this.BrarivanArticleListTransaction).getViewDetailsTransaction().PropertyChanged -=
                observedBrarivanArticle_PropertyChanged;
            base.OnDisposing();
        }

        public override void doPerformSearch(string searchtext, bool extendedsearch)
        {
            try
            {
                if (this.disposedYet)
                {
                    return;
                }
                // A non-extended call returns silently. The selected LRZ4ERZ is read when the
                // search runs, so a selection changed after the transaction was built is picked
                // up.
                if (extendedsearch)
                {
                    ((PRD4LRZDetails4LRZTransaction)this.BrarivanArticleListTransaction).doPerformSearch(
						searchtext, extendedsearch, 
						/*readyonly=*/false, DefaultXamarinActivity.getFoodApp().PresentationModel.LRZ4ERZSearchModel.Selected);
                }
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        protected override void OnViewDidLoad()
        {
            // There is no disposal check here. The queued call relies on the one inside
            // doPerformSearch.
            base.OnViewDidLoad();
            // like a click on search button but we have to do a
            // delayed lazy call here...
            if (DefaultXamarinActivity.getFoodApp().PresentationModel.PRD4LRZSearchModel.Empty)
            {
                BrarivanGUIRunnable.Execute(
                    DefaultXamarinActivity.getFoodApp(),
                    gobj =>
                    {
                        // Null text with extended set to true always passes the extended check and
                        // is forwarded to the transaction.
                        this.doPerformSearch(null, true);
                    }, (IGUIRunnableParameters)null);
            }
        }

        protected override bool autoCloseDetailDrawerOnTablets()
        {
            return true;
        }

        /// <summary>
        /// A null fisearch returns before any state changes.
        /// </summary>
        protected override void action_wst_search(
            WST7FISearch fisearch, string token, bool ellunrestricted)
        {
            if (this.disposedYet)
            {
                return;
            }
            try
            {
                if(fisearch == null)
                {
                    return;
                }
                // Replaces the app's current WST7FISearch with a new one. It carries a fresh
                // unique id as a BigDecimal, the incoming search text and the value 100, with null
                // in every other argument.
                DefaultXamarinActivity.getFoodApp().PresentationModel.CurrentWST7FISearch = 
                    new WST7FISearch(BigDecimal.valueOf(FoodAppUtils.nextUniqueID()), null, null, null, null, null, null, null, fisearch.search, 100
                    );
                // The base call gets a null fisearch, the original search text and unrestricted
                // set to true. The incoming token and ellunrestricted flag are not passed on.
                base.action_wst_search(null, fisearch.search, true);
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        /// <summary>
        /// The barcode becomes the search text of an extended search, so every scan on a live pane
        /// reaches the transaction.
        /// </summary>
        public void OnScanResult(string barcode)
        {
            try
            {
                if (this.disposedYet)
                {
                    return;
                }
                // like a click on search button
                doPerformSearch(barcode, true);
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }
    }
}
