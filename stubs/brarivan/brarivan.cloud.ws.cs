// Stand-in for the vendor framework's web-service client, namespace com.biz.brarivan.cloud.ws: the commands of the stand-in server's web service.
using System;
using System.Text.Json.Nodes;

namespace com.biz.brarivan.cloud.ws
{
  /// <summary>The answer to a login: the credentials and session on success, else the refusal.</summary>
  public sealed class LoginResult {
    public bool Ok { get; set; }
    /// <summary>The user to keep (usr/pwd as given, USR_ID, PerFirst, PerLast); null when refused.</summary>
    public global::com.biz.brarivan.toolkit.lang.UserCredentials Credentials { get; set; }
    public string SessionId { get; set; }
    /// <summary>"login_failed" or "trials_exceeded" (or a transport-level error name); null on success.</summary>
    public string Error { get; set; }
    /// <summary>The user name is locked after too many failed tries (every try is refused until LockedSeconds have passed).</summary>
    public bool TrialsExceeded => Error == "trials_exceeded";
    public int LockedSeconds { get; set; }
    /// <summary>Failed tries left before the lock (login_failed only).</summary>
    public int TrialsLeft { get; set; }
  }

  /// <summary>
  /// The web service: POST &lt;Address&gt;&lt;command&gt; with a JSON object through ServerHttp (which sends the vendor host
  /// to the stand-in server), answered with {"ok":true,...} or {"ok":false,"error":...}.
  /// </summary>
  public static class WebService {
    /// <summary>The vendor's web-service address; ServerHttp maps it to the stand-in server.</summary>
    public static string Address { get; set; } = "https://home.vendor.example/ws/";
    /// <summary>Raised (with the session id) whenever a command answers session_expired.</summary>
    public static event Action<string> SessionExpired;

    /// <summary>Posts one command and returns the answer object.</summary>
    public static JsonObject call(string command, JsonObject query) {
      string text = global::com.biz.brarivan.cloud.connections.ServerHttp.PostJson(Address + command, (query ?? new JsonObject()).ToJsonString());
      var answer = JsonNode.Parse(text) as JsonObject ?? throw new FormatException("web service " + command + ": no JSON object");
      if (error(answer) == "session_expired") SessionExpired?.Invoke(str(query?["sessionId"]));
      return answer;
    }
    public static bool ok(JsonObject answer) => answer?["ok"] is JsonValue v && v.TryGetValue(out bool b) && b;
    public static string error(JsonObject answer) => str(answer?["error"]);
    private static string str(JsonNode n) => n is JsonValue v && v.TryGetValue(out string s) ? s : null;
    private static int num(JsonNode n) => n is JsonValue v && v.TryGetValue(out int i) ? i : 0;

    /// <summary>Logs in: on success Credentials and SessionId are set; else Error tells login_failed from trials_exceeded.</summary>
    public static LoginResult login(string usr, string pwd) {
      var a = call("login", new JsonObject { ["usr"] = usr, ["pwd"] = pwd });
      if (!ok(a)) return new LoginResult { Error = error(a) ?? "login_failed", LockedSeconds = num(a["lockedSeconds"]), TrialsLeft = num(a["trialsLeft"]) };
      return new LoginResult {
        Ok = true,
        SessionId = str(a["sessionId"]),
        Credentials = new global::com.biz.brarivan.toolkit.lang.UserCredentials(usr, pwd) {
          USR_ID = new global::com.biz.brarivan.j2pcl.math.BigDecimal(a["usrId"].ToJsonString()),
          PerFirst = str(a["perFirst"]),
          PerLast = str(a["perLast"]),
        },
      };
    }

    /// <summary>Ends the session on the server (nothing to do without one).</summary>
    public static void logout(string sessionId) {
      if (sessionId != null) call("logout", new JsonObject { ["sessionId"] = sessionId });
    }

    /// <summary>The suppliers (ELL) the user of the session has set up, as LIF beans without their customer numbers yet.</summary>
    public static global::System.Collections.Generic.List<global::com.biz.brarivan.cloud.beans.LIF> suppliers(string sessionId) {
      var list = new global::System.Collections.Generic.List<global::com.biz.brarivan.cloud.beans.LIF>();
      var a = call("suppliers", new JsonObject { ["sessionId"] = sessionId });
      if (ok(a) && a["ell"] is JsonArray ell)
        foreach (var e in ell)
          list.Add(new global::com.biz.brarivan.cloud.beans.LIF(big(e["id"]), str(e["name"]), str(e["name2"])) { wrgcode = str(e["wrgcode"]) });
      return list;
    }

    /// <summary>The user's confirmed customer numbers (LKD) at the given suppliers; null when the session has ended.</summary>
    public static global::System.Collections.Generic.List<global::com.biz.brarivan.cloud.beans.LKD> lkds(string sessionId, global::System.Collections.Generic.IEnumerable<string> lifIds) {
      var ids = new JsonArray();
      foreach (var id in lifIds) ids.Add(long.Parse(id, global::System.Globalization.CultureInfo.InvariantCulture));
      var a = call("lkds", new JsonObject { ["sessionId"] = sessionId, ["lifIds"] = ids });
      if (!ok(a)) return null;
      var list = new global::System.Collections.Generic.List<global::com.biz.brarivan.cloud.beans.LKD>();
      if (a["lkd"] is JsonArray lkd)
        foreach (var k in lkd)
          list.Add(new global::com.biz.brarivan.cloud.beans.LKD { id = big(k["id"]), lifId = big(k["lifId"]), nr = str(k["nr"]), info = str(k["info"]) });
      return list;
    }
    private static global::com.biz.brarivan.j2pcl.math.BigDecimal big(JsonNode n) => new global::com.biz.brarivan.j2pcl.math.BigDecimal(n.ToJsonString());

    /// <summary>
    /// True while the server knows the session and it has not been idle too long; asking renews it. With an intent, the
    /// server's recommendations for its page (supplier set-up, a service to book) go on the intent as the pages read them.
    /// </summary>
    public static bool sessionValid(string sessionId, global::android.content.Intent intent = null, bool needsSuppliers = false) {
      if (sessionId == null) return false;
      var a = call("session", new JsonObject { ["sessionId"] = sessionId, ["page"] = intent?.Component?.ClassType?.Name, ["suppliers"] = needsSuppliers });
      if (!ok(a)) return false;
      if (intent != null && (bool?)a["ellConfig"] == true) intent.putExtra("page.navigate.activity.ell.config.recommended", true);
      if (intent != null && a["s4u"] != null) intent.putExtra("page.navigate.activity.apply.s4u.recommended", str(a["s4u"]));
      return true;
    }
  }
}
