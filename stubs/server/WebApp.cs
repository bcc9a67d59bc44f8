// Stand-in for the vendor's server: its web app's pages that the app's web view opens (account recovery and
// registration, the supplier and customer-number set-up, service booking, the vendor's apps page), built from Data.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace calletia.server
{
  public sealed partial class StandInServer {
    /// <summary>Web app pages by "host/path": (request, form posted or null) → the page, or a redirect ("303 " + location).</summary>
    private readonly Dictionary<string, Func<NameValueCollection, NameValueCollection, string>> webPages = new Dictionary<string, Func<NameValueCollection, NameValueCollection, string>>(StringComparer.OrdinalIgnoreCase);
    /// <summary>Registrations not yet shown on the EKF edit page: token → the new user.</summary>
    private readonly Dictionary<string, User> registrations = new Dictionary<string, User>();

    private const string WebAppHost = "m.orders.example";

    private void RegisterWebApp() {
      webPages[WebAppHost + "/webapp/common/reg/RecoverAccountPage.faces"] = RecoverAccountPage;
      webPages[WebAppHost + "/webapp/common/reg/NewAccountPage.faces"] = NewAccountPage;
      webPages[WebAppHost + "/webapp/qlt/EKFEditPage.faces"] = EKFEditPage;
      webPages[WebAppHost + "/webapp/apps/settings/ELL.faces"] = ELLPage;
      webPages[WebAppHost + "/webapp/apps/settings/service/Book.faces"] = BookPage;
      webPages["www.vendor.example/apps_2.htm"] = (q, f) => AppsPage(true);
      webPages["www.vendor.example/sellyapps.htm"] = (q, f) => AppsPage(false);
    }

    /// <summary>Answers a web app page (GET, or POST of a form); false when the address is none of them.</summary>
    private bool ServeWebApp(HttpListenerContext ctx, string host, string path) {
      if (!webPages.TryGetValue(host + "/" + path, out var page)) return false;
      NameValueCollection form = null;
      if (ctx.Request.HttpMethod == "POST")
        using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) form = System.Web.HttpUtility.ParseQueryString(r.ReadToEnd());
      string html;
      lock (gate) html = page(ctx.Request.QueryString, form);
      if (html.StartsWith("303 ", StringComparison.Ordinal)) {
        ctx.Response.StatusCode = 303;
        ctx.Response.RedirectLocation = "/" + host + html.Substring(4);
        ctx.Response.Close();
        return true;
      }
      Send(ctx, 200, "text/html; charset=utf-8", html);
      return true;
    }

    private static string H(string s) => WebUtility.HtmlEncode(s ?? "");

    /// <summary>A page; its title carries the message of the last action, if any.</summary>
    private static string Html(string title, string note, string body) =>
      "<!DOCTYPE html>\n<html><head><title>" + H(title + (note == null ? "" : ": " + note)) + "</title></head>\n<body>\n<h1>" + H(title) + "</h1>\n" +
      (note == null ? "" : "<p class=\"message\">" + H(note) + "</p>\n") + body + "\n</body></html>";

    /// <summary>The user whose name and password the page's address carries (u, p), or null.</summary>
    private User WebAppUser(NameValueCollection q) {
      var user = q["u"] == null ? null : Data.FindUser(q["u"]);
      return user != null && user.pwd == q["p"] ? user : null;
    }

    private static string Query(NameValueCollection q) =>
      string.Join("&", q.AllKeys.Where(k => k != null).Select(k => k + "=" + WebUtility.UrlEncode(q[k])));

    /// <summary>Recover an account: a user name posted is looked up; a known one is sent a reset link.</summary>
    private string RecoverAccountPage(NameValueCollection q, NameValueCollection form) {
      string note = null;
      if (form != null) {
        var user = Data.FindUser((form["usr"] ?? "").Trim());
        note = user == null ? "No account has this user name." : "A link to reset the password has been sent to " + user.PerFirst + " " + user.PerLast + ".";
      }
      return Html("Reset password", note,
        "<form id=\"recoverfrm\" method=\"post\" action=\"RecoverAccountPage.faces?" + H(Query(q)) + "\">\n" +
        "<input type=\"text\" name=\"usr\" value=\"\"/>\n<input type=\"submit\" name=\"send\" value=\"Send reset link\"/>\n</form>");
    }

    /// <summary>
    /// A new account: user name (at least 3 characters, not taken), password (at least 6), first and last name. A good
    /// registration creates the user (no suppliers yet) and leads to the EKF edit page, which shows it once.
    /// </summary>
    private string NewAccountPage(NameValueCollection q, NameValueCollection form) {
      string note = null;
      if (form != null) {
        string usr = (form["usr"] ?? "").Trim().ToLowerInvariant(), pwd = form["pwd"] ?? "";
        string first = (form["first"] ?? "").Trim(), last = (form["last"] ?? "").Trim();
        if (usr.Length < 3 || pwd.Length < 6 || first.Length == 0 || last.Length == 0) note = "Please fill in every field: a user name of 3 characters or more and a password of 6 or more.";
        else if (Data.FindUser(usr) != null) note = "This user name is taken.";
        else {
          var user = new User { usr = usr, pwd = pwd, PerFirst = first, PerLast = last, USR_ID = Data.users.Select(u => u.USR_ID).DefaultIfEmpty(1000).Max() + 1 };
          Data.users.Add(user);
          string token = Convert.ToHexString(RandomNumberGenerator.GetBytes(12)).ToLowerInvariant();
          registrations[token] = user;
          return "303 /webapp/qlt/EKFEditPage.faces?ctx=1&reg=" + token;
        }
      }
      return Html("New account", note,
        "<form id=\"newaccountfrm\" method=\"post\" action=\"NewAccountPage.faces?" + H(Query(q)) + "\">\n" +
        "<input type=\"text\" name=\"usr\"/>\n<input type=\"password\" name=\"pwd\"/>\n<input type=\"text\" name=\"first\"/>\n<input type=\"text\" name=\"last\"/>\n" +
        "<input type=\"submit\" name=\"register\" value=\"Register\"/>\n</form>");
    }

    /// <summary>The company page after a registration: it hands the new user name and password to the app once (hidden fields).</summary>
    private string EKFEditPage(NameValueCollection q, NameValueCollection form) {
      string token = q["reg"] ?? "";
      if (!registrations.TryGetValue(token, out var user)) return Html("Your company", "Please log in.", "");
      registrations.Remove(token);
      return Html("Your company", "Welcome, " + user.PerFirst + " " + user.PerLast + ". Your account is ready.",
        "<form id=\"subview1:ekfeditpane:formSuccess\">\n" +
        "<input type=\"hidden\" id=\"subview1:ekfeditpane:formSuccess:xSilentPingRegResultUsr\" value=\"" + H(user.usr) + "\"/>\n" +
        "<input type=\"hidden\" id=\"subview1:ekfeditpane:formSuccess:xSilentPingRegResultPwd\" value=\"" + H(user.pwd) + "\"/>\n</form>");
    }

    /// <summary>
    /// The user's suppliers (ELL) and customer numbers (LKD) for the user in the address. Posted actions: add a supplier
    /// (newLif), remove one (lifId), add a customer number at one (lifId, lkdNr; unconfirmed until the supplier confirms
    /// it). Numbers are shown with status-ok (confirmed) or status-warnung (not yet).
    /// </summary>
    private string ELLPage(NameValueCollection q, NameValueCollection form) {
      var user = WebAppUser(q);
      if (user == null) return Html("Suppliers", "Please log in.", "");
      string note = null;
      if (form != null) {
        long.TryParse(form["lifId"], out long lifId);
        long.TryParse(form["newLif"], out long newLif);
        string nr = (form["lkdNr"] ?? "").Trim();
        switch (form["action"]) {
          case "add" when Data.ELL.Any(e => e.id == newLif) && !user.ELL.Contains(newLif): user.ELL.Add(newLif); break;
          case "remove" when user.ELL.Contains(lifId):
            user.ELL.Remove(lifId);
            user.LKD.RemoveAll(id => Data.LKD.Any(k => k.id == id && k.lifId == lifId));
            break;
          case "addlkd" when user.ELL.Contains(lifId) && nr.Length > 0:
            var lkd = new CustomerNumber { id = Data.LKD.Select(k => k.id).DefaultIfEmpty(100).Max() + 1, nr = nr, info = "", lifId = lifId, unlocked = false };
            Data.LKD.Add(lkd);
            user.LKD.Add(lkd.id);
            break;
          default: note = "Nothing was changed."; break;
        }
        if (note == null) return "303 /webapp/apps/settings/ELL.faces?" + Query(q);
      }
      const string f = "document.forms['subview1:ell:editellfrm']";
      var body = new StringBuilder();
      body.Append("<form id=\"subview1:ell:editellfrm\" method=\"post\" action=\"ELL.faces?" + H(Query(q)) + "\">\n<input type=\"hidden\" name=\"lifId\" value=\"\"/>\n<ul>\n");
      foreach (var e in Data.ELL.Where(e => user.ELL.Contains(e.id))) {
        string set = H(f + "['lifId'].value='" + e.id + "'");
        body.Append("<li><b>" + H(e.name) + "</b> " + H(e.name2) + "\n");
        foreach (var k in Data.LKD.Where(k => user.LKD.Contains(k.id) && k.lifId == e.id))
          body.Append("<img src=\"/webapp/images/" + (k.unlocked ? "status-ok.png" : "status-warnung.png") + "\" alt=\"" + (k.unlocked ? "confirmed" : "not confirmed yet") + "\"/> " + H(k.nr) + " " + H(k.info) + "\n");
        body.Append("<button type=\"submit\" name=\"action\" value=\"addlkd\" onclick=\"" + set + "\">Add number at " + H(e.name) + "</button>\n");
        body.Append("<button type=\"submit\" name=\"action\" value=\"remove\" onclick=\"" + set + "\">Remove " + H(e.name) + "</button></li>\n");
      }
      body.Append("</ul>\n<input type=\"text\" name=\"lkdNr\" value=\"\"/>\n<select name=\"newLif\">\n");
      foreach (var e in Data.ELL.Where(e => !user.ELL.Contains(e.id))) body.Append("<option value=\"" + e.id + "\">" + H(e.name) + "</option>\n");
      body.Append("</select>\n<button type=\"submit\" name=\"action\" value=\"add\">Add supplier</button>\n</form>");
      return Html("Suppliers", note, body.ToString());
    }

    /// <summary>Booking a service (service in the address) for the user in the address; a posted booking is kept with the user.</summary>
    private string BookPage(NameValueCollection q, NameValueCollection form) {
      var user = WebAppUser(q);
      string service = (q["service"] ?? "").Trim();
      if (user == null) return Html("Book a service", "Please log in.", "");
      if (service.Length == 0) return Html("Book a service", "No service was named.", "");
      if (form != null && form["book"] != null && !user.services.Contains(service)) {
        user.services.Add(service);
        return "303 /webapp/apps/settings/service/Book.faces?" + Query(q);
      }
      bool booked = user.services.Contains(service);
      return Html("Book a service", "Service " + service + (booked ? " is booked for " : " is not booked yet for ") + user.PerFirst + " " + user.PerLast + ".",
        (booked ? "" : "<form id=\"bookfrm\" method=\"post\" action=\"Book.faces?" + H(Query(q)) + "\">\n<input type=\"submit\" name=\"book\" value=\"Book " + H(service) + "\"/>\n</form>"));
    }

    /// <summary>The vendor's website pages of its apps (static): apps_2.htm links to the app list sellyapps.htm.</summary>
    private static string AppsPage(bool start) =>
      start ? Html("Apps", null, "<p><a href=\"https://www.vendor.example/sellyapps.htm\">All apps</a></p>") : Html("All apps", null, "<p>The vendor's apps for food-trade staff.</p>");
  }
}
