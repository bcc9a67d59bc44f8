/*
 * Hosts an EditSelectableTypedPane4EKL as the page Content and forwards lifecycle, toolbar,
 * sub-intent and transaction calls to it. Any exception thrown while forwarding goes to the app's
 * handleException instead of propagating. Two flags make load and dispose run at most once.
 * reloadContent swaps in a fresh pane built from the stored intent and replays load and appearing
 * on it.
 */
using System;
using Xamarin.Forms;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.android.pcl;
using com.biz.brarivan.cloud.transactions;
using calletia.shared;
using com.biz.brarivan.toolkit.pcl;
using com.biz.brarivan.android;
using com.biz.brarivan.cloud.beans;
using android.content;
using android.util;

namespace calletia.forms
{
	public partial class EditEKLPage : ContentPage, ICalleTiaPage, IBrarivanPage, IDisposable, INestedTransactionView<EKL, LIF, EKP>
	{
		/// <summary>
		/// Set before disposal starts, so a dispose that throws is not retried, and later calls
		/// return early.
		/// </summary>
		private bool disposedYet = false;
		/// <summary>
		/// Keeps the page-level ViewDidLoad to one run, even though iPhone OnAppearing calls it on
		/// every appearance.
		/// </summary>
		private bool didLoadYet = false;
		public bool ShouldCancelBackButton()
		{
			if (disposedYet)
				return false;
			try
			{
				// If Content is not this pane type, or has been nulled by disposal, the exception
				// is handled and false is returned below.
				return ((EditSelectableTypedPane4EKL)Content).ShouldCancelBackButton();
			}
			catch(Exception e)
			{
				((BrarivanApp<FoodAppPresentationModel>)DefaultXamarinActivity.getFoodApp()).handleException(e);
			}
			return false;
		}
		public void ViewDidLoad()
		{
			if (didLoadYet)
				return;
			didLoadYet = true;
			try
			{
				OnViewDidLoad();
			}
			catch(Exception e)
			{
				((BrarivanApp<FoodAppPresentationModel>)DefaultXamarinActivity.getFoodApp()).handleException(e);
			}
		}
		public void Dispose()
		{
			if (disposedYet)
				return;
			disposedYet = true;
			try
			{
				OnDisposing();
			}
			catch(Exception e)
			{
				((BrarivanApp<FoodAppPresentationModel>)DefaultXamarinActivity.getFoodApp()).handleException(e);
			}
		}
		private void OnViewDidLoad()
		{
			((EditSelectableTypedPane4EKL)Content).ViewDidLoad();
		}
		private void OnDisposing()
		{
			if(Content == null)
				return;
			((EditSelectableTypedPane4EKL)Content).Dispose();
			// Nulling Content makes the null-checking forwarders below return early after
			// disposal.
			Content = null;
		}
		protected override bool OnBackButtonPressed()
		{
			return base.OnBackButtonPressed ();
		}
		public void ViewWillDisappear()
		{
			if(Content == null)
				return;
			((EditSelectableTypedPane4EKL)Content).ViewWillDisappear();
		}

		public void OnSubIntentStarted(ICalleTiaPage subPage, Intent subIntent)
		{
			if(Content == null)
				return;
			((EditSelectableTypedPane4EKL)Content).OnSubIntentStarted (subPage, subIntent);
		}
		protected override void OnAppearing()
		{
			// On this platform the first appearance doubles as the load signal, and repeat
			// appearances are absorbed by didLoadYet.
			if (BrarivanDevice.OS == BrarivanTargetPlatform.IPHONE_UNIVERSAL)
				ViewDidLoad ();
			base.OnAppearing ();
			if (Content == null)
				return;
			((EditSelectableTypedPane4EKL)Content).OnAppearing();
		}
		public IDisplayActionSheetHandler DisplayActionSheetHandler { get ; set ; }
		/// <summary>
		/// Kept so reloadContent can rebuild the pane with the same intent.
		/// </summary>
		private readonly Intent _intent;
		public EditEKLPage (Intent intent)
		{
			_intent = intent;
			BindingContext = this;
			InitializeComponent ();
			
			// Assign the name of the title for this type.
			Title = intent.getStringExtra ("page.navigate.title")!=null?intent.getStringExtra ("page.navigate.title"):"";

			// The pane receives this page and the intent, so the pane is created last, after the
			// title and binding context are set.
			Content = new EditSelectableTypedPane4EKL (this,intent);   
		}

		public void reloadContent()
		{
			if (disposedYet)
				return;
			try
			{
				// We must dispose of the current Pane because, when swiping, it will continue the animation loop in our old content.
				OnDisposing();
				Content = new EditSelectableTypedPane4EKL(this,_intent);   
				// View must be updated.
				OnViewDidLoad();
				// The Content, and therefore the Pane, must know we're Visible.
				OnAppearing();
			}
			catch(Exception e)
			{
				((BrarivanApp<FoodAppPresentationModel>)DefaultXamarinActivity.getFoodApp()).handleException(e);
			}
		}
		/// <summary>
		/// Passes both transactions straight to the pane, and does nothing once disposed.
		/// </summary>
		public void SetBaseTransaction(WST4WGRDetailsTransaction<EKL, LIF, EKP> _resultTransaction, WST7ViewDetails2Transaction<EKP, EKL> _detailsTransaction)
		{
			if (disposedYet)
				return;
			try
			{
				((EditSelectableTypedPane4EKL)Content).SetBaseTransaction(_resultTransaction, _detailsTransaction);
			}
			catch(Exception e)
			{
				((BrarivanApp<FoodAppPresentationModel>)DefaultXamarinActivity.getFoodApp()).handleException(e);
			}

		}

		public void OnResetToolbar()
		{
			if (disposedYet)
				return;
			try
			{
				((EditSelectableTypedPane4EKL)Content).OnResetToolbar();
			}
			catch(Exception e)
			{
				((BrarivanApp<FoodAppPresentationModel>)DefaultXamarinActivity.getFoodApp()).handleException(e);
			}
		}
	}
}
