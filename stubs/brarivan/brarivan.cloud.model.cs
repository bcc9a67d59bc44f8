// Stand-in for the vendor framework, namespace com.biz.brarivan.cloud.model: only the members the app calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using com.biz.brarivan.android;
using com.biz.brarivan.cloud;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.model.remote;
using com.biz.brarivan.j2pcl.lang;
using com.biz.brarivan.j2pcl.util;
using Intent = global::android.content.Intent;
namespace com.biz.brarivan.cloud.model
{
  /// <summary>
  /// The app's services (report service, PRDX/news service). A request is an intent filled by a
  /// StartServiceCallback; it is handed to Connector (the link to the server, set up by the host) or
  /// kept in PendingRequests until one is connected. Answers come back through deliverReportResult,
  /// updateABOStatistics, updateEKSStatistics and notifyDashboardNews, which update the presentation
  /// model and tell the observers.
  /// </summary>
  public class FoodAppServices {
    public const string REPORT_SERVICE = "report";
    public const string PRDX_SERVICE = "prdx";
    /// <summary>Creates the receiver that gets the answers sent under a result message name.</summary>
    public interface Callback {
      global::android.content.BroadcastReceiver createReceiver(string msgselector);
    }
    /// <summary>A receiver of service answers.</summary>
    public interface IServiceResultReceiver {
      void onServiceResult(Intent result);
    }
    public class InitServiceCallbackQueryABOStatistics : StartServiceCallback {
      public virtual void onStartService(Intent intent) {
        intent.putExtra("report.service.cmd", ServerEventType4FoodAppConst.REPORT_SERVICE_QUERY_ABO_STATISTICS.ToString(CultureInfo.InvariantCulture));
      }
    }
    public class InitServiceCallbackQueryEKSStatistics : StartServiceCallback {
      public virtual void onStartService(Intent intent) {
        intent.putExtra("report.service.cmd", ServerEventType4FoodAppConst.REPORT_SERVICE_QUERY_EKS_STATISTICS.ToString(CultureInfo.InvariantCulture));
      }
    }
    /// <summary>A service request: the service name, the filled intent and the caller's force flag.</summary>
    public sealed class ServiceRequest {
      public ServiceRequest(string service, Intent intent, bool forced) { Service = service; Intent = intent; Forced = forced; }
      public string Service { get; private set; }
      public Intent Intent { get; private set; }
      public bool Forced { get; private set; }
    }
    internal sealed class NotifyRunnable : Runnable {
      private readonly Action _action;
      public NotifyRunnable(Action action) { _action = action; }
      public void run() { _action(); }
    }

    private readonly FoodApp _app;
    private readonly Dictionary<string, global::android.content.BroadcastReceiver> _receivers = new Dictionary<string, global::android.content.BroadcastReceiver>();
    private Action<ServiceRequest> _connector;
    public FoodAppServices(FoodApp app) { _app = app; PendingRequests = new List<ServiceRequest>(); }

    /// <summary>Requests made while no connector was set.</summary>
    public List<ServiceRequest> PendingRequests { get; private set; }
    /// <summary>The link to the server; setting it sends the pending requests.</summary>
    public Action<ServiceRequest> Connector {
      get { return _connector; }
      set {
        ServiceRequest[] pending;
        lock (PendingRequests) { _connector = value; pending = PendingRequests.ToArray(); if (value != null) PendingRequests.Clear(); }
        if (value != null) foreach (var r in pending) value(r);
      }
    }

    public void registerServiceBroadcastReceiver(string msgselector, Callback callback) {
      var receiver = callback.createReceiver(msgselector);
      lock (_receivers) _receivers[msgselector] = receiver;
    }
    public void startPRDXService(StartServiceCallback callback) { start(PRDX_SERVICE, callback, false); }
    public void startReportService(StartServiceCallback callback) { start(REPORT_SERVICE, callback, false); }
    public void startReportService(StartServiceCallback callback, bool forced) { start(REPORT_SERVICE, callback, forced); }

    private void start(string service, StartServiceCallback callback, bool forced) {
      var intent = new Intent(_app, typeof(FoodAppServices));
      callback.onStartService(intent);
      var request = new ServiceRequest(service, intent, forced);
      Action<ServiceRequest> connector;
      lock (PendingRequests) { connector = _connector; if (connector == null) PendingRequests.Add(request); }
      if (connector != null) connector(request);
    }

    /// <summary>Hands an answer of the report service to the receiver registered under its result message name.</summary>
    public bool deliverReportResult(string resultMsg, Intent result) {
      global::android.content.BroadcastReceiver receiver;
      lock (_receivers) _receivers.TryGetValue(resultMsg ?? "", out receiver);
      var r = receiver as IServiceResultReceiver;
      if (r == null) return false;
      r.onServiceResult(result);
      return true;
    }

    public void updateABOStatistics(ABOStatistics statistics) {
      _app.PresentationModel.ABOStatistics = statistics ?? FoodAppConstant.ABOStatisticDummy;
      notify<ABOStatisticsObserver>(o => o.onNotifyABOStatisticsChanged());
    }
    public void updateEKSStatistics(EKSStatistics statistics) {
      _app.PresentationModel.EKSStatistics = statistics ?? FoodAppConstant.EKSStatisticDummy;
      notify<EKSStatisticsObserver>(o => o.onNotifyEKSStatisticsChanged());
    }
    public void notifyDashboardNews(string feedUri, string feedTitle) {
      notify<DashboardNewsObserver>(o => o.onNotifyDashboardNews(feedUri, feedTitle));
    }
    /// <summary>Tells the current activity (which forwards to the dashboard), on the UI thread.</summary>
    private void notify<T>(Action<T> action) where T : class {
      var target = DefaultXamarinActivity.currentInstance() as T;
      if (target != null) _app.invokeLater(new NotifyRunnable(() => action(target)));
    }
  }

  /// <summary>
  /// A list model: the items (List), the selected one (Selected), the parent bean the list belongs to
  /// (Parent) and observers that are told when the data has changed (unless NotifyObservers is off).
  /// </summary>
  public class FoodAppSearchModel<T1,T2> : global::com.biz.brarivan.cloud.connections.AbstractDefaultSearchModel<T1,T2> {
    private readonly List<DataConsumerObserver<T1>> _observers = new List<DataConsumerObserver<T1>>();
    public FoodAppSearchModel() { List = new J2CList<T1>(); NotifyObservers = true; }
    public J2CList<T1> List { get; private set; }
    public T2 Parent { get; set; }
    public bool NotifyObservers { get; set; }
    public bool Empty { get { return List.Count == 0; } }
    public int size() { return List.Count; }
    /// <summary>Adds an item; with ifAbsent an equal item already in the list is not added twice.</summary>
    public void add(T1 item, bool ifAbsent) { if (!ifAbsent || getItemPos(item) < 0) List.Add(item); }
    public bool remove(T1 item) { int pos = getItemPos(item); if (pos < 0) return false; List.RemoveAt(pos); return true; }
    public void clear() { List.Clear(); }
    /// <summary>Empties the list and makes it the list of the given parent.</summary>
    public void clear(T2 parent) { List.Clear(); Parent = parent; }
    public T1 getItem(int pos) { return pos >= 0 && pos < List.Count ? List[pos] : default(T1); }
    /// <summary>The item of the list equal to the given one, or the default.</summary>
    public T1 getItem(T1 item) { int pos = getItemPos(item); return pos < 0 ? default(T1) : List[pos]; }
    public int getItemPos(T1 item) { if (item == null) return -1; for (int i = 0; i < List.Count; i++) if (item.Equals(List[i])) return i; return -1; }
    public void registerObserver(DataConsumerObserver<T1> observer) { lock (_observers) if (!_observers.Contains(observer)) _observers.Add(observer); }
    public void notifyDataHasChanged() {
      if (!NotifyObservers) return;
      DataConsumerObserver<T1>[] observers;
      lock (_observers) observers = _observers.ToArray();
      foreach (var o in observers) o.notifyDataSetChanged(List);
    }
  }

  /// <summary>The watched ingredients (ABO) of the user.</summary>
  public class ABOSearchModel : FoodAppSearchModel<ABO, ABO> {
  }

  /// <summary>
  /// The app state shared by all screens: the list models, the statistics, flags and the
  /// preferences (stored through the FoodApp's preferences).
  /// </summary>
  public class FoodAppPresentationModel {
    private readonly FoodApp _app;
    private volatile bool _successfulLKDServiceBroadcastReceived;
    public FoodAppPresentationModel(FoodApp app) {
      _app = app;
      ABOStatistics = FoodAppConstant.ABOStatisticDummy;
      EKSStatistics = FoodAppConstant.EKSStatisticDummy;
      BSP4MNCReport = new J2CList<global::com.biz.brarivan.j2pcl.math.IfBSP4MNCReportEntry>();
      EKLHistory = new J2CList<object[]>();
    }
    // list models
    public ABOSearchModel ABOSearchModel { get; } = new ABOSearchModel();
    public FoodAppSearchModel<BrarivanArticle, BrarivanArticle> ArticleListModel { get; } = new FoodAppSearchModel<BrarivanArticle, BrarivanArticle>();
    public FoodAppSearchModel<BSP4MNC, MNC> BSP4FISearchModel { get; } = new FoodAppSearchModel<BSP4MNC, MNC>();
    public FoodAppSearchModel<BSP4MNC, MNC> BSP4MNCSearchModel { get; } = new FoodAppSearchModel<BSP4MNC, MNC>();
    public FoodAppSearchModel<BST, LIF> BSTSearchModel { get; } = new FoodAppSearchModel<BST, LIF>();
    public FoodAppSearchModel<EKL, LIF> EKL0SearchModel { get; } = new FoodAppSearchModel<EKL, LIF>();
    public FoodAppSearchModel<EKL, LIF> EKLSearchModel { get; } = new FoodAppSearchModel<EKL, LIF>();
    public FoodAppSearchModel<LIF, LIF> ELLLocalDBSearchModel { get; } = new FoodAppSearchModel<LIF, LIF>();
    public FoodAppSearchModel<LIF, LIF> ELLSearchModel { get; } = new FoodAppSearchModel<LIF, LIF>();
    public global::com.biz.brarivan.cloud.receiver.ERZSearchModel ERZSearchModel { get; } = new global::com.biz.brarivan.cloud.receiver.ERZSearchModel();
    public FoodAppSearchModel<LGB, LGO> LGBSearchModel { get; } = new FoodAppSearchModel<LGB, LGO>();
    public FoodAppSearchModel<LGO, LGO> LGOSearchModel { get; } = new FoodAppSearchModel<LGO, LGO>();
    public FoodAppSearchModel<LGP, LGB> LGPSearchModel { get; } = new FoodAppSearchModel<LGP, LGB>();
    public FoodAppSearchModel<LIF, LIF> LIF4ExtendedSearchModel { get; } = new FoodAppSearchModel<LIF, LIF>();
    public FoodAppSearchModel<LRZ, ERZ> LRZ4ERZSearchModel { get; } = new FoodAppSearchModel<LRZ, ERZ>();
    public FoodAppSearchModel<LRZ, LIF> LRZ4ExtendedSearchModel { get; } = new FoodAppSearchModel<LRZ, LIF>();
    public FoodAppSearchModel<MNC, MNC> MNCSearchModel { get; } = new FoodAppSearchModel<MNC, MNC>();
    public FoodAppSearchModel<ABO, LRZ> PRD4LRZSearchModel { get; } = new FoodAppSearchModel<ABO, LRZ>();
    public FoodAppSearchModel<WGR, LST> WGR4ExtendedSearchModel { get; } = new FoodAppSearchModel<WGR, LST>();
    public FoodAppSearchModel<WGR, LST> WGRSearchModel { get; } = new FoodAppSearchModel<WGR, LST>();
    public FoodAppSearchModel<WST, WGR> WST4ExtendedSearchModel { get; } = new FoodAppSearchModel<WST, WGR>();
    public FoodAppSearchModel<BrarivanArticle, MNC> WST4MNCSearchModel { get; } = new FoodAppSearchModel<BrarivanArticle, MNC>();
    /// <summary>The search suggestions offered for the current search text.</summary>
    public J2CList<string> SearchSuggestionListModel { get; } = new J2CList<string>();
    public string CurrentSearchSuggestionPattern { get; set; }
    public global::com.biz.brarivan.cloud.lists.WST7FISearch CurrentWST7FISearch { get; set; }
    // food inspection protocol
    public J2CList<global::com.biz.brarivan.j2pcl.math.IfBSP4MNCReportEntry> BSP4MNCReport { get; private set; }
    public bool? BSP4MNCReportCompleted { get; set; }
    public BSP4MNC BSP4MNCDeclarationErrorsOnMenu { get; set; }
    // statistics and flags
    public ABOStatistics ABOStatistics { get; set; }
    public EKSStatistics EKSStatistics { get; set; }
    public bool ABOSelectedOnServerYet { get; set; }
    public bool ABOStatisticsSelectedOnServerYet { get; set; }
    public bool EKSStatisticsSelectedOnServerYet { get; set; }
    public bool BSTSelectedOnServerYet { get; set; }
    public bool BSP4BSTExternalScannerEnabled { get { return getPrefString("i.foodapp.bsp4bst.external.scanner.enabled", "false") == "true"; } set { putPrefString("i.foodapp.bsp4bst.external.scanner.enabled", value ? "true" : "false"); } }
    public bool ColdStoreExternalScannerEnabled { get { return getPrefString("i.foodapp.coldstore.external.scanner.enabled", "false") == "true"; } set { putPrefString("i.foodapp.coldstore.external.scanner.enabled", value ? "true" : "false"); } }
    public bool ViewBrarivanArticlesAsSellyorderList { get; set; }
    /// <summary>The id of the transaction module the server session runs in.</summary>
    public string TransactionModule { get; set; }
    public void setABOSelectedOnServerYet(bool aboSelected, bool aboStatisticsSelected) { ABOSelectedOnServerYet = aboSelected; ABOStatisticsSelectedOnServerYet = aboStatisticsSelected; }
    public bool isSuccessfulLKDServiceBroadcastReceived() { return _successfulLKDServiceBroadcastReceived; }
    public void setSuccessfulLKDServiceBroadcastReceived(bool received) { _successfulLKDServiceBroadcastReceived = received; }
    // shopping list history: the supplier, customer number and list last used, newest first
    public J2CList<object[]> EKLHistory { get; private set; }
    public void putEKLHistoryItem(object lif, object lkd, object ekl) {
      if (lif == null && lkd == null && ekl == null) return;
      lock (EKLHistory) {
        EKLHistory.RemoveAll(h => Equals(h[0], lif) && Equals(h[1], lkd) && Equals(h[2], ekl));
        EKLHistory.Insert(0, new[] { lif, lkd, ekl });
        while (EKLHistory.Count > 10) EKLHistory.RemoveAt(EKLHistory.Count - 1);
      }
      putPrefString("i.foodapp.ekl.history.last", string.Join("|", new[] { lif, lkd, ekl }.Select(o => o == null ? "" : o.ToString())));
    }
    // preferences
    public string getPrefString(string key, string defaultValue) { string v = _app.getPreference(key); return v ?? defaultValue; }
    public void putPrefString(string key, string value) { _app.putPreference(key, value); }
    public long getPrefLong(string key) { return getPrefLong(key, 0L); }
    public long getPrefLong(string key, long defaultValue) {
      string v = _app.getPreference(key);
      return v != null && long.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out long l) ? l : defaultValue;
    }
    public void putPrefLong(string key, long value) { _app.putPreference(key, value.ToString(CultureInfo.InvariantCulture)); }
  }

  /// <summary>The device the app runs on and the switches that follow from it.</summary>
  public static class BrarivanDevice {
    public static string OS { get; set; } = BrarivanTargetPlatform.Other;
    public static string Idiom { get; set; } = BrarivanTargetIdiom.Unsupported;
    /// <summary>Screen density of an Android device (1 = 160 dpi).</summary>
    public static float AndroidScaleFactor { get; set; } = 1f;
    private static bool isWindows { get { return OS == BrarivanTargetPlatform.Windows || OS == BrarivanTargetPlatform.WinPhone; } }
    /// <summary>Windows has no native navigation bar: the app draws its own.</summary>
    public static bool ContentFragmentHandler_CustomNavigationBar_Enabled { get { return isWindows; } }
    public static bool ContentFragmentHandler_ShowDataMenuActionsInToolBar_Windows { get { return isWindows; } }
    public static bool ContentFragmentHandler_ComboboxWPF_ItemCount5Hack { get { return OS == BrarivanTargetPlatform.Windows; } }
    public static bool ContentFragmentHandler_ComboboxIphone_IgnoreItemEvent_Hack { get { return OS == BrarivanTargetPlatform.iOS; } }
    /// <summary>Camera scanning exists on phones and tablets (Android, iOS).</summary>
    public static bool ContentFragmentHandler_IsScanningSupportedOnPlatform { get { return OS == BrarivanTargetPlatform.Android || OS == BrarivanTargetPlatform.iOS; } }
    /// <summary>Swipe actions on list rows exist on Android and iOS.</summary>
    public static bool ContentFragmentHandler_ListViewRow_Swipe_Enabled { get { return OS == BrarivanTargetPlatform.Android || OS == BrarivanTargetPlatform.iOS; } }
    /// <summary>The navigation pane may stay open on the left on tablets and desktops.</summary>
    public static bool ContentFragmentHandler_NavigationOnLeftSidePossible { get { return Idiom == BrarivanTargetIdiom.Tablet || Idiom == BrarivanTargetIdiom.Desktop; } }
    /// <summary>Windows Phone shows a scroll view's content natively; the Forms children are set aside.</summary>
    public static bool ContentFragmentHandler_NativeScrollView_DiscardContentFix { get { return OS == BrarivanTargetPlatform.WinPhone; } }
  }
  /// <summary>Platform names (several aliases per platform).</summary>
  public static class BrarivanTargetPlatform {
    public const string iOS = "iOS", IOS = iOS, iPhone = iOS, IPHONE_UNIVERSAL = iOS;
    public const string Android = "Android", ANDROID = Android;
    public const string WinPhone = "WinPhone", WINPHONE = WinPhone, WINDOWS_PHONE = WinPhone, WINDOWS_PHONE_RT = WinPhone, WP8 = WinPhone;
    public const string Windows = "Windows", WINDOWS = Windows, UWP = Windows;
    public const string Other = "Other";
  }
  public static class BrarivanTargetIdiom {
    public const string Phone = "Phone", Tablet = "Tablet", Desktop = "Desktop", Unsupported = "Unsupported";
  }

  /// <summary>A number format: fixed or at most the given number of decimals.</summary>
  public sealed class FoodAppNumberFormat {
    private readonly string _pattern;
    public FoodAppNumberFormat(string pattern) { _pattern = pattern; }
    public string format(object value) {
      if (value == null) return "";
      double d;
      if (value is IConvertible c && !(value is string)) d = c.ToDouble(CultureInfo.InvariantCulture);
      else if (!double.TryParse(value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return value.ToString();
      return d.ToString(_pattern, CultureInfo.CurrentCulture);
    }
  }
  public static class FoodAppConstant {
    /// <summary>Longer screen side from which the split view is shown (tablet; small tablet where navigation may sit on the left).</summary>
    public const int SMALL_DISPLAY_THRESHOLD = 800;
    public const int TABLET_DISPLAY_THRESHOLD = 960;
    /// <summary>Page width from which the navigation pane sits on the left (256 wide at this width).</summary>
    public const int DESKTOP_DISPLAY_THRESHOLD = 1024;
    /// <summary>Delays and ages in milliseconds.</summary>
    public const long DASH_SILENT_INGREDIENTS_REFRESH_DELAY = 5 * 60 * 1000L;
    public const long DASH_SILENT_WSTPRSES_REFRESH_DELAY = 5 * 60 * 1000L;
    public const long NEXT_REFRESH_DASH_RSS_FEED_TIMEOUT = 60 * 60 * 1000L;
    public const long PRDX_MAXDB_AGE = 7 * 24 * 60 * 60 * 1000L;
    public const string WIN8USERAGENT = "Mozilla/5.0 (Windows NT 6.2; ARM; Trident/6.0; Touch) calletia";
    /// <summary>An empty product data (PRDX) document, filled in by the app (e.g. injectAllergens).</summary>
    public const string PRDX_XML_TMPL = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><PRDX><PRD/></PRDX>";
    /// <summary>The allergen ids that have a name resource (allergen_short_name_ID).</summary>
    public static readonly IEnumerable<int?> ALLERGEN_IDS4RES = new int?[] { 1000, 1001, 1002, 1003, 1004, 1005, 1006, 1007, 1008, 1009, 1010, 1011, 1012, 1013, 1107, 1108, 1138, 1139, 1140, 1141, 1143, 1144, 1145, 1146, 1147, 1148, 1149, 1150, 1151 };
    public static readonly FoodAppNumberFormat prseFormat2 = new FoodAppNumberFormat("#,##0.00");
    public static readonly FoodAppNumberFormat prseFormat3 = new FoodAppNumberFormat("#,##0.000");
    public static readonly FoodAppNumberFormat doubleFormat5 = new FoodAppNumberFormat("0.#####");
    public static readonly ABOStatistics ABOStatisticDummy = new ABOStatistics(0, 0);
    public static readonly EKSStatistics EKSStatisticDummy = new EKSStatistics(0, 0);
    /// <summary>Empty beans used where a list or dialog needs a bean but none is chosen.</summary>
    public static readonly BST dummyBST = new BST();
    public static readonly EKP dummyEKP = new EKP();
    public static readonly LGP dummyLGP = new LGP();
    public static readonly BrarivanArticle dummyWST = new global::com.biz.brarivan.itf.HidingSelectableBean();
  }
  public static class FoodAppUtils {
    private static long _lastId;
    private static readonly Regex EmailRegex = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$", RegexOptions.Compiled);
    /// <summary>A process-wide unique, increasing id (from 1; callers narrow it to an int).</summary>
    public static long nextUniqueID() { return System.Threading.Interlocked.Increment(ref _lastId); }
    public static bool isValidEmailAddress(string email) { return !string.IsNullOrWhiteSpace(email) && EmailRegex.IsMatch(email.Trim()); }
    /// <summary>Joins two parts with the separator; an empty part drops the separator.</summary>
    public static string makeLabel(object first, string separator, object second) {
      string a = first == null ? "" : first.ToString().Trim(), b = second == null ? "" : second.ToString().Trim();
      if (a.Length == 0) return b;
      if (b.Length == 0) return a;
      return a + separator + b;
    }
    /// <summary>The numeric id of a text id: its number, else a stable hash of it.</summary>
    public static global::com.biz.brarivan.j2pcl.math.BigDecimal makeId(string id) {
      id = (id ?? "").Trim();
      if (!long.TryParse(id, NumberStyles.Integer, CultureInfo.InvariantCulture, out long n)) {
        ulong h = 14695981039346656037UL;
        foreach (char ch in id) { h ^= ch; h *= 1099511628211UL; }
        n = (long)(h & 0x1FFFFFFFFFFFFFUL);
      }
      return global::com.biz.brarivan.j2pcl.math.BigDecimal.valueOf(n);
    }
    public static string getVersionName(global::android.content.Context context) {
      var v = (System.Reflection.Assembly.GetEntryAssembly() ?? typeof(FoodAppUtils).Assembly).GetName().Version;
      return v == null ? "1.0" : v.ToString(3);
    }
    // Android's web view renderer (001 NativeWebViewRenderer) launches no external URIs: not there.
    public static bool isLaunchExternalURIsSupported() { return BrarivanDevice.OS != BrarivanTargetPlatform.Other && BrarivanDevice.OS != BrarivanTargetPlatform.Android; }
    /// <summary>
    /// The image servlet URL of the session for pictures of the given size. Placeholders: {0} picture id,
    /// {1} manufacturer (ERZ) id, {2} supplier (LIF) id, {3} transaction module, {4} user id.
    /// </summary>
    public static string getImageServletURL(FoodApp app, int width, int height) {
      return "https://home.vendor.example/servlet/ImageServlet?sessionid=" + Uri.EscapeDataString(app.ServletWriter.sessionId ?? "")
        + "&w=" + width + "&h=" + height + "&pic={0}&erz={1}&lif={2}&tmd={3}&usr={4}";
    }
  }
  // Where a menu of data-bean actions is asked for.
  public sealed class DataBeanMenuActionEvent {
    public static readonly DataBeanMenuActionEvent CONTEXT_ROW = new DataBeanMenuActionEvent("CONTEXT_ROW");
    public static readonly DataBeanMenuActionEvent OnRowMenu = new DataBeanMenuActionEvent("OnRowMenu");
    public static readonly DataBeanMenuActionEvent DBMAE_00_LIST_ROW = new DataBeanMenuActionEvent("DBMAE_00_LIST_ROW");
    public string Name { get; }
    private DataBeanMenuActionEvent(string name) { Name = name; }
    public override string ToString() => Name;
  }
  public interface BrarivanDataBeanIf {
  }
  public interface IDataBeanMenuActionHandler {
    J2CList<IFoodAppMenueAction> getDataBeanMenuActions(BrarivanDataBeanIf source, DataBeanMenuActionEvent eventsource);
    void OnDataBeanMenuAction(BrarivanDataBeanIf masterBean, BrarivanDataBeanIf childBean, IFoodAppMenueAction action);
    bool getDataBeanChangedPositions(BrarivanDataBeanIf bean, out int oldpos, out int newpos);
    bool getDataBeanModifications(BrarivanDataBeanIf bean, out J2CList<IFoodAppMenueAction> actions, out J2CList<BrarivanDataBeanIf> versions);
  }
  /// <summary>A menu action: server event id, descriptor, label (a string resource name or text) and kind.</summary>
  public class FoodAppMenueAction : IFoodAppMenueAction {
    public FoodAppMenueAction(int? id, MenuActionDescriptor descriptor, string label) : this(id, descriptor, label, global::com.biz.brarivan.j2pcl.util.MenuActionType.MENUEACTION_ACTION) { }
    public FoodAppMenueAction(int? id, MenuActionDescriptor descriptor, string label, global::com.biz.brarivan.j2pcl.util.MenuActionType actionType) { Id = id; Descriptor = descriptor; Label = label; ActionType = actionType; }
    public int? Id { get; set; }
    public MenuActionDescriptor Descriptor { get; set; }
    public string Label { get; set; }
    public global::com.biz.brarivan.j2pcl.util.MenuActionType ActionType { get; set; }
    public override string ToString() { return Descriptor + ":" + Label; }
  }
  /// <summary>Server event ids (request kinds) of the food app.</summary>
  public static class ServerEventType4FoodAppConst {
    public const int EKP_DML = 101;
    public const int LGP_DML = 102;
    public const int BSP_DML = 103;
    public const int PRD7_SEARCH = 201;
    public const int WST7_R_PLB_INS = 202;
    public const int REPORT_SERVICE_QUERY_LKDS4LIF = 301;
    public const int REPORT_SERVICE_QUERY_ABO_STATISTICS = 302;
    public const int REPORT_SERVICE_QUERY_EKS_STATISTICS = 303;
  }
  public interface IFoodAppMenueAction {
    int? Id { get; }
    MenuActionDescriptor Descriptor { get; }
    string Label { get; }
    MenuActionType ActionType { get; }
  }
  /// <summary>What a menu action does.</summary>
  public enum MenuActionDescriptor {
    Add, Add2ekl, AddToColdstore, ADD2BSP_ME, ADD_2_COLDSTORE, Alternative_ReplaceArticle, Alternative_ShowInWarehouse,
    CONTEXT_MENU_ACTION_WST, Complain, Edit, EditList,
    GET_MNC_SELECTION_4_BEAN, Incr, IncrByBoni, IncrByUnit, IncrX, IncrXByBoni, MNC_EDIT_ALLERGENS, MNC_EDIT_MANUAL,
    MNC_SELECTION, Message, PLB_INS_COMPLAIN_ON_MENUTXT, PROSENT_ME, PredecessorList_SortByColdStorage,
    PredecessorList_WithDetails, Remove, SELLYARTICLEDETAILS_ACTION_ID_FLBINS_HYGIENE_REPORT_COMPLAINT, SELLYDOCCOMPLAIN,
    SET_MNC_ALLERGENS_CANDIDATES, SET_MNC_CANDIDATES_4_COMPLAIN, SHOWBRANDING, SHOW_ARTICLE_DETAILS, SHOW_ESA_SELECTION,
    WGRELEMENT2RECORDMENUE_REMOVE_CHILD, WGRELEMENT2RECORDMENUE_RENAME_CHILD, WGRELEMENT2RECORDMENUE_SAVE_CHILD,
    WGRELEMENT2RECORDMENUE_SORT_CHILD, XMENUACTION_11_EDITBSPTINFO, XMENUACTION_19_MNC_MODIFICATION,
    XMENUACTION_20_MNC_VERSION, XMENUACTION_21_MNC_MASTERDATA, XMENUACTION_22_VIEW_CFG_SETTINGS,
    XMENUACTION_23_EDIT_CFG_SETTINGS,
    // The row quantity buttons and the quantity actions of the menus open the quantity dialog, which knows them as the
    // basket quantity (ADD2BSP_ME) and the list position quantity (PROSENT_ME).
    XMENUACTION_10_MATE = ADD2BSP_ME, BSP_ME_NUMBER = ADD2BSP_ME, XMENUACTION_31_DEFAULT = PROSENT_ME, BST_ME_NUMBER = PROSENT_ME
  }
  /// <summary>Base of the beans a list can select; subclasses supply their row labels and icon.</summary>
  public class SelectableDataBean : BrarivanDataBeanIf {
    /// <summary>The row is a remark or header line, not an item.</summary>
    public bool RemarkOrHeader { get; set; }
    public virtual string getPrimarySelectionLabel(FoodApp app) { return ToString(); }
    public virtual string getSecondarySelectionLabel(FoodApp app) { return ""; }
    /// <summary>The app drawable id of the row icon; 0 for none.</summary>
    public virtual int getPrimarySelectionImage(FoodApp app) { return 0; }
  }
}
