/*
 * Acts as the single host activity of the Xamarin.Forms app and turns Android-style intents into
 * page changes on one RootFrame. The constructor runs the base lifecycle and registers a broadcast
 * receiver for LKD report results. It also registers an observer on the local ELL model, builds
 * the module table, and synchronises the local database. startActivity queues each intent for the
 * GUI thread, where startActivityGUI maps the target class to a page, decides whether it may open
 * now, and either trims the back stack at a matching level or pushes the page. Pages that need LKD
 * data first start a report-service fetch, park the intent, and have it replayed from
 * onNotifyLKDChanged. Time stamps kept in one-element arrays decide when the busy overlay may show
 * and how long its hiding is delayed.
 */
using System;
using System.Collections.Generic;
using com.biz.brarivan.android;
using com.biz.brarivan.android.pcl;
using com.biz.brarivan.cloud.app;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.lists;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.receiver;
using com.biz.brarivan.cloud.transactions;
using com.biz.brarivan.j2pcl.util;
using Xamarin.Forms;
using android.app;
using android.content;
using android.os;
using com.biz.brarivan.cloud;
using com.biz.brarivan.cloud.model.remote;
using com.biz.brarivan.j2pcl.io;
using com.biz.brarivan.j2pcl.lang;
using calletia.forms;
using calletia.shared;

namespace calletia.ios
{
    /// <summary>
    /// The four observer interfaces let model notifications reach this instance. The LKD callback
    /// may replay a parked navigation, while the statistics and news callbacks are only passed on
    /// to a DashBoard that is currently on screen.
    /// </summary>
    public class CalleTiaDefaultActivity : com.biz.brarivan.android.DefaultXamarinActivity, LKDObserver, EKSStatisticsObserver, ABOStatisticsObserver, DashboardNewsObserver
    {
        /// <summary>
        /// Nothing in this class sets this property. While it is false, onProgressPaneToggle keeps
        /// the busy overlay hidden, although the network activity indicator still follows every
        /// toggle.
        /// </summary>
        public bool AppLaunchFinished { get; set; }
        /// <summary>
        /// The class suffix keeps this receiver apart from other listeners of the same report
        /// result.
        /// </summary>
        private static readonly String LKD_SERVICE_RESULT_MSG = ReportService.REPORT_SERVICE_RESULT_MSG_4_REFRESH_LKD + "_4CalleTiaDefaultActivity";
        /// <summary>
        /// Built once in the constructor from the app context and this instance's own runtime type,
        /// and handed out unchanged by the Intent property.
        /// </summary>
        private readonly Intent dummyIntent;
        /// <summary>
        /// Receives only the filtered visibility computed in onProgressPaneToggle, never the raw
        /// value.
        /// </summary>
        private readonly MyProgressHandler _guiprogress;
        /// <summary>
        /// Every page change, back-stack scan, back request and dashboard notification goes through
        /// this frame. It is given to the constructor and never replaced.
        /// </summary>
        private readonly RootFrame pingcontentframe;
        /// <summary>
        /// startActivityGUI sets BrarivanArticlePosValueVisible here per target page. Some branches
        /// set it even when the page is then not opened.
        /// </summary>
        private readonly ScreenResources res;
        /// <summary>
        /// These are one-element arrays so they can serve as lock objects while their value
        /// changes.
        /// </summary>
        private readonly bool[] anyPageLoadedYet = {false};
        /// <summary>
        /// Unix time in milliseconds before which the busy overlay stays hidden. The initial 0 lies
        /// in the past, so nothing is suppressed until skipNextDataLoadingProgress runs.
        /// </summary>
        private long[] nextDataLoadingProgress = {0};
        /// <summary>
        /// Unix time in milliseconds set by delayNextDataProgressOff. getProgressOffDelay adds the
        /// time still left until this deadline.
        /// </summary>
        private long[] nextDataLoadingProgressOffDelay = {0};
        /// <summary>
        /// The navigation waiting for an LKD result. startLKDRefresh sets it and onNotifyLKDChanged
        /// clears it after the replay. A second refresh before the reply overwrites it, so only the
        /// latest waiting intent is kept.
        /// </summary>
        private Intent lkdObserverLaunchIntent;
        /// <summary>
        /// Built lazily by getPRD4ABODetails4ABOTransaction4DashBoard and kept for the life of this
        /// instance.
        /// </summary>
        private PRD4ABODetails4ABOTransaction _prd4aboViewModel4Dashboard;
        /// <summary>
        /// Built lazily by getEKP0PrseUpdated4EKL0Details4EKL0Transaction4DashBoard and kept for
        /// the life of this instance.
        /// </summary>
        private EKP0PrseUpdated4EKL0Details4EKL0Transaction _ekp0PrseUpdated4EKL0ViewModel4Dashboard;

        /// <summary>
        /// foodApp goes to the base class and serves as the context for the intents, services and
        /// models used here. Any exception during setup is passed to foodApp.handleException, so
        /// construction still completes, but the steps after the failing one are not run.
        /// </summary>
        public CalleTiaDefaultActivity(FoodApp foodApp, MyProgressHandler _guiprogress, RootFrame pingcontentframe) : base(foodApp)
        {
            this._guiprogress = _guiprogress;
            // GetType() gives the runtime type, so a derived class gets an intent for its own
            // type.
            dummyIntent = new Intent(foodApp, GetType());
            this.pingcontentframe = pingcontentframe;
            res = new ScreenResources();
            try
            {
                // initialize empty activity to make all activity methods working!
                onCreate(null);
                // onResume follows onCreate so the base class goes through the usual
                // create-then-resume order before anything else is called.
                onResume();
                // The receiver is registered under this class's own message name. Only LKD results
                // requested by startLKDRefresh, which tags its request with the same name, reach
                // onNotifyLKDChanged.
                foodApp.Services.registerServiceBroadcastReceiver(
                    LKD_SERVICE_RESULT_MSG,
                    new CallbackAnonymousInnerClassHelper3(this));
                // The module table must exist before getActivity is used. startActivityGUI
                // resolves the ADD_ELL, ADD_LKD and APPLY_4_S4U redirects and LoadingActivity
                // targets through it.
                initializeSupportedModules();
                foodApp.PresentationModel.ELLLocalDBSearchModel.registerObserver(
                    new ELLLocalDBSearchModelChanged(this)
                );
                // This runs after the observer is registered, so the observer sees the first
                // synchronisation.
                QuickOrderTransaction.synchronizeDB2LIF(foodApp, foodApp.PresentationModel.ELLLocalDBSearchModel);
            }
            catch (Exception ex)
            {
                // A failure in any step above lands here. For example, if registering the receiver
                // throws, the module table is not built and getActivity then finds no modules.
                foodApp.handleException(ex);
            }
        }

        /// <summary>
        /// Replaces the supported module list with one CalleTiaActivity per AType. Each entry pairs
        /// a page class with a title looked up from string resources and a NavigateParameter that
        /// later builds the navigation intent. Several AType values share one page class, for
        /// example PRD4ABOPage for the updated, watched and silent variants. Lookups must therefore
        /// go through the AType and never through the class.
        /// </summary>
        private void initializeSupportedModules()
        {
            // getActivity scans this list in the order given and returns the first match. If an
            // AType appeared twice, the later entry would never be found.
            base.setSupportedModules(new ICalleTiaActivity[]{
				new CalleTiaActivity(CalleTiaActivity.AType.EKP4EKL) {
					Title = brarivanApp.Resources.getString("action_shoppinglists"),
					ClassType = typeof(EKP4EKLPage),
					NavigateParameter = new EKP4EKLPageParameter (1, CalleTiaActivity.AType.EKP4EKL, brarivanApp.Resources.getString ("action_shoppinglists"))
				},
				new CalleTiaActivity(CalleTiaActivity.AType.WST4WGR) {
					Title = brarivanApp.Resources.getString("action_wst4wgr_details"),
					ClassType = typeof(WST4WGRPage),
					NavigateParameter = new WST4WGRPageParameter (1, CalleTiaActivity.AType.WST4WGR, brarivanApp.Resources.getString ("action_wst4wgr_details"))
				},
				new CalleTiaActivity(CalleTiaActivity.AType.BSP4BST) {
					Title = brarivanApp.Resources.getString("action_baskets"),
					ClassType = typeof(BSP4BSTPage),
					NavigateParameter = new BSP4BSTPageParameter (1, CalleTiaActivity.AType.BSP4BST, brarivanApp.Resources.getString ("action_baskets"))
				},
				new CalleTiaActivity(CalleTiaActivity.AType.BSP4MNC) {
					Title = brarivanApp.Resources.getString("title_activity_foodinspecion_ingredients"),
					ClassType = typeof(BSP4MNCPage),
					NavigateParameter = new BSP4MNCPageParameter (1, CalleTiaActivity.AType.BSP4MNC, brarivanApp.Resources.getString ("title_activity_foodinspecion_ingredients"))
				},
				new CalleTiaActivity(CalleTiaActivity.AType.WST4MNC) {
					Title = brarivanApp.Resources.getString("action_wst_add_x_2_fi_list"),
					ClassType = typeof(WST4MNCPage),
					NavigateParameter = new WST4MNCPageParameter (2, CalleTiaActivity.AType.WST4MNC, brarivanApp.Resources.getString ("action_wst_add_x_2_fi_list"))
				},
								new CalleTiaActivity(CalleTiaActivity.AType.WST4SEARCH) {
										Title = brarivanApp.Resources.getString("title_activity_wst4search"),
										ClassType = typeof(WST4SearchPage),
										NavigateParameter = new WST4SearchPageParameter (2, CalleTiaActivity.AType.WST4SEARCH, brarivanApp.Resources.getString ("title_activity_wst4search"))
								},
				new CalleTiaActivity(CalleTiaActivity.AType.LGP4LGB) {
					Title = brarivanApp.Resources.getString("action_lgl_lists"),
					ClassType = typeof(LGP4LGBPage),
					NavigateParameter = new LGP4LGBPageParameter (1, CalleTiaActivity.AType.LGP4LGB, brarivanApp.Resources.getString ("action_lgl_lists"))
				},
				new CalleTiaActivity(CalleTiaActivity.AType.SELLYREPORT) {
					Title = brarivanApp.Resources.getString("title_activity_sellyreport"),
					ClassType = typeof(BrarivanReportPage),
					NavigateParameter = new BrarivanReportPageParameter (1, CalleTiaActivity.AType.SELLYREPORT, brarivanApp.Resources.getString ("title_activity_sellyreport"))
				},
				new CalleTiaActivity(CalleTiaActivity.AType.SELLYREPORT_HTML) {
					Title = brarivanApp.Resources.getString("title_activity_sellyreport"),
					ClassType = typeof(HomeSellyorderPage),
					NavigateParameter = new HomeSellyorderPageParameter(2, CalleTiaActivity.AType.SELLYREPORT_HTML, null, brarivanApp.Resources.getString ("title_activity_sellyreport"))
				},
				new CalleTiaActivity(CalleTiaActivity.AType.COLDSTORE) {
					Title = brarivanApp.Resources.getString("activity_bsp_coldstore_title"),
					ClassType = typeof(ColdStorePage),
					NavigateParameter = new ColdStorePageParameter (1, CalleTiaActivity.AType.COLDSTORE, brarivanApp.Resources.getString ("activity_bsp_coldstore_title"))
				},
				new CalleTiaActivity(CalleTiaActivity.AType.UPDATED_INGREDIENTS) {
					Title = brarivanApp.Resources.getString("title_activity_updated_ingredients"),
					ClassType = typeof(PRD4ABOPage),
					NavigateParameter = new PRD4ABOPageParameter (1, CalleTiaActivity.AType.UPDATED_INGREDIENTS, brarivanApp.Resources.getString ("title_activity_updated_ingredients"))
				},
				new CalleTiaActivity(CalleTiaActivity.AType.WATCHED_INGREDIENTS) {
					Title = brarivanApp.Resources.getString("title_activity_watched_ingredients"),
					ClassType = typeof(PRD4ABOPage),
					NavigateParameter = new PRD4ABOPageParameter (1, CalleTiaActivity.AType.WATCHED_INGREDIENTS, brarivanApp.Resources.getString ("title_activity_watched_ingredients"))
				},
				new CalleTiaActivity(CalleTiaActivity.AType.UPDATED_WSTPRSES) {
					Title = brarivanApp.Resources.getString("dashboard_header_wstprse_updates"),
					ClassType = typeof(EKP0PrseUpdated4EKL0Page),
					NavigateParameter = new EKP0PrseUpdated4EKL0PageParameter (1, CalleTiaActivity.AType.UPDATED_WSTPRSES, brarivanApp.Resources.getString ("dashboard_header_wstprse_updates"))
				},
				new CalleTiaActivity(CalleTiaActivity.AType.UPDATED_INGREDIENTS_SILENT) {
					Title = brarivanApp.Resources.getString("title_activity_updated_ingredients"),
					ClassType = typeof(PRD4ABOPage),
					NavigateParameter = new PRD4ABOPageParameter (1, CalleTiaActivity.AType.UPDATED_INGREDIENTS_SILENT, brarivanApp.Resources.getString ("title_activity_updated_ingredients"))
				},
				new CalleTiaActivity(CalleTiaActivity.AType.WATCHED_INGREDIENTS_SILENT) {
					Title = brarivanApp.Resources.getString("title_activity_watched_ingredients"),
					ClassType = typeof(PRD4ABOPage),
					NavigateParameter = new PRD4ABOPageParameter (1, CalleTiaActivity.AType.WATCHED_INGREDIENTS_SILENT, brarivanApp.Resources.getString ("title_activity_watched_ingredients"))
				},
				new CalleTiaActivity(CalleTiaActivity.AType.UPDATED_WSTPRSES_SILENT) {
					Title = brarivanApp.Resources.getString("dashboard_header_wstprse_updates"),
					ClassType = typeof(EKP0PrseUpdated4EKL0Page),
					NavigateParameter = new EKP0PrseUpdated4EKL0PageParameter (1, CalleTiaActivity.AType.UPDATED_WSTPRSES_SILENT, brarivanApp.Resources.getString ("dashboard_header_wstprse_updates"))
				},
				new CalleTiaActivity(CalleTiaActivity.AType.BRANDSHOP) {
					Title = brarivanApp.Resources.getString("title_activity_brandshop"),
					ClassType = typeof(PRD4LRZPage),
					NavigateParameter = new PRD4LRZPageParameter (1, CalleTiaActivity.AType.BRANDSHOP, brarivanApp.Resources.getString ("title_activity_brandshop"))
				},
                new CalleTiaActivity(CalleTiaActivity.AType.DASHBOARDNEWS) {
                    Title = "",
                    ClassType = typeof(DashboardNewsPage),
                    NavigateParameter = new DashboardNewsPageParameter (2, CalleTiaActivity.AType.DASHBOARDNEWS)
                },
                new CalleTiaActivity(CalleTiaActivity.AType.RECOVER_ACCOUNT) {
                    Title = brarivanApp.Resources.getString("action_resetpwd"),
                    ClassType = typeof(HomeSellyorderPage),
                    NavigateParameter = new HomeSellyorderPageParameter (2, CalleTiaActivity.AType.RECOVER_ACCOUNT,
                        "https://m.orders.example/webapp/common/reg/RecoverAccountPage.faces?ctx=1",
                        brarivanApp.Resources.getString ("action_resetpwd"))
                },
                new CalleTiaActivity(CalleTiaActivity.AType.REGISTER_ACCOUNT) {
                    Title = brarivanApp.Resources.getString("action_register"),
                    ClassType = typeof(HomeSellyorderPage),
                    NavigateParameter = new HomeSellyorderPageParameter (2, CalleTiaActivity.AType.REGISTER_ACCOUNT,
                        "https://m.orders.example/webapp/common/reg/NewAccountPage.faces?ctx=1&resetSilentPingReg=true",
                        brarivanApp.Resources.getString ("action_register"))
				},
                new CalleTiaActivity(CalleTiaActivity.AType.ADD_ELL) {
                    Title = brarivanApp.Resources.getString("action_add_ell"),
                    ClassType = typeof(HomeSellyorderPage),
                    NavigateParameter = new HomeSellyorderPageParameter (1, CalleTiaActivity.AType.ADD_ELL,
                        "https://m.orders.example/webapp/apps/settings/ELL.faces?ctx=1&resetSilentPingReg=true&u={0}&p={1}",
                        brarivanApp.Resources.getString ("action_add_ell"))
				},
                new CalleTiaActivity(CalleTiaActivity.AType.ADD_LKD) {
                    Title = brarivanApp.Resources.getString("action_add_lkd"),
                    ClassType = typeof(HomeSellyorderPage),
                    NavigateParameter = new HomeSellyorderPageParameter (1, CalleTiaActivity.AType.ADD_LKD,
                        "https://m.orders.example/webapp/apps/settings/ELL.faces?ctx=1&resetSilentPingReg=true&u={0}&p={1}",
                        brarivanApp.Resources.getString ("action_add_lkd"))
				},
                new CalleTiaActivity(CalleTiaActivity.AType.APPLY_4_S4U) {
                    Title = brarivanApp.Resources.getString("action_apply_4_s4u"),
                    ClassType = typeof(HomeSellyorderPage),
                    NavigateParameter = new HomeSellyorderPageParameter (1, CalleTiaActivity.AType.APPLY_4_S4U,
                        "https://m.orders.example/webapp/apps/settings/service/Book.faces?ctx=1&resetSilentPingReg=true&u={0}&p={1}&action=apply&service={2}",
                        brarivanApp.Resources.getString ("action_apply_4_s4u"))
				},
                new CalleTiaActivity(CalleTiaActivity.AType.SELLYARTICLE_DETAILS) {
                    Title = brarivanApp.Resources.getString("action_sellyarticledetails"),
                    ClassType = typeof(BrarivanArticleDetailPage),
                    NavigateParameter = new BrarivanArticleDetailsPageParameter (2, CalleTiaActivity.AType.SELLYARTICLE_DETAILS)
				},
                new CalleTiaActivity(CalleTiaActivity.AType.SELLYAPPS_START_PAGE) {
                    Title = brarivanApp.Resources.getString("action_sellyapps"),
                    ClassType = typeof(HomeSellyorderPage),
                    NavigateParameter = new HomeSellyorderPageParameter (1, CalleTiaActivity.AType.SELLYAPPS_START_PAGE,
                        "https://www.vendor.example/apps_2.htm",
                        brarivanApp.Resources.getString ("action_sellyapps"))
				},
                new CalleTiaActivity(CalleTiaActivity.AType.SELLYARTICLE_SETTINGS) {
                    Title = brarivanApp.Resources.getString("action_settings"),
                    ClassType = typeof(GlobalSettingsPage),
                    NavigateParameter = new BrarivanArticleSettingsPageParameter (1, CalleTiaActivity.AType.SELLYARTICLE_SETTINGS,
                        brarivanApp.Resources.getString ("action_settings"))
				},
                new CalleTiaActivity(CalleTiaActivity.AType.SELLYORDER_LOGOUT) {
                    Title = brarivanApp.Resources.getString("action_logout"),
                    ClassType = typeof(DashBoard),
                    NavigateParameter = new DashBoardParameter (0, CalleTiaActivity.AType.DUMMY_ACTIVITY,
                        brarivanApp.Resources.getString ("action_logout"))
			},
                new CalleTiaActivity(CalleTiaActivity.AType.EDITEKL) {
                    Title = brarivanApp.Resources.getString("action_editekl"),
                    ClassType = typeof(EditEKLPage),
                    NavigateParameter = new EditEKLPageParameter (2, CalleTiaActivity.AType.EDITEKL, brarivanApp.Resources.getString ("action_editekl"))
				},
                new CalleTiaActivity (CalleTiaActivity.AType.COLDSTORE_HELP)
                {
                    Title = "coldstore_help",
                    ClassType = typeof (HomeSellyorderPage),
                    NavigateParameter = new HomeSellyorderPageParameter (1, CalleTiaActivity.AType.COLDSTORE_HELP, "", "coldstore_help")
                }
			});
        }

        /// <summary>
        /// Resolves a module from an AType name. Enum.TryParse with this overload is case-sensitive
        /// and also accepts numeric strings. A number that belongs to no listed module parses
        /// successfully but matches nothing, so the result is still null.
        /// </summary>
        public override com.biz.brarivan.android.ICalleTiaActivity getActivity(String typeName)
        {
            CalleTiaActivity.AType aType;
            // A name that is not an AType member gives null rather than an exception. The module
            // is matched by its numeric iType, and the first match wins.
            if (!Enum.TryParse(typeName, out aType))
            {
                return null;
            }
            // A linear scan over getSupportedModules, in the order built by
            // initializeSupportedModules.
            foreach (ICalleTiaActivity icalleTiaActivity in getSupportedModules())
            {
                if (icalleTiaActivity.iType == (int) aType)
                {
                    return icalleTiaActivity;
                }
            }
            return null;
        }

        /// <summary>
        /// Redirects issued inside startActivityGUI come back through this method. Each one is
        /// queued as a new GUI task instead of running nested inside the current one.
        /// </summary>
        public override void startActivity(Intent intent)
        {
            if (intent == null)
            {
                return;
            }
            // All navigation is deferred to the GUI thread through invokeLater. A null intent is
            // ignored.
            brarivanApp.invokeLater(new StartActivityGUI(this, intent));
        }

        /// <summary>
        /// Runs on the GUI thread. The if-else chain first classifies the target class: it sets
        /// flag when the page may open now, adjusts res, and in some branches redirects to another
        /// module and returns. If flag ends up set, the second part either trims the back stack at
        /// a matching level or pushes the page. The ELL recommendation and S4U extras are checked
        /// only after the fixed page types, so they are ignored when the target is DashBoard,
        /// LoginPage or any page tested earlier.
        /// </summary>
        internal void startActivityGUI(Intent intent)
        {
            // Login and dashboard activity classes are mapped to the DashBoard page, while pages
            // without preconditions simply set flag.
            Type type = intent.Component.ClassType;
            // flag decides at the end whether any navigation happens. Branches that leave it false
            // drop the request without a message, and branches that redirect return before
            // reaching the navigation part.
            Boolean flag = false;
            // LoginActivity2, DashboardActivity and DashBoard all become DashBoard. That type
            // later resets the frame to its root instead of pushing a page.
            if (type.Equals(typeof (LoginActivity2)))
            {
                type = typeof (DashBoard);
                flag = true;
            }
            else if (type.Equals(typeof (DashboardActivity)))
            {
                type = typeof (DashBoard);
                flag = true;
            }
            else if (type.Equals(typeof (DashBoard)))
            {
                type = typeof (DashBoard);
                flag = true;
            }
            else if (type.Equals(typeof (LoginPage)))
            {
                // LoginPage keeps its own type, so it goes through the normal back-stack handling
                // and is pushed.
                flag = true;
            }
            else if (type.Equals(typeof (DashboardNewsPage)))
            {
                flag = true;
            }
            else if (type.Equals(typeof (HomeSellyorderPage)))
            {
                flag = true;
            }
            else if (type.Equals(typeof (BrarivanArticleDetailPage)))
            {
                flag = true;
            }
            else if (type.Equals(typeof (GlobalSettingsPage)))
            {
                flag = true;
            }
            else if (intent.getBooleanExtra("page.navigate.activity.ell.config.recommended", false))
            {
                // With no ELL entries the request is redirected to the ADD_ELL module, otherwise
                // to ADD_LKD. If that module cannot be found, flag stays false and nothing
                // happens.
                if (brarivanApp.PresentationModel.ELLSearchModel.List.Count <= 0)
                {
                    ICalleTiaActivity calleTiaActivity =
                        getActivity(CalleTiaActivity.AType.ADD_ELL.ToString());
                    if (calleTiaActivity != null)
                    {
                        // The original intent is not handed to the redirect, so none of its extras
                        // reach the new page.
                        startActivity(((CalleTiaActivity) calleTiaActivity).NavigateParameter.getIntent(brarivanApp, ((CalleTiaActivity) calleTiaActivity).ClassType));
                        return;
                    }

                }
                else
                {
                    ICalleTiaActivity calleTiaActivity =
                        getActivity(CalleTiaActivity.AType.ADD_LKD.ToString());
                    if (calleTiaActivity != null)
                    {
                        startActivity(((CalleTiaActivity) calleTiaActivity).NavigateParameter.getIntent(brarivanApp, ((CalleTiaActivity) calleTiaActivity).ClassType));
                        return;
                    }
                }
            }
            else if (intent.getStringExtra("page.navigate.activity.apply.s4u.recommended") != null)
            {
                // Unlike the ELL case, the recommended S4U value is copied into the new intent, so
                // the APPLY_4_S4U page receives it.
                ICalleTiaActivity calleTiaActivity =
                    getActivity(CalleTiaActivity.AType.APPLY_4_S4U.ToString());
                if (calleTiaActivity != null)
                {
                    Intent intent1 = ((CalleTiaActivity) calleTiaActivity).NavigateParameter.getIntent(brarivanApp,
                        ((CalleTiaActivity) calleTiaActivity).ClassType);
                    intent1.putExtra("page.navigate.activity.apply.s4u.recommended",
                        intent.getStringExtra("page.navigate.activity.apply.s4u.recommended"));
                    startActivity(intent1);
                    return;
                }
            }
            else if (type.Equals(typeof (WST4WGRPage)))
            {
                // When some shop entries still lack LKD data, startLKDRefresh returns true and
                // flag stays false, so nothing is navigated now. The intent is kept and replayed
                // from onNotifyLKDChanged once the report service answers.
                if (!startLKDRefresh(brarivanApp.PresentationModel.ELLSearchModel.List, intent))
                {
                    // With no LKD fetch pending, this page opens only when at least one shop entry
                    // exists and a successful LKD broadcast has already arrived. Otherwise the
                    // request is dropped without a message.
                    flag = brarivanApp.PresentationModel.ELLSearchModel.List.Count > 0 &&
                                brarivanApp.PresentationModel.isSuccessfulLKDServiceBroadcastReceived();
                }
                // This visibility flag is set whether the page opens now, waits for LKD data, or
                // is dropped.
                this.res.BrarivanArticlePosValueVisible = false;
            }
            else if (type.Equals(typeof (EKP4EKLPage)))
            {
                if (!startLKDRefresh(brarivanApp.PresentationModel.ELLSearchModel.List, intent))
                {
                    flag = brarivanApp.PresentationModel.ELLSearchModel.List.Count > 0 &&
                                brarivanApp.PresentationModel.isSuccessfulLKDServiceBroadcastReceived();
                }
                this.res.BrarivanArticlePosValueVisible = false;
            }
            else if (type.Equals(typeof (LGP4LGBPage)))
            {
                if (!startLKDRefresh(brarivanApp.PresentationModel.ELLSearchModel.List, intent))
                {
                    flag = brarivanApp.PresentationModel.ELLSearchModel.List.Count > 0 &&
                                brarivanApp.PresentationModel.isSuccessfulLKDServiceBroadcastReceived();
                }
                this.res.BrarivanArticlePosValueVisible = false;
            }
            else if (type.Equals(typeof (BSP4BSTPage)))
            {
                if (!startLKDRefresh(brarivanApp.PresentationModel.ELLSearchModel.List, intent))
                {
                    flag = brarivanApp.PresentationModel.ELLSearchModel.List.Count > 0 &&
                                brarivanApp.PresentationModel.isSuccessfulLKDServiceBroadcastReceived();
                }
                this.res.BrarivanArticlePosValueVisible = true;
            }
            else if (type.Equals(typeof (BSP4MNCPage)))
            {
                // These pages need no LKD data or list content and open unconditionally, each with
                // its own visibility setting.
                flag = true;
                res.BrarivanArticlePosValueVisible = true;
            }
            else if (type.Equals(typeof (WST4MNCPage)))
            {
                flag = true;
                this.res.BrarivanArticlePosValueVisible = true;
            }
            else if (type.Equals(typeof (WST4SearchPage)))
                {
                    flag = true;
                    this.res.BrarivanArticlePosValueVisible = true;
                }
            else if (type.Equals(typeof (BrarivanReportPage)))
            {
                flag = true;
                this.res.BrarivanArticlePosValueVisible = true;
            }
            else if (type.Equals(typeof (ColdStorePage)))
            {
                // The cold store and brand shop pages also open unconditionally but hide the
                // position value.
                flag = true;
                this.res.BrarivanArticlePosValueVisible = false;
            }
            else if (type.Equals(typeof (PRD4LRZPage)))
            {
                flag = true;
                this.res.BrarivanArticlePosValueVisible = false;
            }
            else if (type.Equals(typeof (PRD4ABOPage)))
            {
                // When the "silent" modifier is set, flag stays false and nothing is navigated, so
                // the silent variants only run their start task.
                if (!"silent".Equals(
                    intent.getStringExtra("page.navigate.activity.modifier")))
                {
                    // The non-silent PRD4ABOPage opens only when the ABO list holds at least one
                    // entry. An empty list drops the request.
                    flag = brarivanApp.PresentationModel.ABOSearchModel.List.Count > 0;
                    this.res.BrarivanArticlePosValueVisible = false;
                }
            }
            else if (type.Equals(typeof (EKP0PrseUpdated4EKL0Page)))
            {
                // In silent mode this page is neither opened nor given an LKD refresh.
                if (!"silent".Equals(
                    intent.getStringExtra("page.navigate.activity.modifier")))
                {
                    // The non-silent EKP0PrseUpdated4EKL0Page follows the same LKD rule as the
                    // list pages above.
                    if (!startLKDRefresh(brarivanApp.PresentationModel.ELLSearchModel.List, intent))
                    {
                        flag = brarivanApp.PresentationModel.ELLSearchModel.List.Count > 0 &&
                                    brarivanApp.PresentationModel.isSuccessfulLKDServiceBroadcastReceived();
                    }
                    this.res.BrarivanArticlePosValueVisible = false;
                }
            }
            else if (type.Equals(typeof (EditEKLPage)))
            {
                flag = true;
                this.res.BrarivanArticlePosValueVisible = true;
            }
            else if (type.Equals(typeof (LoadingActivity)))
            {
                // LoadingActivity is never shown itself. Its wrapped target intent decides what
                // happens, and a missing intent or class ends the call silently.
                Intent intent2 =
                    (Intent) intent.getParcelableExtra("activity.loading.switch.to.intent");
                if (intent2 == null)
                {
                    return;
                }
                Type type2 = intent2.Component.ClassType;
                if (type2 == null)
                {
                    return;
                }
                if (type2.Equals(typeof (DashBoard)) ||
                       type2.Equals(typeof (DashboardActivity)))
                {
                    // If the dashboard is already on screen, no second navigation is started.
                    if (typeof(DashBoard).Equals(this.pingcontentframe.Content.GetType()))
                    {
                        return;
                    }
                    // The dashboard target becomes a DummyPageNavigateParameter with 0 and the
                    // DashBoard class. The queued startActivity then reaches the DashBoard branch,
                    // which sets flag and clears the frame to its root.
                    Intent intent3 =
                        new DummyPageNavigateParameter(0).getIntent(brarivanApp, typeof (DashBoard));
                    startActivity(intent3);
                    return;
                }
                else if (type2.Equals(typeof (LoginActivity2)))
                {
                    // A login target becomes LoginPage with 1. Only the trials-exceeded flag is
                    // copied over, and it is false when the wrapped intent lacks it.
                    Intent intent3 =
                        new DummyPageNavigateParameter(1).getIntent(brarivanApp, typeof (LoginPage));
                    intent3.putExtra("activity.login2.login.trials.exceeded",
                        intent2.getBooleanExtra(
                            "activity.login2.login.trials.exceeded", false));
                    startActivity(intent3);
                    return;
                }
                else
                {
                    // Any other target is resolved by its type name and run through the module's
                    // start task instead of being navigated to directly. An unknown name does
                    // nothing.
                    ICalleTiaActivity calleTiaActivity =
                        getActivity(
                            intent2.getStringExtra("page.navigate.activity.type"));
                    if (calleTiaActivity != null)
                    {
                        // The start task uses the current instance's prepare-server transaction.
                        // The return right after means the LoadingActivity intent itself is never
                        // navigated. If no module matches, flag stays false, so nothing happens
                        // either.
                        calleTiaActivity.executeStartTask(DefaultXamarinActivity.getFoodApp(),
                            DefaultXamarinActivity.currentInstance().getPrepareServerTransaction(), false, null, null);
                        return;
                    }
                }
            }
            if (flag)
            {
                // Pages carry their depth in "page.navigate.level", with 0 when it is absent. The
                // scan runs from the newest back-stack entry to the oldest and stops at the first
                // entry whose level is at or above the target's. That entry triggers ClearToRoot
                // with the new type and intent, and the page is navigated to directly only when
                // ClearToRoot reports false.
                int level = intent.getIntExtra("page.navigate.level", 0);
                Boolean done = false;
                // Example: the target has level 1, and the stack holds entries with levels 0, 1
                // and 2 from oldest to newest. The scan starts at the level-2 entry, sees 2 >= 1,
                // calls ClearToRoot there and stops. Entries that are null or whose parameter is
                // not an Intent are skipped.
                for (int i = this.pingcontentframe.BackStackDepth - 1; i >= 0; i--)
                {
                    if (this.pingcontentframe.BackStack[i] != null)
                    {
                        Object parameter = this.pingcontentframe.BackStack[i].Parameter;
                        if (parameter != null && parameter is Intent)
                        {
                            int j = ((Intent) parameter).getIntExtra(
                                "page.navigate.level", 0);
                            try
                            {
                                if (j >= level)
                                {
                                    // The bound check guards against the stack shrinking during
                                    // the loop. An exception is reported and the scan goes on with
                                    // older entries.
                                    if (i < this.pingcontentframe.BackStack.Count)
                                    {
                                        // Its Boolean result is kept in done. Only a false result
                                        // lets the page be pushed below.
                                        done = pingcontentframe.ClearToRoot(type, intent, brarivanApp);
                                        break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // An exception here leaves done false, so if no older entry
                                // succeeds, the page is still pushed normally.
                                brarivanApp.handleException(ex);
                            }
                        }
                    }
                }
                // The flag is set before the dashboard early return, so getProgressOffDelay also
                // stops adding its first-launch delay once a dashboard load has happened.
                lock (this.anyPageLoadedYet)
                {
                    // The lock pairs with the one in getProgressOffDelay, which reads the same
                    // element.
                    this.anyPageLoadedYet[0] = true;
                }
                // A dashboard request always resets the frame to its root and never pushes a new
                // page.
                if (type.Equals(typeof (DashBoard)))
                {
                    // Because of the early return, the done value from the scan is not consulted
                    // for a dashboard request.
                    this.pingcontentframe.ClearToRoot();
                    return;
                }
                if (!done)
                {
                    // Reached when no back-stack entry called ClearToRoot, when the stack was
                    // empty, or when ClearToRoot returned false.
                    this.pingcontentframe.Navigate(type, intent, this.brarivanApp);
                }
            }
        }

        /// <summary>
        /// Example: AppLaunchFinished is true and skipNextDataLoadingProgress was called at
        /// t=10000. A toggle(true) at t=11000 shows the network indicator but keeps the overlay
        /// hidden, and the same call at t=12000 shows both. At exactly t=11500 the comparison is
        /// strict, so the overlay is still hidden.
        /// </summary>
        public override void onProgressPaneToggle(Boolean visible)
        {
            DefaultProgressManager.getDeferredProgress().showNetworkActivityStatus(visible);
            // The network indicator always follows the raw value. The busy overlay is shown only
            // after launch has finished and once the pause set by skipNextDataLoadingProgress has
            // expired.
            visible &= AppLaunchFinished && getNextDataLoadingProgress() < DateTimeHelperClass.CurrentUnixTimeMillis();
            // A hide request passes through unchanged, because &= can only turn true into false.
            _guiprogress.toggleProgress(visible);
        }

        /// <summary>
        /// Reads under the same lock that skipNextDataLoadingProgress writes under.
        /// </summary>
        private long getNextDataLoadingProgress()
        {
            lock (nextDataLoadingProgress)
            {
                return nextDataLoadingProgress[0];
            }
        }

        /// <summary>
        /// A later call replaces the deadline instead of adding to it. For example, calls at
        /// t=10000 and t=10400 leave it at 11900.
        /// </summary>
        public override void skipNextDataLoadingProgress()
        {
            lock (nextDataLoadingProgress)
            {
                // The busy overlay is suppressed for the next 1500 ms. For example, a call at
                // t=10000 keeps the overlay hidden until t=11500.
                nextDataLoadingProgress[0] = DateTimeHelperClass.CurrentUnixTimeMillis() + 1500;
            }
        }

        /// <summary>
        /// Only getProgressOffDelay uses this value.
        /// </summary>
        private long getNextDataLoadingProgressOffDelay()
        {
            lock (nextDataLoadingProgressOffDelay)
            {
                // The result is the time left before the overlay may be hidden, never below 0. For
                // example, a deadline of 12000 gives 2000 at t=10000 and 0 at t=13000.
                return Math.Max(nextDataLoadingProgressOffDelay[0] - DateTimeHelperClass.CurrentUnixTimeMillis(), 0);
            }
        }

        /// <summary>
        /// The new deadline replaces the old one even when it is earlier. A delay of 0 or a
        /// negative delay makes the remaining time computed above come out as 0.
        /// </summary>
        public override void delayNextDataProgressOff(long delay)
        {
            lock (nextDataLoadingProgressOffDelay)
            {
                nextDataLoadingProgressOffDelay[0] = DateTimeHelperClass.CurrentUnixTimeMillis() + delay;
            }
        }

        /// <summary>
        /// Returns the same intent object on every read.
        /// </summary>
        public override Intent Intent
        {
            get { return dummyIntent; }
        }

        public override Boolean handleError(String msg)
        {
            // The busy overlay is hidden before the alert, and false is always returned.
            onProgressPaneToggle(false);
            // The title comes from the warning_info_msg string resource, and msg is shown
            // unchanged as the body.
            DefaultAlertManager.getDeferredAlert().showAlert(
                brarivanApp.Resources.getString("warning_info_msg"), msg);
            return false;
        }

        /// <summary>
        /// This is called by the LKDServiceBroadcastReceiver created in
        /// CallbackAnonymousInnerClassHelper3. The replay goes through startActivity, so
        /// startActivityGUI runs the page's LKD check again instead of skipping it.
        /// </summary>
        public virtual void onNotifyLKDChanged()
        {
            // The pending intent is replayed at most once and then cleared, so later LKD
            // notifications do not open a page again.
            if (this.lkdObserverLaunchIntent != null)
            {
                this.startNextPageAfterLKDChanged(this.lkdObserverLaunchIntent);
                this.lkdObserverLaunchIntent = null;
            }
        }

        /// <summary>
        /// The forwarded call reaches the DashBoard's own handler with the same feed values.
        /// </summary>
        public virtual void onNotifyDashboardNews(String feedUri, String feedTitle)
        {
            // These notifications are forwarded only when the current content is exactly a
            // DashBoard. Otherwise they are dropped.
            if (typeof (DashBoard).Equals(this.pingcontentframe.Content.GetType()))
            {
                ((DashBoard) pingcontentframe.Content).onNotifyDashboardNews(feedUri, feedTitle);
            }
        }

        /// <summary>
        /// The check uses exact type equality, so content whose type derives from DashBoard is not
        /// notified.
        /// </summary>
        public virtual void onNotifyEKSStatisticsChanged()
        {
            if (typeof (DashBoard).Equals(this.pingcontentframe.Content.GetType()))
            {
                ((DashBoard) pingcontentframe.Content).onNotifyEKSStatisticsChanged();
            }
        }

        /// <summary>
        /// The same exact-type rule applies to the ABO statistics notification.
        /// </summary>
        public virtual void onNotifyABOStatisticsChanged()
        {
            if (typeof (DashBoard).Equals(this.pingcontentframe.Content.GetType()))
            {
                ((DashBoard) pingcontentframe.Content).onNotifyABOStatisticsChanged();
            }
        }

        /// <summary>
        /// onNotifyLKDChanged already tests for null, so this guard only matters for other callers.
        /// </summary>
        private void startNextPageAfterLKDChanged(Intent i)
        {
            if (i == null)
            {
                return;
            }
            this.startActivity(i);
        }

        public virtual void OnGoBack(ICalleTiaPage apage)
        {
            // A back request is honoured only from the page that is currently shown, so stale
            // pages cannot pop the frame.
            if (this.pingcontentframe.Content == apage)
            {
                // The frame receives the same page reference that was just checked.
                this.pingcontentframe.OnGoBack(apage);
            }
        }

        public override void finish()
        {
            // finish resets the frame to its root on the GUI thread and does not close anything.
            this.brarivanApp.invokeLater(new FinishRunnableGUI() {pingcontentframe = pingcontentframe});
        }

        /// <summary>
        /// The reset reaches the current page only if it implements ICalleTiaPage. Null content and
        /// any other content are ignored.
        /// </summary>
        public void OnResetToolbar()
        {
            if (pingcontentframe.Content != null)
            {
                if (pingcontentframe.Content is ICalleTiaPage)
                {
                    ((ICalleTiaPage) pingcontentframe.Content).OnResetToolbar();
                }
            }
        }

        /// <summary>
        /// Example: an intent is pending, auto-login is possible, there are no credentials, no page
        /// has loaded yet, and the delayNextDataProgressOff deadline lies 800 ms ahead. The result
        /// is 2500 + 2500 + 800 = 5800 ms.
        /// </summary>
        public override long getProgressOffDelay()
        {
            long firstPageDelay = 0;
            // The first-page term needs both missing credentials and canAutoLogin. Once any page
            // has loaded, the term is 0 for the rest of this instance's life, since nothing here
            // sets anyPageLoadedYet back to false.
            if ((brarivanApp.UserCredentials == null) &&
                brarivanApp.canAutoLogin())
            {
                lock (this.anyPageLoadedYet)
                {
                    if (!this.anyPageLoadedYet[0])
                    {
                        firstPageDelay = 2500;
                    }
                }
            }
            // Up to three delays are added together. There are 2500 ms while an auto-login intent
            // is pending, another 2500 ms while auto-login is possible without credentials and no
            // page has loaded yet, and whatever remains of delayNextDataProgressOff. The largest
            // total is therefore 5000 ms plus that remainder.
            return ((base.getPrepareServerTransaction().isIntentPending() && brarivanApp.canAutoLogin()) ? 2500L : 0L)
                + firstPageDelay + getNextDataLoadingProgressOffDelay();
        }

        /// <summary>
        /// Returns true only after it has parked the intent and asked the report service for LKDs.
        /// Example: entries with ids 7, 7 and 9 that all lack LKDs give a prefetch list of "7" and
        /// "9". Entries that already hold LKDs add nothing.
        /// </summary>
        private Boolean startLKDRefresh(J2CList<LIF> observedList, Intent i)
        {
            J2CVector<String> prefetch = new J2CVector<String>();
            // The ids of entries without LKDs are gathered as plain strings, without duplicates.
            // If none are missing, the method returns false, nothing is started, and the caller
            // decides navigation right away.
            foreach (LIF current in observedList)
            {
                // Only a null LKDs value counts as missing. An empty collection counts as already
                // loaded.
                if (current.LKDs == null)
                {
                    String internalName = current.id.toPlainString();
                    if (prefetch.IndexOf(internalName) < 0)
                    {
                        prefetch.Add(internalName);
                    }
                }
            }
            if (prefetch.Count <= 0)
            {
                return false;
            }
            // The intent must be stored before the service starts, so that a quick reply still
            // finds it.
            this.lkdObserverLaunchIntent = i;
            // The callback writes prefetch into the service request. The answer arrives later
            // through the receiver registered in the constructor, which then calls
            // onNotifyLKDChanged.
            this.brarivanApp.Services.startReportService(new StartServiceCallbackAnonymousInnerClassHelper(prefetch));
            return true;
        }

        public PRD4ABODetails4ABOTransaction getPRD4ABODetails4ABOTransaction4DashBoard()
        {
            // Both dashboard view models are created once, from whatever entry is selected at the
            // first call, and are then reused.
            if (this._prd4aboViewModel4Dashboard == null)
            {
                this._prd4aboViewModel4Dashboard = new PRD4ABODetails4ABOTransaction(brarivanApp,
                    brarivanApp.PresentationModel.ABOSearchModel.Selected, null, null, true);
            }
            return this._prd4aboViewModel4Dashboard;
        }

        /// <summary>
        /// This follows the same lazy pattern as the PRD4ABO view model, using the entry selected
        /// in EKL0SearchModel at the first call.
        /// </summary>
        public EKP0PrseUpdated4EKL0Details4EKL0Transaction getEKP0PrseUpdated4EKL0Details4EKL0Transaction4DashBoard()
        {
            if (this._ekp0PrseUpdated4EKL0ViewModel4Dashboard == null)
            {
                this._ekp0PrseUpdated4EKL0ViewModel4Dashboard = new EKP0PrseUpdated4EKL0Details4EKL0Transaction(
                    this.brarivanApp, this.brarivanApp.PresentationModel.EKL0SearchModel.Selected, null, null, true);
            }
            return this._ekp0PrseUpdated4EKL0ViewModel4Dashboard;
        }

        private sealed class ELLLocalDBSearchModelChanged : DataConsumerObserver<LIF>
        {
            private readonly CalleTiaDefaultActivity calleTiaDefaultActivity;
            public ELLLocalDBSearchModelChanged(CalleTiaDefaultActivity calleTiaDefaultActivity)
            {
                this.calleTiaDefaultActivity = calleTiaDefaultActivity;
            }

            public void notifyDataSetChanged(J2CList<LIF> observedList) {}

        }

        /// <summary>
        /// The queued unit of work that startActivity creates. It carries the activity and the
        /// intent to the GUI thread.
        /// </summary>
        private class StartActivityGUI : Runnable
        {
            private CalleTiaDefaultActivity calleTiaDefaultActivity;
            private Intent _intent;
            
            public StartActivityGUI(CalleTiaDefaultActivity calleTiaDefaultActivity, Intent intent)
            {
                this.calleTiaDefaultActivity = calleTiaDefaultActivity;
                _intent = intent;
            }

            public void run()
            {
                try
                {
                    calleTiaDefaultActivity.startActivityGUI(_intent);
                }
                catch (Exception e)
                {
                    // Errors from navigation are reported through the app's handleException
                    // instead of escaping from run.
                    getFoodApp().handleException(e);
                }
            }
        }

        /// <summary>
        /// finish fills in the frame through an object initializer before queuing this task.
        /// </summary>
        private sealed class FinishRunnableGUI : Runnable
        {
            public RootFrame pingcontentframe { get; set; }

            public void run()
            {
                pingcontentframe.ClearToRoot();
            }

        }

        /// <summary>
        /// Holds the list of ids without LKDs and writes it, together with the command and the
        /// reply name, into the report-service request.
        /// </summary>
        private class StartServiceCallbackAnonymousInnerClassHelper : StartServiceCallback
        {
            private J2CVector<String> prefetch;

            public StartServiceCallbackAnonymousInnerClassHelper(J2CVector<String> prefetch)
            {
                this.prefetch = prefetch;
            }

            public virtual void onStartService(Intent intent)
            {
                // The request carries the result message name that the receiver registered in the
                // constructor listens for.
                intent.putExtra("report.service.cmd",
                    ConvertX.ToString(ServerEventType4FoodAppConst.REPORT_SERVICE_QUERY_LKDS4LIF));
                // The ids go into the request as a string array in the order they were collected.
                intent.putExtra("report.service.query.params", prefetch.ToArray());
                // The field is static, so this nested class can read it without a reference to the
                // activity.
                intent.putExtra("report.service.result.msg", LKD_SERVICE_RESULT_MSG);
            }
        }

        /// <summary>
        /// The callback is registered together with LKD_SERVICE_RESULT_MSG in the constructor and
        /// supplies the receiver for that message.
        /// </summary>
        private class CallbackAnonymousInnerClassHelper3 : com.biz.brarivan.cloud.model.FoodAppServices.Callback
        {
            private readonly CalleTiaDefaultActivity outerInstance;
            public CallbackAnonymousInnerClassHelper3(CalleTiaDefaultActivity outerInstance)
            {
                this.outerInstance = outerInstance;
            }

            /// <summary>
            /// The receiver gets the app from this instance's ApplicationContext cast to FoodApp,
            /// along with the app's ArticleListModel and the true flag as given.
            /// </summary>
            public virtual BroadcastReceiver createReceiver(string msgselector)
            {
                // The receiver's notifications are sent back to this instance through its
                // LKDObserver interface.
                return new LKDServiceBroadcastReceiver<BrarivanArticle, BrarivanArticle>((FoodApp) outerInstance.ApplicationContext, (LKDObserver) outerInstance,
                    ((FoodApp) outerInstance.ApplicationContext).PresentationModel.ArticleListModel, true);
            }
        }
    }
}
