// Stand-in for the vendor framework: the article commands of the web service and the server loading of the article
// list transactions (WST4WGRDetails4WGRTransaction, WSTDetails4ExtendedSearchTransaction).
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Beans = com.biz.brarivan.cloud.beans;
using BigDecimal = com.biz.brarivan.j2pcl.math.BigDecimal;

namespace com.biz.brarivan.cloud.ws
{
  /// <summary>One page of an article search: the rows, the count of all matches and the server's note on an empty result.</summary>
  public sealed class ArticlePage {
    public List<Beans.WST> Rows { get; } = new List<Beans.WST>();
    public int Total { get; set; }
    public string Message { get; set; }
  }

  /// <summary>The article commands: assortments (lsts), goods groups (wgrs), brands (brands), article search (articles), suggestions (suggest).</summary>
  public static class Articles {
    private static string str(JsonNode n) => n is JsonValue v && v.TryGetValue(out string s) ? s : null;
    private static BigDecimal big(JsonNode n) => n == null ? null : new BigDecimal(n.ToJsonString());
    private static void put(JsonObject q, string name, BigDecimal v) { if (v != null) q[name] = long.Parse(v.toPlainString(), System.Globalization.CultureInfo.InvariantCulture); }

    public static List<Beans.LST> assortments(string sessionId, Beans.LIF lif) {
      var q = new JsonObject { ["sessionId"] = sessionId };
      put(q, "lifId", lif?.id);
      var a = WebService.call("lsts", q);
      return (a["lst"] as JsonArray ?? new JsonArray()).Select(l => new Beans.LST { id = big(l["id"]), name = str(l["name"]) }).ToList();
    }

    /// <summary>The groups of the articles the supplier, customer number and assortment show, with their article counts; null if refused.</summary>
    public static List<Beans.WGR> groups(string sessionId, Beans.LIF lif, Beans.LKD lkd, Beans.LST lst) {
      var q = new JsonObject { ["sessionId"] = sessionId };
      put(q, "lifId", lif?.id); put(q, "lkdId", lkd?.id); put(q, "lstId", lst?.id);
      var a = WebService.call("wgrs", q);
      if (!WebService.ok(a)) return null;
      return (a["wgr"] as JsonArray).Select(g => new Beans.WGR { id = big(g["id"]), name = str(g["name"]), FetchCount = (long)g["count"] }).ToList();
    }

    /// <summary>The brands of the articles of the supplier (of all the user's suppliers without one).</summary>
    public static List<Beans.LRZ> brands(string sessionId, Beans.LIF lif) {
      var q = new JsonObject { ["sessionId"] = sessionId };
      put(q, "lifId", lif?.id);
      return (WebService.call("brands", q)["lrz"] as JsonArray ?? new JsonArray()).Select(l => new Beans.LRZ { id = big(l["id"]), name = str(l["name"]) }).ToList();
    }

    /// <summary>A page of articles (start, count) matching the filters (and the brand); alternativeTo: the articles that can replace that article.</summary>
    public static ArticlePage search(string sessionId, Beans.LIF lif, Beans.LKD lkd, Beans.LST lst, Beans.WGR wgr, string text, string alternativeTo, int start, int count, IEnumerable<Beans.LIF> known, Beans.LRZ brand = null) {
      var q = new JsonObject { ["sessionId"] = sessionId, ["text"] = text, ["start"] = start, ["count"] = count };
      put(q, "lifId", lif?.id); put(q, "lkdId", lkd?.id); put(q, "lstId", lst?.id); put(q, "wgrId", wgr?.id); put(q, "erzId", brand?.id);
      if (alternativeTo != null) put(q, "wstId", new BigDecimal(alternativeTo));
      var a = WebService.call("articles", q);
      var page = new ArticlePage { Message = str(a["message"]) ?? (WebService.ok(a) ? null : WebService.error(a)) };
      if (!WebService.ok(a)) return page;
      page.Total = (int)a["total"];
      int ordinal = start;
      foreach (var w in (JsonArray)a["wst"]) {
        var lifId = big(w["lifId"]);
        page.Rows.Add(new Beans.WST(big(w["id"]), str(w["name"]), str(w["lifname"]), null, lifId, null, str(w["ean"]), null, str(w["brand"]), null,
          null, big(w["prse"]), null, null, big(w["wgrId"]), null, big(w["mwst"]), null, null, Beans.LIF.instance(lifId, known), ordinal++) { PAKE = str(w["pake"]), PicIdStr = str(w["pic"]), Added2BasketME = (int?)w["bspme"] ?? 0 });
      }
      return page;
    }

    /// <summary>The names of the user's articles that contain the pattern (the SearchSuggestionAdapter's lookup).</summary>
    public static IEnumerable<string> suggestions(global::com.biz.brarivan.android.FoodApp app, string pattern) {
      var a = WebService.call("suggest", new JsonObject { ["sessionId"] = app?.ServletWriter.sessionId, ["text"] = pattern });
      return (a["suggestions"] as JsonArray ?? new JsonArray()).Select(str).ToList();
    }
  }
}

namespace com.biz.brarivan.cloud.transactions
{
  using Articles = global::com.biz.brarivan.cloud.ws.Articles;

  public partial class WST4WGRDetails4WGRTransaction {
    public const int PAGE_SIZE = 20;
    private object _loadedKey, _groupsKey;
    private bool _loading;
    private global::com.biz.brarivan.android.FoodApp Food => App as global::com.biz.brarivan.android.FoodApp;
    private string SessionId => Food?.ServletWriter.sessionId;
    /// <summary>The count of all articles the last request matched (the rows hold the pages loaded so far).</summary>
    public int ObservedArticleTotal { get; private set; }

    // The pickers start with the user's suppliers; the first one (or the one selected before) is chosen.
    private void loadFromServer() {
      ObservedBrarivanArticleSearchModel.HasMore = () => RequestRangeStart + details.FilteredModel.List.Count < ObservedArticleTotal;
      ObservedBrarivanArticleSearchModel.LoadMore = loadNextPage;
      var pm = Food?.PresentationModel;
      if (pm == null) return;
      foreach (var lif in pm.ELLSearchModel.List) ObservedELLSearchModel.Add(lif);
      ObservedELLSelected = pm.ELLSearchModel.Selected ?? ObservedELLSearchModel.FirstOrDefault();
    }

    // A picker changed: a new supplier brings its customer numbers and assortments; the groups follow all three.
    protected override void onFilterChanged() {
      if (_loading) return;
      _loading = true;
      try {
        var ell = ObservedELLSelected;
        if (ObservedLKDSelected == null || !Equals(ObservedLKDSelected.lifId, ell?.id)) {
          ObservedLKDSearchModel.ReplaceAll(ell?.LKDs);
          ObservedLKDSelected = ObservedLKDSearchModel.FirstOrDefault();
          ObservedLSTSearchModel.ReplaceAll(ell == null ? null : Articles.assortments(SessionId, ell));
          ObservedLSTSelected = ObservedLSTSearchModel.FirstOrDefault();
        }
        object key = global::System.Tuple.Create<object, object, object>(ell, ObservedLKDSelected, ObservedLSTSelected);
        if (!Equals(key, _groupsKey)) {
          _groupsKey = key;
          var groups = ell == null ? null : Articles.groups(SessionId, ell, ObservedLKDSelected, ObservedLSTSelected);
          FilteredModel.clear(ObservedLSTSelected);
          if (groups != null) foreach (var g in groups) FilteredModel.add(g, true);
          FilteredModel.notifyDataHasChanged();
          var pm = Food.PresentationModel.WGRSearchModel;
          pm.List.Clear(); pm.List.AddRange(FilteredModel.List);
          ObservedSelectableSelected = FilteredModel.getItem(ObservedSelectableSelected) ?? FilteredModel.getItem(0);
        }
      } finally { _loading = false; }
      onRowsChanged();
    }

    // The rows are the server's answer for the selections and the search text; asked again only when one of them changed
    // (or SynchronizeOnNextRequest is set). The server has searched already, so every row is shown.
    public override void onRowsChanged() {
      if (_loading) return;
      var rows = details.FilteredModel;
      object key = global::System.Tuple.Create<object, object, object, object, object>(ObservedELLSelected, ObservedLKDSelected, ObservedLSTSelected, ObservedSelectableSelected, CurrentSearchText);
      if (!Equals(key, _loadedKey) || SynchronizeOnNextRequest) {
        _loadedKey = key;
        if (Food != null) Food.PresentationModel.WGRSearchModel.Selected = ObservedSelectableSelected;
        var page = ObservedSelectableSelected == null ? null
          : Articles.search(SessionId, ObservedELLSelected, ObservedLKDSelected, ObservedLSTSelected, ObservedSelectableSelected, CurrentSearchText, null, RequestRangeStart, PAGE_SIZE, ObservedELLSearchModel);
        fill(rows, page, ObservedSelectableSelected);
        ObservedArticleTotal = page?.Total ?? 0;
        if (page?.Message != null) details.ObservedTransactionStatus = new global::com.biz.brarivan.cloud.beans.TransactionInfoMessage(page.Message);
        // The search the list shows is the one an extended search goes on with.
        if (Food != null) Food.PresentationModel.CurrentWST7FISearch = CurrentSearchText == null ? null : new global::com.biz.brarivan.cloud.lists.WST7FISearch(null,
          ObservedELLSelected, ObservedLKDSelected, ObservedSelectableSelected, ObservedLSTSelected, null, null, null, CurrentSearchText, PAGE_SIZE);
      }
      ObservedBrarivanArticleSearchModel.ReplaceAll(rows.List);
      if (ObservedBrarivanArticleSelected != null && !ObservedBrarivanArticleSearchModel.Contains(ObservedBrarivanArticleSelected)) ObservedBrarivanArticleSelected = null;
    }

    // The list's incremental load (on a worker): the page after the rows already there, added on the UI thread unless the
    // selections changed or another load added it meanwhile.
    private uint loadNextPage() {
      object key = _loadedKey;
      var rows = details.FilteredModel;
      int start = RequestRangeStart + rows.List.Count;
      var page = Articles.search(SessionId, ObservedELLSelected, ObservedLKDSelected, ObservedLSTSelected, ObservedSelectableSelected, CurrentSearchText, null, start, PAGE_SIZE, ObservedELLSearchModel);
      Food.invokeLater(new global::com.biz.brarivan.j2pcl.lang.ActionRunnable(() => {
        if (!Equals(key, _loadedKey) || RequestRangeStart + rows.List.Count != start) return;
        rows.List.AddRange(page.Rows);
        foreach (var w in page.Rows) ObservedBrarivanArticleSearchModel.Add(w);
      }));
      return (uint)page.Rows.Count;
    }

    internal static void fill(global::com.biz.brarivan.cloud.connections.AbstractDefaultSearchModel<global::com.biz.brarivan.cloud.beans.WST, global::com.biz.brarivan.cloud.beans.WGR> rows, global::com.biz.brarivan.cloud.ws.ArticlePage page, global::com.biz.brarivan.cloud.beans.WGR parent) {
      rows.NotifyObservers = false;
      rows.clear(parent);
      if (page != null) rows.List.AddRange(page.Rows);
      rows.NotifyObservers = true;
      rows.notifyDataHasChanged();
    }
  }

  public partial class WSTDetails4ExtendedSearchTransaction {
    private object _loadedKey, _filterKey;
    /// <summary>The count of all articles the last search matched.</summary>
    public int ObservedArticleTotal { get; private set; }

    // The supplier picker holds the user's suppliers, the one the page was opened for chosen; without one the groups and
    // brands are those of all of them.
    private void loadFromServer(Beans.LIF lif) {
      var app = App as global::com.biz.brarivan.android.FoodApp;
      if (app != null) foreach (var l in app.PresentationModel.ELLSearchModel.List) ObservedELLSearchModel.Add(l);
      if (lif != null && !ObservedELLSearchModel.Contains(lif)) ObservedELLSearchModel.Add(lif);
      if (lif != null) ObservedELLSelected = lif; else onFilterChanged();
    }

    // The groups list and the brand picker show those of the articles the search looks at (the chosen supplier's while
    // restricted); a chosen group or brand that is not among them is dropped.
    protected override void onFilterChanged() {
      var app = App as global::com.biz.brarivan.android.FoodApp;
      var ell = ELLRestricted ? ObservedELLSelected : null;
      if (app != null && app.ServletWriter.sessionId != null && !Equals(_filterKey, global::System.Tuple.Create<object>(ell))) {
        _filterKey = global::System.Tuple.Create<object>(ell);
        FilteredModel.clear();
        foreach (var g in Articles.groups(app.ServletWriter.sessionId, ell, null, null) ?? new List<Beans.WGR>()) FilteredModel.add(g, true);
        FilteredModel.notifyDataHasChanged();
        ObservedLRZSearchModel.ReplaceAll(Articles.brands(app.ServletWriter.sessionId, ell));
        if (ObservedLRZSelected != null && !ObservedLRZSearchModel.Contains(ObservedLRZSelected)) ObservedLRZSelected = null;
        ObservedSelectableSelected = FilteredModel.getItem(ObservedSelectableSelected);
      }
      onRowsChanged();
    }

    // The extended search looks at all groups (or the chosen one) of the supplier the page was opened for, or of all the
    // user's suppliers once unrestricted; the alternative search asks for the articles that can replace CurrentFISearch's.
    public override void onRowsChanged() {
      var rows = getViewDetailsTransaction().FilteredModel;
      var fi = CurrentFISearch;
      object key = global::System.Tuple.Create<object, object, object, object, object, object>(ELLRestricted ? ObservedELLSelected : null, ObservedSelectableSelected, ObservedLRZSelected, CurrentSearchText, fi, CurrentRequestType);
      var app = App as global::com.biz.brarivan.android.FoodApp;
      if (!Equals(key, _loadedKey) && (CurrentSearchText != null || fi?.wstid != null) && app != null) {
        _loadedKey = key;
        var page = Articles.search(app.ServletWriter.sessionId, ELLRestricted ? ObservedELLSelected : null, null, null, ObservedSelectableSelected,
          fi?.wstid != null ? null : CurrentSearchText, fi?.wstid, 0, WST4WGRDetails4WGRTransaction.PAGE_SIZE, app.PresentationModel.ELLSearchModel.List, ObservedLRZSelected);
        WST4WGRDetails4WGRTransaction.fill(rows, page, ObservedSelectableSelected);
        ObservedArticleTotal = page.Total;
        if (page.Message != null) getViewDetailsTransaction().ObservedTransactionStatus = new global::com.biz.brarivan.cloud.beans.TransactionInfoMessage(page.Message);
      }
      ObservedBrarivanArticleSearchModel.ReplaceAll(rows.List);
      if (ObservedBrarivanArticleSelected != null && !ObservedBrarivanArticleSearchModel.Contains(ObservedBrarivanArticleSelected)) ObservedBrarivanArticleSelected = null;
    }
  }
}
