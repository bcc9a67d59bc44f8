/*
 * Runs the ABO article search result pane: it uses a NativeListView2ABO for the list and a
 * PRD4ABONavigationPane3 as the navigation fragment. CreateResultTransaction builds a
 * PRD4ABODetails4ABOTransaction from the item currently selected in the app's ABO search model. It
 * also subscribes to PropertyChanged on that transaction's details, and OnDisposing removes the
 * handler before base disposal. Searches go to the cast list transaction, with exceptions passed
 * to the app's handler.
 */
using System;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.connections;
using com.biz.brarivan.cloud.lists;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.transactions;
using com.biz.brarivan.android;
using com.biz.brarivan.app;

using Xamarin.Forms;
using calletia.shared;



namespace calletia.forms {
	public class BrarivanArticleTypedResultPanePRD4ABO : BrarivanArticleTypedResultPane<com.biz.brarivan.cloud.beans.ABO,ABO,ABO>,
		PRD4ABONavigationPane3.ContentViewListener {
		public BrarivanArticleTypedResultPanePRD4ABO(ContentPage parent, android.content.Intent intent) : base (parent, intent, DefaultXamarinActivity.getFoodApp().Resources.getString ("wst7_search_input_hint"),
			false, false, true, true, true, new string[0], false, true, false) {
		}

		public override IContentFragment CreateNavigationFragment()
		{
			// The cast throws if BrarivanArticleListTransaction is of another type; the pane
			// passes itself as the navigation pane's listener.
			return new PRD4ABONavigationPane3 (
				(PRD4ABODetails4ABOTransaction)BrarivanArticleListTransaction,
				this
			);
		}
		protected override NativeListView2 CreateResultListView() {
			return new NativeListView2ABO ();
		}
		protected override WST4WGRDetailsTransaction<ABO,ABO,ABO> CreateResultTransaction(out WST7ViewDetails2Transaction<ABO,ABO> details) {
			var controlFlow = new PRD4ABODetails4ABOTransaction(DefaultXamarinActivity.getFoodApp(), ((AbstractDefaultSearchModel<ABO, ABO>)DefaultXamarinActivity.getFoodApp().PresentationModel.ABOSearchModel).Selected);

			// The out value is assigned before the null check, so the caller receives the details
			// even when null is returned.
			details = controlFlow.getViewDetailsTransaction ();

			// When either filtered model is missing, no transaction is used and no handler is
			// subscribed.
			if (controlFlow.FilteredModel == null || controlFlow.getViewDetailsTransaction ().FilteredModel == null)
				return null;

			// This subscription must be matched by the removal in OnDisposing.
			controlFlow.getViewDetailsTransaction ().PropertyChanged += observedBrarivanArticle_PropertyChanged;

			return controlFlow;
		}
		protected override void OnDisposing() {

			// The cast assumes BrarivanArticleListTransaction is the PRD4ABODetails4ABOTransaction
			// built in CreateResultTransaction, so the handler is removed from the same details
			// object it was added to.
			var detailsViewModel = ((PRD4ABODetails4ABOTransaction)this
				.BrarivanArticleListTransaction)
				.getViewDetailsTransaction ();

			detailsViewModel.PropertyChanged -= observedBrarivanArticle_PropertyChanged;

			base.OnDisposing ();
		}

		public override void doPerformSearch(string searchtext, bool extendedsearch) {

			try {
				// After disposal, searches are ignored.
				if (disposedYet)
					return;	

				((PRD4ABODetails4ABOTransaction)this
					.BrarivanArticleListTransaction)
					.doPerformSearch(searchtext, true, extendedsearch);
			} catch (Exception e) {
				// Exceptions are reported, not rethrown.
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}
	}
}
