// Stand-in for the vendor framework, namespace com.biz.brarivan.android: only the members the app calls.
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace com.biz.brarivan.android
{
  /// <summary>
  /// The vendor activity behind the app's navigation engine: it knows the running FoodApp, the
  /// app's modules, the prepare-server transaction and the progress/alert handling that
  /// subclasses refine.
  /// </summary>
  public class DefaultXamarinActivity : global::android.app.Activity {
    /// <summary>The running app; set by the app's onCreate or by the first activity built for it.</summary>
    public static FoodApp STATIC_FOODAPP_INSTANCE0;
    private static DefaultXamarinActivity current;
    /// <summary>The app this activity belongs to.</summary>
    protected FoodApp brarivanApp;
    private readonly global::com.biz.brarivan.j2pcl.util.J2CList<ICalleTiaActivity> supportedModules = new global::com.biz.brarivan.j2pcl.util.J2CVector<ICalleTiaActivity>();
    private global::com.biz.brarivan.cloud.transactions.PrepareServerTransaction prepareServerTransaction;
    private long skipProgressUntil, progressOffDeadline;

    public DefaultXamarinActivity(FoodApp foodApp) {
      brarivanApp = foodApp ?? STATIC_FOODAPP_INSTANCE0;
      if (STATIC_FOODAPP_INSTANCE0 == null) STATIC_FOODAPP_INSTANCE0 = brarivanApp;
      makeCurrent();
    }
    private void makeCurrent() { current = this; if (brarivanApp != null) brarivanApp.CurrentActivity = this; }

    public static FoodApp getFoodApp() { return STATIC_FOODAPP_INSTANCE0; }
    /// <summary>The activity created or resumed last.</summary>
    public static DefaultXamarinActivity currentInstance() { return current; }
    public global::android.content.Context ApplicationContext { get { return brarivanApp; } }

    public virtual void onCreate(object savedInstanceState) { makeCurrent(); }
    public virtual void onResume() { makeCurrent(); }

    // ---- modules ----
    public global::com.biz.brarivan.j2pcl.util.J2CList<ICalleTiaActivity> getSupportedModules() { return supportedModules; }
    public void setSupportedModules(ICalleTiaActivity[] modules) {
      supportedModules.Clear();
      if (modules != null) foreach (var m in modules) if (m != null) supportedModules.Add(m);
    }
    /// <summary>The module of the given type name; only the app's activity knows its module types, so none here.</summary>
    public virtual ICalleTiaActivity getActivity(string typeName) { return null; }

    /// <summary>The transaction that prepares server data before a module's page opens.</summary>
    public global::com.biz.brarivan.cloud.transactions.PrepareServerTransaction getPrepareServerTransaction() {
      return prepareServerTransaction ?? (prepareServerTransaction = Activator.CreateInstance<global::com.biz.brarivan.cloud.transactions.PrepareServerTransaction>());
    }

    /// <summary>The intent this activity shows; starting another one makes that the current intent.</summary>
    public virtual global::android.content.Intent Intent { get; set; }
    public virtual void startActivity(global::android.content.Intent intent) { if (intent != null) Intent = intent; }

    // ---- progress and errors ----
    /// <summary>Shows or hides the platform's busy overlay, unless skipNextDataLoadingProgress paused it.</summary>
    public virtual void onProgressPaneToggle(bool visible) {
      var progress = DefaultProgressManager.getDeferredProgress();
      progress.showNetworkActivityStatus(visible);
      if (visible && DateTimeHelperClass.CurrentUnixTimeMillis() < Interlocked.Read(ref skipProgressUntil)) return;
      if (visible) progress.showProgress(); else progress.hideProgress();
    }
    /// <summary>The busy overlay stays hidden for the next 1.5 s.</summary>
    public virtual void skipNextDataLoadingProgress() { Interlocked.Exchange(ref skipProgressUntil, DateTimeHelperClass.CurrentUnixTimeMillis() + 1500); }
    /// <summary>Hiding the busy overlay waits until delay ms from now.</summary>
    public virtual void delayNextDataProgressOff(long delay) { Interlocked.Exchange(ref progressOffDeadline, DateTimeHelperClass.CurrentUnixTimeMillis() + delay); }
    /// <summary>How long hiding the busy overlay must still wait.</summary>
    public virtual long getProgressOffDelay() { return Math.Max(0, Interlocked.Read(ref progressOffDeadline) - DateTimeHelperClass.CurrentUnixTimeMillis()); }
    /// <summary>Hides the busy overlay and shows the message; false = the error was not resolved.</summary>
    public virtual bool handleError(string msg) {
      onProgressPaneToggle(false);
      DefaultAlertManager.getDeferredAlert().showAlert(Resources.getString("warning_info_msg"), msg);
      return false;
    }

    /// <summary>Message names of the report service.</summary>
    public static class ReportService {
      /// <summary>Result message of a customer-number (LKD) refresh; receivers append their own suffix.</summary>
      public const string REPORT_SERVICE_RESULT_MSG_4_REFRESH_LKD = "report.service.result.msg.4.refresh.lkd";
    }
  }

  /// <summary>A module of the app that can be started from the dashboard.</summary>
  public interface ICalleTiaActivity {
    /// <summary>The module's type code (see AType).</summary>
    int iType { get; }
    void executeStartTask(FoodApp sellyapp, global::com.biz.brarivan.cloud.transactions.PrepareServerTransaction prepareServerTransaction,
      bool setNextIntent4Start, global::com.biz.brarivan.cloud.model.BrarivanDataBeanIf bean, global::android.content.Intent overrideIntent);

  }

  /// <summary>
  /// The food app: user credentials and login, the servlet session, services, progress and the
  /// platform hooks; preferences, threads and the presentation model come from BrarivanApp.
  /// </summary>
  public partial class FoodApp : global::com.biz.brarivan.app.common.BrarivanApp<global::com.biz.brarivan.cloud.model.FoodAppPresentationModel> {
    public const string PREF_LOGIN_USR = "i.foodapp.login.usr";
    public const string PREF_AUTOLOGIN_PWD = "i.foodapp.login.autologin.pwd";
    private global::com.biz.brarivan.cloud.model.FoodAppServices services;
    private bool? networkConnected;
    private bool switchToStartForced;
    private int progressVersion;

    public FoodApp() : this("FoodApp") { }
    public FoodApp(string name) : base(name) {
      // A session the server has ended sends the app back to its start for a new login.
      global::com.biz.brarivan.cloud.ws.WebService.SessionExpired += id => { if (id != null && id == ServletWriter.sessionId) SwitchToStartRecommended = true; };
    }
    protected override global::com.biz.brarivan.cloud.model.FoodAppPresentationModel createPresentationModel() { return new global::com.biz.brarivan.cloud.model.FoodAppPresentationModel(this); }

    /// <summary>The activity the app currently shows.</summary>
    public DefaultXamarinActivity CurrentActivity { get; set; }
    /// <summary>The app's services (report, PRDX, broadcasts); created on first use unless set before.</summary>
    public global::com.biz.brarivan.cloud.model.FoodAppServices Services {
      get { return services ?? (services = new global::com.biz.brarivan.cloud.model.FoodAppServices(this) { Connector = serve }); }
      set { services = value; }
    }
    public ServletWriter ServletWriter { get; } = new ServletWriter();
    public ServerConnector ServerConnector { get; } = new ServerConnector();

    // ---- credentials and login ----
    /// <summary>The logged-in user; null while logged out.</summary>
    public global::com.biz.brarivan.toolkit.lang.UserCredentials UserCredentials { get; set; }
    /// <summary>The user name of the last login (kept across starts).</summary>
    public string LoginUsr { get { return getPreference(PREF_LOGIN_USR); } }
    /// <summary>True when a user name and a remembered password are stored.</summary>
    public bool canAutoLogin() { return !string.IsNullOrEmpty(getPreference(PREF_LOGIN_USR)) && !string.IsNullOrEmpty(getPreference(PREF_AUTOLOGIN_PWD)); }
    /// <summary>Logs out locally: the credentials and the remembered password are dropped; the user name stays for the login form.</summary>
    public void clearUserCredentials() { UserCredentials = null; removePreference(PREF_AUTOLOGIN_PWD); }
    public void doLogin(string usr, string pwd, bool remember) { doLogin(usr, pwd, remember, false); }
    /// <summary>Logs in with the stored user name and remembered password; false when none are stored.</summary>
    public bool doAutoLogin() {
      if (!canAutoLogin()) return false;
      doLogin(getPreference(PREF_LOGIN_USR), getPreference(PREF_AUTOLOGIN_PWD), true, false);
      return true;
    }
    /// <summary>
    /// Logs in at the server on a worker thread. On success the session and credentials are kept (the
    /// password too when remember is set), the user's suppliers are loaded and the intent set by
    /// setNextIntent4Start opens (startNextIntent), else the dashboard. On refusal the error is shown and the login page
    /// reopens, marked "trials exceeded" when the server has locked the user name after too many failed
    /// tries. With reload, a login of the same user is done again.
    /// </summary>
    public void doLogin(string usr, string pwd, bool remember, bool reload) {
      var cur = UserCredentials;
      if (!reload && cur != null && cur.usr == usr && cur.pwd == pwd && ServletWriter.sessionId != null) { postToUIThread(startNextIntent); return; }
      if (reload) ServletWriter.sessionId = null;
      if (usr != null) putPreference(PREF_LOGIN_USR, usr);
      toggleProgress(true);
      Task.Run(() => {
        global::com.biz.brarivan.cloud.ws.LoginResult result = null;
        global::System.Collections.Generic.List<global::com.biz.brarivan.cloud.beans.LIF> suppliers = null;
        Action watched = null;
        try {
          result = global::com.biz.brarivan.cloud.ws.WebService.login(usr, pwd);
          if (result.Ok) suppliers = global::com.biz.brarivan.cloud.ws.WebService.suppliers(result.SessionId);
          if (result.Ok) watched = selectStatistics(true, result.SessionId);
        }
        catch (Exception e) { handleException(e); result = null; }
        if (result != null && result.Ok) {
          ServletWriter.sessionId = result.SessionId;
          UserCredentials = result.Credentials; switchToStartForced = false;
          if (remember) putPreference(PREF_AUTOLOGIN_PWD, pwd); else removePreference(PREF_AUTOLOGIN_PWD);
          postToUIThread(() => {
            var ell = PresentationModel.ELLSearchModel;
            ell.clear();
            foreach (var lif in suppliers) ell.add(lif, true);
            PresentationModel.setSuccessfulLKDServiceBroadcastReceived(false);
            ell.notifyDataHasChanged();
            watched();
            toggleProgress(false);
            startNextIntent();
          });
        } else {
          UserCredentials = null;
          ServletWriter.sessionId = null;
          bool exceeded = result != null && result.TrialsExceeded;
          postToUIThread(() => {
            toggleProgress(false);
            CurrentActivity?.handleError(Resources.getString(result == null ? "error_no_connection" : "error_login_failed"));
            var login = new global::android.content.Intent(this, typeof(global::com.biz.brarivan.cloud.model.remote.LoginActivity2));
            login.putExtra("activity.login2.login.trials.exceeded", exceeded);
            var loading = new global::android.content.Intent(this, typeof(global::com.biz.brarivan.cloud.model.remote.LoadingActivity));
            loading.putExtra("activity.loading.switch.to.intent", login);
            startIntent(loading);
          });
        }
      });
    }

    /// <summary>
    /// The link of the app's services to the server, on a worker thread: the report service's customer-number
    /// refresh (REPORT_SERVICE_QUERY_LKDS4LIF) gives the suppliers in the presentation model their confirmed
    /// customer numbers and hands the answer to the receiver registered under the request's result message.
    /// </summary>
    private void serve(global::com.biz.brarivan.cloud.model.FoodAppServices.ServiceRequest request) {
      if (serveDashboard(request)) return;
      var intent = request.Intent;
      string cmd = intent.getStringExtra("report.service.cmd");
      if (request.Service != global::com.biz.brarivan.cloud.model.FoodAppServices.REPORT_SERVICE
          || cmd != global::com.biz.brarivan.cloud.model.ServerEventType4FoodAppConst.REPORT_SERVICE_QUERY_LKDS4LIF.ToString(global::System.Globalization.CultureInfo.InvariantCulture)) return;
      Task.Run(() => {
        try {
          var ids = intent.getStringArrayExtra("report.service.query.params") ?? new string[0];
          var lkds = global::com.biz.brarivan.cloud.ws.WebService.lkds(ServletWriter.sessionId, ids);
          if (lkds == null) return;
          postToUIThread(() => {
            foreach (var lif in PresentationModel.ELLSearchModel.List)
              if (lif.id != null && Array.IndexOf(ids, lif.id.toPlainString()) >= 0) {
                lif.LKDs = new global::com.biz.brarivan.j2pcl.util.J2CVector<global::com.biz.brarivan.cloud.beans.LKD>();
                foreach (var k in lkds) if (lif.id.Equals(k.lifId)) lif.LKDs.Add(k);
              }
            Services.deliverReportResult(intent.getStringExtra("report.service.result.msg"), intent);
          });
        }
        catch (Exception e) { handleException(e); }
      });
    }
    private global::android.content.Intent dashboardIntent() { return new global::android.content.Intent(this, typeof(global::com.biz.brarivan.cloud.model.remote.DashboardActivity)); }
    /// <summary>
    /// After a login: the intent stored by setNextIntent4Start opens through a loading intent, whose module start task asks
    /// the server as any start does (supplier set-up, service booking); without one, the dashboard.
    /// </summary>
    private void startNextIntent() {
      var next = takeNextIntent4Start();
      if (next == null) { startIntent(dashboardIntent()); return; }
      var loading = new global::android.content.Intent(this, typeof(global::com.biz.brarivan.cloud.model.remote.LoadingActivity));
      loading.putExtra("activity.loading.switch.to.intent", next);
      startIntent(loading);
    }

    // ---- session ----
    /// <summary>
    /// True when the app should return to its start and log in again: the server has ended the app's session (it answered
    /// session_expired). After OnSleep dismissed the server connection, reading this takes the connection up again: the
    /// server is asked for the session first, which it has ended when it was idle past its lifetime.
    /// </summary>
    public bool SwitchToStartRecommended {
      get {
        string session = ServletWriter.sessionId;
        if (ServerConnector.takeUp() && session != null)
          try { global::com.biz.brarivan.cloud.ws.WebService.sessionValid(session); } catch (global::System.Net.Http.HttpRequestException) { }
        return switchToStartForced;
      }
      set { switchToStartForced = value; }
    }
    /// <summary>Whether a network is available (the platform's answer unless set).</summary>
    public bool NetworkConnected {
      get { if (networkConnected.HasValue) return networkConnected.Value; var c = global::com.biz.brarivan.cloud.system.DefaultConnectivityManager.getDeferredConnectivity(); if (c != null) return c.ActiveNetworkInfo?.IsConnected == true; try { return NetworkInterface.GetIsNetworkAvailable(); } catch { return true; } }
      set { networkConnected = value; }
    }

    /// <summary>Shows or hides the busy overlay through the current activity; hiding waits for the activity's progress-off delay.</summary>
    public void toggleProgress(bool visible) {
      int version = Interlocked.Increment(ref progressVersion);
      var act = CurrentActivity;
      if (act == null) return;
      long delay = visible ? 0 : act.getProgressOffDelay();
      if (delay <= 0) { postToUIThread(() => act.onProgressPaneToggle(visible)); return; }
      Task.Delay(TimeSpan.FromMilliseconds(delay)).ContinueWith(_ => { if (version == Volatile.Read(ref progressVersion)) postToUIThread(() => act.onProgressPaneToggle(false)); });
    }
    protected override void startIntent(global::android.content.Intent intent) { CurrentActivity?.startActivity(intent); }
  }

  /// <summary>The platform's application (the Android head) gives access to the running FoodApp.</summary>
  public interface FoodAppApplication {
    FoodApp FoodApp { get; }
  }

  /// <summary>The servlet session: its id and the pending server command.</summary>
  public class ServletWriter {
    public string sessionId { get; set; }
    public object brarivanExecute { get; set; }
  }
  /// <summary>The connection to the vendor's server; dismiss cancels what is in flight.</summary>
  public class ServerConnector {
    private CancellationTokenSource cts = new CancellationTokenSource();
    private bool dismissed;
    /// <summary>Server calls observe this token; it is cancelled by dismiss.</summary>
    public CancellationToken Token { get { lock (this) return cts.Token; } }
    public void dismiss() { CancellationTokenSource old; lock (this) { old = cts; cts = new CancellationTokenSource(); dismissed = true; } old.Cancel(); old.Dispose(); }
    /// <summary>Takes the connection up again; true when dismiss had let it go.</summary>
    public bool takeUp() { lock (this) { bool was = dismissed; dismissed = false; return was; } }
  }

  public static class DateTimeHelperClass {
    /// <summary>Milliseconds since 1970-01-01 UTC.</summary>
    public static long CurrentUnixTimeMillis() { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }
  }

  /// <summary>The platform's alert dialog; without one, alerts go to the Forms main page.</summary>
  public static class DefaultAlertManager {
    private static global::android.util.IDeferredAlert alert;
    public static void setDeferredAlert(global::android.util.IDeferredAlert deferredAlert) { alert = deferredAlert; }
    public static global::android.util.IDeferredAlert getDeferredAlert() { return alert ?? (alert = new FormsAlert()); }
    private sealed class FormsAlert : global::android.util.IDeferredAlert {
      public void showAlert(string title, string msg) {
        global::com.biz.brarivan.app.common.BrarivanApp<global::com.biz.brarivan.cloud.model.FoodAppPresentationModel>.postToUIThread(() => {
          var page = Xamarin.Forms.Application.Current?.MainPage;
          if (page != null) page.DisplayAlert(title, msg, "OK");
          else Console.WriteLine("[alert] " + title + ": " + msg);
        });
      }
    }
  }
  /// <summary>The platform's busy overlay; without one, its state is only kept here.</summary>
  public static class DefaultProgressManager {
    private static global::android.util.IDeferredProgress progress;
    public static void setDeferredProgress(global::android.util.IDeferredProgress deferredProgress) { progress = deferredProgress; }
    public static global::android.util.IDeferredProgress getDeferredProgress() { return progress ?? (progress = new ProgressState()); }
    private sealed class ProgressState : global::android.util.IDeferredProgress {
      private volatile bool visible;
      public bool NetworkActive { get; private set; }
      public void showProgress() { visible = true; }
      public void hideProgress() { visible = false; }
      public bool isVisible() { return visible; }
      public void showNetworkActivityStatus(bool active) { NetworkActive = active; }
    }
  }
  /// <summary>The platform's resources (strings, metrics, text measuring); used by Context.Resources.</summary>
  public static class DefaultResources {
    private static global::android.util.IDeferredResources resources;
    public static void setDeferredResources(global::android.util.IDeferredResources deferredResources, object options) { resources = deferredResources; }
    public static global::android.util.IDeferredResources getDeferredResources() { return resources; }
  }
  /// <summary>
  /// The platform's page creator; without one, pages are built the same way: the page type's
  /// public constructor taking an Intent, the result being an IBrarivanPage.
  /// </summary>
  public static class DefaultPageCreationManager {
    private static global::android.util.IDeferredPageCreator creator;
    public static void setDeferredPageCreator(global::android.util.IDeferredPageCreator pageCreator) { creator = pageCreator; }
    public static global::android.util.IDeferredPageCreator getDeferredPageCreator() { return creator ?? (creator = new PageCreator()); }
    private sealed class PageCreator : global::android.util.IDeferredPageCreator {
      private object navigationController, navigationView;
      public global::android.util.IBrarivanPage create(Type page, global::android.content.Intent intent) {
        var ctor = page?.GetConstructor(new[] { typeof(global::android.content.Intent) });
        try { return ctor?.Invoke(new object[] { intent }) as global::android.util.IBrarivanPage; }
        catch (TargetInvocationException e) { DefaultXamarinActivity.getFoodApp()?.handleException(e.InnerException ?? e); return null; }
      }
      public object getCurrentViewController() { return (navigationController as Xamarin.Forms.NavigationPage)?.CurrentPage ?? navigationController; }
      public object getRootViewController() { return (navigationController as Xamarin.Forms.NavigationPage)?.RootPage ?? navigationController; }
      public void setNavigationPageViewController(object ctrl, object view) { navigationController = ctrl; navigationView = view; }
    }
  }
}
