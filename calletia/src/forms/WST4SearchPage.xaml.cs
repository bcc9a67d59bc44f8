/*
 * A Xamarin.Forms page that hosts one search result pane built from an Android intent and forwards
 * the page's lifecycle events to it: load, appear, disappear, back button, toolbar reset,
 * sub-intent start and dispose. Two flags guard against repeat calls. disposedYet makes Dispose
 * run its teardown once and turns later back-button, reload and toolbar calls into no-ops.
 * didLoadYet makes ViewDidLoad forward its load call once. Exceptions from the pane go to the
 * app's exception handler instead of propagating. reloadContent swaps in a fresh pane built from
 * the stored intent.
 */
using System;
using android.content;
using android.util;
using android.view;
using android.widget;
using com.biz.brarivan.cloud.model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ScrollView = android.view.ScrollView;
using ImageView = android.widget.ImageView;
using TextView = android.widget.TextView;
using Uri = System.Uri;
using calletia.shared;
using Exception = System.Exception;
using String = System.String;



using Activity = com.biz.brarivan.app.activity.Activity;
using com.biz.brarivan.app.activity;
using com.biz.brarivan.android;
using Fragment = android.app.Fragment;
using Object = System.Object;
using Math = java.lang.Math;

namespace calletia.forms
{

    public partial class WST4SearchPage : ContentPage, ICalleTiaPage, IBrarivanPage, IDisposable
    {
        private bool disposedYet = false;
        /// <summary>
        /// The WP8 branch in OnAppearing calls ViewDidLoad on every appearance, and this flag keeps
        /// the pane from being loaded again each time; reloadContent calls OnViewDidLoad directly
        /// and so bypasses it.
        /// </summary>
        private bool didLoadYet = false;
        /// <summary>
        /// Stored so reloadContent can build a new pane from the same intent.
        /// </summary>
        private readonly Intent _intent;

        public WST4SearchPage(Intent intent)
        {
            _intent = intent;
            this.BindingContext = this;
            InitializeComponent();

            // If the intent has no title extra, the page gets an empty title instead of null.
            Title = intent.getStringExtra("page.navigate.title") != null
                ? intent.getStringExtra("page.navigate.title")
                : "";

            // The other methods cast Content to this pane type, so putting any other view in
            // Content would make those casts throw.
            Content = new BrarivanArticleTypedResultPaneWST4Search(this, intent);
        }

        public bool ShouldCancelBackButton()
        {
            if (disposedYet)
            {
                return false;
            }
            try
            {
                // If the cast or the pane fails, the error is reported and the back press is not
                // cancelled.
                return ((BrarivanArticleTypedResultPaneWST4Search) Content).ShouldCancelBackButton();
            }
            catch (Exception e)
            {
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }

            return false;
        }

        public void ViewDidLoad()
        {
            if (didLoadYet)
            {
                return;
            }
            didLoadYet = true;
            try
            {
                OnViewDidLoad();
            }
            catch (Exception e)
            {
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }
        }

        public void Dispose()
        {
            if (disposedYet)
            {
                return;
            }
            disposedYet = true;
            try
            {
                OnDisposing();
            }
            catch (Exception e)
            {
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }
        }

        private void OnViewDidLoad()
        {
            ((BrarivanArticleTypedResultPaneWST4Search) Content).ViewDidLoad();
        }

        private void OnDisposing()
        {
            if (Content == null)
            {
                return;
            }
            ((BrarivanArticleTypedResultPaneWST4Search) Content).Dispose();
            // Clearing Content makes ViewWillDisappear, OnSubIntentStarted and OnAppearing skip
            // forwarding once the pane has been disposed.
            Content = null;
        }

        protected override bool OnBackButtonPressed()
        {
            return base.OnBackButtonPressed();
        }

        public void ViewWillDisappear()
        {
            if (Content == null)
            {
                return;
            }
            ((BrarivanArticleTypedResultPaneWST4Search) Content).ViewWillDisappear();
        }

        public void OnSubIntentStarted(ICalleTiaPage subPage, Intent subIntent)
        {
            if (Content == null)
            {
                return;
            }
            ((BrarivanArticleTypedResultPaneWST4Search) Content).OnSubIntentStarted(subPage, subIntent);
        }

        protected override void OnAppearing()
        {
            // On WP8 the page treats appearing as its load signal.
            if (BrarivanDevice.OS == BrarivanTargetPlatform.WP8)
            {
                ViewDidLoad();
            }
            base.OnAppearing();
            if (Content == null)
            {
                return;
            }
            ((BrarivanArticleTypedResultPaneWST4Search) Content).OnAppearing();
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
                // The old pane is disposed before the new one is built, and the new pane then gets
                // load and appear calls in the same order as a first show; OnAppearing also reruns
                // base.OnAppearing and, on WP8, ViewDidLoad.
                OnDisposing();
                Content = new BrarivanArticleTypedResultPaneWST4Search(this, _intent);
                OnViewDidLoad();
                OnAppearing();
            }
            catch (Exception e)
            {
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }
        }

        public void OnResetToolbar()
        {
            if (disposedYet)
            {
                return;
            }
            // After Dispose this method returns early, so the catch only handles failures inside
            // the pane.
            try
            {
                ((BrarivanArticleTypedResultPaneWST4Search) Content).OnResetToolbar();
            }
            catch (Exception e)
            {
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }
        }
    }
}
