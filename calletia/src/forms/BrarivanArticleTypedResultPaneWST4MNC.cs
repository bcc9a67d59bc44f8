/*
 * Shows article results for the MNC currently selected in the app's presentation model, inside a
 * generic result pane. The navigation fragment is a WST2MNCNavigationPane3 that reports picked WGR
 * items back through its ContentViewListener interface. CreateResultTransaction builds the
 * WST4MNCDetails4FITransaction from the selected MNC and subscribes to its details transaction,
 * and OnDisposing unsubscribes. A search, including one started by a barcode scan, first empties
 * the shared WST4MNCSearchModel and then passes the text to that transaction. Calls made after
 * disposal are ignored.
 */
using System;
using com.biz.brarivan.android;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.lists;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.transactions;
using Xamarin.Forms;
using android.content;
using android.text;
using calletia.shared;

namespace calletia.forms
{
	public class BrarivanArticleTypedResultPaneWST4MNC:BrarivanArticleTypedResultPane<MNC,LIF,BrarivanArticle>, IScanHandler, WST2MNCNavigationPane3.ContentViewListener
	{
		NativeListView2BrarivanArticle nativeListView2WST;
		MNC intentedMNC;
		bool _constructedYet;
		/// <summary>
		/// The MNC comes from the intent extra "page.navigate.activity.bean", and the hint text is
		/// read from the "wst7_search_input_hint" string resource.
		/// </summary>
		public BrarivanArticleTypedResultPaneWST4MNC(ContentPage parent,Intent intent) : base(parent,intent,((Context)DefaultXamarinActivity.getFoodApp()).Resources.getString("wst7_search_input_hint"),true,true,true,true,false,new string[0],true,true,true)
		{
			intentedMNC = (MNC)intent.getParcelableExtra("page.navigate.activity.bean");
			_constructedYet = true;
         
		}

		public override IContentFragment CreateNavigationFragment()
		{
			// The cast holds when BrarivanArticleListTransaction is the object returned by
			// CreateResultTransaction below.
			return new WST2MNCNavigationPane3((WST4MNCDetails4FITransaction)BrarivanArticleListTransaction,this);
		}

		protected override NativeListView2 CreateResultListView()
		{
			return nativeListView2WST = new NativeListView2BrarivanArticle();
		}

		protected override WST4WGRDetailsTransaction<MNC, LIF, BrarivanArticle> CreateResultTransaction(out WST7ViewDetails2Transaction<BrarivanArticle, MNC> details)
		{
			WST4MNCDetails4FITransaction t = new WST4MNCDetails4FITransaction(DefaultXamarinActivity.getFoodApp(), DefaultXamarinActivity.getFoodApp().PresentationModel.MNCSearchModel.Selected);
			details = t.getViewDetailsTransaction();
			// If either filtered model is missing, null is returned with details already set, and
			// no handler is attached.
			if (t.FilteredModel == null ||  t.getViewDetailsTransaction().FilteredModel == null)
			{
				return null;
			}
			// OnDisposing detaches this same handler, so the two must stay paired.
			t.getViewDetailsTransaction().PropertyChanged += observedBrarivanArticle_PropertyChanged;
			return t;
		}

		protected override void OnDisposing()
		{
			((WST4MNCDetails4FITransaction)BrarivanArticleListTransaction).getViewDetailsTransaction().PropertyChanged -= observedBrarivanArticle_PropertyChanged;
			nativeListView2WST = null;
			base.OnDisposing();
		}

		public void OnScanResult(String barcode)
		{
			try
			{
				if (disposedYet)
				{
					return;
				}
				// A scanned barcode always runs as an extended search.
				doPerformSearch(barcode, true);
			}
			catch (Exception ex)
			{
				DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
		}

		public override void doPerformSearch (string searchtext, bool extendedsearch)
		{
			try
			{
				if (disposedYet)
				{
					return;
				}
				// A non-extended search returns here and does nothing.
				if (!extendedsearch)
				{
					return;
				}
				bool backUp = DefaultXamarinActivity.getFoodApp().PresentationModel.WST4MNCSearchModel.NotifyObservers;
				try
					{
						DefaultXamarinActivity.getFoodApp().PresentationModel.WST4MNCSearchModel.NotifyObservers = false;
						// Observers are off while clearing, so the clear does not send one
						// notification for each change.
						DefaultXamarinActivity.getFoodApp().PresentationModel.WST4MNCSearchModel.clear(DefaultXamarinActivity.getFoodApp().PresentationModel.WST4MNCSearchModel.Parent);
					}
				catch (Exception ex)
					{
						DefaultXamarinActivity.getFoodApp().handleException(ex);
					}
				finally
					{
						// The finally block restores the old flag and sends a single change
						// notification, even if clear threw.
						DefaultXamarinActivity.getFoodApp().PresentationModel.WST4MNCSearchModel.NotifyObservers = backUp;
						DefaultXamarinActivity.getFoodApp().PresentationModel.WST4MNCSearchModel.notifyDataHasChanged();
					}

				// The progress indicator is shown before the transaction's search starts.
				toggleProgress4ExtendedSearch(true,false,false);
				((WST4MNCDetails4FITransaction)BrarivanArticleListTransaction).doPerformSearch(searchtext,extendedsearch,18);
			}
			catch (Exception ex)
			{
				DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
		}
			
		public override bool OnListActionCommand (string action)
		{      
			// This adds nothing to the base result, so it returns true only when the base handled
			// the action.
			if (base.OnListActionCommand(action))
			{
				return true;
			}         
			return false;
		}

		protected override void OnViewDidLoad ()
		{
			base.OnViewDidLoad ();
			// The last search text is restored only when it exists and is not empty.
			if (DefaultXamarinActivity.getFoodApp().PresentationModel.CurrentWST7FISearch != null && !TextUtils.isEmpty(DefaultXamarinActivity.getFoodApp().PresentationModel.CurrentWST7FISearch.search))
			{
				setSearchText(DefaultXamarinActivity.getFoodApp().PresentationModel.CurrentWST7FISearch.search);
			}
		}
		public override void OnAppearing()
		{
			base.OnAppearing();
			if (disposedYet)
			{
				return;
			}
		}
			
		public void notifySelectableSelected(WGR item)
		{
			notifySelectableSelected(DefaultXamarinActivity.getFoodApp().PresentationModel.MNCSearchModel.getItem(0));
		}

		protected override bool autoCloseDetailDrawerOnTablets()
		{
			return true;
		}
	}
}
