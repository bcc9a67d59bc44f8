/*
 * Shows a navigation view whose XAML binds to the PRD4ABODetails4ABOTransaction it receives.
 * Dispose runs OnDisposing only once, which clears the view's content, and any exception it throws
 * goes to the app's handler.
 */
using System;

using Xamarin.Forms;

using com.biz.brarivan.android;
using com.biz.brarivan.cloud.transactions;
using calletia.shared;

namespace calletia.forms
{
	public partial class PRD4ABONavigationPane3 : ContentView, IContentFragment
	{
		private readonly com.biz.brarivan.cloud.transactions.PRD4ABODetails4ABOTransaction _prd4aboViewModel = null;
		ContentViewListener listener;
		bool disposedYet;

		public PRD4ABONavigationPane3(com.biz.brarivan.cloud.transactions.PRD4ABODetails4ABOTransaction _prd4aboViewModel, ContentViewListener alistener)
		{
			listener = alistener;
			this._prd4aboViewModel = _prd4aboViewModel;
			// The binding context is set before InitializeComponent, so the bindings built from
			// XAML resolve against the transaction.
			BindingContext = _prd4aboViewModel;
			InitializeComponent();
		}
		public void Dispose()
		{
			if (disposedYet) return;
			try {
				// The flag is set first, so a failing OnDisposing is not run again.
				disposedYet = true;
				OnDisposing ();
			} catch (Exception t) {
				DefaultXamarinActivity.getFoodApp ().handleException (t);
			}
		}
		private void OnDisposing ()  {
			if (Content == null) return;
			Content = null;
		}

		/// <summary>
		/// Implemented by BrarivanArticleTypedResultPanePRD4ABO.
		/// </summary>
		public interface ContentViewListener
		{
			void notifySelectableSelected(com.biz.brarivan.cloud.beans.ABO item);
		}
	}
}
