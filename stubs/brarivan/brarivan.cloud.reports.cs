// Stand-in for the vendor framework: the report commands of the web service and the report transaction
// (WSTDetails4BrarivanReportTransaction) that loads the report list and its filters from the server and asks it for the
// query (report host and query session) of the chosen filters.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Beans = com.biz.brarivan.cloud.beans;
using BigDecimal = com.biz.brarivan.j2pcl.math.BigDecimal;
using Context = global::android.content.Context;

namespace com.biz.brarivan.cloud.ws
{
  /// <summary>The report list and the filters' lists; WUG: the goods subgroups with the id of their goods group.</summary>
  public sealed class ReportCatalogue {
    public List<Beans.ReportREPORT> Reports { get; } = new List<Beans.ReportREPORT>();
    public List<Beans.ReportRANGE> Ranges { get; } = new List<Beans.ReportRANGE>();
    public List<Beans.EKF> EKF { get; } = new List<Beans.EKF>();
    public List<Beans.EKG> EKG { get; } = new List<Beans.EKG>();
    public List<Beans.WGR> WGR { get; } = new List<Beans.WGR>();
    public List<KeyValuePair<BigDecimal, Beans.WUG>> WUG { get; } = new List<KeyValuePair<BigDecimal, Beans.WUG>>();
  }

  /// <summary>The report commands: catalogue (reports), periods of a range (reportPeriods), query of the filters (reportQuery).</summary>
  public static class Reports {
    private static string str(JsonNode n) => n is JsonValue v && v.TryGetValue(out string s) ? s : null;
    private static BigDecimal big(JsonNode n) => n == null ? null : new BigDecimal(n.ToJsonString());
    private static JsonArray arr(JsonObject a, string name) => a[name] as JsonArray ?? new JsonArray();
    private static void put(JsonObject q, string name, BigDecimal v) { if (v != null) q[name] = long.Parse(v.toPlainString(), System.Globalization.CultureInfo.InvariantCulture); }

    /// <summary>The reports (header rows first in their section) and the filters' lists; null if refused.</summary>
    public static ReportCatalogue catalogue(string sessionId) {
      var a = WebService.call("reports", new JsonObject { ["sessionId"] = sessionId });
      if (!WebService.ok(a)) return null;
      var c = new ReportCatalogue();
      foreach (var r in arr(a, "report")) c.Reports.Add(new Beans.ReportREPORT { id = big(r["id"]), name = str(r["name"]), uri = str(r["uri"]), RemarkOrHeader = r["header"] != null && (bool)r["header"] });
      foreach (var r in arr(a, "range")) c.Ranges.Add(new Beans.ReportRANGE { id = big(r["id"]), name = str(r["name"]) });
      foreach (var r in arr(a, "ekf")) c.EKF.Add(new Beans.EKF { id = big(r["id"]), name = str(r["name"]) });
      foreach (var r in arr(a, "ekg")) c.EKG.Add(new Beans.EKG { id = big(r["id"]), name = str(r["name"]) });
      foreach (var r in arr(a, "wgr")) c.WGR.Add(new Beans.WGR { id = big(r["id"]), name = str(r["name"]) });
      foreach (var r in arr(a, "wug")) c.WUG.Add(new KeyValuePair<BigDecimal, Beans.WUG>(big(r["wgrId"]), new Beans.WUG { id = big(r["id"]), name = str(r["name"]) }));
      return c;
    }

    /// <summary>The periods of the range in which the user ordered, latest first.</summary>
    public static List<Beans.ReportPERIOD> periods(string sessionId, Beans.ReportRANGE range) {
      var q = new JsonObject { ["sessionId"] = sessionId };
      put(q, "rangeId", range?.id);
      return arr(WebService.call("reportPeriods", q), "period").Select(p => new Beans.ReportPERIOD { id = big(p["id"]), name = str(p["name"]) }).ToList();
    }

    /// <summary>The query of the filters (null ones filter nothing): the report host and the query's session; null if refused.</summary>
    public static Beans.ReportQUERY query(string sessionId, Beans.ReportRANGE range, Beans.ReportPERIOD period, Beans.EKF ekf, Beans.EKG ekg, Beans.LIF lif, Beans.LKD lkd, Beans.WGR wgr, Beans.WUG wug) {
      var q = new JsonObject { ["sessionId"] = sessionId };
      put(q, "rangeId", range?.id); put(q, "periodId", period?.id); put(q, "ekfId", ekf?.id); put(q, "ekgId", ekg?.id);
      put(q, "lifId", lif?.id); put(q, "lkdId", lkd?.id); put(q, "wgrId", wgr?.id); put(q, "wugId", wug?.id);
      var a = WebService.call("reportQuery", q);
      return WebService.ok(a) ? new Beans.ReportQUERY(str(a["host"]), str(a["querySessionId"])) : null;
    }
  }
}

namespace com.biz.brarivan.cloud.transactions
{
  using Reports = global::com.biz.brarivan.cloud.ws.Reports;

  /// <summary>
  /// The report list: its rows (the reports, listed as the selectables of the chosen period) come from the server's
  /// catalogue, as do the filters' lists; every change of a filter asks the server for the query of the filters, and
  /// doPerformSearch(report) asks it once more and hands the query to the observer, which opens the report.
  /// </summary>
  public class WSTDetails4BrarivanReportTransaction : WST4WGRDetailsTransaction<Beans.ReportPERIOD, Beans.ReportPERIOD, Beans.ReportREPORT> {
    private readonly global::com.biz.brarivan.cloud.helper.BrarivanReportObserver _observer;
    private Beans.EKF _ekf; private Beans.EKG _ekg; private Beans.WGR _wgr; private Beans.WUG _wug; private Beans.ReportRANGE _range; private Beans.ReportPERIOD _period;
    private List<KeyValuePair<BigDecimal, Beans.WUG>> _wugs = new List<KeyValuePair<BigDecimal, Beans.WUG>>();
    private object _rangeShown, _ellShown, _wgrShown;
    private bool _loading;
    public WSTDetails4BrarivanReportTransaction(Context app, object parent, global::System.Type pageType, string title, global::com.biz.brarivan.cloud.helper.BrarivanReportObserver observer) : base(app, parent, pageType, title) { _observer = observer; }
    // The list shows the reports (ReportREPORT rows) where the selectables are.
    protected override ObservedBeanCollection<Beans.ReportPERIOD> newSelectableModel() => new ObservedBeanCollection<Beans.ReportPERIOD, Beans.ReportREPORT>(getViewDetailsTransaction());
    protected override string SearchNotification => "BrarivanReport";
    private global::com.biz.brarivan.android.FoodApp Food => App as global::com.biz.brarivan.android.FoodApp;
    private string SessionId => Food?.ServletWriter.sessionId;

    /// <summary>The query of the current filters: the report host and the query's session on it.</summary>
    public Beans.ReportQUERY CurrentReportQUERY { get; private set; }
    private void setCurrentReportQUERY(Beans.ReportQUERY query) {
      CurrentReportQUERY = query;
      notify(nameof(CurrentReportQUERY));
      _observer?.onNotifyReportPeriodEntitiesChanged(query);
    }
    public ObservedBeanCollection<Beans.ReportPERIOD> ObservedReportPeriodSearchModel => _periods ?? (_periods = new ObservedBeanCollection<Beans.ReportPERIOD>(details));
    private ObservedBeanCollection<Beans.ReportPERIOD> _periods;
    public Beans.ReportPERIOD ObservedReportPERIODSelected { get => _period; set { if (set(ref _period, value, nameof(ObservedReportPERIODSelected))) { FilteredModel.Parent = value; onFilterChanged(); } } }
    public ObservedBeanCollection<Beans.ReportRANGE> ObservedReportRangeSearchModel => _ranges ?? (_ranges = new ObservedBeanCollection<Beans.ReportRANGE>(details));
    private ObservedBeanCollection<Beans.ReportRANGE> _ranges;
    public Beans.ReportRANGE ObservedReportRANGESelected { get => _range; set { if (set(ref _range, value, nameof(ObservedReportRANGESelected))) onFilterChanged(); } }
    public ObservedBeanCollection<Beans.EKF> ObservedEKFSearchModel => _ekfs ?? (_ekfs = new ObservedBeanCollection<Beans.EKF>(details));
    private ObservedBeanCollection<Beans.EKF> _ekfs;
    public Beans.EKF ObservedEKFSelected { get => _ekf; set { if (set(ref _ekf, value, nameof(ObservedEKFSelected))) onFilterChanged(); } }
    public ObservedBeanCollection<Beans.EKG> ObservedEKGSearchModel => _ekgs ?? (_ekgs = new ObservedBeanCollection<Beans.EKG>(details));
    private ObservedBeanCollection<Beans.EKG> _ekgs;
    public Beans.EKG ObservedEKGSelected { get => _ekg; set { if (set(ref _ekg, value, nameof(ObservedEKGSelected))) onFilterChanged(); } }
    public ObservedBeanCollection<Beans.WGR> ObservedWGRSearchModel => _wgrs ?? (_wgrs = new ObservedBeanCollection<Beans.WGR>(details));
    private ObservedBeanCollection<Beans.WGR> _wgrs;
    public Beans.WGR ObservedWGRSelected { get => _wgr; set { if (set(ref _wgr, value, nameof(ObservedWGRSelected))) onFilterChanged(); } }
    public ObservedBeanCollection<Beans.WUG> ObservedWUGSearchModel => _wugModel ?? (_wugModel = new ObservedBeanCollection<Beans.WUG>(details));
    private ObservedBeanCollection<Beans.WUG> _wugModel;
    public Beans.WUG ObservedWUGSelected { get => _wug; set { if (set(ref _wug, value, nameof(ObservedWUGSelected))) onFilterChanged(); } }

    /// <summary>The report asked for last (null for the list's own search).</summary>
    public Beans.ReportREPORT CurrentReport { get; private set; }
    public void doPerformSearch() { CurrentReport = null; doPerformSearch(null, false, 0); }
    public void doPerformSearch(Beans.ReportREPORT report) { CurrentReport = report; doPerformSearch(null, false, 1); }

    // The list's search (request 0) loads the reports and the filters' lists; every search ends with the query of the filters.
    public override void doPerformSearch(string searchtext, bool extendedsearch, int requestType) {
      CurrentRequestType = requestType;
      details.RaisePropertyChanged("onDoPerformBrarivanReportSearch");
      Beans.ReportQUERY query;
      try {
        if (requestType == 0) load();
        query = Reports.query(SessionId, _range, _period, _ekf, _ekg, ObservedELLSelected, ObservedLKDSelected, _wgr, _wug);
      } finally { details.RaisePropertyChanged("onNotifyBrarivanReportSearchSucceeded"); }
      if (query != null) setCurrentReportQUERY(query);
    }

    private void load() {
      var c = Reports.catalogue(SessionId);
      if (c == null) return;
      _loading = true;
      try {
        FilteredModel.clear(_period);
        foreach (var r in c.Reports) FilteredModel.add(r, true);
        FilteredModel.notifyDataHasChanged();
        ObservedReportRangeSearchModel.ReplaceAll(c.Ranges);
        ObservedEKFSearchModel.ReplaceAll(c.EKF);
        ObservedEKGSearchModel.ReplaceAll(c.EKG);
        ObservedWGRSearchModel.ReplaceAll(c.WGR);
        _wugs = c.WUG;
        if (Food != null) ObservedELLSearchModel.ReplaceAll(Food.PresentationModel.ELLSearchModel.List);
        _rangeShown = _ellShown = _wgrShown = new object();
        follow();
      } finally { _loading = false; }
    }

    // Lists that follow a filter: the periods follow the range, the customer numbers the supplier, the subgroups the group.
    private void follow() {
      if (!Equals(_rangeShown, _range)) {
        _rangeShown = _range;
        ObservedReportPeriodSearchModel.ReplaceAll(_range == null ? null : Reports.periods(SessionId, _range));
        ObservedReportPERIODSelected = null;
      }
      if (!Equals(_ellShown, ObservedELLSelected)) {
        _ellShown = ObservedELLSelected;
        ObservedLKDSearchModel.ReplaceAll(ObservedELLSelected?.LKDs);
        ObservedLKDSelected = null;
      }
      if (!Equals(_wgrShown, _wgr)) {
        _wgrShown = _wgr;
        ObservedWUGSearchModel.ReplaceAll(_wgr == null ? null : _wugs.Where(w => Equals(w.Key, _wgr.id)).Select(w => w.Value));
        ObservedWUGSelected = null;
      }
    }

    protected override void onFilterChanged() {
      if (_loading) return;
      _loading = true;
      try { follow(); } finally { _loading = false; }
      doPerformSearch(null, false, 2);
    }
  }

  /// <summary>A list of selectables T whose items are all of the subclass R, so that the list views of R rows can show it.</summary>
  public class ObservedBeanCollection<T, R> : ObservedBeanCollection<T>, IList<R> where R : T {
    public ObservedBeanCollection(Beans.IBrarivanDataBeanContext context) : base(context) { }
    R IList<R>.this[int index] { get => (R)this[index]; set => this[index] = value; }
    int IList<R>.IndexOf(R item) => IndexOf(item);
    void IList<R>.Insert(int index, R item) => Insert(index, item);
    void ICollection<R>.Add(R item) => Add(item);
    bool ICollection<R>.Contains(R item) => Contains(item);
    void ICollection<R>.CopyTo(R[] array, int index) { foreach (T t in this) array[index++] = (R)t; }
    bool ICollection<R>.Remove(R item) => Remove(item);
    bool ICollection<R>.IsReadOnly => false;
    IEnumerator<R> IEnumerable<R>.GetEnumerator() { foreach (T t in Items) yield return (R)t; }
  }
}
