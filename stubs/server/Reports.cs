// Stand-in for the vendor's server, reports part: the report catalogue, the periods of the user's order history, the
// queries of the report list's filters and the report pages, computed from the order history.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

namespace calletia.server
{
  public sealed partial class StandInServer {
    /// <summary>The queries asked for: query session id → the web-service session and the filters.</summary>
    private readonly Dictionary<string, (string session, User user, JsonObject filters)> reportQueries = new Dictionary<string, (string, User, JsonObject)>();

    private void RegisterReports() {
      commands["reports"] = q => WithSession(q, ReportCatalogue);
      commands["reportPeriods"] = q => WithSession(q, s => ReportPeriods(s, q));
      commands["reportQuery"] = q => WithSession(q, s => ReportQuery(s, q));
      getRoutes.Add(ReportPage);
    }

    private IEnumerable<OrderHistory.Company> Companies(User u) => Data.orderHistory.EKF.Where(e => string.Equals(e.usr, u.usr, StringComparison.OrdinalIgnoreCase));
    /// <summary>The order lines of the user's companies with their articles.</summary>
    private IEnumerable<(OrderHistory.Line o, Article w)> OrdersOf(User u) {
      var mine = Companies(u).Select(e => e.id).ToHashSet();
      return Data.orderHistory.orders.Where(o => mine.Contains(o.ekf)).Select(o => (o, Data.WST.FirstOrDefault(w => w.id == o.wst))).Where(x => x.Item2 != null);
    }
    private static JsonArray Named<T>(IEnumerable<T> items, Func<T, long> id, Func<T, string> name) =>
      new JsonArray(items.Select(i => (JsonNode)new JsonObject { ["id"] = id(i), ["name"] = name(i) }).ToArray());

    /// <summary>
    /// {sessionId} → {ok, report:[{id, name, uri} | {name, header}], range, ekf, ekg, wgr, wug:[{id, name(, wgrId)}]}: the
    /// catalogue and the filters' lists: the user's companies (EKF), their purchasing groups (EKG), the goods groups and
    /// subgroups of the articles they ordered.
    /// </summary>
    private JsonObject ReportCatalogue(Session s) {
      var companies = Companies(s.User).ToList();
      var ordered = OrdersOf(s.User).Select(x => x.w).Distinct().ToList();
      var a = Ok();
      a["report"] = new JsonArray(Data.reportCatalogue.reports.Select(r => (JsonNode)(r.header ? new JsonObject { ["name"] = r.name, ["header"] = true }
        : new JsonObject { ["id"] = r.id, ["name"] = r.name, ["uri"] = r.uri })).ToArray());
      a["range"] = Named(Data.reportCatalogue.ranges, r => r.id, r => r.name);
      a["ekf"] = Named(companies, e => e.id, e => e.name);
      a["ekg"] = Named(Data.orderHistory.EKG.Where(g => companies.Any(e => e.ekgId == g.id)), g => g.id, g => g.name);
      a["wgr"] = Named(Data.WGR.Where(g => ordered.Any(w => w.wgrId == g.id)), g => g.id, g => g.name);
      var wug = Data.orderHistory.WUG.Where(u => ordered.Any(w => u.wst.Contains(w.id))).ToList();
      a["wug"] = Named(wug, u => u.id, u => u.name);
      for (int i = 0; i < wug.Count; i++) a["wug"][i]["wgrId"] = wug[i].wgrId;
      return a;
    }

    /// <summary>The period of a range (n months) a day falls in: its first month as yyyymm.</summary>
    private static long PeriodOf(DateTime day, int n) => day.Year * 100 + (day.Month - 1) / n * n + 1;
    private static string PeriodName(long period, int n) {
      var start = new DateTime((int)(period / 100), (int)(period % 100), 1);
      var c = CultureInfo.InvariantCulture;
      return n == 1 ? start.ToString("MMMM yyyy", c) : n == 12 ? start.ToString("yyyy", c) : start.ToString("MMM", c) + "–" + start.AddMonths(n - 1).ToString("MMM yyyy", c);
    }

    /// <summary>{sessionId, rangeId} → {ok, period:[{id, name}]}: the periods of the range in which the user ordered, latest first.</summary>
    private JsonObject ReportPeriods(Session s, JsonObject q) {
      var range = Data.reportCatalogue.ranges.FirstOrDefault(r => r.id == Num(q, "rangeId"));
      if (range == null) return Refusal("unknown_range");
      var a = Ok();
      a["period"] = Named(OrdersOf(s.User).Select(x => PeriodOf(x.o.date, range.months)).Distinct().OrderByDescending(p => p), p => p, p => PeriodName(p, range.months));
      return a;
    }

    /// <summary>
    /// {sessionId, rangeId?, periodId?, ekfId?, ekgId?, lifId?, lkdId?, wgrId?, wugId?} → {ok, host, querySessionId}: the
    /// query of the filters is kept under a new id; the report pages at host answer it while the session lasts.
    /// </summary>
    private JsonObject ReportQuery(Session s, JsonObject q) {
      string id = Convert.ToHexString(RandomNumberGenerator.GetBytes(12)).ToLowerInvariant();
      reportQueries[id] = (s.Id, s.User, q);
      var a = Ok();
      a["host"] = Data.reportCatalogue.host;
      a["querySessionId"] = id;
      return a;
    }

    /// <summary>
    /// GET host/…/Report.faces?r=report&amp;q=query session: the report's figures over the user's order lines that the
    /// query's filters let through, one row per article, supplier, goods group or month (by), with the total.
    /// </summary>
    private (string type, string body)? ReportPage(string host, string path, NameValueCollection q) {
      var home = new Uri(Data.reportCatalogue.host);
      var report = Data.reportCatalogue.reports.FirstOrDefault(r => !r.header && r.id.ToString(CultureInfo.InvariantCulture) == q["r"]);
      if (host != home.Host || !("/" + path).StartsWith(home.AbsolutePath, StringComparison.Ordinal) || report == null) return null;
      if (!reportQueries.TryGetValue(q["q"] ?? "", out var query) || !sessions.ContainsKey(query.session)) return ("text/html; charset=utf-8", Html(report.name, "Please log in.", ""));
      var f = query.filters;
      long? period = Num(f, "periodId"), ekf = Num(f, "ekfId"), ekg = Num(f, "ekgId"), lif = Num(f, "lifId"), lkd = Num(f, "lkdId"), wgr = Num(f, "wgrId"), wug = Num(f, "wugId");
      var range = Data.reportCatalogue.ranges.FirstOrDefault(r => r.id == Num(f, "rangeId"));
      if (range == null) period = null;
      var sub = Data.orderHistory.WUG.FirstOrDefault(u => u.id == wug);
      var lines = OrdersOf(query.user).Where(x => (period == null || PeriodOf(x.o.date, range.months) == period) && (ekf == null || x.o.ekf == ekf)
        && (ekg == null || Data.orderHistory.EKF.Any(e => e.id == x.o.ekf && e.ekgId == ekg)) && (lif == null || x.w.lifId == lif)
        && (lkd == null || x.o.lkd == lkd) && (wgr == null || x.w.wgrId == wgr) && (wug == null || (sub != null && sub.wst.Contains(x.w.id))));
      Func<(OrderHistory.Line o, Article w), string> by = report.by switch {
        "supplier" => x => Data.ELL.FirstOrDefault(e => e.id == x.w.lifId)?.name,
        "group" => x => Data.WGR.FirstOrDefault(g => g.id == x.w.wgrId)?.name,
        "month" => x => x.o.date.ToString("yyyy-MM", CultureInfo.InvariantCulture),
        _ => x => x.w.name,
      };
      var body = new StringBuilder("<table id=\"report\">\n<tr><th></th><th>Positions</th><th>Amount</th></tr>\n");
      decimal total = 0;
      foreach (var row in lines.GroupBy(by).OrderBy(g => g.Key, StringComparer.Ordinal)) {
        decimal amount = row.Sum(x => x.o.qty * x.o.prse);
        total += amount;
        body.Append("<tr><td>" + H(row.Key) + "</td><td>" + row.Count() + "</td><td>" + amount.ToString("0.00", CultureInfo.InvariantCulture) + "</td></tr>\n");
      }
      body.Append("<tr class=\"total\"><td>Total</td><td>" + lines.Count() + "</td><td>" + total.ToString("0.00", CultureInfo.InvariantCulture) + "</td></tr>\n</table>");
      var said = new[] { period == null ? null : PeriodName(period.Value, range.months), Data.orderHistory.EKF.FirstOrDefault(e => e.id == ekf)?.name,
        Data.orderHistory.EKG.FirstOrDefault(g => g.id == ekg)?.name, Data.ELL.FirstOrDefault(e => e.id == lif)?.name, Data.LKD.FirstOrDefault(k => k.id == lkd)?.nr,
        Data.WGR.FirstOrDefault(g => g.id == wgr)?.name, sub?.name }.Where(n => n != null).ToList();
      return ("text/html; charset=utf-8", Html(report.name, said.Count == 0 ? "All orders" : string.Join(", ", said), body.ToString()));
    }
  }

  public sealed partial class ServerData {
    /// <summary>The reports the report list offers (header rows among them), its ranges and the host of the report pages.</summary>
    public ReportCatalogueData reportCatalogue { get; set; } = new ReportCatalogueData();
    /// <summary>The order history the reports are computed from, with the companies, purchasing groups and goods subgroups.</summary>
    public OrderHistory orderHistory { get; set; } = new OrderHistory();
  }

  public sealed class ReportCatalogueData {
    public string host { get; set; }
    public List<Range> ranges { get; set; } = new List<Range>();
    public List<Report> reports { get; set; } = new List<Report>();
    /// <summary>A report range: periods of that many months.</summary>
    public sealed class Range { public long id { get; set; } public string name { get; set; } public int months { get; set; } }
    /// <summary>A report (rows by article, supplier, group or month; uri with {0} query session, {1} time) or a header row.</summary>
    public sealed class Report { public long id { get; set; } public string name { get; set; } public string by { get; set; } public string uri { get; set; } public bool header { get; set; } }
  }

  public sealed class OrderHistory {
    /// <summary>Purchasing companies (EKF) of the users, each in a purchasing group (EKG).</summary>
    public List<Company> EKF { get; set; } = new List<Company>();
    public List<Group> EKG { get; set; } = new List<Group>();
    /// <summary>Goods subgroups (WUG): of a goods group, with their articles.</summary>
    public List<Subgroup> WUG { get; set; } = new List<Subgroup>();
    public List<Line> orders { get; set; } = new List<Line>();
    public sealed class Company { public long id { get; set; } public string name { get; set; } public string usr { get; set; } public long ekgId { get; set; } }
    public sealed class Subgroup { public long id { get; set; } public string name { get; set; } public long wgrId { get; set; } public List<long> wst { get; set; } = new List<long>(); }
    /// <summary>An ordered article: day, company, customer number, quantity and unit price paid.</summary>
    public sealed class Line { public DateTime date { get; set; } public long ekf { get; set; } public long lkd { get; set; } public long wst { get; set; } public decimal qty { get; set; } public decimal prse { get; set; } }
  }
}
