/*
 * Hosts one BrarivanArticleTypedResultPaneWST4MNC, built from the constructor's Intent, as the
 * page content, and forwards lifecycle, back-button, toolbar and sub-intent events to it. The
 * didLoadYet and disposedYet flags keep the load and the teardown to one run each. reloadContent
 * replaces the pane using the stored Intent. Exceptions from the pane in the guarded methods go to
 * handleException.
 */
using android.content;
using android.util;
using com.biz.brarivan.app.common;
using com.biz.brarivan.android;
using com.biz.brarivan.cloud.model;
using Xamarin.Forms;
using calletia.shared;
using System;

namespace calletia.forms {
	public partial class WST4MNCPage : ContentPage, ICalleTiaPage, IBrarivanPage, IDisposable
	{
	private bool disposedYet;
	private bool didLoadYet;
	
	/// <summary>
	/// Stored so that reloadContent can rebuild the pane with the original Intent.
	/// </summary>
	private readonly android.content.Intent _intent;

		public WST4MNCPage (android.content.Intent intent)
		{
		
			_intent = intent;
		
			this.BindingContext = this;
			InitializeComponent ();

			// A missing title extra becomes an empty title.
			this.Title = intent.getStringExtra("page.navigate.title")!=null ? intent.getStringExtra("page.navigate.title") : "";
			this.Content = new BrarivanArticleTypedResultPaneWST4MNC(this, intent);
		}
		
		
		public bool ShouldCancelBackButton()
		{
			// After disposal, or when the pane throws, the answer is false, so the back button is
			// not cancelled.
			if (disposedYet) return false;
			
			try {
				return ((BrarivanArticleTypedResultPaneWST4MNC) this.Content).ShouldCancelBackButton();
			} catch (Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
			return false;
		}
		
		public void ViewDidLoad() {
			if (didLoadYet) return;
			// Setting the flag first means later calls from OnAppearing never reach the pane
			// again.
			didLoadYet = true;
			
			try {
				OnViewDidLoad();
			} catch (Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}
		
		public void Dispose() {
			if (disposedYet) return;
			// The flag is set before OnDisposing runs, so a failed teardown is not attempted
			// twice.
			disposedYet = true;
			
			try {
				OnDisposing();
			} catch (Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}
		
		private void OnViewDidLoad()
		{
			((BrarivanArticleTypedResultPaneWST4MNC) this.Content).ViewDidLoad();
		}
		
		private void OnDisposing()
		{
			// Setting Content to null after disposing the pane turns repeated calls into no-ops.
			if (this.Content == null) return;
			
			((BrarivanArticleTypedResultPaneWST4MNC) this.Content).Dispose();
			this.Content = null;
		}
		
		protected override bool OnBackButtonPressed()
		{
			return base.OnBackButtonPressed ();
		}
		
		public void ViewWillDisappear()
		{
			if (this.Content == null)
				return;
			
			((BrarivanArticleTypedResultPaneWST4MNC) this.Content).ViewWillDisappear();
		}
		
		public void OnSubIntentStarted(ICalleTiaPage subPage, android.content.Intent subIntent)
		{
			if (this.Content == null)
				return;
			
			((BrarivanArticleTypedResultPaneWST4MNC) this.Content).OnSubIntentStarted(subPage, subIntent);
		}
		
		protected override void OnAppearing ()
		{
			// On this page the one-time load runs on the first appearance on Android, whereas
			// BSP4MNCPage checks for iOS.
			if (BrarivanDevice.OS == BrarivanTargetPlatform.Android)
			{
				this.ViewDidLoad ();
			}
			
			base.OnAppearing();
			
			if (this.Content == null)
				return;
			
			((BrarivanArticleTypedResultPaneWST4MNC) this.Content).OnAppearing();
		}
		
		public IDisplayActionSheetHandler DisplayActionSheetHandler {
			get;
			set;
		}
		
		public void reloadContent()
		{
			if (disposedYet) return;
			
			try {
				// The old pane is disposed and cleared before the new one is built. OnViewDidLoad
				// is then called directly, bypassing didLoadYet, so the new pane always gets its
				// load call before OnAppearing.
				OnDisposing();
			
				this.Content = new BrarivanArticleTypedResultPaneWST4MNC(this, _intent);
			
				OnViewDidLoad();
				// This runs the whole override, base.OnAppearing included. On Android its
				// ViewDidLoad call does nothing if the page has already loaded.
				OnAppearing();
			} catch (Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}
		
		public void OnResetToolbar()
		{
			if (disposedYet) return;
			
			try {
				((BrarivanArticleTypedResultPaneWST4MNC) this.Content).OnResetToolbar();
			} catch (Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}
	}
}
