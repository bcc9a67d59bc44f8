/*
 * Shows an RSS feed as a tile of item cells with a title, and sends a tapped item to a click
 * listener. Calls to update are coalesced on a worker thread. The first call schedules a
 * background runnable, and later calls only replace the pending feed. After a short wait that
 * runnable posts a GUI runnable, which rebuilds the title and the bound item collection from the
 * newest pending feed. Taps play a small nudge animation before the listener is invoked. Once
 * Dispose has run, updates and rebuilds do nothing.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using com.biz.brarivan.app.common;
using com.biz.brarivan.android;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using calletia.shared;
namespace calletia.forms
{
    public partial class DashBoardRSSTile : ContentView
    {
        /// <summary>
        /// Height budget charged per item in update0. With a restrictedTileHeight of 300, two items
        /// fit (125, then 250), and a third would reach 375, so it is left out.
        /// </summary>
        private const double ONE_TILE_HEIGHT = 125;
        /// <summary>
        /// Bound item list; update0 clears it and refills it on each rebuild.
        /// </summary>
        private readonly ObservableCollection<FeedItem> _observedRSSSearchModel;
        private readonly DashBoardRSSTileClickListener clickListener;
        private readonly RSSOrientation orientation;
        private readonly RSSType type;
        /// <summary>
        /// Zero or negative means no limit on the number of items shown.
        /// </summary>
        private readonly double restrictedTileHeight;
        /// <summary>
        /// Feed last applied by update0; taps pass it to the listener together with the tapped
        /// item.
        /// </summary>
        private FeedData feed;
        /// <summary>
        /// One-element array used both as the lock object and as the "rebuild scheduled" flag
        /// shared by update and the background runnable.
        /// </summary>
        private bool[] dashBoardRSSTileChangedRunnableMutex = new bool[1];
        /// <summary>
        /// Newest feed passed to update, read by the background runnable when it posts the GUI
        /// rebuild.
        /// </summary>
        private FeedData pendingFeed;
        public ObservableCollection<FeedItem> ObservedRSSSearchModel
        {
            get
            {
                return _observedRSSSearchModel;
            }
        }

        /// <summary>
        /// Picks one of four item templates from the resources by type and orientation. Any type
        /// other than BRANDSHOP, MERCHANT included, gets the plain templates, and any orientation
        /// other than PORTRAIT gets the landscape one.
        /// </summary>
        public DataTemplate DashboardRSSTileItemTemplate
        {
            get
            {
                if (type == RSSType.BRANDSHOP)
                {
                    if (orientation == RSSOrientation.PORTRAIT)
                    {
                        return ((DataTemplate)base.Resources["xDashboardRSSTileBrandshopPortrait"]);
                    }
                    else
                    {
                        return ((DataTemplate)base.Resources["xDashboardRSSTileBrandshopLandscape"]);
                    }
                }
                else
                {
                    if (orientation == RSSOrientation.PORTRAIT)
                    {
                        return ((DataTemplate)base.Resources["xDashboardRSSTilePortrait"]);
                    }
                    else
                    {
                        return ((DataTemplate)base.Resources["xDashboardRSSTileLandscape"]);
                    }
                }
            }
        }

        public DashBoardRSSTile(DashBoardRSSTileClickListener clickListener, RSSOrientation orientation, double restrictedTileHeight, RSSType atype)
        {
            this.clickListener = clickListener;
            this.orientation = orientation;
            this.type = atype;
            this.restrictedTileHeight = restrictedTileHeight;
            // The tile is its own binding context, and the collection is created before
            // InitializeComponent, so the XAML bindings read ObservedRSSSearchModel and the
            // template property from this instance.
            this.BindingContext = this;
            _observedRSSSearchModel = new ObservableCollection<FeedItem>();
            InitializeComponent();
            ((Label)this.xObservedRSSTitle).Text = "";
            if (orientation == RSSOrientation.PORTRAIT)
            {
                ((Label)this.xObservedRSSTitle).HorizontalTextAlignment = (global::Xamarin.Forms.TextAlignment.Center);
                ((Label)this.xObservedRSSTitle).FontSize = (Device.OnPlatform(32, 32, 42));
                ((Label)this.xObservedRSSTitle).TextColor = (SharedResources.color_semi_light_gray);
                ((ContentView)this).Padding = (new global::Xamarin.Forms.Thickness(5, 70, 5, 5));
                // Portrait setup ends the constructor here, so the landscape title padding below
                // never applies to portrait tiles.
                return;
            }
            else
            {
                // In landscape, only BRANDSHOP (padding on the right) and MERCHANT (padding on the
                // left) change the title padding; other types keep the XAML layout.
                if (orientation == RSSOrientation.LANDSCAPE)
                {
                    if (type == RSSType.BRANDSHOP)
                    {
                        xObservedRSSTitleLayout.Padding = new global::Xamarin.Forms.Thickness(0, 0, 15, 0);
                    }
                    else
                    {
                        if (type == RSSType.MERCHANT)
                        {
                            xObservedRSSTitleLayout.Padding = new global::Xamarin.Forms.Thickness(15, 0, 0, 0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Safe to call more than once; only the first call removes the content. Exceptions are
        /// passed to the app's handleException rather than thrown to the caller.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (disposedYet)
                {
                    return;
                }
                disposedYet = true;
                base.Content = (null);
            }
            catch (global::System.Exception exc)
            {
                ((BrarivanApp<com.biz.brarivan.cloud.model.FoodAppPresentationModel>)DefaultXamarinActivity.getFoodApp()).handleException(exc);
            }

        }

        /// <summary>
        /// Checked by update, the GUI runnable and update0, so a pending rebuild that finishes
        /// after disposal does nothing.
        /// </summary>
        private bool disposedYet;

        public void update(FeedData feed)
        {
            if (disposedYet)
            {
                return;
            }
            // The one-element array is both the lock object and the "update pending" flag. While
            // it is true, further update calls only replace the pending feed and schedule nothing
            // new, so the latest feed passed before the rebuild is queued is the one applied.
            lock (dashBoardRSSTileChangedRunnableMutex)
            {
                pendingFeed = feed;
                if (dashBoardRSSTileChangedRunnableMutex[0])
                {
                    return;
                }
                // The flag is set under the lock before the runnable is queued, so only one
                // background runnable is pending at a time.
                dashBoardRSSTileChangedRunnableMutex[0] = (true);
                ((BrarivanApp<com.biz.brarivan.cloud.model.FoodAppPresentationModel>)DefaultXamarinActivity.getFoodApp()).executeThread(new DashBoardRSSTile.DashBoardRSSTileChangedRunnableAsync(){outer = this, feed = feed});
            }
        }

        /// <summary>
        /// Worker-thread half of the debounce; it is started through executeThread.
        /// </summary>
        private sealed class DashBoardRSSTileChangedRunnableAsync : com.biz.brarivan.j2pcl.lang.Runnable
        {
            public DashBoardRSSTile outer
            {
                get;
                set;
            }

            /// <summary>
            /// Holds the feed at scheduling time, but run posts outer.pendingFeed, so later updates
            /// are still applied.
            /// </summary>
            public FeedData feed
            {
                get;
                set;
            }

            public void run()
            {
                try
                {
                    // If the flag is already cleared, nothing is scheduled and the runnable
                    // returns.
                    lock (outer.dashBoardRSSTileChangedRunnableMutex)
                    {
                        if (!outer.dashBoardRSSTileChangedRunnableMutex[0])
                        {
                            return;
                        }
                    }
                    // Waits 250 ms so that several update calls close together end in a single
                    // rebuild.
                    com.biz.brarivan.j2pcl.lang.Thread.sleep(250);
                    lock (outer.dashBoardRSSTileChangedRunnableMutex)
                    {
                        if (!outer.dashBoardRSSTileChangedRunnableMutex[0])
                        {
                            return;
                        }
                    }
                    lock (outer.dashBoardRSSTileChangedRunnableMutex)
                    {
                        ((BrarivanApp<com.biz.brarivan.cloud.model.FoodAppPresentationModel>)DefaultXamarinActivity.getFoodApp()).invokeLater(new DashBoardRSSTile.DashBoardRSSTileChangedRunnableGUI(){outer = outer, feed = outer.pendingFeed});
                        outer.dashBoardRSSTileChangedRunnableMutex[0] = false;
                        return;
                    }
                }
                finally
                {
                    // Clears the flag on every exit, including an exception from sleep or
                    // invokeLater, so a later update can schedule again.
                    lock (outer.dashBoardRSSTileChangedRunnableMutex)
                    {
                        outer.dashBoardRSSTileChangedRunnableMutex[0] = false;
                    }
                }
            }

            internal DashBoardRSSTileChangedRunnableAsync()
            {
            }
        }

        /// <summary>
        /// Posted through invokeLater; it applies the chosen feed unless the tile has been disposed
        /// meanwhile.
        /// </summary>
        private sealed class DashBoardRSSTileChangedRunnableGUI : com.biz.brarivan.j2pcl.lang.Runnable
        {
            public DashBoardRSSTile outer
            {
                get;
                set;
            }

            public FeedData feed
            {
                get;
                set;
            }

            public void run()
            {
                if (outer.disposedYet)
                {
                    return;
                }
                outer.update0(feed);
            }

            internal DashBoardRSSTileChangedRunnableGUI()
            {
            }
        }

        /// <summary>
        /// Rebuilds the tile from the feed. The title and items are cleared first, so a null feed
        /// leaves an empty tile.
        /// </summary>
        private void update0(calletia.shared.FeedData feed)
        {
            if (disposedYet)
            {
                return;
            }
            this.feed = feed;
            ((Label)xObservedRSSTitle).Text = "";
            ((Collection<calletia.shared.FeedItem>)_observedRSSSearchModel).Clear();
            if (feed == null)
            {
                return;
            }
            ((Label)xObservedRSSTitle).Text = feed.Title;
            double counter = 0;
            // Items are added in feed order until the next one would exceed restrictedTileHeight;
            // the loop stops at the first item that does not fit.
            foreach (var i in feed.Items)
            {
                if (restrictedTileHeight > 0)
                {
                    if ((counter + DashBoardRSSTile.ONE_TILE_HEIGHT) > restrictedTileHeight)
                    {
                        break;
                    }
                }
                counter += ONE_TILE_HEIGHT;
                ((Collection<calletia.shared.FeedItem>)_observedRSSSearchModel).Add(i);
            }
        }

        /// <summary>
        /// Tap handler for the item buttons. It expects a Button whose BindingContext is a FeedItem
        /// and whose parent is a Grid. Any other case returns early or ends in the catch, which
        /// ignores the exception.
        /// </summary>
        private void OnRSSFeedClicked(object sender, System.EventArgs args)
        {
            try
            {
                if (sender == null)
                {
                    return;
                }
                if (args == null)
                {
                    return;
                }
                if (sender is Button)
                {
                    Button button = ((Button)sender);
                    if (button.BindingContext == null)
                    {
                        return;
                    }
                    Grid aTile = ((Grid)button.Parent);
                    FeedItem item = ((FeedItem)button.BindingContext);
                    if (item == null)
                    {
                        return;
                    }
                    if (clickListener == null)
                    {
                        return;
                    }
                    // Passes the tile's current feed, not a feed tied to the button.
                    FakeClickEvent(aTile, item, feed, clickListener);
                }
            }
            catch (global::System.Exception)
            {
            }
        }

        /// <summary>
        /// Moves the tile by (2,2) and back, 75 ms each way, then posts the listener call, so the
        /// listener runs only after the animation of about 150 ms. Being async void, the tap
        /// handler does not wait for it.
        /// </summary>
        private async void FakeClickEvent(Grid atile, FeedItem _item, FeedData _feed, DashBoardRSSTileClickListener _clickListener)
        {
            await atile.TranslateTo(2, 2, 75, Easing.CubicInOut);
            await atile.TranslateTo(0, 0, 75, Easing.CubicInOut);
            ((BrarivanApp<com.biz.brarivan.cloud.model.FoodAppPresentationModel>)DefaultXamarinActivity.getFoodApp()).invokeLater(new DashBoardRSSTile.ClickListenerRunnable(){item = _item, feed = _feed, clickListener = _clickListener});
        }

        /// <summary>
        /// Carries the item, feed and listener captured at tap time, so a later rebuild does not
        /// change what the listener receives.
        /// </summary>
        private sealed class ClickListenerRunnable : com.biz.brarivan.j2pcl.lang.Runnable
        {
            public FeedItem item
            {
                get;
                set;
            }

            public FeedData feed
            {
                get;
                set;
            }

            public DashBoardRSSTileClickListener clickListener
            {
                get;
                set;
            }

            public void run()
            {
                try
                {
                    if (clickListener != null)
                    {
                        // Any exception from the listener is ignored here.
                        clickListener.showRSSItem(feed, item);
                    }
                }
                catch (System.Exception)
                {
                }
            }

            internal ClickListenerRunnable()
            {
            }
        }
    }
}
