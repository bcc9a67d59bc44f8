/*
 * Hosts a result pane built from the navigation intent and forwards the page's lifecycle calls to
 * it: load, appearing, disappearing, sub-intent starts, toolbar reset, back-button checks and
 * disposal. Two flags keep load and disposal to one run each. Exceptions thrown by the pane in the
 * guarded calls go to the app's exception handler instead of propagating. Reloading throws away
 * the current pane and builds a new one from the stored intent.
 */
using System;

using Xamarin.Forms;
using com.biz.brarivan.toolkit;


namespace calletia.forms
{
    public partial class PRD4ABOPage : ContentPage,
                                       calletia.shared.ICalleTiaPage,
                                       android.util.IBrarivanPage,
                                       IDisposable
    {


        public PRD4ABOPage(android.content.Intent intent)
        {
            this._intent = intent;

            BindingContext = this;
            InitializeComponent();


            // The title extra is read twice; a missing extra gives an empty title rather than
            // null.
            Title = intent.getStringExtra("page.navigate.title") != null ? intent.getStringExtra("page.navigate.title") : "";
            this.Content = new BrarivanArticleTypedResultPanePRD4ABO(this, intent);
        }

        public bool ShouldCancelBackButton()
        {
            // Once disposed, the back button is never cancelled, so navigation proceeds normally.
            if (this.disposedYet) return false;

            try
            {
                return ((BrarivanArticleTypedResultPanePRD4ABO)Content).ShouldCancelBackButton();
            }
            catch (Exception ex)
            {
                com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
            return false;
        }

        public void ViewDidLoad()
        {
            if (this.didLoadYet) return;
            // The flag is set before the call, so a pane that throws during load is not loaded
            // again.
            didLoadYet = true;

            try
            {
                this.OnViewDidLoad();
            }
            catch (Exception ex)
            {
                com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }
        public void Dispose()
        {
            if (this.disposedYet) return;
            this.disposedYet = true;

            try
            {
                this.OnDisposing();
            }
            catch (Exception ex)
            {
                com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        private void OnViewDidLoad()
        {
            ((BrarivanArticleTypedResultPanePRD4ABO)Content).ViewDidLoad();
        }
        private void OnDisposing()
        {
            // Content is null after a disposal, so a second call does nothing.
            if (Content == null) return;

            ((BrarivanArticleTypedResultPanePRD4ABO)Content).Dispose();
            // Clearing Content makes the forwarding methods that check for null skip the discarded
            // pane.
            Content = null;
        }


        private bool disposedYet = false;
        private bool didLoadYet = false;
        /// <summary>
        /// Kept so that reloadContent can build a new pane from the same intent.
        /// </summary>
        private readonly android.content.Intent _intent;


        protected override bool OnBackButtonPressed()
        {
            return base.OnBackButtonPressed();
        }

        public void ViewWillDisappear()
        {
            if (Content == null) return;
            ((BrarivanArticleTypedResultPanePRD4ABO)Content).ViewWillDisappear();
        }

        public void OnSubIntentStarted(calletia.shared.ICalleTiaPage subPage, android.content.Intent subIntent)
        {
            if (Content == null) return;
            ((BrarivanArticleTypedResultPanePRD4ABO)Content).OnSubIntentStarted(subPage, subIntent);
        }

        protected override void OnAppearing()
        {
            // On iOS, the first appearance also triggers the load step, guarded by didLoadYet.
            if (com.biz.brarivan.cloud.model.BrarivanDevice.OS == com.biz.brarivan.cloud.model.BrarivanTargetPlatform.iOS)
            {
                this.ViewDidLoad();
            }

            base.OnAppearing();
            if (Content == null) return;
            ((BrarivanArticleTypedResultPanePRD4ABO)Content).OnAppearing();
        }


        public calletia.shared.IDisplayActionSheetHandler DisplayActionSheetHandler
        {
            get;
            set;
        }

        public void reloadContent()
        {
            if (this.disposedYet) return;

            try
            {
                // The old pane is disposed before its replacement is assigned. The private
                // OnViewDidLoad is called directly because didLoadYet is already set and
                // ViewDidLoad would return without loading the new pane.
                this.OnDisposing();
                Content = new BrarivanArticleTypedResultPanePRD4ABO(this, this._intent);
                OnViewDidLoad();
                OnAppearing();
            }
            catch (Exception ex)
            {
                com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        public void OnResetToolbar()
        {
            if (this.disposedYet) return;

            try
            {
                ((BrarivanArticleTypedResultPanePRD4ABO)Content).OnResetToolbar();
            }
            catch (Exception ex)
            {
                com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }
    }
}
