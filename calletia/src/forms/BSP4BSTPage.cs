/*
 * Hosts one result pane built from the navigation intent and passes the host's lifecycle calls to
 * it (load, appear, disappear, sub-intent, toolbar reset, dispose), casting Content back to the
 * pane type each time. Two flags make load and dispose run only once. Several of these forwarders
 * send exceptions to the app's handleException instead of throwing them. reloadContent swaps in a
 * fresh pane built from the same stored intent.
 */
using System;
using Xamarin.Forms;
using calletia.shared;
using android.content;
using android.app;
using com.biz.brarivan.android;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.model;

namespace calletia.forms
{
	public partial class BSP4BSTPage : ContentPage, ICalleTiaPage, android.util.IBrarivanPage, IDisposable
	{
		bool disposedYet = false;
		bool didLoadYet = false;

		private readonly android.content.Intent _intent;
		public BSP4BSTPage (android.content.Intent intent)
		{
			this._intent = intent;
			BindingContext = this;
			InitializeComponent ();
            // A missing title extra gives an empty title rather than null.
            Title = (intent.getStringExtra("page.navigate.title") != null) ? intent.getStringExtra("page.navigate.title") : "";
			Content = new BrarivanArticleTypedResultPaneBSP4BST(this, intent);
		}

		public bool ShouldCancelBackButton()
		{
			if (disposedYet)
				return false;
			try {
				// After Dispose, Content is null, so the disposedYet check above must come first
				// or this cast would fail.
				return ((BrarivanArticleTypedResultPaneBSP4BST)this.Content).ShouldCancelBackButton ();
			} catch (Exception ex) {
				DefaultXamarinActivity.getFoodApp().handleException (ex);
			}
			return false;
		}

		public void ViewDidLoad()
		{
			if (didLoadYet)
				return;
			// The flag is set before the call, so a load that throws is not tried again on a later
			// appearance.
			didLoadYet = true;

			try {
				OnViewDidLoad ();
			} catch (Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException (e);
			}
		}

		public void Dispose()
		{
			if (disposedYet)
				return;
			disposedYet = true;
			try {
				OnDisposing ();
			} catch (Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException (e);
			}
		}

		private void OnViewDidLoad()
		{
			((BrarivanArticleTypedResultPaneBSP4BST)this.Content).ViewDidLoad ();

		}

		private void OnDisposing()
		{
			if (Content == null)
				return;
			((BrarivanArticleTypedResultPaneBSP4BST)this.Content).Dispose ();
			// Clearing Content is what the Content == null checks in the other forwarders rely on
			// after dispose or during a reload.
			this.Content = null;
		}

		protected override bool OnBackButtonPressed ()
		{
			return base.OnBackButtonPressed ();
		}

		public void ViewWillDisappear()
		{
			if (Content == null)
				return;
			((BrarivanArticleTypedResultPaneBSP4BST)this.Content).ViewWillDisappear ();
		}

		public void OnSubIntentStarted(ICalleTiaPage subPage, Intent subIntent)
		{
			if (Content == null)
				return;
			((BrarivanArticleTypedResultPaneBSP4BST)this.Content).OnSubIntentStarted (subPage,subIntent);
		}

		protected override void OnAppearing ()
		{
			// On iOS the first appearance stands in for the load callback; ViewDidLoad's once-only
			// flag keeps later appearances from loading again.
			if (BrarivanDevice.OS == BrarivanTargetPlatform.IOS) {
				ViewDidLoad ();
			}
			base.OnAppearing ();
			if (Content == null)
				return;
			((BrarivanArticleTypedResultPaneBSP4BST)this.Content).OnAppearing ();
		}

		public IDisplayActionSheetHandler DisplayActionSheetHandler { get; set; }

		public void reloadContent() {
			if (disposedYet)
				return;
			try {
				// The new pane is loaded through OnViewDidLoad directly, because ViewDidLoad's
				// flag is already set and would skip it.
				OnDisposing ();
				Content = new BrarivanArticleTypedResultPaneBSP4BST(this, _intent);
				OnViewDidLoad ();
				OnAppearing ();
			} catch (Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException (e);
			}
		}

		public void OnResetToolbar() {
			if (disposedYet)
				return;
			try {
				((BrarivanArticleTypedResultPaneBSP4BST)this.Content).OnResetToolbar ();
			} catch (Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException (e);
			}
		}
	}
}
