/*
 * Content page that hosts a BrarivanArticleTypedResultPaneLGP4LGB and passes lifecycle and
 * navigation events on to it; most of its methods end by casting Content to that pane. disposedYet
 * and didLoadYet make Dispose and ViewDidLoad run at most once, and after disposal most calls
 * return early or answer false. reloadContent swaps in a new pane built from the stored intent and
 * replays the load and appearing steps on it.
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
	public partial class LGP4LGBPage : ContentPage, ICalleTiaPage
    {
        private bool disposedYet = false;
        private bool didLoadYet = false;
        /// <summary>
        /// Kept so reloadContent can rebuild the pane from the same intent.
        /// </summary>
        private readonly Intent _intent;

        public LGP4LGBPage(Intent intent)
        {
            _intent = intent;

            BindingContext = this;

            InitializeComponent();

            // A missing title extra becomes an empty prefix instead of null.
            String title_prefix = intent.getStringExtra("page.navigate.title") != null ? intent.getStringExtra("page.navigate.title") : "";
            // The suffix is one of two string resources, picked by the pane's static IsEditPosME
            // check.
            String title_suffix = ((Context)DefaultXamarinActivity.getFoodApp()).Resources.getString(
                BrarivanArticleTypedResultPaneLGP4LGB.IsEditPosME()
                    ? "action_list_lgp_edit_posme" : "action_list_lgp_edit_bspme"
            );

            this.Title = FoodAppUtils.makeLabel(title_prefix, ": ", title_suffix);

            this.Content = new BrarivanArticleTypedResultPaneLGP4LGB(this, intent);
        }


        public bool ShouldCancelBackButton()
        {
            // Once the page is disposed, back navigation is never vetoed.
            if (disposedYet) return false;

            try
            {
                BrarivanArticleTypedResultPaneLGP4LGB arcPane = (BrarivanArticleTypedResultPaneLGP4LGB)Content;

                // If Content is not this pane type, the cast throws; if it is null, the call
                // throws. In either case the error goes to handleException and the method answers
                // false, so back navigation proceeds.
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
            // The flag is set before OnDisposing runs, so a dispose that throws part-way is not
            // tried again.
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
            BrarivanArticleTypedResultPaneLGP4LGB arcPane = (BrarivanArticleTypedResultPaneLGP4LGB)Content;

            arcPane.ViewDidLoad();
        }

        private void OnDisposing()
        {
            // Null Content means the pane was already disposed and detached, so no pane is
            // disposed twice.
            if (Content == null) return;

            BrarivanArticleTypedResultPaneLGP4LGB arcPane = (BrarivanArticleTypedResultPaneLGP4LGB)Content;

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

            BrarivanArticleTypedResultPaneLGP4LGB arcPane = (BrarivanArticleTypedResultPaneLGP4LGB)Content;

            arcPane.ViewWillDisappear();
        }

        public void OnSubIntentStarted(ICalleTiaPage subPage, Intent subIntent)
        {
            if (Content == null) return;

            BrarivanArticleTypedResultPaneLGP4LGB arcPane = (BrarivanArticleTypedResultPaneLGP4LGB)Content;

            arcPane.OnSubIntentStarted(subPage, subIntent);
        }


        protected override void OnAppearing()
        {
            // Only on iOS does appearing trigger the one-time load. It runs before
            // base.OnAppearing, so the pane is loaded before it receives OnAppearing.
            if (BrarivanDevice.OS == BrarivanTargetPlatform.IOS)
            {
                ViewDidLoad();
            }

            base.OnAppearing();

            if (Content == null) return;

            BrarivanArticleTypedResultPaneLGP4LGB arcPane = (BrarivanArticleTypedResultPaneLGP4LGB)Content;

            arcPane.OnAppearing();
        }

        public IDisplayActionSheetHandler DisplayActionSheetHandler { get; set; }

        public void reloadContent()
        {
            if (disposedYet)
                return;

            try
            {
                // The old pane is disposed and detached first, so it gets no further calls once
                // the new pane is assigned.
                OnDisposing();

                Content = new BrarivanArticleTypedResultPaneLGP4LGB(this, _intent);

                // Calling OnViewDidLoad directly bypasses the didLoadYet guard, which is already
                // set, so the new pane still gets its load call.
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
                BrarivanArticleTypedResultPaneLGP4LGB arcPane = (BrarivanArticleTypedResultPaneLGP4LGB)Content;

                arcPane.OnResetToolbar();
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }
    }
}
