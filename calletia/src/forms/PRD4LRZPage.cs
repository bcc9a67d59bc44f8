/*
 * Content page that hosts a BrarivanArticleTypedResultPanePRD4LRZ and passes load, appear,
 * disappear, back-button, sub-intent, toolbar and dispose events on to it. Its title is only the
 * intent's "page.navigate.title" extra. disposedYet makes Dispose run at most once and turns later
 * back, reload and toolbar calls into no-ops or a false answer. didLoadYet does the same for
 * ViewDidLoad, which OnAppearing triggers only on iOS.
 */
using android.content;
using android.util;
using calletia.shared;
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.android;
using com.biz.brarivan.cloud;

namespace calletia.forms
{
	public partial class PRD4LRZPage : ContentPage, ICalleTiaPage
    {
        private bool disposedYet = false;
        private bool didLoadYet = false;
        /// <summary>
        /// Stored so reloadContent can build a replacement pane with the same parameters.
        /// </summary>
        private readonly Intent _intent;

        public PRD4LRZPage(Intent intent)
        {
			_intent = intent;

            BindingContext = this;

            InitializeComponent();

            // A missing title extra gives an empty title instead of null.
            this.Title = intent.getStringExtra("page.navigate.title") != null ? intent.getStringExtra("page.navigate.title") : "";
			
			this.Content = new BrarivanArticleTypedResultPanePRD4LRZ(this, intent);
        }


        public bool ShouldCancelBackButton()
        {
            // A disposed page never vetoes back navigation.
            if (disposedYet) return false;

            try
            {
                BrarivanArticleTypedResultPanePRD4LRZ arcPane = (BrarivanArticleTypedResultPanePRD4LRZ)Content;

                // A null or wrongly typed Content throws here; the catch reports the error, and
                // the method falls through to false, letting the back press proceed.
                return arcPane.ShouldCancelBackButton();
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }

            return false;
        }

        public void ViewDidLoad()
        {
			if (didLoadYet) return;
			didLoadYet = true;

            try
            {
                OnViewDidLoad();
            }
            catch (Exception ex)
            {
				DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        public void Dispose()
        {
			if (disposedYet) return;
			// Marked disposed before the pane is disposed, so a second call returns even if the
			// first one threw.
			disposedYet = true;

            try
            {
                OnDisposing();
            }
            catch (Exception ex)
            {
				DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        private void OnViewDidLoad()
        {
            BrarivanArticleTypedResultPanePRD4LRZ arcPane = (BrarivanArticleTypedResultPanePRD4LRZ)Content;

            arcPane.ViewDidLoad();
        }

        private void OnDisposing()
        {
            // Content is null after disposal, which keeps this method from disposing the same pane
            // twice.
            if (Content == null) return;

            BrarivanArticleTypedResultPanePRD4LRZ arcPane = (BrarivanArticleTypedResultPanePRD4LRZ)Content;

            arcPane.Dispose();

            this.Content = null;
        }

        protected override bool OnBackButtonPressed()
        {
            return base.OnBackButtonPressed();
        }


        public void ViewWillDisappear()
        {
            if (Content == null) return;

            BrarivanArticleTypedResultPanePRD4LRZ arcPane = (BrarivanArticleTypedResultPanePRD4LRZ)Content;

            arcPane.ViewWillDisappear();
        }

        public void OnSubIntentStarted(ICalleTiaPage subPage, Intent subIntent)
        {
            if (Content == null) return;

            BrarivanArticleTypedResultPanePRD4LRZ arcPane = (BrarivanArticleTypedResultPanePRD4LRZ)Content;

            arcPane.OnSubIntentStarted(subPage, subIntent);
        }


		protected override void OnAppearing()
		{
			// On iOS the one-time load runs on first appearance, ahead of base.OnAppearing, so the
			// pane is loaded before its own OnAppearing call.
			if (BrarivanDevice.OS == BrarivanTargetPlatform.IOS)
			{
				ViewDidLoad();
			}
			
			base.OnAppearing();

            if (Content == null) return;

            BrarivanArticleTypedResultPanePRD4LRZ arcPane = (BrarivanArticleTypedResultPanePRD4LRZ)Content;

            arcPane.OnAppearing();
        }
		
		public IDisplayActionSheetHandler DisplayActionSheetHandler { get; set; }

        public void reloadContent()
        {
            if (disposedYet)
                return;

            try
            {
                // Disposes and detaches the current pane before the new one replaces it.
                OnDisposing();

                Content = new BrarivanArticleTypedResultPanePRD4LRZ(this, _intent);

                // Goes straight to OnViewDidLoad because ViewDidLoad would return early once
                // didLoadYet is set, leaving the new pane without its load call.
                OnViewDidLoad();

                OnAppearing();
            }
            catch (Exception ex)
            {
				DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        public void OnResetToolbar()
        {
            if (disposedYet)
                return;

            try
            {
                BrarivanArticleTypedResultPanePRD4LRZ arcPane = (BrarivanArticleTypedResultPanePRD4LRZ)Content;

                arcPane.OnResetToolbar();
            }
            catch (Exception ex)
            {
				DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }
    }
}
