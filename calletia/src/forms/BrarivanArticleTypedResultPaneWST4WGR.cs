/*
 * Connects a WST4WGRDetails4WGRTransaction, created from the selected WGR, to a WST result list
 * and its navigation pane. Only extended searches reach the transaction. The details
 * PropertyChanged handler is attached when the transaction is built and detached on disposal. When
 * a WST4SearchPage is opened as a sub page, the transaction is marked to synchronise on its next
 * request.
 */
using System;

using android.content;

using Xamarin.Forms;
using com.biz.brarivan.j2pcl.math;

using com.biz.brarivan.cloud.transactions;
using com.biz.brarivan.cloud.lists;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.android;
using calletia.shared;

namespace calletia.forms
{

	public class BrarivanArticleTypedResultPaneWST4WGR : BrarivanArticleTypedResultPane<WGR, LST, WST>, WST4WGRNavigationPane3.ContentViewListener
	{

		public BrarivanArticleTypedResultPaneWST4WGR(ContentPage parent, Intent intent) : base(parent, intent, DefaultXamarinActivity.getFoodApp().Resources.getString("wst7_search_input_hint"), true, false, true, true, false, new string[]{DefaultXamarinActivity.getFoodApp().Resources.getString("action_list_extended_search"), DefaultXamarinActivity.getFoodApp().Resources.getString("action_list_2_coldstore")}, true, true, false)
		{
            
		}

		public override IContentFragment CreateNavigationFragment()
		{
			return new WST4WGRNavigationPane3(BrarivanArticleListTransaction as WST4WGRDetails4WGRTransaction, this);
		}

		protected override NativeListView2 CreateResultListView()
		{
			return new NativeListView2WST();
		}

		/// <summary>
		/// Returns null without resetting the range or attaching a handler when either filtered
		/// model is missing.
		/// </summary>
		protected override WST4WGRDetailsTransaction<WGR, LST, WST> CreateResultTransaction(out WST7ViewDetails2Transaction<WST, WGR> details)
		{
			WST4WGRDetails4WGRTransaction transaction = new WST4WGRDetails4WGRTransaction(DefaultXamarinActivity.getFoodApp(), DefaultXamarinActivity.getFoodApp().PresentationModel.WGRSearchModel.Selected, null, null);
			details = transaction.getViewDetailsTransaction();

            if (transaction.FilteredModel == null || details.FilteredModel == null)
			{
				return null;
			}

			// Runs before the handler is attached and before the transaction is returned to the
			// base.
			transaction.resetRequestRangeIfNeeded();
            details.PropertyChanged += observedBrarivanArticle_PropertyChanged;

			return transaction;
		}

		protected override void OnDisposing()
		{
			(BrarivanArticleListTransaction as WST4WGRDetails4WGRTransaction).getViewDetailsTransaction().PropertyChanged -= observedBrarivanArticle_PropertyChanged;
			base.OnDisposing();
		}

		public override void doPerformSearch(string searchtext, bool extendedsearch)
		{
			try
			{
				if(disposedYet)
				{
					return;
				}

				// Plain searches are ignored; only extended searches are forwarded.
				if (!extendedsearch)
                {
					return;
                }

				(BrarivanArticleListTransaction as WST4WGRDetails4WGRTransaction).doPerformSearch(searchtext, extendedsearch);
			}catch(System.Exception e)
			{
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}

        protected override bool autoCloseDetailDrawerOnTablets()
        {
            return true;
        }

        /// <summary>
        /// Adds no actions of its own, so the constructor's cold-store action is handled only if
        /// the base handles it.
        /// </summary>
        public override bool OnListActionCommand(string action)
        {
            if (base.OnListActionCommand(action)) return true;
            return false;
        }

        public override void OnSubIntentStarted(ICalleTiaPage subPage, Intent subIntent)
        {
            base.OnSubIntentStarted(subPage, subIntent);
            if (disposedYet) return;
            // Only a WST4SearchPage sub page sets the flag; the transaction reads it on its next
            // request.
            if(subPage != null && subPage is WST4SearchPage)
            {
                (BrarivanArticleListTransaction as WST4WGRDetails4WGRTransaction).SynchronizeOnNextRequest = true;
            }

        }
    }
}
