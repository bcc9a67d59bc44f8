/*
 * Wires an extended article search into the shared typed result pane, using a
 * WSTDetails4ExtendedSearchTransaction as its list transaction. CreateResultTransaction clears the
 * four extended-search models, builds that transaction from the intent's LIF bean and the selected
 * WGR, and subscribes to its view-details transaction. OnDisposing removes that subscription. Once
 * the view has loaded, intent extras decide whether a search starts at once, from a stored search
 * alternative or from plain text. Typed searches and barcode scans reach the same transaction only
 * when they are extended searches and the pane is not disposed.
 */
using System;
using System.Collections.Generic;
using android.content;
using com.biz.brarivan.android;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.app;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.lists;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.transactions;
using com.biz.brarivan.j2pcl.lang;
using calletia.shared;
using Xamarin.Forms;
using Math = System.Math;
using Object = System.Object;
using Single = System.Single;
using String = System.String;
using Boolean = System.Boolean;
using Exception = System.Exception;

namespace calletia.forms
{
    public class
        BrarivanArticleTypedResultPaneWST4Search :
            BrarivanArticleTypedResultPane<WGR, LST, WST>,
            WST4ExtendedSearchNavigationPane3.ContentViewListener,
            IScanHandler
    {
        /// <summary>
        /// Passes the localized search hint and a fixed set of flags to the base; the intent is
        /// read later through _intent in CreateResultTransaction and OnViewDidLoad0.
        /// </summary>
        public BrarivanArticleTypedResultPaneWST4Search(
            ContentPage parent,
            Intent intent)
            :
                base(parent,
                    intent,
                    DefaultXamarinActivity.getFoodApp().Resources.getString("wst7_search_input_hint"),
                    true, true, true, true, false, new String[0], true, true, false)
        {
        }

        public override IContentFragment CreateNavigationFragment()
        {
            // The cast relies on BrarivanArticleListTransaction being the
            // WSTDetails4ExtendedSearchTransaction returned by CreateResultTransaction, and this
            // pane is handed over as the content-view listener.
            return new WST4ExtendedSearchNavigationPane3((WSTDetails4ExtendedSearchTransaction) BrarivanArticleListTransaction, this);
        }

        protected override NativeListView2 CreateResultListView()
        {
            return new NativeListView2WST();
        }

        protected override WST4WGRDetailsTransaction<WGR, LST, WST>
            CreateResultTransaction(out WST7ViewDetails2Transaction<WST, WGR> details)
        {
            var _foodApp = DefaultXamarinActivity.getFoodApp();

            var _lif = (LIF) _intent.getParcelableExtra("page.navigate.activity.bean");

            // The extended-search models held by the presentation model are reset before the new
            // transaction is constructed.
            _foodApp.PresentationModel.LIF4ExtendedSearchModel.clear();
            _foodApp.PresentationModel.LRZ4ExtendedSearchModel.clear();
            _foodApp.PresentationModel.WGR4ExtendedSearchModel.clear();

            _foodApp.PresentationModel.WST4ExtendedSearchModel.clear();

            var subActivityOf = _intent.getStringExtra("page.navigate.sub.activity.of");

            var trans = new WSTDetails4ExtendedSearchTransaction(DefaultXamarinActivity.getFoodApp(),
                DefaultXamarinActivity.getFoodApp().PresentationModel.WGR4ExtendedSearchModel.Selected, null, null, _lif,
                subActivityOf);

            // details is assigned before the null check, so the out parameter is set even on the
            // path that returns null.
            details = trans.getViewDetailsTransaction();

            // When either filtered model is missing, null is returned and no handler is attached,
            // so OnDisposing has nothing of this pane's to detach in that case.
            if ((trans.FilteredModel == null) ||
                (trans.getViewDetailsTransaction().FilteredModel == null))
            {
                return null;
            }

            // This subscription is removed again in OnDisposing.
            trans.getViewDetailsTransaction().PropertyChanged += observedBrarivanArticle_PropertyChanged;

            return trans;
        }

        /// <summary>
        /// Detaches the PropertyChanged handler added in CreateResultTransaction and clears
        /// CurrentWST7FISearch before the base disposal runs.
        /// </summary>
        protected override void OnDisposing()
        {
            ((WSTDetails4ExtendedSearchTransaction) BrarivanArticleListTransaction).getViewDetailsTransaction().PropertyChanged -= observedBrarivanArticle_PropertyChanged;

            DefaultXamarinActivity.getFoodApp().PresentationModel.CurrentWST7FISearch = null;

            base.OnDisposing();
        }

        /// <summary>
        /// A scanned barcode is searched as extended search text; any exception goes to the app's
        /// handleException instead of back to the scanner caller.
        /// </summary>
        public void OnScanResult(String barcode)
        {
            try
            {
                if (disposedYet)
                {
                    return;
                }

                doPerformSearch(barcode, true);
            }
            catch (Exception e)
            {
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }
        }

        public override void doPerformSearch(String searchtext, Boolean extendedsearch)
        {
            try
            {
                if (disposedYet)
                {
                    return;
                }

                // Non-extended searches stop here, so only extended searches ever reach the
                // transaction.
                if (!extendedsearch)
                {
                    return;
                }

                // The progress indicator is switched on before the transaction search starts.
                toggleProgress4ExtendedSearch(true, false, false);

                ((WSTDetails4ExtendedSearchTransaction) ( BrarivanArticleListTransaction )).doPerformSearch(searchtext,
                    extendedsearch, 18, null);
            }
            catch (Exception e)
            {
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }
        }

        protected override bool autoCloseDetailDrawerOnTablets()
        {
            return true;
        }

        public override bool OnListActionCommand(String action)
        {
            if (base.OnListActionCommand(action))
            {
                return true;
            }

            return false;
        }

        protected override void OnViewDidLoad()
        {
            base.OnViewDidLoad();
            // OnViewDidLoad0 is queued through BrarivanGUIRunnable after the base load, and its
            // exceptions are routed to handleException.
            BrarivanGUIRunnable.Execute(DefaultXamarinActivity.getFoodApp(), gobj =>
            {
                try
                {
                    OnViewDidLoad0();
                }
                catch (Exception e)
                {
                    DefaultXamarinActivity.getFoodApp().handleException(e);
                }
            }, null);
        }

        private void OnViewDidLoad0()
        {
            var FoodApp = DefaultXamarinActivity.getFoodApp();
            
            var searchalternative
                = (WST7FISearch) _intent.getParcelableExtra("page.navigate.search.alternative");

            var searchextended = _intent.getStringExtra("page.navigate.search.extended");

            var ellunrestricted = _intent.getBooleanExtra("page.navigate.search.ell.unrestricted", false);

            // The ELL restriction is lifted before any search below is started, so that search
            // already runs unrestricted.
            if (ellunrestricted)
            {
                var trans = (WSTDetails4ExtendedSearchTransaction) BrarivanArticleListTransaction;
                trans.disableELLRestriction();
            }

            // A search alternative takes precedence: its own search text and the alternative
            // object go to the transaction, and the method returns. An intent carrying both extras
            // therefore runs only the alternative.
            if (searchalternative != null)
            {
                toggleProgress4ExtendedSearch(true, false, false);

                var trans = (WSTDetails4ExtendedSearchTransaction) BrarivanArticleListTransaction;
                trans.doPerformSearch(searchalternative.search, true,
                                            18, searchalternative);
                return;
            }

            // The text is first shown in the search field, then searched through doPerformSearch,
            // so the disposed and extended checks apply.
            if (searchextended != null)
            {
                setSearchText(searchextended);

                doPerformSearch(searchextended, true);
            }
        }

        /// <summary>
        /// Handles each non-null BrarivanArticle with a WST0 separately, as a one-element array.
        /// Its LIF is resolved from wst.lifId against the ELL search list, and an LKD is taken from
        /// that LIF. Other items are skipped, and an exception ends the loop for the remaining
        /// items.
        /// </summary>
        public override void OnAdd2Coldstore(IList<object> beans)
        {
            if (disposedYet)
            {
                return;
            }

            if (beans == null)
            {
                return;
            }

            try
            {
                var FoodApp = DefaultXamarinActivity.getFoodApp();

                foreach (var bkk in beans)
                {
                    if ((bkk != null) && (bkk is BrarivanArticle))
                    {
                        var wst = ((BrarivanArticle) bkk).WST0;

                        if (wst != null)
                        {
                            var currentlif
                                = LIF.instance(wst.lifId, FoodApp.PresentationModel.ELLSearchModel.List);

                            var lkd = currentlif.getAnyLKD4DML();

                            var _park = new Object[] {bkk};

                            OnAdd2Coldstore(_park, currentlif, lkd);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }
        }
    }
}
