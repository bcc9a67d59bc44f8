/*
 * Hosts one BrarivanArticleTypedResultPaneBSP4MNC, built from the Intent given to the constructor,
 * as the page content, and forwards lifecycle, back-button, toolbar and sub-intent events to it.
 * Two flags make sure the one-time load and the disposal each run at most once. reloadContent
 * swaps in a fresh pane built from the stored Intent. In the guarded entry points, exceptions from
 * the pane go to the app's handleException and are not rethrown.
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
	public partial class BSP4MNCPage : ContentPage, ICalleTiaPage, IBrarivanPage, IDisposable
	{
	private bool disposedYet;
	private bool didLoadYet;
	
	/// <summary>
	/// Kept so that reloadContent can build a new pane from the same Intent the page was created
	/// with.
	/// </summary>
	private readonly android.content.Intent _intent;

		public BSP4MNCPage (android.content.Intent intent)
		{
		
			_intent = intent;
		
			this.BindingContext = this;
			InitializeComponent ();

			// If the title extra is missing, the title is an empty string rather than null.
			this.Title = intent.getStringExtra("page.navigate.title")!=null ? intent.getStringExtra("page.navigate.title") : "";
			this.Content = new BrarivanArticleTypedResultPaneBSP4MNC(this, intent);
		}
		
		
		public bool ShouldCancelBackButton()
		{
			// Once the page is disposed it never cancels the back button, and an exception from
			// the pane also gives false.
			if (disposedYet) return false;
			
			try {
				return ((BrarivanArticleTypedResultPaneBSP4MNC) this.Content).ShouldCancelBackButton();
			} catch (Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
			return false;
		}
		
		public void ViewDidLoad() {
			// Calling this again does nothing: on iOS OnAppearing calls it on every appearance,
			// but only the first call reaches the pane.
			if (didLoadYet) return;
			didLoadYet = true;
			
			try {
				OnViewDidLoad();
			} catch (Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}
		
		public void Dispose() {
			if (disposedYet) return;
			// The flag is set before teardown, so a second Dispose call does not retry a teardown
			// that failed.
			disposedYet = true;
			
			try {
				OnDisposing();
			} catch (Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}
		
		private void OnViewDidLoad()
		{
			((BrarivanArticleTypedResultPaneBSP4MNC) this.Content).ViewDidLoad();
		}
		
		private void OnDisposing()
		{
			// Content is cleared after the pane is disposed, so a later call, or one with no
			// content, does nothing.
			if (this.Content == null) return;
			
			((BrarivanArticleTypedResultPaneBSP4MNC) this.Content).Dispose();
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
			
			((BrarivanArticleTypedResultPaneBSP4MNC) this.Content).ViewWillDisappear();
		}
		
		public void OnSubIntentStarted(ICalleTiaPage subPage, android.content.Intent subIntent)
		{
			if (this.Content == null)
				return;
			
			((BrarivanArticleTypedResultPaneBSP4MNC) this.Content).OnSubIntentStarted(subPage, subIntent);
		}
		
		protected override void OnAppearing ()
		{
			// On iOS the first appearance also runs the one-time load.
			if (BrarivanDevice.OS == BrarivanTargetPlatform.iOS)
			{
				this.ViewDidLoad ();
			}
			
			base.OnAppearing();
			
			if (this.Content == null)
				return;
			
			((BrarivanArticleTypedResultPaneBSP4MNC) this.Content).OnAppearing();
		}
		
		public IDisplayActionSheetHandler DisplayActionSheetHandler {
			get;
			set;
		}
		
		public void reloadContent()
		{
			if (disposedYet) return;
			
			try {
				// The order is: dispose and clear the old pane, build the new one, then load it
				// and show it. Calling OnViewDidLoad directly skips the didLoadYet check, so the
				// new pane is loaded even when the page was already loaded.
				OnDisposing();
			
				this.Content = new BrarivanArticleTypedResultPaneBSP4MNC(this, _intent);
			
				OnViewDidLoad();
				// This is the full override: it includes base.OnAppearing and, on iOS, the
				// ViewDidLoad call, which does nothing if the page has already loaded.
				OnAppearing();
			} catch (Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}
		
		public void OnResetToolbar()
		{
			if (disposedYet) return;
			
			try {
				((BrarivanArticleTypedResultPaneBSP4MNC) this.Content).OnResetToolbar();
			} catch (Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}
	}
}
