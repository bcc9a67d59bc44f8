using System;
using android.util;
using android.content;
using com.biz.brarivan.app.common;
using com.biz.brarivan.android;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.android.pcl;
using calletia.shared;
using Xamarin.Forms;

namespace calletia.forms
{
    /// <summary>
    /// Brarivan report page.
    /// </summary>
    public partial class BrarivanReportPage : ContentPage, ICalleTiaPage, IBrarivanPage, IDisposable
    {

        bool disposedYet = false;

        bool didLoadYet = false;

        readonly Intent _intent;


        /// <summary>
        /// Initializes a new instance of the <see cref="calletia.forms.BrarivanReportPage"/> class.
        /// </summary>
        /// <param name="intent">Intent.</param>
        public BrarivanReportPage (Intent intent) : base ()
        {
            _intent = intent;
            // Bindings in the XAML resolve against the page itself.
            this.BindingContext = this;
            InitializeComponent ();
            // A missing title extra gives an empty title rather than null.
            this.Title = intent.getStringExtra ("page.navigate.title") != null ? intent.getStringExtra ("page.navigate.title") : "";
            Content = new BrarivanArticleTypedResultPaneBrarivanReport (this, intent);
        }


        /// <summary>
        /// true, when the host should cancel the back button
        /// </summary>
        /// <returns>true, when the back button pressed event should be canceled</returns>
        public bool ShouldCancelBackButton()
        {
            // A disposed page never cancels the back button.
            if (disposedYet)
                return false;
            try {
                return ((BrarivanArticleTypedResultPaneBrarivanReport)Content).ShouldCancelBackButton ();
            } catch (Exception ea) {
                DefaultXamarinActivity.getFoodApp().handleException (ea);
            }
            // Reached only when the pane threw, so the back press is then not cancelled.
            return false;
        }


        /// <summary>
        /// Call this method, when the page was created on Android (onCreate)
        /// </summary>
        public void ViewDidLoad()
        {
            // Runs at most once per page, whether called by the host or from OnAppearing.
            if (didLoadYet)
                return;
            didLoadYet = true;

            try {
                OnViewDidLoad ();
            } catch (Exception ea) {
                DefaultXamarinActivity.getFoodApp().handleException (ea);
            }
        }


        /// <summary>
        /// This method should be always called, when the dispose method is executed in android
        /// </summary>
        public void Dispose()
        {
            // Disposal runs once; afterwards back-button, reload and toolbar calls do nothing.
            if (disposedYet)
                return;
            disposedYet = true;

            try {
                OnDisposing ();
            } catch (Exception ea) {
                DefaultXamarinActivity.getFoodApp().handleException (ea);
            }
        }


        /// <summary>
        /// inner implementation of ViewDidLoad
        /// </summary>
        void OnViewDidLoad()
        {
            ((BrarivanArticleTypedResultPaneBrarivanReport)Content).ViewDidLoad ();
        }


        /// <summary>
        /// inner implementation of Dispose
        /// </summary>
        void OnDisposing()
        {
            if (Content == null)
                return;
            
            ((BrarivanArticleTypedResultPaneBrarivanReport)Content).Dispose ();
            // A null Content makes the disappear, sub-screen and appear forwards return early
            // after disposal.
            Content = null;
        }


        /// <summary>
        /// Called by the "Xamarin.Forms" environment when the hardware back button was pressed on the device
        /// </summary>
        /// <returns>true, if the event is canceled</returns>
        protected override bool OnBackButtonPressed()
        {
            return base.OnBackButtonPressed ();
        }


        /// <summary>
        /// Call this method, when the page will disappear on the Android device (onPause)
        /// </summary>
        public void ViewWillDisappear()
        {
            if (Content == null)
                return;

            ((BrarivanArticleTypedResultPaneBrarivanReport)Content).ViewWillDisappear ();
        }


        /// <summary>
        /// Raises the sub intent started event.
        /// </summary>
        /// <param name="subPage">Sub page.</param>
        /// <param name="subIntent">Sub intent.</param>
        public void OnSubIntentStarted(calletia.shared.ICalleTiaPage subPage, android.content.Intent subIntent)
        {
            if (Content == null)
                return;

            ((BrarivanArticleTypedResultPaneBrarivanReport)Content).OnSubIntentStarted (subPage, subIntent);
        }


        /// <summary>
        /// some platforms still doesn't have the "onCreate" event, so I have
        /// grabbed the ViewDidLoad method from them and placed it in the OnAppearing method.
        /// </summary>
        protected override void OnAppearing ()
        {
            // On Android the load step runs here, before the pane's OnAppearing, so the pane is
            // loaded before it first appears. The didLoadYet guard keeps later appearances from
            // loading it again.
            if (BrarivanDevice.OS == BrarivanTargetPlatform.Android) {
                ViewDidLoad ();
            }

            base.OnAppearing ();

            if (Content == null)
                return;

            ((BrarivanArticleTypedResultPaneBrarivanReport)Content).OnAppearing ();
        }


        /// <summary>
        /// Gets or sets the dispaly action sheet handler.
        /// </summary>
        /// <value>The dispaly action sheet handler.</value>
        public IDisplayActionSheetHandler DisplayActionSheetHandler {
            get;
            set;
        }


        /// <summary>
        /// Reloads the content.
        /// </summary>
        public void reloadContent()
        {
            if (disposedYet)
                return;

            try {
                // Order matters: the old pane is disposed and Content cleared before the
                // replacement is built, so the two panes are never both live.
                OnDisposing ();
                Content = new BrarivanArticleTypedResultPaneBrarivanReport (this, _intent);
                // OnViewDidLoad is called directly because ViewDidLoad's guard would skip the new
                // pane once the page has already loaded.
                OnViewDidLoad ();
                // Forwards the appear event to the new pane, as the host does not raise
                // OnAppearing for a reload.
                OnAppearing ();
            } catch (Exception ea) {
                DefaultXamarinActivity.getFoodApp().handleException (ea);
            }
        }


        /// <summary>
        /// Raises the reset toolbar event.
        /// </summary>
        public void OnResetToolbar ()
        {
            if (disposedYet)
                return;

            try {
                ((BrarivanArticleTypedResultPaneBrarivanReport)Content).OnResetToolbar ();
            } catch (Exception ea) {
                DefaultXamarinActivity.getFoodApp().handleException (ea);
            }
        }
    }
}
