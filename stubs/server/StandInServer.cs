// Stand-in for the vendor's server: a small HTTP server on 127.0.0.1 (HttpListener) that answers from data.json.
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace calletia.server
{
  /// <summary>
  /// The stand-in server. Routes are /&lt;host&gt;/&lt;path&gt;: the first segment is the vendor host the app named
  /// (the app's HTTP layer ServerHttp maps https://host/path?query to BaseAddress + host/path?query).
  /// Web service: POST /&lt;host&gt;/ws/&lt;command&gt; with a JSON object, answered with a JSON object
  /// ({"ok":true,...} or {"ok":false,"error":...}). All answers are computed from Data under one lock.
  /// </summary>
  public sealed partial class StandInServer : IDisposable {
    private readonly HttpListener listener;
    private readonly object gate = new object();
    private readonly Dictionary<string, Func<JsonObject, JsonObject>> commands = new Dictionary<string, Func<JsonObject, JsonObject>>(StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<string, LoginTrials> trials = new Dictionary<string, LoginTrials>();
    private readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
    /// <summary>GET routes (host, path, query) → (content type, body), or null when the route does not know the path.</summary>
    private readonly List<Func<string, string, System.Collections.Specialized.NameValueCollection, (string type, string body)?>> getRoutes = new List<Func<string, string, System.Collections.Specialized.NameValueCollection, (string type, string body)?>>();

    /// <summary>The data answered from; changes live in memory for the run.</summary>
    public ServerData Data { get; }
    /// <summary>http://127.0.0.1:port/ (ends with a slash).</summary>
    public Uri BaseAddress { get; }
    /// <summary>Failed logins in a row after which the user name is locked (default 3).</summary>
    public int MaxLoginTrials { get; }
    /// <summary>How long a locked user name stays locked (default 30 s).</summary>
    public TimeSpan LockoutTime { get; }
    /// <summary>
    /// Idle time after which a session ends: data.json's sessionLifetime (seconds), unless CALLETIA_SESSION_LIFETIME (seconds)
    /// sets another for the run (a shorter one, to try its end); every command with a valid session renews it.
    /// </summary>
    public TimeSpan SessionTimeout { get; set; }

    private StandInServer(HttpListener listener, Uri baseAddress, ServerData data, int maxLoginTrials, TimeSpan lockout, TimeSpan sessionTimeout) {
      this.listener = listener; BaseAddress = baseAddress; Data = data;
      MaxLoginTrials = maxLoginTrials; LockoutTime = lockout; SessionTimeout = sessionTimeout;
      RegisterWebApp();
      commands["login"] = Login;
      commands["logout"] = Logout;
      commands["session"] = q => WithSession(q, s => Recommend(s, q));
      commands["suppliers"] = q => WithSession(q, Suppliers);
      commands["lkds"] = q => WithSession(q, s => CustomerNumbers(s, q));
      RegisterDashboard();
      RegisterArticleCommands();
      RegisterListCommands();
      RegisterReports();
      RegisterColdStore();
      RegisterInspection();
      RegisterArticleDetails();
      RegisterBasketCommands();
    }

    /// <summary>
    /// Starts the server on 127.0.0.1:port (0 = a free port) with the data file (default: data.json beside this assembly).
    /// </summary>
    public static StandInServer Start(int port = 0, string dataFile = null, int maxLoginTrials = 3, TimeSpan? lockout = null, TimeSpan? sessionTimeout = null) {
      if (dataFile == null) {
        string dir = Path.GetDirectoryName(typeof(StandInServer).Assembly.Location);
        dataFile = Path.Combine(string.IsNullOrEmpty(dir) ? AppContext.BaseDirectory : dir, "data.json");
      }
      var data = ServerData.Load(dataFile);
      for (int attempt = 0; ; attempt++) {
        int p = port != 0 ? port : FreeLoopbackPort();
        var l = new HttpListener();
        l.Prefixes.Add("http://127.0.0.1:" + p + "/");
        try { l.Start(); }
        catch (HttpListenerException) when (port == 0 && attempt < 10) { l.Close(); continue; }
        var server = new StandInServer(l, new Uri("http://127.0.0.1:" + p + "/"), data, maxLoginTrials,
          lockout ?? TimeSpan.FromSeconds(30), sessionTimeout ?? TimeSpan.FromSeconds(
            double.TryParse(Environment.GetEnvironmentVariable("CALLETIA_SESSION_LIFETIME"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double seconds) ? seconds : data.sessionLifetime));
        Task.Run(server.Serve);
        return server;
      }
    }

    private static int FreeLoopbackPort() {
      var t = new TcpListener(IPAddress.Loopback, 0);
      t.Start();
      try { return ((IPEndPoint)t.LocalEndpoint).Port; } finally { t.Stop(); }
    }

    public void Dispose() {
      try { listener.Stop(); listener.Close(); } catch (ObjectDisposedException) { }
    }

    // ---- HTTP ----
    private async Task Serve() {
      while (true) {
        HttpListenerContext ctx;
        try { ctx = await listener.GetContextAsync().ConfigureAwait(false); }
        catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException) { return; }
        _ = Task.Run(() => Handle(ctx));
      }
    }

    private void Handle(HttpListenerContext ctx) {
      try {
        string[] seg = ctx.Request.Url.AbsolutePath.TrimStart('/').Split('/', 2);
        string host = seg[0], path = seg.Length > 1 ? seg[1] : "";
        if (ServeWebApp(ctx, host, path)) return;
        if (ServeImage(ctx, path)) return;
        if (path.StartsWith("ws/", StringComparison.Ordinal)) {
          if (ctx.Request.HttpMethod != "POST") { Answer(ctx, 405, Refusal("post_required")); return; }
          if (!commands.TryGetValue(path.Substring(3), out var command)) { Answer(ctx, 404, Refusal("unknown_command")); return; }
          JsonObject query;
          try {
            string body;
            using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
            query = string.IsNullOrWhiteSpace(body) ? new JsonObject() : JsonNode.Parse(body) as JsonObject;
          } catch (JsonException) { query = null; }
          if (query == null) { Answer(ctx, 400, Refusal("bad_request")); return; }
          JsonObject answer;
          lock (gate) answer = command(query);
          Answer(ctx, 200, answer);
          return;
        }
        if (ctx.Request.HttpMethod == "GET")
          foreach (var route in getRoutes) { (string type, string body)? page; lock (gate) page = route(host, path, ctx.Request.QueryString); if (page != null) { Send(ctx, 200, page.Value.type, page.Value.body); return; } }
        Answer(ctx, 404, Refusal("not_found"));
      } catch (Exception e) {
        try { Answer(ctx, 500, Refusal("server_error")); } catch { }
        Console.Error.WriteLine("[stand-in server] " + e);
      }
    }

    private static void Answer(HttpListenerContext ctx, int status, JsonObject answer) => Send(ctx, status, "application/json; charset=utf-8", answer.ToJsonString());

    /// <summary>
    /// A valid session, with what the user should do before the page named in the query opens: set up suppliers (when
    /// the page needs them and the user has none) or book the page's service.
    /// </summary>
    private JsonObject Recommend(Session s, JsonObject q) {
      var a = Ok();
      string page = (string)q["page"];
      if ((bool?)q["suppliers"] == true && s.User.ELL.Count == 0) a["ellConfig"] = true;
      if (page != null && Data.bookable.TryGetValue(page, out var service) && !s.User.services.Contains(service)) a["s4u"] = service;
      return a;
    }

    private static JsonObject Ok() => new JsonObject { ["ok"] = true };
    private static JsonObject Refusal(string error) => new JsonObject { ["ok"] = false, ["error"] = error };
    private static string Str(JsonObject q, string name) => q[name] is JsonValue v && v.TryGetValue(out string s) ? s : null;

    // ---- login, lockout, sessions ----
    private sealed class LoginTrials { public int Failed; public DateTime LockedUntil; }
    private sealed class Session { public string Id; public User User; public DateTime LastUse; }

    /// <summary>{usr, pwd} → {ok, sessionId, usrId, perFirst, perLast} or {ok:false, error: login_failed (trialsLeft) | trials_exceeded (lockedSeconds)}.</summary>
    private JsonObject Login(JsonObject q) {
      string usr = Str(q, "usr"), pwd = Str(q, "pwd");
      string key = (usr ?? "").ToLowerInvariant();
      DateTime now = DateTime.UtcNow;
      if (!trials.TryGetValue(key, out var t)) trials[key] = t = new LoginTrials();
      if (t.LockedUntil > now) return Locked(t.LockedUntil - now);
      if (t.LockedUntil != default(DateTime)) { t.LockedUntil = default(DateTime); t.Failed = 0; }
      User user = usr == null ? null : Data.FindUser(usr);
      if (user == null || pwd == null || user.pwd != pwd) {
        if (++t.Failed >= MaxLoginTrials) { t.LockedUntil = now + LockoutTime; return Locked(LockoutTime); }
        var failed = Refusal("login_failed");
        failed["trialsLeft"] = MaxLoginTrials - t.Failed;
        return failed;
      }
      t.Failed = 0;
      var s = new Session { Id = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant(), User = user, LastUse = now };
      sessions[s.Id] = s;
      var ok = Ok();
      ok["sessionId"] = s.Id;
      ok["usrId"] = user.USR_ID;
      ok["perFirst"] = user.PerFirst;
      ok["perLast"] = user.PerLast;
      return ok;
    }

    private static JsonObject Locked(TimeSpan left) {
      var a = Refusal("trials_exceeded");
      a["lockedSeconds"] = (int)Math.Ceiling(left.TotalSeconds);
      return a;
    }

    /// <summary>{sessionId} → {ok:true}; the session ends (an unknown one is already ended).</summary>
    private JsonObject Logout(JsonObject q) {
      string id = Str(q, "sessionId");
      if (id != null) sessions.Remove(id);
      return Ok();
    }

    /// <summary>{sessionId} → {ok:true, ell:[{id, name, name2, wrgcode}]}: the suppliers the user has set up.</summary>
    private JsonObject Suppliers(Session s) {
      var ell = new JsonArray();
      foreach (var e in Data.ELL.Where(e => s.User.ELL.Contains(e.id)))
        ell.Add(new JsonObject { ["id"] = e.id, ["name"] = e.name, ["name2"] = e.name2, ["wrgcode"] = e.wrgcode });
      var a = Ok();
      a["ell"] = ell;
      return a;
    }

    /// <summary>
    /// {sessionId, lifIds:[...]} → {ok:true, lkd:[{id, lifId, nr, info}]}: the user's customer numbers at those suppliers
    /// that the supplier has confirmed (an unconfirmed number can't be ordered on).
    /// </summary>
    private JsonObject CustomerNumbers(Session s, JsonObject q) {
      var wanted = new HashSet<long>();
      if (q["lifIds"] is JsonArray ids)
        foreach (var id in ids) if (id is JsonValue v && v.TryGetValue(out long l)) wanted.Add(l);
      var lkd = new JsonArray();
      foreach (var k in Data.LKD.Where(k => s.User.LKD.Contains(k.id) && k.unlocked && wanted.Contains(k.lifId)))
        lkd.Add(new JsonObject { ["id"] = k.id, ["lifId"] = k.lifId, ["nr"] = k.nr, ["info"] = k.info });
      var a = Ok();
      a["lkd"] = lkd;
      return a;
    }

    /// <summary>
    /// Runs a command for the session named by the query's sessionId, renewing it; an unknown session or one idle
    /// past SessionTimeout answers {ok:false, error:"session_expired"}. For every command that needs a login.
    /// </summary>
    private JsonObject WithSession(JsonObject q, Func<Session, JsonObject> command) {
      string id = Str(q, "sessionId");
      DateTime now = DateTime.UtcNow;
      if (id == null || !sessions.TryGetValue(id, out var s)) return Refusal("session_expired");
      if (now - s.LastUse > SessionTimeout) { sessions.Remove(id); return Refusal("session_expired"); }
      s.LastUse = now;
      return command(s);
    }
  }
}
