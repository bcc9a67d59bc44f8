/*
 * Hosts a BrarivanArticleTypedResultPaneColdStore as its Content and forwards the page's lifecycle
 * calls to it: load, appearing, disappearing, sub-intent start, toolbar reset, back button and
 * dispose. Flags make ViewDidLoad and Dispose run only once each. After disposal the pane is gone
 * and Content is null, so the forwarding calls that check for it do nothing. Exceptions from the
 * guarded calls go to the app's handleException instead of propagating.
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
	/// <summary>
	/// The cold-store module: records scanned on the device, transferred to the basket on demand.
	/// </summary>
	public class ColdStorePage : ContentPage, ICalleTiaPage, android.util.IBrarivanPage, IDisposable
	{
		bool disposedYet = false;
		bool didLoadYet = false;

		private readonly android.content.Intent _intent;
		public ColdStorePage (android.content.Intent intent)
		{
			this._intent = intent;
			BindingContext = this;
            // The title comes from the intent's page.navigate.title extra and is empty when that
            // extra is missing.
            Title = (intent.getStringExtra("page.navigate.title") != null) ? intent.getStringExtra("page.navigate.title") : "";
			Content = new BrarivanArticleTypedResultPaneColdStore(this, intent);
		}

		public bool ShouldCancelBackButton()
		{
			// After Dispose there is no pane to ask, so the back button is not cancelled.
			if (disposedYet)
				return false;
			try {
				return ((BrarivanArticleTypedResultPaneColdStore)this.Content).ShouldCancelBackButton ();
			} catch (Exception ex) {
				DefaultXamarinActivity.getFoodApp().handleException (ex);
			}
			return false;
		}

		public void ViewDidLoad()
		{
			if (didLoadYet)
				return;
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
			// The flag is set before disposing, so a disposal that throws is not attempted again.
			disposedYet = true;
			try {
				OnDisposing ();
			} catch (Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException (e);
			}
		}

		private void OnViewDidLoad()
		{
			((BrarivanArticleTypedResultPaneColdStore)this.Content).ViewDidLoad ();

		}

		private void OnDisposing()
		{
			if (Content == null)
				return;
			((BrarivanArticleTypedResultPaneColdStore)this.Content).Dispose ();
			this.Content = null;
		}

		public void ViewWillDisappear()
		{
			if (Content == null)
				return;
			((BrarivanArticleTypedResultPaneColdStore)this.Content).ViewWillDisappear ();
		}

		public void OnSubIntentStarted(ICalleTiaPage subPage, Intent subIntent)
		{
			if (Content == null)
				return;
			((BrarivanArticleTypedResultPaneColdStore)this.Content).OnSubIntentStarted (subPage,subIntent);
		}

		protected override void OnAppearing ()
		{
			// On iOS the first appearance also performs the one-time load; didLoadYet makes later
			// appearances skip it.
			if (BrarivanDevice.OS == BrarivanTargetPlatform.IOS) {
				ViewDidLoad ();
			}
			base.OnAppearing ();
			if (Content == null)
				return;
			((BrarivanArticleTypedResultPaneColdStore)this.Content).OnAppearing ();
		}

		public IDisplayActionSheetHandler DisplayActionSheetHandler { get; set; }

		public void reloadContent() {
			if (disposedYet)
				return;
			try {
				// The old pane is disposed and a new one is built from the stored intent, then
				// loaded and shown through OnViewDidLoad and OnAppearing directly, bypassing the
				// didLoadYet flag.
				OnDisposing ();
				Content = new BrarivanArticleTypedResultPaneColdStore(this, _intent);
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
				((BrarivanArticleTypedResultPaneColdStore)this.Content).OnResetToolbar ();
			} catch (Exception e) {
				DefaultXamarinActivity.getFoodApp().handleException (e);
			}
		}
	}
}
