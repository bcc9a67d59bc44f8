/*
 * Hosts a single BrarivanArticleTypedResultPaneEKP4EKL, built from the intent the page was given,
 * and passes the page's lifecycle calls (load, appear, disappear, back button, toolbar reset,
 * sub-intent start) on to it. The flags disposedYet and didLoadYet make Dispose and ViewDidLoad
 * act only once. Several of the calls send any exception to the app's handleException instead of
 * throwing. reloadContent replaces the pane with a new one built from the stored intent, then
 * reruns load and appear.
 */
using System;
using com.biz.brarivan.android;
using android.content;
using android.util;
using com.biz.brarivan.cloud.model;
using Xamarin.Forms;
using com.biz.brarivan.app.common;
using calletia.shared;
using Xamarin.Forms.Xaml;

namespace calletia.forms
{
	public partial class EKP4EKLPage : ContentPage, ICalleTiaPage
	{
		bool disposedYet;
		bool didLoadYet;
		readonly Intent _intent;

		public EKP4EKLPage (Intent intent)
		{
			_intent = intent;
			BindingContext = this;
			InitializeComponent ();
			// The title is empty when the intent has no "page.navigate.title" extra, and edit mode
			// replaces it with a resource string.
			var actionbarTitleId = intent.getStringExtra ("page.navigate.title") != null ? intent.getStringExtra ("page.navigate.title") : "";
			if (BrarivanArticleTypedResultPaneEKP4EKL.IsEditPosME(intent))
			{
				actionbarTitleId = DefaultXamarinActivity.getFoodApp ().Resources.getString ("action_list_ekp_edit_posme");
			}
			Title = actionbarTitleId;
			Content = new BrarivanArticleTypedResultPaneEKP4EKL (this, intent);

		}

		public bool ShouldCancelBackButton(){
			// After Dispose the pane may already be gone, so the back button is never cancelled.
			if (disposedYet) {
				return false;
			}
			try {
				return ((BrarivanArticleTypedResultPaneEKP4EKL)Content).ShouldCancelBackButton ();
			} catch (Exception e){
				DefaultXamarinActivity.getFoodApp ().handleException (e);
			}
			return false;
		}
		public void ViewDidLoad ()
		{
			if (didLoadYet) {
				return;
			}
			didLoadYet = true;
			try {
				this.OnViewDidLoad ();
			} catch (Exception e){
				DefaultXamarinActivity.getFoodApp ().handleException (e);
			}
		}

		public void Dispose ()
		{
			if (disposedYet) {
				return;
			}
			this.disposedYet = true;
			try {
				this.OnDisposing ();
			} catch (Exception e){
				DefaultXamarinActivity.getFoodApp ().handleException (e);
			}
		}

		void OnViewDidLoad ()
		{
			((BrarivanArticleTypedResultPaneEKP4EKL)Content).ViewDidLoad ();
		}

		void OnDisposing ()
		{
			if (Content == null) {
				return;
			}
			((BrarivanArticleTypedResultPaneEKP4EKL)Content).Dispose ();
			// With Content set to null, ViewWillDisappear, OnSubIntentStarted and OnAppearing skip
			// the pane.
			Content = null;
		}


		protected override bool OnBackButtonPressed(){
			return base.OnBackButtonPressed ();
		}

		public void ViewWillDisappear ()
		{
			if (Content == null) {
				return;
			}
			((BrarivanArticleTypedResultPaneEKP4EKL)Content).ViewWillDisappear ();
		}

		public void OnSubIntentStarted (ICalleTiaPage subPage, Intent subIntent)
		{
			if (Content == null) {
				return;
			}
			((BrarivanArticleTypedResultPaneEKP4EKL)Content).OnSubIntentStarted (subPage, subIntent);
		}

		protected override void OnAppearing ()
		{
			// On Windows, loading is started from OnAppearing, and didLoadYet stops repeat
			// appearances from loading it again.
			if (BrarivanDevice.OS == BrarivanTargetPlatform.Windows) {
				this.ViewDidLoad ();
			}
			base.OnAppearing ();
			if (Content == null) {
				return;
			}
			((BrarivanArticleTypedResultPaneEKP4EKL)Content).OnAppearing ();
		}

		public IDisplayActionSheetHandler DisplayActionSheetHandler {
			get;
			set;
		}

		public void reloadContent(){
			if (disposedYet) {
				return;
			}
			try {
				// The old pane is disposed before the new one replaces it. OnViewDidLoad is called
				// directly, bypassing didLoadYet, so the new pane still loads after the page has
				// already loaded once.
				this.OnDisposing ();
				Content = new BrarivanArticleTypedResultPaneEKP4EKL (this, _intent);
				this.OnViewDidLoad ();
				this.OnAppearing ();
			} catch (Exception e){
				DefaultXamarinActivity.getFoodApp ().handleException (e);
			}
		}

		public void OnResetToolbar(){
			if (disposedYet) {
				return;
			}
			try {
				((BrarivanArticleTypedResultPaneEKP4EKL)Content).OnResetToolbar ();
			} catch (Exception e){
				DefaultXamarinActivity.getFoodApp ().handleException (e);
			}
		}
	}
}
