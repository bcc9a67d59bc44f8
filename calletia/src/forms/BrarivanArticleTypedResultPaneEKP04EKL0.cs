/*
 * Sets up the EKP04EKL0 version of the typed article result pane. The constructor gives the base
 * pane a search hint and two list actions. CreateResultTransaction builds an
 * EKP0PrseUpdated4EKL0Details4EKL0Transaction for the selected EKL0 search item and subscribes to
 * its details transaction. CreateNavigationFragment hands that same transaction to an
 * EKP02EKL0NavigationPane3, with this pane as listener. OnDisposing removes the subscription that
 * CreateResultTransaction added.
 */
using calletia.shared;
namespace calletia.forms
{
	using System;
	using android.content;
	using com.biz.brarivan.android;
	using com.biz.brarivan.app;
	using com.biz.brarivan.app.common;
	using com.biz.brarivan.cloud.beans;
	using com.biz.brarivan.cloud.lists;
	using com.biz.brarivan.cloud.model;
	using com.biz.brarivan.cloud.transactions;
	using com.biz.brarivan.toolkit;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;

	public class BrarivanArticleTypedResultPaneEKP04EKL0 : BrarivanArticleTypedResultPane<EKL, LIF, EKP>, EKP02EKL0NavigationPane3.ContentViewListener
	{
		public BrarivanArticleTypedResultPaneEKP04EKL0(ContentPage parent, Intent intent)
			: base(
				parent,
				intent,
				((Context) DefaultXamarinActivity.getFoodApp()).Resources.getString("wst7_search_input_hint"),
				false,
				false,
				true,
				true,
				false,
				new String[]
				{
					((Context) DefaultXamarinActivity.getFoodApp()).Resources.getString("action_list_extended_search"),
					((Context) DefaultXamarinActivity.getFoodApp()).Resources.getString("action_list_2_coldstore")
				}, true, true, false)
		{
		}

		public override IContentFragment CreateNavigationFragment()
		{
			// The cast expects BrarivanArticleListTransaction to hold the transaction type built
			// in CreateResultTransaction; any other type throws InvalidCastException here.
			return new EKP02EKL0NavigationPane3(
				(EKP0PrseUpdated4EKL0Details4EKL0Transaction) this.BrarivanArticleListTransaction,
				this);
		}

		protected override NativeListView2 CreateResultListView()
		{
			return new NativeListView2EKP();
		}

		protected override WST4WGRDetailsTransaction<EKL, LIF, EKP> CreateResultTransaction(
			out WST7ViewDetails2Transaction<EKP, EKL> details)
		{
			var result = new EKP0PrseUpdated4EKL0Details4EKL0Transaction((FoodApp) DefaultXamarinActivity.getFoodApp(),
				DefaultXamarinActivity.getFoodApp().PresentationModel.EKL0SearchModel.Selected, null, null, false);

			// details is assigned before the null check because an out parameter must be set on
			// every return path, including the null return.
			details = result.getViewDetailsTransaction();

			// Returns null when either the transaction or its details transaction has no filtered
			// model, and then no PropertyChanged handler is attached.
			if (result.FilteredModel == null
				|| result.getViewDetailsTransaction().FilteredModel == null)
			{
				return null;
			}

			result.getViewDetailsTransaction().PropertyChanged += observedBrarivanArticle_PropertyChanged;
			return result;
		}

		protected override void OnDisposing()
		{
			this.BrarivanArticleListTransaction.getViewDetailsTransaction().PropertyChanged -=
				this.observedBrarivanArticle_PropertyChanged;

			base.OnDisposing();
		}

		public override void doPerformSearch(String searchtext, bool extendedsearch)
		{
			try
			{
				// Searches after disposal are dropped; any exception from the search goes to
				// handleException rather than to the caller.
				if (disposedYet)
				{
					return;
				}
				this.BrarivanArticleListTransaction.doPerformSearch(searchtext, extendedsearch);
			}
			catch (Exception ex)
			{
				DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
		}

		protected override bool autoCloseDetailDrawerOnTablets()
		{
			return true;
		}
	}
}
