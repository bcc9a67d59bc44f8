/*
 * A Xamarin.Forms page that hosts a single BrarivanArticleTypedResultPaneWST4WGR built from an
 * Android Intent and forwards lifecycle events to it: load, appear, disappear, back button,
 * toolbar reset, sub-intent start and dispose. Each call casts Content to that pane type. The
 * flags didLoadYet and disposedYet make ViewDidLoad and Dispose act at most once. Most forwarding
 * calls pass any exception to the app's handleException instead of rethrowing it. reloadContent
 * swaps in a fresh pane built from the stored intent and replays load and appear on it.
 */
using System;
using Xamarin.Forms;
using android.content;
using android.os;
using com.biz.brarivan.android;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.model;
using calletia.shared;

namespace calletia.forms
{
	public partial class WST4WGRPage : ContentPage, ICalleTiaPage
    {
        private bool disposedYet = false;
        private bool didLoadYet = false;
        /// <summary>
        /// Kept so reloadContent can rebuild the pane from the same intent.
        /// </summary>
        private readonly Intent _intent;

        public WST4WGRPage(Intent intent)
		{
            _intent = intent;

            // Set before InitializeComponent so bindings declared in the XAML resolve against the
            // page itself.
            BindingContext = this;

			InitializeComponent ();

			// A missing title extra gives an empty title rather than null.
			Title = (intent.getStringExtra("page.navigate.title") != null)
                    ? intent.getStringExtra("page.navigate.title") : "";

            // Replaces whatever content the XAML set. The rest of the class assumes Content is
            // this pane type or null.
            this.Content = new BrarivanArticleTypedResultPaneWST4WGR(this, intent);
		}

        public bool ShouldCancelBackButton()
        {
            // Once disposed, the page never cancels back navigation.
            if (disposedYet)
            {
                return false;
            }
            try
            {
				return ((BrarivanArticleTypedResultPaneWST4WGR)this.Content).ShouldCancelBackButton();
            }
            catch (Exception _ex)
            {
                // A failing pane falls through to false, letting the back press proceed.
                DefaultXamarinActivity.getFoodApp().handleException(_ex);
            }
            return false;
        }

        public void ViewDidLoad()
        {
            if (didLoadYet)
            {
                return;
            }
            // Set before the call so a throwing OnViewDidLoad is not retried.
            didLoadYet = true;

            try
            {
                OnViewDidLoad();
            }
            catch (Exception _ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(_ex);
            }
        }

        public void Dispose()
        {
            if (disposedYet)
            {
                return;
            }
            // Set before OnDisposing, so a failed disposal is not retried and reloadContent and
            // OnResetToolbar stop acting.
            disposedYet = true;

            try 
            {
                OnDisposing();
            }
            catch (Exception _ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(_ex);
            }
        }

        private void OnViewDidLoad()
        {
			((BrarivanArticleTypedResultPaneWST4WGR)this.Content).ViewDidLoad();
        }

        private void OnDisposing()
        {
            if (this.Content == null)
            {
                return;
            }

            ((BrarivanArticleTypedResultPaneWST4WGR)this.Content).Dispose();

            // The null checks in ViewWillDisappear, OnSubIntentStarted and OnAppearing rely on
            // this.
            this.Content = null;

		}

        protected override bool OnBackButtonPressed()
        {
			return base.OnBackButtonPressed();
        }

        public void ViewWillDisappear()
        {
            if (this.Content == null)
            {
                return;
            }
            ((BrarivanArticleTypedResultPaneWST4WGR)this.Content).ViewWillDisappear();
        }

        public void OnSubIntentStarted(ICalleTiaPage subPage, Intent subIntent)
        {
            if (this.Content == null)
            {
                return;
            }
            ((BrarivanArticleTypedResultPaneWST4WGR)this.Content).OnSubIntentStarted(subPage, subIntent);
        }

        protected override void OnAppearing()
        {
            // On iOS, loading is triggered by appearance. didLoadYet stops later appearances from
            // repeating it.
            if (BrarivanDevice.OS == BrarivanTargetPlatform.iOS)
            {
                ViewDidLoad();
            }

            base.OnAppearing();

            if (this.Content == null)
            {
                return;
            }
            ((BrarivanArticleTypedResultPaneWST4WGR)this.Content).OnAppearing();
        }

        public IDisplayActionSheetHandler DisplayActionSheetHandler { get; set; }

        public void reloadContent()
        {
            if (disposedYet)
            {
                return;
            }

            try
            {
                // The old pane is disposed before being replaced. OnViewDidLoad is called
                // directly, bypassing didLoadYet, so the new pane still loads.
                OnDisposing();

                this.Content = new BrarivanArticleTypedResultPaneWST4WGR(this, _intent);

                OnViewDidLoad();
                OnAppearing();
            }
            catch (Exception _ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(_ex);
            }
        }

        public void OnResetToolbar()
        {
            if (disposedYet)
            {
                return;
            }

            try
            {
				((BrarivanArticleTypedResultPaneWST4WGR)this.Content).OnResetToolbar();
            }
            catch (Exception _ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(_ex);
            }
        }
	}
}
