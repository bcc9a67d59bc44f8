/*
 * Builds a search-result view from its XAML part, docks the caller's native list view in row 1 of
 * the results grid and exposes the named child elements through read-only properties. The
 * constructor flags add optional pieces: a custom navigation bar, a suggestion list parked off
 * screen, and a collapsed search-bar row when the pane is not for article results. The
 * transaction-status button click runs the callback of whatever status was last passed to
 * CurrentTransactionStatus.
 */
using System;
using Xamarin.Forms;
using calletia.shared;
using com.biz.brarivan.cloud.beans;

using com.biz.brarivan.cloud.model;
using android.content;
using com.biz.brarivan.j2pcl.lang;
using android.net;


namespace calletia.forms
{
    public partial class BrarivanArticleResultPane : ContentView
    {
        private ListView xSuggestionListView = null;
        private NavigationBarPane xNavigationBarPane = null;
        private com.biz.brarivan.cloud.beans.ITransactionStatus _currentTransactionStatus;

        public com.biz.brarivan.cloud.beans.ITransactionStatus ObservedTransactionStatus
        {
            get
            {
                return null;
            }
        }

        public BrarivanArticleResultPane(ICalleTiaPage parent, NativeListView2 listView, bool isSearchSuggestions, object resultcontext, object detailcontext, Intent intent, bool isArticleResult)
        {
            // Set before InitializeComponent, so bindings created while the XAML loads already
            // resolve against the result context.
            BindingContext = resultcontext;

            InitializeComponent();

            // Column 0, row 1; the optional suggestion list is later placed in the same cell.
            xSearchResultsGrid.Children.Add(listView, 0, 1);

            xBottomToolBar.BackgroundColor = SharedResources.color_very_light_gray;

            // The status label and button get the detail context, so they bind separately from the
            // pane's result context.
            xObservedTransactionStatusLabel.BindingContext = detailcontext;
            xObservedTransactionStatusButton.BindingContext = detailcontext;

            // Device.OnPlatform takes iOS, Android and Windows values in that order, so iOS gets
            // 32 and the others get 10.
            xBottomToolBarMenuItems.Spacing = Device.OnPlatform<double>(32, 10, 10);

            if (BrarivanDevice.ContentFragmentHandler_CustomNavigationBar_Enabled)
            {
                // Auto sizes row 0 to the navigation bar added next, which lands in row 0, column
                // 0 by default.
                xCalleTiaPageMainContentGrid.RowDefinitions[0].Height = GridLength.Auto;
                xCalleTiaPageMainContentGrid.Children.Add(xNavigationBarPane = new NavigationBarPane(parent, false, intent));
            }

            if (isSearchSuggestions)
            {
                xSuggestionListView = new ListView()
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };

                // Added after the list view into the same cell, so it draws on top of the results.
                xSearchResultsGrid.Children.Add(xSuggestionListView, 0, 1);
                // Starts shifted down by the full page height so it is out of view until something
                // translates it back to 0.
                xSuggestionListView.TranslationY = Xamarin.Forms.Application.Current.MainPage.Bounds.Height;
                xSuggestionListView.BackgroundColor = Color.White;
            }

            if (!isArticleResult)
            {
                // A zero-height row 0 hides the search area, and the bar is also made invisible.
                xSearchResultsGrid.RowDefinitions[0].Height = new GridLength(0, GridUnitType.Absolute);
                xSearchBar.IsVisible = false;
            }
        }

        public Grid PageContentGrid
        {
            get
            {
                return xPageContentGrid;
            }
        }

        public Grid SearchResultsGrid
        {
            get
            {
                return xSearchResultsGrid;
            }
        }

        public Grid NavigationViewGrid
        {
            get
            {
                return xNavigationViewGrid;
            }
        }

        public Frame ListViewFrame
        {
            get
            {
                return xListViewFrame;
            }
        }

        public NativeSearchBar SearchBar
        {
            get
            {
                return xSearchBar;
            }
        }

        public ListView SuggestionListView
        {
            get
            {
                return xSuggestionListView;
            }
        }

        public StackLayout BottomToolBarMenuItems
        {
            get
            {
                return xBottomToolBarMenuItems;
            }
        }

        public NavigationBarPane NavigationBarPane
        {
            get
            {
                return xNavigationBarPane;
            }
        }


        /// <summary>
        /// Returns without action until a status with a callback has been assigned, then hands that
        /// status to its own callback.
        /// </summary>
        void OnTransactionStatusClicked(object sender, EventArgs args)
        {
            if (_currentTransactionStatus == null)
            {
                return;
            }
            if (_currentTransactionStatus.Callback == null)
            {
                return;
            }
            _currentTransactionStatus.Callback.Invoke(_currentTransactionStatus);
        }

        /// <summary>
        /// Write-only; the click handler above is the only reader.
        /// </summary>
        public ITransactionStatus CurrentTransactionStatus
        {
            set
            {
                this._currentTransactionStatus = value;
            }
        }
    }
}
