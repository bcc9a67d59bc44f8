/*
 * Lays out the dashboard's tiles and slide-in navigation panel inside a Xamarin.Forms page, and
 * rebuilds the tiles when the page size changes. The public update methods cache the latest feed
 * or statistics data in per-tile settings objects, run setupGrid, and create, place or refresh
 * their tile. setupGrid picks a tile mode from the main page bounds, sizes the grid rows and
 * columns, and calls refreshTiles whenever the mode, orientation or tile size changes. Size events
 * are debounced by a background runnable that hands a GUI runnable back to the UI. After Dispose,
 * every entry point returns without doing anything.
 */
using calletia;
using System;
using System.Collections.Generic;
using com.biz.brarivan.android;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.j2pcl.lang;

using Xamarin.Forms;
using calletia.shared;
using calletia.ios;

namespace calletia.forms
{

    #region Fragment Handler

    public class DashboardFragmentHandler : IDisposable {

        /// <summary>
        /// Stores the views it will manage, gives the attribute converter the shared pin brushes,
        /// and subscribes to the parent's size changes and to taps on the glass pane.
        /// </summary>
        public DashboardFragmentHandler(Page parent, Grid xDashBoardNavigationGrid, Button xDashBoardNavigationGlassPane, NativeScrollView xDashBoardTilesContentScrollPane, Grid xDashBoardTilesContentGrid) {
            this.parent = parent;

            this.xDashBoardTilesContentGrid = xDashBoardTilesContentGrid;
            this.xDashBoardTilesContentScrollPane = xDashBoardTilesContentScrollPane;
            this.xDashBoardNavigationGrid = xDashBoardNavigationGrid;
            this.xDashBoardNavigationGlassPane = xDashBoardNavigationGlassPane;

            brarivanArticleAttributeConverter = new DashboardBrarivanArticleAttributeConverter();
            // These brushes live on the converter that is passed to each statistics tile that
            // refreshTiles and updateStatisticsTile create.
            brarivanArticleAttributeConverter.pin_ingredients_solid_brush = global::calletia.shared.SharedResources.color_pin_ingredients_solid;
            brarivanArticleAttributeConverter.pin_neutral_solid_brush = global::calletia.shared.SharedResources.color_pin_prd_solid;
            brarivanArticleAttributeConverter.pin_wstprse_solid_brush = global::calletia.shared.SharedResources.color_pin_wstprse_solid;
            brarivanArticleAttributeConverter.pin_ingredients_solid_dark_brush = global::calletia.shared.SharedResources.color_pin_ingredients_solid_dark;
            brarivanArticleAttributeConverter.pin_wstprse_solid_dark_brush = global::calletia.shared.SharedResources.color_pin_wstprse_solid_dark;

            // A burst of size events leads to a single relayout. Only the first event while the
            // flag is clear starts a SizeChangedRunnableAsync, and later events are dropped until
            // that runnable clears the flag.
            parent.SizeChanged += delegate (object sender, EventArgs e) {
                if (e == null) {
                    return;
                }
                lock (sizeRunnableMutex) {
                    if (sizeRunnableMutex[0]) return;
                    sizeRunnableMutex[0] = true;
                    ((BrarivanApp<FoodAppPresentationModel>)DefaultXamarinActivity.getFoodApp()).executeThread(new SizeChangedRunnableAsync() {
                        outer = this
                    });
                }
            };

            // A tap on the glass pane calls toggleNavigation(false), which slides the navigation
            // panel out when it is showing.
            xDashBoardNavigationGlassPane.Clicked += delegate {
                toggleNavigation(false);
            };
        }

        private const double MIN_FRAGMENT_HEIGHT = 501;
        /// <summary>
        /// In narrow layouts this caps the starting tile width, and the cap only feeds the choice
        /// between 2-by-2 and 1-by-4.
        /// </summary>
        private const double MIN_FRAGMENT_WIDTH = 320;
        /// <summary>
        /// In wide layouts this is a lower bound: tiles are at least this wide, so a grid wider
        /// than the screen scrolls horizontally.
        /// </summary>
        private const double MAX_FRAGMENT_WIDTH = 470;

        /// <summary>
        /// A wide-screen tile height above this value keeps the statistics tile in portrait
        /// orientation. At this value or below it switches to landscape.
        /// </summary>
        private const double MIN_STATISTICS_PORTRAIT_HEIGHT = 501;
        /// <summary>
        /// Width set aside for the menu bar. It is taken off the screen width only when choosing
        /// the narrow tile mode.
        /// </summary>
        private const double MENU_BAR_WIDTH = 80;

        /// <summary>
        /// Set once by Dispose. The public methods, setupGrid and the GUI runnable all check it
        /// first and return, so late callbacks do nothing.
        /// </summary>
        bool disposedYet = false;

        private readonly Page parent;

        private readonly Grid xDashBoardNavigationGrid;
        private readonly Grid xDashBoardTilesContentGrid;

        private readonly NativeScrollView xDashBoardTilesContentScrollPane;
        private readonly Button xDashBoardNavigationGlassPane;

        /// <summary>
        /// These four values describe the current layout. setupGrid snapshots them before
        /// recomputing and compares afterwards to decide whether tiles must be rebuilt.
        /// </summary>
        private TileMode currentTileMode;
        private RSSOrientation currentRSSOrientation;
        private double currentTileHeight;
        private double currentTileWidth;

        /// <summary>
        /// Holds the listener, tile and last feed, so refreshTiles can rebuild the tile with the
        /// same data. A null instance means this tile has not been requested yet.
        /// </summary>
        private class KaffeeKlatschSettings {
            public DashBoardRSSTileClickListener clickListener { get; set; }
            public DashBoardRSSTile kaffeeKlatschTile { get; set; }
            public FeedData feed { get; set; }
        }
        private KaffeeKlatschSettings kaffeeKlatschSettings;

        /// <summary>
        /// Same role as KaffeeKlatschSettings, for the brand shop tile.
        /// </summary>
        private class BrandShopSettings {
            public DashBoardRSSTileClickListener clickListener { get; set; }
            public DashBoardRSSTile brandShopTile { get; set; }
            public FeedData feed { get; set; }
        }
        private BrandShopSettings brandShopSettings;

        /// <summary>
        /// Holds the listener, tile and both statistics objects that refreshTiles passes to a
        /// rebuilt statistics tile.
        /// </summary>
        private class StatisticsSettings {
            public DashBoardStatisticsClickListener clickListener { get; set; }
            public DashBoardStatistics statisticsTile { get; set; }
            public ABOStatistics aboStatistics { get; set; }
            public EKSStatistics eksStatistics { get; set; }
        }
        private StatisticsSettings statisticsSettings;

        private DashBoardModuleList dashboardModuleList;

        private readonly DashboardBrarivanArticleAttributeConverter brarivanArticleAttributeConverter;

        /// <summary>
        /// Starts true so that the first setupGrid call lays out the grid. It is cleared only after
        /// valid bounds are read, so calls made while the bounds are zero keep retrying.
        /// </summary>
        private bool sizeChanged = true;

        private StatisticsOrientation currentStatisticsOrientation = StatisticsOrientation.PORTRAIT;

        /// <summary>
        /// A one-element array used both as the lock object and as the flag. The flag is true while
        /// a debounce runnable is pending.
        /// </summary>
        private bool[] sizeRunnableMutex = new bool[] { false };

        /// <summary>
        /// Runs away from the UI. It waits, then schedules SizeChangedRunnableGUI with invokeLater,
        /// so the grid is measured once the size events have settled.
        /// </summary>
        private sealed class SizeChangedRunnableAsync : Runnable {
            public DashboardFragmentHandler outer { get; set; }
            public void run() {
                try
                {
                    lock (outer.sizeRunnableMutex)
                    {
                        // The flag is checked before and after the pause. If it has already been
                        // cleared, no GUI update is scheduled.
                        if (!outer.sizeRunnableMutex[0])
                            return;
                    }
                    // Size events that arrive during this pause are ignored, because the flag is
                    // still set. Only the bounds read later by setupGrid count.
                    Thread.sleep(250);
                    lock (outer.sizeRunnableMutex)
                    {
                        if (!outer.sizeRunnableMutex[0])
                            return;
                    }
                    lock (outer.sizeRunnableMutex)
                    {
                        ((BrarivanApp<FoodAppPresentationModel>)DefaultXamarinActivity.getFoodApp()).invokeLater(new SizeChangedRunnableGUI() { outer = outer });
                        // Clearing the flag under the same lock that schedules the GUI runnable
                        // lets the next size event start a new debounce cycle.
                        outer.sizeRunnableMutex[0] = false;
                    }
                }
                finally
                {
                    // The flag is also cleared in the finally block, so an exception or an early
                    // return cannot leave size handling blocked forever.
                    lock (outer.sizeRunnableMutex)
                    {
                        outer.sizeRunnableMutex[0] = false;
                    }
                }
            }
        }
        /// <summary>
        /// Runs on the UI through invokeLater. It marks the size as changed so that setupGrid does
        /// not return early, then lays the grid out again.
        /// </summary>
        private sealed class SizeChangedRunnableGUI : Runnable {
            public DashboardFragmentHandler outer { get; set; }
            public void run() {
                if (outer.disposedYet)
                    return;
                outer.sizeChanged = true;
                outer.setupGrid();
            }
        }

        /// <summary>
        /// Chooses a tile mode from the main page bounds and writes row heights, column widths and
        /// scroll direction into the tile grid. Tiles are rebuilt only when a layout value actually
        /// changes.
        /// </summary>
        private void setupGrid() {
            if (disposedYet)
            {
                return;
            }
            if (!sizeChanged)
            {
                return;
            }
            // The layout uses the whole main page, not the parent. The difference between their
            // heights is treated as the header height.
            Rectangle size = Application.Current.MainPage.Bounds;
            bool screenIsWide = size.Width > size.Height;
            // Zero or negative bounds mean the page has not been measured yet. The method returns
            // before clearing sizeChanged, so the next call tries again.
            if (size.Width <= 0 || size.Height <= 0)
            {
                return;
            }

            sizeChanged = false;
            RSSOrientation oldRSSOrientation = currentRSSOrientation;
            StatisticsOrientation oldStatisticsOrientation = currentStatisticsOrientation;
            TileMode oldTileMode = currentTileMode;
            double oldTileHeight = currentTileHeight;
            double oldTileWidth = currentTileWidth;

            // ios header + main header
            double topMenuBarHeight = size.Height - parent.Bounds.Height;

            // A zero-width or zero-height track hides a column or row without removing its
            // children.
            GridLength Zero = new GridLength(0, GridUnitType.Absolute);

            // Handle 4-by-1 mode (wide screen)
            if (screenIsWide)
            {
                currentTileMode = TileMode.MODE_4_BY_1;
                // Main page height minus header height equals the parent page height, so wide
                // tiles fill the height available below the headers.
                double tileHeightWithoutScrollbar = size.Height - topMenuBarHeight;
                currentRSSOrientation = RSSOrientation.LANDSCAPE;
                currentTileHeight = tileHeightWithoutScrollbar;
                // The mode was set to 4-by-1 just above, so the ternary always takes the one-third
                // branch. Example: width 1024 gives 341.3, raised to the floor of 470.
                currentTileWidth = Math.Max(MAX_FRAGMENT_WIDTH, currentTileMode == TileMode.MODE_2_BY_2 ? size.Width / 2 : size.Width / 3);

                // Example: a parent height of 700 gives portrait statistics, and a parent height
                // of 480 gives landscape statistics.
                currentStatisticsOrientation = currentTileHeight > MIN_STATISTICS_PORTRAIT_HEIGHT ? StatisticsOrientation.PORTRAIT : StatisticsOrientation.LANDSCAPE;

                // Scrolling
                xDashBoardTilesContentScrollPane.Orientation = ScrollOrientation.Both;

                // Tile geometry
                double statisticsExtraWidth = currentStatisticsOrientation == StatisticsOrientation.LANDSCAPE ? Device.OnPlatform<double>(0, 0, 48) : 0;
                // Columns 0 to 2 hold statistics, brand shop and Kaffeeklatsch. A column whose
                // settings are still null gets zero width. The landscape statistics column adds 48
                // only for the third OnPlatform value, which is WinPhone.
                xDashBoardTilesContentGrid.ColumnDefinitions[0].Width = statisticsSettings == null ? Zero : new GridLength(currentTileWidth + statisticsExtraWidth, GridUnitType.Absolute);
                xDashBoardTilesContentGrid.ColumnDefinitions[1].Width = brandShopSettings == null ? Zero : new GridLength(currentTileWidth, GridUnitType.Absolute);
                xDashBoardTilesContentGrid.ColumnDefinitions[2].Width = kaffeeKlatschSettings == null ? Zero : new GridLength(currentTileWidth, GridUnitType.Absolute);
                xDashBoardTilesContentGrid.ColumnDefinitions[3].Width = Zero;
                xDashBoardTilesContentGrid.RowDefinitions[0].Height = GridLength.Auto;
                // The mode here is always 4-by-1, so row 1 collapses and only row 0 is used.
                xDashBoardTilesContentGrid.RowDefinitions[1].Height = currentTileMode == TileMode.MODE_4_BY_1 ? Zero : GridLength.Auto;
                xDashBoardTilesContentGrid.RowDefinitions[2].Height = Zero;
                xDashBoardTilesContentGrid.RowDefinitions[3].Height = Zero;
            }
            // Handle 2-by-2 / 1-by-4 mode (narrow screen)
            else
            {
                // Only the mode choice depends on this value. The width is computed again below
                // from the full screen width.
                currentTileWidth = Math.Min(MIN_FRAGMENT_WIDTH, size.Width - MENU_BAR_WIDTH);
                // Example: width 768 leaves 688 after the menu bar, and 344 > 320 gives 2-by-2.
                // Width 600 leaves 520, and 260 is not > 320, so it gives 1-by-4.
                if ((size.Width - MENU_BAR_WIDTH) / 2 > currentTileWidth)
                {
                    currentTileMode = TileMode.MODE_2_BY_2;
                    currentTileWidth = (size.Width - MENU_BAR_WIDTH) / 2;
                }
                else
                {
                    currentTileMode = TileMode.MODE_1_BY_4;
                    currentTileWidth = size.Width - MENU_BAR_WIDTH;
                }

                currentRSSOrientation = currentTileMode == TileMode.MODE_2_BY_2 ? RSSOrientation.LANDSCAPE : RSSOrientation.PORTRAIT;
                currentTileHeight = 0;
                // Final width for narrow mode: half the screen width in 2-by-2, the full width in
                // 1-by-4. Example: 768 gives 384 per column.
                currentTileWidth = currentTileMode == TileMode.MODE_2_BY_2 ? size.Width / 2 : size.Width;
                currentStatisticsOrientation = StatisticsOrientation.PORTRAIT;

                // Scrolling
                xDashBoardTilesContentScrollPane.Orientation = currentTileMode == TileMode.MODE_2_BY_2 ? ScrollOrientation.Both : ScrollOrientation.Vertical;

                // Tile geometry
                xDashBoardTilesContentGrid.ColumnDefinitions[0].Width = new GridLength(currentTileWidth, GridUnitType.Absolute);
                // In 1-by-4 all tiles stack in column 0, one per row, so column 1 collapses. In
                // 2-by-2 column 1 holds the brand shop tile.
                xDashBoardTilesContentGrid.ColumnDefinitions[1].Width = currentTileMode == TileMode.MODE_1_BY_4 ? Zero : new GridLength(currentTileWidth, GridUnitType.Absolute);
                xDashBoardTilesContentGrid.ColumnDefinitions[2].Width = Zero;
                xDashBoardTilesContentGrid.ColumnDefinitions[3].Width = Zero;
                xDashBoardTilesContentGrid.RowDefinitions[0].Height = GridLength.Auto;
                xDashBoardTilesContentGrid.RowDefinitions[1].Height = GridLength.Auto;
                xDashBoardTilesContentGrid.RowDefinitions[2].Height = GridLength.Auto;
                xDashBoardTilesContentGrid.RowDefinitions[3].Height = GridLength.Auto;
            }

            // Tiles are built with orientation and height fixed at construction, so any change to
            // these values requires new tile instances.
            if (oldRSSOrientation != currentRSSOrientation || oldTileMode != currentTileMode || oldTileWidth != currentTileWidth || oldTileHeight != currentTileHeight || oldStatisticsOrientation != currentStatisticsOrientation)
            {
                refreshTiles();
            }
        }

        /// <summary>
        /// For each tile already requested, this removes the old view, builds a new one with the
        /// current orientation and height, places it for the current mode, and reapplies the cached
        /// data.
        /// </summary>
        private void refreshTiles() {
            // Kaffeeklatsch Tile 1
            if (kaffeeKlatschSettings != null) {
                xDashBoardTilesContentGrid.Children.Remove(kaffeeKlatschSettings.kaffeeKlatschTile);
                kaffeeKlatschSettings.kaffeeKlatschTile.Dispose();
                kaffeeKlatschSettings.kaffeeKlatschTile = null;

                // The old RSS tile is disposed before the new one is built, and the cached feed is
                // applied afterwards.
                kaffeeKlatschSettings.kaffeeKlatschTile = new DashBoardRSSTile(kaffeeKlatschSettings.clickListener, currentRSSOrientation, currentTileHeight, RSSType.KAFFEEKLATSCH);
                positionKaffeeKlatschTile();
                kaffeeKlatschSettings.kaffeeKlatschTile.update(kaffeeKlatschSettings.feed);
            }

            // Brand Shop Tile
            if (brandShopSettings != null)
            {
                xDashBoardTilesContentGrid.Children.Remove(brandShopSettings.brandShopTile);
                brandShopSettings.brandShopTile.Dispose();
                brandShopSettings.brandShopTile = null;

                brandShopSettings.brandShopTile = new DashBoardRSSTile(brandShopSettings.clickListener, currentRSSOrientation, currentTileHeight, RSSType.BRANDSHOP);
                positionBrandShopTile();
                brandShopSettings.brandShopTile.update(brandShopSettings.feed);
            }

            // Statistics
            if (statisticsSettings != null)
            {
                xDashBoardTilesContentGrid.Children.Remove(statisticsSettings.statisticsTile);
                statisticsSettings.statisticsTile = null;

                statisticsSettings.statisticsTile = new DashBoardStatistics(statisticsSettings.clickListener, currentStatisticsOrientation, brarivanArticleAttributeConverter);
                positionStatisticsTile();
                statisticsSettings.statisticsTile.update(statisticsSettings.aboStatistics, statisticsSettings.eksStatistics);
            }
        }

        /// <summary>
        /// The statistics tile always sits in cell (0,0).
        /// </summary>
        private void positionStatisticsTile()
        {
            // If setupGrid ran before statistics were requested, column 0 is still zero width in
            // wide mode. This restores a width so the new tile is visible.
            if (xDashBoardTilesContentGrid.ColumnDefinitions[0].Width.Value <= 0)
            {
                xDashBoardTilesContentGrid.ColumnDefinitions[0].Width = new GridLength(currentTileWidth, GridUnitType.Absolute);
            }
            xDashBoardTilesContentGrid.Children.Add(statisticsSettings.statisticsTile, 0, 0);
        }

        /// <summary>
        /// Cells: 4-by-1 and 2-by-2 use column 1, row 0. 1-by-4 uses column 0, row 1. For any other
        /// mode nothing is added.
        /// </summary>
        private void positionBrandShopTile()
        {
            int row, column;
            switch (currentTileMode)
            {
            case TileMode.MODE_4_BY_1:
                column = 1;
                row = 0;
                break;
            case TileMode.MODE_2_BY_2:
                column = 1;
                row = 0;
                break;
            case TileMode.MODE_1_BY_4:
                column = 0;
                row = 1;
                break;
            default:
                return;
            }

            // The column may have been collapsed by setupGrid before this tile existed, so it is
            // given the current tile width here.
            if (xDashBoardTilesContentGrid.ColumnDefinitions[column].Width.Value <= 0)
            {
                xDashBoardTilesContentGrid.ColumnDefinitions[column].Width = new GridLength(currentTileWidth, GridUnitType.Absolute);
            }
            xDashBoardTilesContentGrid.Children.Add(brandShopSettings.brandShopTile, column, row);
        }

        /// <summary>
        /// The listener is used only when the tile is first created. Later calls just replace the
        /// feed.
        /// </summary>
        public void updateBrandShopTile(DashBoardRSSTileClickListener clickListener, FeedData feed) {
            if (disposedYet)
            {
                return;
            }
            DashBoardRSSTile oldBrandShopTile = brandShopSettings != null ? brandShopSettings.brandShopTile : null;
            if (brandShopSettings != null)
            {
                // The new feed is stored before setupGrid, so a refresh triggered by setupGrid
                // rebuilds the tile with the new data.
                brandShopSettings.feed = feed;
            }
            setupGrid();
            if (brandShopSettings == null)
            {
                brandShopSettings = new BrandShopSettings() {
                    brandShopTile = new DashBoardRSSTile(clickListener, currentRSSOrientation, currentTileHeight, RSSType.BRANDSHOP),
                    clickListener = clickListener,
                    feed = feed
                };
                // A newly created tile counts as unchanged, so the update below fills it with the
                // feed.
                oldBrandShopTile = brandShopSettings.brandShopTile;

                positionBrandShopTile();
            }
            // If setupGrid replaced the tile, refreshTiles already applied the feed. The update
            // runs only when the same tile is still in place, so data is never applied twice.
            if (oldBrandShopTile == brandShopSettings.brandShopTile)
            {
                brandShopSettings.brandShopTile.update(feed);
            }
        }

        /// <summary>
        /// Cells: 4-by-1 uses column 2, row 0. 2-by-2 uses column 0, row 1. 1-by-4 uses column 0,
        /// row 2.
        /// </summary>
        private void positionKaffeeKlatschTile() {
            int row, column;
            switch (currentTileMode) {
                case TileMode.MODE_4_BY_1:
                    column = 2;
                    row = 0;
                    break;
                case TileMode.MODE_2_BY_2:
                    column = 0;
                    row = 1;
                    break;
                case TileMode.MODE_1_BY_4:
                    column = 0;
                    row = 2;
                    break;
                default:
                    return;
            }

            if (xDashBoardTilesContentGrid.ColumnDefinitions[column].Width.Value <= 0) {
                xDashBoardTilesContentGrid.ColumnDefinitions[column].Width = new GridLength(currentTileWidth, GridUnitType.Absolute);
            }
            xDashBoardTilesContentGrid.Children.Add(kaffeeKlatschSettings.kaffeeKlatschTile, column, row);
        }

        /// <summary>
        /// Follows the same order as updateBrandShopTile: store the feed, lay out, create and place
        /// the tile on the first call, then update it unless it was just rebuilt.
        /// </summary>
        public void updateKaffeeKlatschTile(DashBoardRSSTileClickListener clickListener, FeedData feed) {
            if (disposedYet)
            {
                return;
            }
            DashBoardRSSTile oldKaffeeKlatschTile = kaffeeKlatschSettings != null ? kaffeeKlatschSettings.kaffeeKlatschTile : null;
            if (kaffeeKlatschSettings != null) {
                kaffeeKlatschSettings.feed = feed;
            }
            setupGrid();
            if (kaffeeKlatschSettings == null) {
                kaffeeKlatschSettings = new KaffeeKlatschSettings() {
                    kaffeeKlatschTile = new DashBoardRSSTile(clickListener, currentRSSOrientation, currentTileHeight, RSSType.KAFFEEKLATSCH),
                    clickListener = clickListener,
                    feed = feed
                };
                oldKaffeeKlatschTile = kaffeeKlatschSettings.kaffeeKlatschTile;

                positionKaffeeKlatschTile();
            }
            if (oldKaffeeKlatschTile == kaffeeKlatschSettings.kaffeeKlatschTile) {
                kaffeeKlatschSettings.kaffeeKlatschTile.update(feed);
            }
        }

        /// <summary>
        /// The module list is built only once, and later calls only rerun setupGrid. It starts
        /// hidden, shifted left by the navigation column width plus 10.
        /// </summary>
        public void initNavigationModules(DashBoardModuleClickListener clickListener, ObservedCalleTiaModuleCollection modules, ObservedCalleTiaModuleCollection modules3) {
            if (disposedYet)
            {
                return;
            }
            setupGrid();
            if (dashboardModuleList == null)
            {
                dashboardModuleList = new DashBoardModuleList(clickListener, modules, modules3);
                xDashBoardNavigationGrid.Children.Add(dashboardModuleList, 0, 0);
                xDashBoardNavigationGrid.TranslationX = -(xDashBoardNavigationGrid.ColumnDefinitions[0].Width.Value + 10);
            }
        }

        /// <summary>
        /// Follows the same order as the RSS tile updates, with both statistics objects cached
        /// together and passed to update as a pair.
        /// </summary>
        public void updateStatisticsTile(DashBoardStatisticsClickListener clickListener, ABOStatistics aboStatistics, EKSStatistics eksStatistics) {
            if (disposedYet)
            {
                return;
            }

            DashBoardStatistics oldStatisticsTile = statisticsSettings != null ? statisticsSettings.statisticsTile : null;
            if (statisticsSettings != null)
            {
                statisticsSettings.aboStatistics = aboStatistics;
                statisticsSettings.eksStatistics = eksStatistics;
            }
            setupGrid();
            if (statisticsSettings == null)
            {
                statisticsSettings = new StatisticsSettings()
                {
                    statisticsTile = new DashBoardStatistics(clickListener, currentStatisticsOrientation, brarivanArticleAttributeConverter),
                    clickListener = clickListener,
                    aboStatistics = aboStatistics,
                    eksStatistics = eksStatistics
                };
                oldStatisticsTile = statisticsSettings.statisticsTile;

                positionStatisticsTile();
            }
            if (oldStatisticsTile == statisticsSettings.statisticsTile)
            {
                statisticsSettings.statisticsTile.update(aboStatistics, eksStatistics);
            }
        }

        /// <summary>
        /// A negative TranslationX means the panel is hidden. Passing true only hides the panel,
        /// after a pause. Passing false slides it in or out over 250 ms, and the glass pane appears
        /// with it.
        /// </summary>
        public void toggleNavigation(bool hideNow) {
            if (disposedYet)
            {
                return;
            }
            if (hideNow)
            {
                hideNavigationDelayed();
                return;
            }
            if (xDashBoardNavigationGrid.TranslationX < 0)
            {
                xDashBoardNavigationGrid.TranslateTo(0, xDashBoardNavigationGrid.Y, 250, Easing.CubicIn);
                showNavigationGlassPane();
            }
            else
            {
                // The extra 10 pushes the panel fully past the left edge, matching the offset set
                // in initNavigationModules.
                xDashBoardNavigationGrid.TranslateTo(-(xDashBoardNavigationGrid.ColumnDefinitions[0].Width.Value + 10), xDashBoardNavigationGrid.Y, 250, Easing.CubicOut);
                hideNavigationGlassPane();
            }
        }

        /// <summary>
        /// The pane starts transparent and becomes visible before fading in, so it does not flash
        /// at full opacity.
        /// </summary>
        private async void showNavigationGlassPane() {
            xDashBoardNavigationGlassPane.Opacity = 0;
            xDashBoardNavigationGlassPane.IsVisible = true;
            await xDashBoardNavigationGlassPane.FadeTo(1, 250, Easing.CubicIn);

            xDashBoardNavigationGlassPane.Opacity = 1;
        }

        private async void hideNavigationGlassPane() {
            await xDashBoardNavigationGlassPane.FadeTo(0, 250, Easing.CubicOut);

            // Making the pane invisible after the fade stops it from catching taps meant for the
            // tiles.
            xDashBoardNavigationGlassPane.IsVisible = false;
            xDashBoardNavigationGlassPane.Opacity = 0;
        }

        /// <summary>
        /// Returns if the panel is already hidden. Otherwise the fade to full opacity acts as a
        /// pause of about 250 ms when the grid is already opaque, and then the panel slides out.
        /// </summary>
        private async void hideNavigationDelayed() {
            if (xDashBoardNavigationGrid.TranslationX < 0)
            {
                return;
            }
            await xDashBoardNavigationGrid.FadeTo(1, 250, null);
            xDashBoardNavigationGrid.TranslateTo(-(xDashBoardNavigationGrid.ColumnDefinitions[0].Width.Value + 10), xDashBoardNavigationGrid.Y, 250, Easing.CubicOut);
            hideNavigationGlassPane();
        }

        /// <summary>
        /// Only the first call does any work. The flag is set before cleanup, so runnables that
        /// arrive later stop at their checks. Errors from cleanup go to the app's exception handler
        /// instead of propagating.
        /// </summary>
        public void Dispose() {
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
                ((BrarivanApp<FoodAppPresentationModel>)DefaultXamarinActivity.getFoodApp()).handleException(e);
            }
        }

        /// <summary>
        /// Removes each tile and the module list from their grids, disposes the RSS tiles, and
        /// drops the cached listeners and data so the settings objects no longer reference them.
        /// </summary>
        private void OnDisposing() {
            if (kaffeeKlatschSettings != null) {
                xDashBoardTilesContentGrid.Children.Remove(kaffeeKlatschSettings.kaffeeKlatschTile);
                kaffeeKlatschSettings.kaffeeKlatschTile.Dispose();
                kaffeeKlatschSettings.kaffeeKlatschTile = null;

                kaffeeKlatschSettings.clickListener = null;
                kaffeeKlatschSettings.feed = null;

                kaffeeKlatschSettings = null;
            }

            if (brandShopSettings != null) {
                xDashBoardTilesContentGrid.Children.Remove(brandShopSettings.brandShopTile);
                brandShopSettings.brandShopTile.Dispose();
                brandShopSettings.brandShopTile = null;

                brandShopSettings.clickListener = null;
                brandShopSettings.feed = null;

                brandShopSettings = null;
            }


            if (statisticsSettings != null)
            {
                xDashBoardTilesContentGrid.Children.Remove(statisticsSettings.statisticsTile);
                statisticsSettings.statisticsTile = null;

                statisticsSettings.clickListener = null;
                statisticsSettings.aboStatistics = null;
                statisticsSettings.eksStatistics = null;

                statisticsSettings = null;
            }

            if (dashboardModuleList != null)
            {
                xDashBoardNavigationGrid.Children.Remove(dashboardModuleList);
                dashboardModuleList = null;
            }
        }

        /// <summary>
        /// Names the tile arrangement as columns by rows. This matches the cells chosen in the
        /// position methods and the tracks sized in setupGrid.
        /// </summary>
        private enum TileMode
        {
            MODE_4_BY_1, MODE_2_BY_2, MODE_1_BY_4
        }
    }
    #endregion
}
