/*
 * Drives the dashboard page: on first load it fetches two dashboard view models from the current
 * activity, builds three module collections, and hands them with the statistics tile to a
 * DashboardFragmentHandler that owns the tile and navigation views. Each appearance refreshes the
 * module lists, the signed-in name, statistics and news, and may start report services or silent
 * server refreshes throttled by per-model timestamps. Statistics and news observer callbacks
 * update tiles through the same handler, and news reloads are debounced on a worker thread before
 * being applied on the GUI thread. Dispose unhooks collection listeners and releases the handler,
 * after which most entry points return early on the disposedYet flag.
 */
using android.content;
using android.os;
using android.text;
using android.util;
using android.view;
using android.widget;
using com.biz.brarivan.android;
using com.biz.brarivan.app.common;
using com.biz.brarivan.app.model;
using com.biz.brarivan.cloud;
using com.biz.brarivan.cloud.app;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.lists;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.receiver;
using com.biz.brarivan.cloud.transactions;
using com.biz.brarivan.j2pcl.lang;
using com.biz.brarivan.j2pcl.util;
using calletia.ios;
using calletia.shared;
using Object = System.Object;
using Thread = com.biz.brarivan.j2pcl.lang.Thread;
using String = System.String;
using Boolean = System.Boolean;
using Exception = System.Exception;
using Xamarin.Forms;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.ComponentModel;
using System.Collections.Specialized;

namespace calletia.forms
{

    public partial class DashBoard : ContentPage, ICalleTiaPage, IBrarivanPage, IDisposable, EKSStatisticsObserver, ABOStatisticsObserver, DashboardNewsObserver, DashBoardRSSTileClickListener, DashBoardModuleClickListener, DashBoardStatisticsClickListener
  {
    /// <summary>
    /// Shared by every DashBoard instance. When set, initViewModels gives it the three module
    /// collections and passes the fragment handler an empty collection in place of the first one.
    /// </summary>
    public static ITabControlLayout tabControlLayout = null;

    /// <summary>
    /// Set at the start of Dispose, before cleanup runs, so callbacks and timers arriving during or
    /// after disposal see it and stop.
    /// </summary>
    private bool disposedYet;
    private bool didLoadYet;
    private bool didFirstTimeAppearYet;
    private PRD4ABODetails4ABOTransaction _prd4aboViewModel;
    private EKP0PrseUpdated4EKL0Details4EKL0Transaction _ekp0PrseUpdated4EKL0ViewModel;
    private ObservedCalleTiaModuleCollection modules;
    private ObservedCalleTiaModuleCollection modules2;
    private ObservedCalleTiaModuleCollection modules3;
    private DashboardFragmentHandler dashboardFragmentHandler;
    /// <summary>
    /// Holds the last statistics objects seen by the observer callbacks, under "EKSStatistics" and
    /// "ABOStatistics", plus the credential display name entries. A change is detected by comparing
    /// new data against these entries.
    /// </summary>
    private Hashtable<String, Object> defaultViewModel;
    private readonly String deftitle;
    /// <summary>
    /// Earliest time, in Unix milliseconds, at which another silent EKS refresh may start. A value
    /// of 0 allows the first one immediately.
    /// </summary>
    private long _ekp0PrseUpdated4EKL0ViewModelRefreshStmp;
    private long _prd4aboViewModelRefreshStmp;
    /// <summary>
    /// One-element array that is both the lock object and the news debounce deadline in Unix
    /// milliseconds. A value of 0 means no reload is pending.
    /// </summary>
    private readonly long[] nextnewsupdatestmp;

    public DashBoard(android.content.Intent intent)
    {
        defaultViewModel = new Hashtable<String, Object>();
        nextnewsupdatestmp = new long[1];

        // The binding context is set before InitializeComponent, so bindings in the markup resolve
        // against this page as they are created.
        base.BindingContext = this;
        base.BackgroundColor = SharedResources.color_very_light_gray;
        InitializeComponent();
        // The localized title is kept in deftitle so OnSubIntentStarted and DelayedResetVisibility
        // can restore it when the page is shown again.
        base.Title = deftitle = DefaultXamarinActivity.getFoodApp().Resources.getString("title_activity_dashboard");

        // With the custom navigation bar enabled, the first grid row is sized to its content and
        // the bar is added to it.
        if (BrarivanDevice.ContentFragmentHandler_CustomNavigationBar_Enabled)
        {
            ((xCalleTiaPageMainContentGrid.RowDefinitions)[0].Height) = GridLength.Auto;
            xCalleTiaPageMainContentGrid.Children.Add(new NavigationBarPane(this, true, intent));
        }
    }

    /// <summary>
    /// Must run before refreshModules and the statistics callbacks, because they use the
    /// collections, view models and handler created here. Any exception goes to handleException,
    /// which leaves every field assigned after the failing step unset.
    /// </summary>
    private void initViewModels()
    {
        try
        {
            _prd4aboViewModel = ((CalleTiaDefaultActivity)(Object)DefaultXamarinActivity.currentInstance()).getPRD4ABODetails4ABOTransaction4DashBoard();
            _ekp0PrseUpdated4EKL0ViewModel = ((CalleTiaDefaultActivity)(Object)DefaultXamarinActivity.currentInstance()).getEKP0PrseUpdated4EKL0Details4EKL0Transaction4DashBoard();
            // Both the view model and its details transaction must carry a filtered model.
            // Otherwise the method stops before any collection is built or any listener is
            // attached.
            if ((_prd4aboViewModel.FilteredModel) == null || _prd4aboViewModel.getViewDetailsTransaction().FilteredModel == null) throw new Exception("_prd4aboViewModel.FilteredModel must not be null");
            if (_ekp0PrseUpdated4EKL0ViewModel.FilteredModel == null || _ekp0PrseUpdated4EKL0ViewModel.getViewDetailsTransaction().FilteredModel == null) throw new Exception("_ekp0PrseUpdated4EKL0ViewModel.FilteredModel must not be null");

            modules = new ObservedCalleTiaModuleCollection(new ICalleTiaActivity[0]);
            modules2 = new ObservedCalleTiaModuleCollection(new ICalleTiaActivity[0]);
            modules3 = new ObservedCalleTiaModuleCollection(new ICalleTiaActivity[0]);
            // The static tab control layout gets all three collections, which are still empty here
            // and are filled later by refreshModules0.
            if (tabControlLayout != null) tabControlLayout.setPingModules(modules, modules2, modules3);

            _prd4aboViewModel.ObservedBrarivanArticleSearchModel.CollectionChanged += new NotifyCollectionChangedEventHandler(observedABOSearchModelCollectionChanged);
            _ekp0PrseUpdated4EKL0ViewModel.ObservedBrarivanArticleSearchModel.CollectionChanged += new NotifyCollectionChangedEventHandler(observedEKSSearchModelCollectionChanged);

            // A dummy placeholder is stored only when no entry exists yet, so the first real
            // statistics object always compares unequal and refreshes the tile.
            if (defaultViewModel["EKSStatistics"] == null) defaultViewModel["EKSStatistics"] = FoodAppConstant.EKSStatisticDummy;
            if (defaultViewModel["ABOStatistics"] == null) defaultViewModel["ABOStatistics"] = FoodAppConstant.ABOStatisticDummy;

            dashboardFragmentHandler = new DashboardFragmentHandler(this, xDashBoardNavigationGrid, xDashBoardNavigationGlassPane, xDashBoardTilesContentScrollPane, xDashBoardTilesContentGrid);
            // Without a tab control, the handler shows the first module collection itself. With
            // one, the handler gets a fresh empty collection and the modules appear in the tab
            // control instead.
            dashboardFragmentHandler.initNavigationModules(this, (tabControlLayout == null ? modules : new ObservedCalleTiaModuleCollection(new ICalleTiaActivity[0])), modules3);
            dashboardFragmentHandler.updateStatisticsTile(this, DefaultXamarinActivity.getFoodApp().PresentationModel.ABOStatistics, DefaultXamarinActivity.getFoodApp().PresentationModel.EKSStatistics);
        }
        catch(Exception e)
        {
          DefaultXamarinActivity.getFoodApp().handleException(e);
        }
    }

    public bool ShouldCancelBackButton()
    {
        if (disposedYet) return false;

        try
        {
        }
        catch (Exception e)
        {
          DefaultXamarinActivity.getFoodApp().handleException(e);
        }
        return false;
    }

    /// <summary>
    /// Runs its body once per instance. On Android, OnAppearing calls it; on other platforms this
    /// page does not call it itself.
    /// </summary>
    public void ViewDidLoad()
    {
        if (didLoadYet) return;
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

    /// <summary>
    /// Sets the flag before cleanup, so a second call returns at once even if OnDisposing threw.
    /// </summary>
    public void Dispose()
    {
        if (disposedYet) return;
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
        initViewModels();
        DefaultXamarinActivity.getFoodApp().DeferredPlatformHandler.startThreadsNow();
    }

    private void OnDisposing()
    {
        // A null Content means the cleanup already ran, because the last step below clears it.
        if (base.Content == null) return;
        if (dashboardFragmentHandler != null)
        {
          dashboardFragmentHandler.Dispose();
          dashboardFragmentHandler = null;
        }
        if (_prd4aboViewModel != null)
        {
          // Removing a newly created delegate works because delegates compare equal when they
          // share target and method, so this unhooks the handler added in initViewModels.
          _prd4aboViewModel.ObservedBrarivanArticleSearchModel.CollectionChanged -= new NotifyCollectionChangedEventHandler(observedABOSearchModelCollectionChanged);
          _prd4aboViewModel = null;
        }
        if (_ekp0PrseUpdated4EKL0ViewModel != null)
        {
          _ekp0PrseUpdated4EKL0ViewModel.ObservedBrarivanArticleSearchModel.CollectionChanged -= new NotifyCollectionChangedEventHandler(observedEKSSearchModelCollectionChanged);
          _ekp0PrseUpdated4EKL0ViewModel = null;
        }
        if (modules != null)
        {
          modules.Clear();
          modules = null;
        }
        if (modules2 != null)
        {
          modules2.Clear();
          modules2 = null;
        }
        if (modules3 != null)
        {
          modules3.Clear();
          modules3 = null;
        }
        base.Content = null;
    }

    protected override Boolean OnBackButtonPressed()
    {
        return base.OnBackButtonPressed();
    }

    public void ViewWillDisappear()
    {
        var _UNUSED_ = base.Content;
    }

    /// <summary>
    /// Shows the page again and restores its title if it was hidden. The temporary label is added
    /// to and removed from cell 0,0, which leaves the grid's children unchanged while touching its
    /// child collection twice.
    /// </summary>
    public void OnSubIntentStarted(ICalleTiaPage subPage, android.content.Intent subIntent)
    {
        if (base.Content == null) return;
        if (!base.IsVisible)
        {
            base.IsVisible = true;
            base.Title = deftitle;
            var label = new Label();
            xDashBoardMainContentGrid.Children.Add(label, 0, 0);
            xDashBoardMainContentGrid.Children.Remove(label);
        }
    }

    public virtual void onNotifyDashboardNews(String feedUri, String feedTitle)
    {
        updateNewsSection(feedUri);
    }

    /// <summary>
    /// First updates the statistics tile when the EKS data differs from the cached copy. Then,
    /// under the conditions below, it may start a silent refresh of updated articles in the
    /// background.
    /// </summary>
    public virtual void onNotifyEKSStatisticsChanged()
    {
        if (disposedYet) return;

        var newdata = DefaultXamarinActivity.getFoodApp().PresentationModel.EKSStatistics;
        if (!newdata.Equals(defaultViewModel["EKSStatistics"]))
        {
            defaultViewModel["EKSStatistics"] = newdata;
            if(dashboardFragmentHandler != null)
                dashboardFragmentHandler.updateStatisticsTile(this, DefaultXamarinActivity.getFoodApp().PresentationModel.ABOStatistics, newdata);
        }

        if (_ekp0PrseUpdated4EKL0ViewModel == null) return;
        // A silent refresh needs updated articles, data that differs from what the details
        // transaction last showed, and an expired throttle timestamp.
        if ((newdata.updatedArticleCount > 0) && (!newdata.Equals(_ekp0PrseUpdated4EKL0ViewModel.getViewDetailsTransaction().CurrentEKSStats)) && _ekp0PrseUpdated4EKL0ViewModelRefreshStmp < DateTimeHelperClass.CurrentUnixTimeMillis())
        {
          if (DefaultXamarinActivity.getFoodApp().canAutoLogin() || DefaultXamarinActivity.getFoodApp().UserCredentials != null)
          {
            if (!DefaultXamarinActivity.getFoodApp().NetworkConnected) return;
            ICalleTiaActivity ep0 = DefaultXamarinActivity.currentInstance().getActivity(CalleTiaActivity.AType.UPDATED_WSTPRSES_SILENT.ToString());
            if (ep0 != null)
            {
              // The timestamp is pushed forward before the task starts, so notifications arriving
              // within the refresh delay do not start another run.
              _ekp0PrseUpdated4EKL0ViewModelRefreshStmp = DateTimeHelperClass.CurrentUnixTimeMillis() + FoodAppConstant.DASH_SILENT_WSTPRSES_REFRESH_DELAY;
              ep0.executeStartTask(DefaultXamarinActivity.getFoodApp(), DefaultXamarinActivity.currentInstance().getPrepareServerTransaction(), true, null, null);
            }
          }
        }
    }

    /// <summary>
    /// Works like onNotifyEKSStatisticsChanged, but for products, and it chooses between the
    /// updated and watched silent activities.
    /// </summary>
    public virtual void onNotifyABOStatisticsChanged()
    {
        if (disposedYet) return;

        var newdata = DefaultXamarinActivity.getFoodApp().PresentationModel.ABOStatistics;
        if (!newdata.Equals(defaultViewModel["ABOStatistics"]))
        {
            defaultViewModel["ABOStatistics"] = newdata;
            if (dashboardFragmentHandler != null)
                dashboardFragmentHandler.updateStatisticsTile(this, newdata, DefaultXamarinActivity.getFoodApp().PresentationModel.EKSStatistics);
        }

        if (_prd4aboViewModel == null) return;
        // Updated products take precedence over watched ones. For example, updated 0 and watched 5
        // give 5 and select WATCHED_INGREDIENTS_SILENT; updated 2 and watched 5 give 2 and select
        // UPDATED_INGREDIENTS_SILENT.
        int totalProducts = (newdata.updatedProductCount > 0 ? newdata.updatedProductCount : newdata.watchedProductCount);
        if (totalProducts > 0 && (!newdata.Equals(_prd4aboViewModel.getViewDetailsTransaction().CurrentABOStats)) && _prd4aboViewModelRefreshStmp < DateTimeHelperClass.CurrentUnixTimeMillis())
        {
          if (DefaultXamarinActivity.getFoodApp().canAutoLogin() || DefaultXamarinActivity.getFoodApp().UserCredentials != null)
          {
            if (!DefaultXamarinActivity.getFoodApp().NetworkConnected) return;
            ICalleTiaActivity prd4 = DefaultXamarinActivity.currentInstance().getActivity((newdata.updatedProductCount > 0 ? CalleTiaActivity.AType.UPDATED_INGREDIENTS_SILENT : CalleTiaActivity.AType.WATCHED_INGREDIENTS_SILENT).ToString());
            if (prd4 != null)
            {
              // Before the silent task starts, the presentation model's ABO selected-on-server
              // state is reset through setABOSelectedOnServerYet(false, false).
              DefaultXamarinActivity.getFoodApp().PresentationModel.setABOSelectedOnServerYet(false, false);
              _prd4aboViewModelRefreshStmp = DateTimeHelperClass.CurrentUnixTimeMillis() + FoodAppConstant.DASH_SILENT_INGREDIENTS_REFRESH_DELAY;
              prd4.executeStartTask(DefaultXamarinActivity.getFoodApp(), DefaultXamarinActivity.currentInstance().getPrepareServerTransaction(), true, null, null);
            }
          }
        }
    }

    private void observedABOSearchModelCollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
    {
        updateABOSection();
    }

    private void observedEKSSearchModelCollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
    {
        updateEKSSection();
    }

    /// <summary>
    /// ViewDidLoad runs before the disposal check, so on Android the view models exist when
    /// OnAppearing0 runs. didFirstTimeAppearYet becomes true only if OnAppearing0 completes without
    /// throwing.
    /// </summary>
    protected override void OnAppearing()
    {
        if (BrarivanDevice.OS == BrarivanTargetPlatform.Android) ViewDidLoad();
        base.OnAppearing();
        if (disposedYet) return;

        try
        {
            OnAppearing0();
            didFirstTimeAppearYet = true;
        }
        catch(Exception e)
        {
          DefaultXamarinActivity.getFoodApp().handleException(e);
        }
    }

    /// <summary>
    /// The order matters: module lists are rebuilt first, then the statistics callbacks run so
    /// tiles and silent refreshes reflect current data, and news and feeds come last.
    /// </summary>
    private void OnAppearing0()
    {
        var sellyapp = DefaultXamarinActivity.getFoodApp();

        if (sellyapp.UserCredentials != null)
        {
            // Each flag is set before its report service starts, so later appearances do not query
            // the same statistics again while the presentation model keeps the flag.
            if (!sellyapp.PresentationModel.ABOStatisticsSelectedOnServerYet)
            {
                sellyapp.PresentationModel.ABOStatisticsSelectedOnServerYet = true;
                sellyapp.Services.startReportService(new FoodAppServices.InitServiceCallbackQueryABOStatistics());
            }
            if (!sellyapp.PresentationModel.EKSStatisticsSelectedOnServerYet)
            {
                sellyapp.PresentationModel.EKSStatisticsSelectedOnServerYet = true;
                sellyapp.Services.startReportService(new FoodAppServices.InitServiceCallbackQueryEKSStatistics());
            }
        }

        refreshModules();
        refreshCredentials();

        onNotifyABOStatisticsChanged();
        onNotifyEKSStatisticsChanged();
        updateABOSection();
        updateEKSSection();
        // Only the first successful appearance requests news. The two calls fall within the
        // debounce window, so they produce a single reload.
        if (!didFirstTimeAppearYet)
        {
            updateNewsSection("https://home.vendor.example/servlet/BrandShopRssFeedServlet?ctx=1");
            updateNewsSection("https://news.vendor.example/feed/");
        }
        refreshFeeds();

        DelayedResetVisibility(2);
    }

    /// <summary>
    /// Shows a hidden page after the timeout. Device.StartTimer repeats while the callback returns
    /// true, so every path returns false and the timer fires at most once.
    /// </summary>
    public void DelayedResetVisibility(double timeoutSeconds)
    {
        try
        {
            if (disposedYet) return;
            if (base.IsVisible) return;

            // The conditions are checked again inside the callback, because the page may have been
            // disposed or shown during the wait.
            Device.StartTimer(TimeSpan.FromSeconds(timeoutSeconds), () => {
                if (disposedYet) return false;
                if (base.IsVisible) return false;

                base.IsVisible = true;
                base.Title = deftitle;
                var label = new Label();
                xDashBoardMainContentGrid.Children.Add(label, 0, 0);
                xDashBoardMainContentGrid.Children.Remove(label);

                return false;
            });
        }
        catch (Exception e)
        {
            DefaultXamarinActivity.getFoodApp().handleException(e);
        }
    }

    /// <summary>
    /// When signed in, the preference decides between the full name ("true"), the guest label
    /// ("false") or no name at all, and the result is saved as the previous name. When signed out,
    /// the saved name is shown instead.
    /// </summary>
    private void refreshCredentials()
    {
        try
        {
            var userCredentials = DefaultXamarinActivity.getFoodApp().UserCredentials;

            String userFullname = null;
            if (userCredentials != null)
            {
                if ("true".Equals(DefaultXamarinActivity.getFoodApp().getPreference("i.foodapp.per.name.display.enabled")))
                {
                  userFullname = FoodAppUtils.makeLabel(userCredentials.PerFirst, " ", userCredentials.PerLast);
                }
                else if ("false".Equals(DefaultXamarinActivity.getFoodApp().getPreference("i.foodapp.per.name.display.enabled")))
                {
                  userFullname = DefaultXamarinActivity.getFoodApp().Resources.getString("per_name_guest");
                }
                // An empty result removes the saved name, so a later signed-out appearance shows
                // no name.
                if (!TextUtils.isEmpty(userFullname)) DefaultXamarinActivity.getFoodApp().putPreference("i.foodapp.per.name.display.previous", userFullname);
                else DefaultXamarinActivity.getFoodApp().removePreference("i.foodapp.per.name.display.previous");
            }
            else
            {
                userFullname = DefaultXamarinActivity.getFoodApp().getPreference("i.foodapp.per.name.display.previous");
            }

            defaultViewModel["DashboardCredentialsFullname"] = userFullname;
            // Whether the name is visible follows directly from whether the string is empty, so a
            // null or empty name hides the label.
            defaultViewModel["DashboardCredentialsFullnameVisible"] = (!TextUtils.isEmpty(userFullname));
        }
        catch(Exception e)
        {
          DefaultXamarinActivity.getFoodApp().handleException(e);
        }
    }

    /// <summary>
    /// Debounces news reloads. The first call sets a deadline 750 ms ahead and starts a worker;
    /// later calls while one is pending move the deadline to 500 ms after themselves. The uri
    /// argument does not pick a feed, because the GUI step always reloads both.
    /// </summary>
    private void updateNewsSection(String newsUri)
    {
        try
        {
            lock (nextnewsupdatestmp)
            {
              // For example, a call at t=0 sets 750 and starts the worker, and a call at t=600
              // moves the deadline to 1100. The worker wakes at 750, sees 1100, sleeps 350 ms,
              // finds the value unchanged, resets it to 0 and posts one GUI update.
              if (nextnewsupdatestmp[0] > 0) {
                nextnewsupdatestmp[0] = DateTimeHelperClass.CurrentUnixTimeMillis() + 500;
                return;
              } else {
                nextnewsupdatestmp[0] = DateTimeHelperClass.CurrentUnixTimeMillis() + 750;
              }
            }
            BrarivanAsyncRunnable.Execute(DefaultXamarinActivity.getFoodApp(), (aobj) => {
                try
                {
                long currentts = 0;
                long nextts = 0;
                bool retval = false;
                do
                {
                    lock (nextnewsupdatestmp)
                    {
                      // A zero deadline means the pending reload was already claimed, so the
                      // worker ends without posting.
                      if ((currentts = nextnewsupdatestmp[0]) <= 0) return;
                    }
                    nextts = currentts - DateTimeHelperClass.CurrentUnixTimeMillis();
                    // A deadline already in the past, such as one moved earlier by a later call at
                    // 500 ms, gives a negative wait and skips the sleep.
                    if (nextts > 0) Thread.sleep(nextts);
                    lock (nextnewsupdatestmp)
                    {
                      // If the deadline moved while sleeping, the loop waits again for the new
                      // one. Otherwise the worker claims the reload by resetting it to 0 under the
                      // lock, so another call starts a new worker.
                      retval = (currentts != nextnewsupdatestmp[0]);
                      if (!retval) nextnewsupdatestmp[0] = 0;
                    }
                }
                while (retval);
                // Tile updates are posted to the GUI thread, because the handler manipulates
                // views.
                BrarivanGUIRunnable.Execute(DefaultXamarinActivity.getFoodApp(), (gobj) => {
                    try
                    {
                        updateNewsSection0("https://home.vendor.example/servlet/BrandShopRssFeedServlet?ctx=1");
                        updateNewsSection0("https://news.vendor.example/feed/");
                    }
                    catch (Exception e)
                    {
                        DefaultXamarinActivity.getFoodApp().handleException(e);
                    }
                }, null);
                }
                catch (Exception e)
                {
                    DefaultXamarinActivity.getFoodApp().handleException(e);
                }
            }, null);
        }
        catch (Exception e)
        {
          DefaultXamarinActivity.getFoodApp().handleException(e);
        }
    }

    /// <summary>
    /// Loads the named feed synchronously and updates its tile. The news feed fills its tile
    /// directly, while the brand shop feed also repopulates the shared ERZ search model and keeps
    /// only promoted items as posters.
    /// </summary>
    private void updateNewsSection0(String newsUri)
    {
        if (disposedYet) return;

        try
        {
            switch (newsUri)
            {
                case "https://news.vendor.example/feed/":
                {
                    FeedData newsData = FeedDataSource.GetFeedFromUriStr(newsUri);
                    // An empty or missing news feed leaves the existing tile unchanged.
                    if (newsData == null || newsData.Items.Count <= 0)
                    {
                        break;
                    }
                    dashboardFragmentHandler.updateKaffeeKlatschTile(this, newsData);
                }
                break;

                case "https://home.vendor.example/servlet/BrandShopRssFeedServlet?ctx=1":
                {
                    FeedData tutorialData = FeedDataSource.GetFeedFromUriStr(newsUri);
                    if (tutorialData != null && tutorialData.Items.Count > 0)
                    {
                        tutorialData.Title = DefaultXamarinActivity.getFoodApp().Resources.getString("title_activity_brandshop");
                        tutorialData.Description = tutorialData.Title;

                        // This is a deferred LINQ query over tutorialData.Items. It picks promoted
                        // items that have an icon, sorted by title.
                        var itemsPoster = tutorialData.Items.Where(feedItem => !String.IsNullOrWhiteSpace(feedItem.Icon) && !String.IsNullOrWhiteSpace(feedItem.Category) && "PROMOTED" == feedItem.Category).OrderBy(feedItem => feedItem.Title);
                        // Every item with an id and a title becomes an ERZ, sorted by title and
                        // flagged when its category is PROMOTED, whether or not it has an icon.
                        List<ERZ> erzs = tutorialData.Items.Where(feedItem => !String.IsNullOrWhiteSpace(feedItem.Id) && !String.IsNullOrWhiteSpace(feedItem.Title)).OrderBy(feedItem => feedItem.Title).Select(feedItem => new ERZ(FoodAppUtils.makeId(feedItem.Id), feedItem.Title, feedItem.Icon, (!String.IsNullOrWhiteSpace(feedItem.Category) && "PROMOTED" == feedItem.Category))).ToList();

                        if (erzs != null)
                        {
                          ERZSearchModel model = DefaultXamarinActivity.getFoodApp().PresentationModel.ERZSearchModel;
                          bool notifyObservers = model.NotifyObservers;
                          // Observer notification is turned off while the model is cleared and
                          // refilled, then the previous setting is restored and a single change
                          // notification is sent.
                          model.NotifyObservers = false;
                          model.clear();
                          model.addAll(erzs, null, null);
                          model.NotifyObservers = notifyObservers;
                          model.notifyDataHasChanged();
                        }

                        if (itemsPoster != null)
                        {
                          // The deferred poster query must be materialized before Items is
                          // cleared, because it reads that same list. Enumerating it after Clear
                          // would yield nothing.
                          FeedItem[] feeditems = itemsPoster.ToArray();
                          tutorialData.Items.Clear();
                          tutorialData.Items.AddRange(feeditems);
                          for (int i = 0; i < tutorialData.Items.Count; i++)
                          {
                            tutorialData.Items[i].Images.Clear();
                            // Each poster's images are replaced by one image URI built from its
                            // icon and id, the signed-in user id (or "0" when signed out) and the
                            // PINGHOMESCREEN activity type.
                            tutorialData.Items[i].Images.Add
                                (new Uri("https://images.shop.example/portal/ImageServlet?width=520&height=134&fwidth=520&fheight=134&picid=" + tutorialData.Items[i].Icon + "&erzid=" + tutorialData.Items[i].Id + "&lifid=0&usrid=" + (DefaultXamarinActivity.getFoodApp().UserCredentials != null ? DefaultXamarinActivity.getFoodApp().UserCredentials.USR_ID.toPlainString() : "0") + "&TX=" + CalleTiaActivity.AType.PINGHOMESCREEN.ToString())
                                );
                          }
                          // If no item is promoted with an icon, the brand shop tile keeps its
                          // previous content.
                          if (tutorialData.Items.Count > 0)
                          {
                              dashboardFragmentHandler.updateBrandShopTile(this, tutorialData);
                          }
                        }
                    }
                }
                break;
            }
        }
        catch(Exception e)
        {
          DefaultXamarinActivity.getFoodApp().handleException(e);
        }
    }

    private void updateABOSection()
    {
        String text_product = DefaultXamarinActivity.getFoodApp().Resources.getString("title_activity_watched_ingredients");
        if (DefaultXamarinActivity.getFoodApp().PresentationModel.ABOStatistics.updatedProductCount > 0) text_product = DefaultXamarinActivity.getFoodApp().Resources.getString("title_activity_updated_ingredients");
    }

    private void updateEKSSection()
    {
        String text_wstprse_updates = DefaultXamarinActivity.getFoodApp().Resources.getString("dashboard_header_wstprse_updates");
    }

    /// <summary>
    /// The three collections get notifyDataSetChanged(false) before the rebuild and
    /// notifyDataSetChanged(true) in finally, so the closing call runs even when the rebuild
    /// throws.
    /// </summary>
    private void refreshModules()
    {
        try
        {
            modules.notifyDataSetChanged(false);
            modules2.notifyDataSetChanged(false);
            modules3.notifyDataSetChanged(false);
            refreshModules0();
        }
        catch(Exception e)
        {
          DefaultXamarinActivity.getFoodApp().handleException(e);
        }
        finally
        {
          modules.notifyDataSetChanged(true);
          modules2.notifyDataSetChanged(true);
          modules3.notifyDataSetChanged(true);
        }
    }

    /// <summary>
    /// Clears and refills the three collections from the activity's supported modules. The first
    /// collection holds main modules, the second holds only logout outside iPhone, and the third
    /// holds settings and modules that need a login.
    /// </summary>
    private void refreshModules0()
    {
        J2CList<ICalleTiaActivity> activities = DefaultXamarinActivity.currentInstance().getSupportedModules();
        FoodApp sellyapp = DefaultXamarinActivity.getFoodApp();
        modules.Clear();
        modules2.Clear();
        modules3.Clear();
    
        // In inspection mode only the apps page, food inspection, article browsing and settings modules
        // are offered. All other types are skipped.
        if (!"true".Equals(sellyapp.PresentationModel.getPrefString("i.foodapp.app.mode.food.inspection", "false")))
        {
          foreach (ICalleTiaActivity activity in activities) switch (activity.iType)
          {
              case (int)CalleTiaActivity.AType.SELLYAPPS_START_PAGE:
              case (int)CalleTiaActivity.AType.WATCHED_INGREDIENTS:
              case (int)CalleTiaActivity.AType.EKP4EKL:
              case (int)CalleTiaActivity.AType.UPDATED_WSTPRSES:
              {
                  modules.Add(activity);
              }
              break;

              case (int)CalleTiaActivity.AType.WST4WGR: case (int)CalleTiaActivity.AType.BSP4BST: case (int)CalleTiaActivity.AType.LGP4LGB: case (int)CalleTiaActivity.AType.COLDSTORE: case (int)CalleTiaActivity.AType.SELLYREPORT:
              {
                  // These modules are listed only when the app can log in automatically or already
                  // has credentials.
                  if (sellyapp.canAutoLogin() || sellyapp.UserCredentials != null)
                  {
                      modules3.Add(activity);
                  }
              }
              break;
              case (int)CalleTiaActivity.AType.SELLYARTICLE_SETTINGS:
              {
                  modules3.Add(activity);
              }
              break;

              case (int)CalleTiaActivity.AType.BSP4MNC:
              {
                  // The BSP4MNC module appears only when the local ELL database model holds at
                  // least one entry.
                  if (sellyapp.PresentationModel.ELLLocalDBSearchModel.size() > 0)
                  {
                      modules.Add(activity);
                  }
              }
              break;
              case (int)CalleTiaActivity.AType.SELLYORDER_LOGOUT:
              {
                  // Logout goes to the third collection on iPhone and to the second on other
                  // platforms.
                  if (BrarivanDevice.OS == BrarivanTargetPlatform.iPhone)
                  {
                      modules3.Add(activity);
                  }
                  else
                  {
                      modules2.Add(activity);
                  }
              }
              break;

              default:
              break;
          }
        }
        else
        {
          foreach (ICalleTiaActivity activity in activities) switch (activity.iType)
          {
            case (int)CalleTiaActivity.AType.SELLYAPPS_START_PAGE:
            case (int)CalleTiaActivity.AType.BSP4MNC:
            {
              modules.Add(activity);
            }
            break;
            case (int)CalleTiaActivity.AType.WST4WGR:
            {
                if (sellyapp.canAutoLogin() || sellyapp.UserCredentials != null)
                {
                  modules3.Add(activity);
                }
            }
            break;
            case (int)CalleTiaActivity.AType.SELLYARTICLE_SETTINGS:
            {
                modules3.Add(activity);
            }
            break;
          }
        }
    }

    /// <summary>
    /// which 0 opens the product list and which 1 opens the updated-article list. Navigation is
    /// toggled first, so for any other value, or when there is nothing to show, only the navigation
    /// state changes.
    /// </summary>
    private void startStatisticsTransaction(int which, BrarivanArticle bean)
    {
        try
        {
            dashboardFragmentHandler.toggleNavigation(true);
            ABOStatistics abostats = DefaultXamarinActivity.getFoodApp().PresentationModel.ABOStatistics;
            EKSStatistics wstprsestats = DefaultXamarinActivity.getFoodApp().PresentationModel.EKSStatistics;

            switch (which)
            {
                case 0:
                {
                  int total = abostats.updatedProductCount;
                  total = total > 0 ? total : abostats.watchedProductCount;
                  if (total <= 0) break;
                  // Follows the same choice as onNotifyABOStatisticsChanged: updated products win
                  // over watched ones, and a total of 0 opens nothing.
                  ICalleTiaActivity nextactivity = DefaultXamarinActivity.currentInstance().getActivity((abostats.updatedProductCount > 0 ? CalleTiaActivity.AType.UPDATED_INGREDIENTS : CalleTiaActivity.AType.WATCHED_INGREDIENTS).ToString());
                  if (nextactivity != null) nextactivity.executeStartTask(DefaultXamarinActivity.getFoodApp(), DefaultXamarinActivity.currentInstance().getPrepareServerTransaction(), true, bean, null);
                }
                break;
                case 1:
                {
                  if (wstprsestats.updatedArticleCount <= 0) break;
                  ICalleTiaActivity nextactivity = DefaultXamarinActivity.currentInstance().getActivity(CalleTiaActivity.AType.UPDATED_WSTPRSES.ToString());
                  if (nextactivity != null) nextactivity.executeStartTask(DefaultXamarinActivity.getFoodApp(), DefaultXamarinActivity.currentInstance().getPrepareServerTransaction(), true, bean, null);
                }
                break;
            }
        }
        catch(Exception e)
        {
          DefaultXamarinActivity.getFoodApp().handleException(e);
        }
    }

    /// <summary>
    /// The next-refresh time is a persisted preference, so the throttle survives app restarts. An
    /// empty feed list forces a fetch regardless of the stored time.
    /// </summary>
    private static void refreshFeeds()
    {
        try
        {
            if (!DefaultXamarinActivity.getFoodApp().NetworkConnected) return;
            FeedDataSource feedDataSource = SharedResources.feedDataSource;
            if (feedDataSource != null)
            {
                var timeout = DefaultXamarinActivity.getFoodApp().PresentationModel.getPrefLong("i.foodapp.refresh.dash.rss.feed.stmp", 0);
                if (feedDataSource.Feeds.Count == 0 || timeout <= DateTimeHelperClass.CurrentUnixTimeMillis())
                {
                    // The next time is stored before the asynchronous fetch starts, so an
                    // appearance during the fetch does not start another one.
                    DefaultXamarinActivity.getFoodApp().PresentationModel.putPrefLong("i.foodapp.refresh.dash.rss.feed.stmp", DateTimeHelperClass.CurrentUnixTimeMillis() + FoodAppConstant.NEXT_REFRESH_DASH_RSS_FEED_TIMEOUT);
                    feedDataSource.GetFeedsAsync();
                }
            }
        }
        catch(Exception e)
        {
          DefaultXamarinActivity.getFoodApp().handleException(e);
        }
    }

    /// <summary>
    /// Feed items from the brand shop feed open the brand shop activity. Items from any other feed
    /// open the news reader with the feed title and item link.
    /// </summary>
    public void showRSSItem(FeedData feed, FeedItem feeditem)
    {
        if (disposedYet) return;
        if (feed == null) return;
        if (feeditem == null) return;

        FoodApp sellyapp = DefaultXamarinActivity.getFoodApp();

        switch (feed.FeedUriString)
        {
            case "https://home.vendor.example/servlet/BrandShopRssFeedServlet?ctx=1":
            {
                showRSSBrandShopItem(feed, feeditem, sellyapp);
            }
            break;

            default:
            {
                showRSSNewsItem(feed, feeditem, sellyapp);
            }
            break;
        }
    }

    private void showRSSNewsItem(FeedData feed, FeedItem feeditem, FoodApp sellyapp)
    {
        try
        {
            dashboardFragmentHandler.toggleNavigation(true);

            CalleTiaActivity nextactivity = (CalleTiaActivity)(Object)DefaultXamarinActivity.currentInstance().getActivity(CalleTiaActivity.AType.DASHBOARDNEWS.ToString());

            if (nextactivity != null)
            {
                // The title and link are passed as intent extras under the keys the news activity
                // reads.
                Intent intent = nextactivity.NavigateParameter.getIntent(DefaultXamarinActivity.currentInstance(), nextactivity.ClassType);
                intent.putExtra("page.navigate.activity.dashboard.news.title", feed.Title);
                intent.putExtra("page.navigate.activity.dashboard.news.uri", feeditem.Link.ToString());
                nextactivity.executeStartTask(sellyapp, DefaultXamarinActivity.currentInstance().getPrepareServerTransaction(), true, null, intent);
            }
        }
        catch (Exception e)
        {
          sellyapp.handleException(e);
        }
    }

    private void showRSSBrandShopItem(FeedData feed, FeedItem feeditem, FoodApp sellyapp)
    {
        try
        {
            dashboardFragmentHandler.toggleNavigation(true);

            CalleTiaActivity nextactivity = (CalleTiaActivity)(Object)DefaultXamarinActivity.currentInstance().getActivity(CalleTiaActivity.AType.BRANDSHOP.ToString());

            if (nextactivity != null)
            {
                // A filter ERZ carrying only the item's id is used to look up the full entry in
                // the search model filled by updateNewsSection0.
                ERZ erz_filter = new ERZ(FoodAppUtils.makeId(feeditem.Id), null, null, false);
                ERZSearchModel erzSearchModel = sellyapp.PresentationModel.ERZSearchModel;
                ERZ selectedERZ = erzSearchModel.Selected;
                ERZ newERZ = erzSearchModel.getItem(erz_filter);
                // An id missing from the model aborts the navigation, although the navigation
                // toggle above has already been applied.
                if (newERZ == null) return;
                erzSearchModel.Selected = newERZ;

                // Selecting a different ERZ clears the dependent LRZ and PRD models and notifies
                // them, so the brand shop does not show data from the previous selection.
                if (!newERZ.Equals(selectedERZ))
                {
                  sellyapp.PresentationModel.LRZ4ERZSearchModel.clear(newERZ);
                  sellyapp.PresentationModel.LRZ4ERZSearchModel.notifyDataHasChanged();
                  sellyapp.PresentationModel.PRD4LRZSearchModel.clear();
                  sellyapp.PresentationModel.PRD4LRZSearchModel.notifyDataHasChanged();
                }

                Intent intent = nextactivity.NavigateParameter.getIntent(DefaultXamarinActivity.currentInstance(), nextactivity.ClassType);
                intent.putExtra("page.navigate.title", newERZ.name);
                nextactivity.executeStartTask(sellyapp, DefaultXamarinActivity.currentInstance().getPrepareServerTransaction(), true, null, intent);
            }
        }
        catch (Exception e)
        {
          sellyapp.handleException(e);
        }
    }

    /// <summary>
    /// Called when the navigation is closed from the handler. It toggles navigation off and shows
    /// the page again after one second if it is still hidden.
    /// </summary>
    public void toggleNavigation()
    {
        try
        {
            if (disposedYet) return;
            dashboardFragmentHandler.toggleNavigation(false);
            DelayedResetVisibility(1);
        }
        catch (Exception e)
        {
          DefaultXamarinActivity.getFoodApp().handleException(e);
        }
    }

    public void showModule(ICalleTiaActivity nextactivity)
    {
        if (disposedYet) return;
        if (nextactivity == null) return;
        FoodApp sellyapp = DefaultXamarinActivity.getFoodApp();
    
        try
        {
            dashboardFragmentHandler.toggleNavigation(true);
            // Logging out changes which login-dependent modules are listed, so the module lists
            // are rebuilt one second after the logout task starts. The timer runs once and is
            // skipped if the page was disposed.
            if (((CalleTiaActivity)(Object)nextactivity).Type == CalleTiaActivity.AType.SELLYORDER_LOGOUT)
            {
                Device.StartTimer(TimeSpan.FromSeconds(1.0), () => {
                    if (disposedYet) return false;
                    refreshModules();
                    return false;
                });
            }
            nextactivity.executeStartTask(sellyapp, DefaultXamarinActivity.currentInstance().getPrepareServerTransaction(), true, null, null);
        }
        catch (Exception e)
        {
          sellyapp.handleException(e);
        }
    }

    public void OnStatisticsClicked(int which, BrarivanArticle bean)
    {
        startStatisticsTransaction(which, bean);
    }

    public IDisplayActionSheetHandler DisplayActionSheetHandler { get; set; }


    public void reloadContent()
    {
      if (disposedYet) return;
      try
      {
      }
    catch (Exception e)
    {
      DefaultXamarinActivity.getFoodApp().handleException(e);
    }
    }

    public void OnResetToolbar()
    {
      if (disposedYet) return;
      try
      {
      }
    catch (Exception e)
    {
      DefaultXamarinActivity.getFoodApp().handleException(e);
    }
    }

  }
}
