/*
 * Shows a list of reports and, when one is picked, opens it as an HTML page in another activity.
 * Picking a row stores it in CurrentReport4HTML and asks the report transaction to search with it.
 * The transaction then calls back through onNotifyReportPeriodEntitiesChanged, which uses the
 * stored row once. It builds the page address from the row's uri template and the query's host and
 * session id, then starts the registered HTML report activity. A parameterless search runs once
 * the view has loaded.
 */
using calletia.shared;
namespace calletia.forms
{
    using com.biz.brarivan.android;
    using com.biz.brarivan.cloud.beans;
    using com.biz.brarivan.cloud.helper;
    using com.biz.brarivan.cloud.receiver;
    using com.biz.brarivan.cloud.transactions;
    using System;
    using android.content;
    using Xamarin.Forms;

    public class BrarivanArticleTypedResultPaneBrarivanReport : BrarivanArticleTypedResultPane<ReportPERIOD, ReportPERIOD, ReportREPORT>, BrarivanReportNavigationPane3.ContentViewListener, BrarivanReportObserver
    {
        public BrarivanArticleTypedResultPaneBrarivanReport(ContentPage parent, Intent intent)
            : base(parent, intent, null, false, false, false, false, false, new string[0], true, false, false)
        {
        }

        public override IContentFragment CreateNavigationFragment()
        {
            // The pane's own transaction is cast to the report type and given to the navigation
            // pane, with this pane as its listener.
            return new BrarivanReportNavigationPane3((WSTDetails4BrarivanReportTransaction)this.BrarivanArticleListTransaction, this);
        }

        protected override NativeListView2 CreateResultListView()
        {
            return new NativeListView4BrarivanReport();
        }

        protected override WST4WGRDetailsTransaction<ReportPERIOD, ReportPERIOD, ReportREPORT> CreateResultTransaction(out WST7ViewDetails2Transaction<ReportREPORT, ReportPERIOD> details)
        {
            // The pane is passed in as the last argument, so the transaction can report back
            // through onNotifyReportPeriodEntitiesChanged.
            WSTDetails4BrarivanReportTransaction transaction = new WSTDetails4BrarivanReportTransaction(
                DefaultXamarinActivity.getFoodApp(),
                null,
                null,
                null,
                this);

            // The out value is set before the model check, so callers receive it even when null is
            // returned.
            details = transaction.getViewDetailsTransaction();

            // If either filtered model is missing, the method returns null and the PropertyChanged
            // handler is never attached.
            if (transaction.FilteredModel == null || transaction.getViewDetailsTransaction().FilteredModel == null)
            {
                return null;
            }

            // OnDisposing removes this handler again, so this subscription and that removal must
            // stay paired.
            transaction.getViewDetailsTransaction().PropertyChanged += this.observedBrarivanArticle_PropertyChanged;

            return transaction;
        }

        protected override void OnDisposing()
        {
            ((WSTDetails4BrarivanReportTransaction)this.BrarivanArticleListTransaction).getViewDetailsTransaction().PropertyChanged -= this.observedBrarivanArticle_PropertyChanged;

            base.OnDisposing();
        }

        protected override void xResultList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                if (this.disposedYet)
                {
                    return;
                }

                // The old selection is cleared first, so a later notification cannot open a row
                // that this selection rejected.
                this.CurrentReport4HTML = null;

                if (((WSTDetails4BrarivanReportTransaction)this.BrarivanArticleListTransaction).CurrentReportQUERY == null)
                {
                    return;
                }

                ReportREPORT selected = (ReportREPORT)e.SelectedItem;

                // Remark and header rows are not reports and cannot be opened.
                if (selected == null || selected.RemarkOrHeader)
                {
                    return;
                }

                // The row is stored before the search starts, so the notification that the search
                // triggers can find it.
                this.CurrentReport4HTML = selected;

                ((WSTDetails4BrarivanReportTransaction)this.BrarivanArticleListTransaction).doPerformSearch(selected);
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        private ReportREPORT CurrentReport4HTML { get; set; }

        /// <summary>
        /// The stored row is taken and cleared in one step, so a repeated notification without a
        /// new selection opens nothing.
        /// </summary>
        public void onNotifyReportPeriodEntitiesChanged(ReportQUERY aquery)
        {
            try
            {
                if (this.disposedYet)
                {
                    return;
                }

                ReportREPORT report = this.CurrentReport4HTML;

                this.CurrentReport4HTML = null;

                if (report == null || report.RemarkOrHeader)
                {
                    return;
                }

                // The target is found by the text name of the SELLYREPORT_HTML type; if none is
                // registered, nothing opens.
                calletia.ios.CalleTiaActivity pingActivity = (calletia.ios.CalleTiaActivity)DefaultXamarinActivity.currentInstance().getActivity(calletia.ios.CalleTiaActivity.AType.SELLYREPORT_HTML.ToString());

                if (pingActivity == null)
                {
                    return;
                }

                Intent intent = pingActivity.NavigateParameter.getIntent(DefaultXamarinActivity.getFoodApp(), pingActivity.ClassType);

                // Fills the template: {0} becomes the session id and {1} the current Unix time in
                // milliseconds. For example, "r/{0}?t={1}" with session "abc" at 12345 ms gives
                // "r/abc?t=12345".
                string path = report.uri.Replace("{0}", aquery.sessionid).Replace("{1}", DateTimeHelperClass.CurrentUnixTimeMillis().ToString());

                // The path is resolved relative to the host, so a path that starts with "/"
                // replaces the host's own path.
                Uri imgUri = new Uri(new Uri(aquery.host), path);

                intent.putExtra("page.navigate.activity.sellyorder.home.title", report.name);
                intent.putExtra("page.navigate.activity.sellyorder.home.uri", imgUri.AbsoluteUri);
                // The page goes one level deeper than this pane. With no level in this pane's
                // intent, the default 1 gives 2.
                intent.putExtra("page.navigate.level", this._intent.getIntExtra("page.navigate.level", 1) + 1);

                pingActivity.executeStartTask(DefaultXamarinActivity.getFoodApp(), DefaultXamarinActivity.currentInstance().getPrepareServerTransaction(), false, null, intent);
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        /// <summary>
        /// The search text and extended flag are ignored; the transaction always runs its
        /// parameterless search.
        /// </summary>
        public override void doPerformSearch(string searchtext, bool extendedsearch)
        {
            try
            {
                if (this.disposedYet)
                {
                    return;
                }

                ((WSTDetails4BrarivanReportTransaction)this.BrarivanArticleListTransaction).doPerformSearch();
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
        }

        protected override void OnViewDidLoad()
        {
            base.OnViewDidLoad();

            // Fills the list once, after the view has loaded.
            this.doPerformSearch(null, false);
        }
    }
}
