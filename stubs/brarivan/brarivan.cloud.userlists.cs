// Stand-in for the vendor framework: the list commands of the web service (shopping lists, stock lists, updated prices,
// watched ingredients, brand shops) and the server loading of their transactions (EKP4EKLDetails4EKLTransaction,
// EKLEditTransaction, EKP0PrseUpdated4EKL0Details4EKL0Transaction, PRD4ABODetails4ABOTransaction, LGP4LGBDetails4LGBTransaction,
// PRD4LRZDetails4LRZTransaction) and of the shopping-list choice of an article (WST7ViewDetails2Transaction).
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Beans = com.biz.brarivan.cloud.beans;
using BigDecimal = com.biz.brarivan.j2pcl.math.BigDecimal;

namespace com.biz.brarivan.cloud.ws
{
  /// <summary>The list commands: shopping lists (ekls, eklsave, ekps, ekpset), updated prices (prseupdates), watched ingredients (abos), stock lists (lgos, lgbs, lgps, lgpset), brand shops (lrzs, prd4lrz).</summary>
  public static class UserLists {
    private static string str(JsonNode n) => n is JsonValue v && v.TryGetValue(out string s) ? s : null;
    private static BigDecimal big(JsonNode n) => n == null ? null : new BigDecimal(n.ToJsonString());
    internal static long? num(BigDecimal v) => v == null ? (long?)null : long.Parse(v.toPlainString(), System.Globalization.CultureInfo.InvariantCulture);

    private static List<Beans.EKL> ekl(JsonObject a) =>
      (a["ekl"] as JsonArray ?? new JsonArray()).Select(l => new Beans.EKL { id = big(l["id"]), Name = str(l["name"]) }).ToList();

    /// <summary>The user's shopping lists at the supplier and customer number; null if refused.</summary>
    public static List<Beans.EKL> lists(string sessionId, Beans.LIF lif, Beans.LKD lkd) {
      var a = WebService.call("ekls", new JsonObject { ["sessionId"] = sessionId, ["lifId"] = num(lif?.id), ["lkdId"] = num(lkd?.id) });
      return WebService.ok(a) ? ekl(a) : null;
    }

    /// <summary>Stores the user's shopping lists at the supplier and customer number as given (new ones without id, copies with their source); the stored lists.</summary>
    public static List<Beans.EKL> save(string sessionId, Beans.LIF lif, Beans.LKD lkd, IEnumerable<Beans.EKL> lists) {
      var arr = new JsonArray();
      foreach (var l in lists) arr.Add(new JsonObject { ["id"] = num(l.id), ["name"] = l.Name, ["copyOf"] = num((l as Beans.EKLNew)?.Prototype?.id) });
      var a = WebService.call("eklsave", new JsonObject { ["sessionId"] = sessionId, ["lifId"] = num(lif?.id), ["lkdId"] = num(lkd?.id), ["ekl"] = arr });
      return WebService.ok(a) ? ekl(a) : null;
    }

    /// <summary>The rows of a list of articles with quantities (ekp, lgp, ...) as the list's beans, with their basket quantities (bspme).</summary>
    internal static List<T> rows<T>(JsonArray rows, IEnumerable<Beans.LIF> known) where T : Beans.BrarivanArticle, new() {
      var list = new List<T>();
      int ordinal = 0;
      foreach (var w in rows ?? new JsonArray()) {
        var lifId = big(w["lifId"]);
        var wst = new Beans.WST(big(w["id"]), str(w["name"]), str(w["lifname"]), null, lifId, null, str(w["ean"]), null, str(w["brand"]), null,
          null, big(w["prse"]), null, null, big(w["wgrId"]), null, big(w["mwst"]), null, null, Beans.LIF.instance(lifId, known), ordinal) { PAKE = str(w["pake"]), PicIdStr = str(w["pic"]) };
        list.Add(new T { id = wst.id, WST0 = wst, PosME = (int?)w["me"] ?? 0, Added2BasketME = (int?)w["bspme"] ?? 0, Ordinal = ordinal++ });
      }
      return list;
    }

    /// <summary>The positions of the shopping list that match the text.</summary>
    public static List<Beans.EKP> positions(string sessionId, Beans.EKL ekl, string text, IEnumerable<Beans.LIF> known) {
      var a = WebService.call("ekps", new JsonObject { ["sessionId"] = sessionId, ["eklId"] = num(ekl?.id), ["text"] = text });
      return rows<Beans.EKP>(a["ekp"] as JsonArray, known);
    }

    /// <summary>The user's watched prices at the supplier that changed since the date the server keeps for the user, matching the text.</summary>
    public static List<Beans.EKP> priceUpdates(string sessionId, Beans.LIF lif, Beans.LKD lkd, string text, IEnumerable<Beans.LIF> known) {
      var a = WebService.call("prseupdates", new JsonObject { ["sessionId"] = sessionId, ["lifId"] = num(lif?.id), ["lkdId"] = num(lkd?.id), ["text"] = text });
      return rows<Beans.EKP>(a["ekp"] as JsonArray, known);
    }

    /// <summary>The user's watched ingredients (ABO) that match the text, with their change flags, the changed ones first.</summary>
    public static List<Beans.ABO> watchedIngredients(string sessionId, string text, IEnumerable<Beans.LIF> known) {
      var a = WebService.call("abos", new JsonObject { ["sessionId"] = sessionId, ["text"] = text });
      var list = rows<Beans.ABO>(a["abo"] as JsonArray, known);
      for (int i = 0; i < list.Count; i++) list[i].updated = (bool)a["abo"][i]["updated"];
      return list;
    }

    /// <summary>The user's storage locations (LGO) and storage lists (LGS).</summary>
    public static void storage(string sessionId, List<Beans.LGO> lgo, List<Beans.LGS> lgs) {
      var a = WebService.call("lgos", new JsonObject { ["sessionId"] = sessionId });
      foreach (var l in a["lgo"] as JsonArray ?? new JsonArray()) lgo.Add(new Beans.LGO { id = big(l["id"]), name = str(l["name"]) });
      foreach (var l in a["lgs"] as JsonArray ?? new JsonArray()) lgs.Add(new Beans.LGS { id = big(l["id"]), name = str(l["name"]) });
    }

    /// <summary>The user's stock lists (LGB) of the supplier, customer number, storage location and storage list.</summary>
    public static List<Beans.LGB> stockLists(string sessionId, Beans.LIF lif, Beans.LKD lkd, Beans.LGO lgo, Beans.LGS lgs) {
      var a = WebService.call("lgbs", new JsonObject { ["sessionId"] = sessionId, ["lifId"] = num(lif?.id), ["lkdId"] = num(lkd?.id), ["lgoId"] = num(lgo?.id), ["lgsId"] = num(lgs?.id) });
      return (a["lgb"] as JsonArray ?? new JsonArray()).Select(l => new Beans.LGB { id = big(l["id"]), name = str(l["name"]) }).ToList();
    }

    /// <summary>The positions of the stock list that match the text.</summary>
    public static List<Beans.LGP> stockPositions(string sessionId, Beans.LGB lgb, string text, IEnumerable<Beans.LIF> known) =>
      rows<Beans.LGP>(WebService.call("lgps", new JsonObject { ["sessionId"] = sessionId, ["lgbId"] = num(lgb?.id), ["text"] = text })["lgp"] as JsonArray, known);

    /// <summary>Sets the stock quantity of the article on the stock list; false if refused.</summary>
    public static bool setStockPosition(string sessionId, Beans.LGB lgb, Beans.BrarivanArticle article, int me) =>
      WebService.ok(WebService.call("lgpset", new JsonObject { ["sessionId"] = sessionId, ["lgbId"] = num(lgb?.id), ["wstId"] = num(article?.id), ["me"] = me }));

    /// <summary>The shops of the brand (manufacturer ERZ).</summary>
    public static List<Beans.LRZ> brandShops(string sessionId, Beans.ERZ erz) {
      var a = WebService.call("lrzs", new JsonObject { ["sessionId"] = sessionId, ["erzId"] = num(erz?.id) });
      return (a["lrz"] as JsonArray ?? new JsonArray()).Select(l => new Beans.LRZ { id = big(l["id"]), name = str(l["name"]) }).ToList();
    }

    /// <summary>The brand's products in the shop (all its shops without one) that match the text.</summary>
    public static List<Beans.ABO> brandProducts(string sessionId, Beans.ERZ erz, Beans.LRZ lrz, string text, IEnumerable<Beans.LIF> known) =>
      rows<Beans.ABO>(WebService.call("prd4lrz", new JsonObject { ["sessionId"] = sessionId, ["erzId"] = num(erz?.id), ["lrzId"] = num(lrz?.id), ["text"] = text })["prd"] as JsonArray, known);

    /// <summary>Sets the quantity of the article on the shopping list (0 removes it; null adds it once if not listed); false if refused.</summary>
    public static bool setPosition(string sessionId, Beans.EKL ekl, Beans.BrarivanArticle article, int? me) =>
      WebService.ok(WebService.call("ekpset", new JsonObject { ["sessionId"] = sessionId, ["eklId"] = num(ekl?.id), ["wstId"] = num(article?.id), ["me"] = me }));
  }
}

namespace com.biz.brarivan.cloud.transactions
{
  using UserLists = global::com.biz.brarivan.cloud.ws.UserLists;
  using Model = global::com.biz.brarivan.cloud.model;

  public partial class EKP4EKLDetails4EKLTransaction {
    private object _listsKey, _loadedKey;
    private bool _loading;
    private global::com.biz.brarivan.android.FoodApp Food => App as global::com.biz.brarivan.android.FoodApp;
    private string SessionId => Food?.ServletWriter.sessionId;

    // The pickers start with the user's suppliers; the first one (or the one of the list selected before) is chosen.
    private void loadFromServer() {
      var pm = Food?.PresentationModel;
      if (pm == null) return;
      foreach (var lif in pm.ELLSearchModel.List) ObservedELLSearchModel.Add(lif);
      // The lists edited elsewhere (EKLEditTransaction) come back through the model: a removed selection falls to the first list.
      FilteredModel.DataChanged += (s, e) => {
        if (_loading) return;
        if (FilteredModel.getItem(ObservedSelectableSelected) == null) ObservedSelectableSelected = FilteredModel.getItem(0);
        onRowsChanged();
      };
      ObservedELLSelected = ObservedELLSearchModel.FirstOrDefault(l => Equals(l, pm.EKLSearchModel.Parent)) ?? ObservedELLSearchModel.FirstOrDefault();
    }

    // A picker changed: a new supplier brings its customer numbers; the lists follow supplier and customer number.
    protected override void onFilterChanged() {
      if (_loading || Food == null) return;
      _loading = true;
      try {
        var ell = ObservedELLSelected;
        if (ObservedLKDSelected == null || !Equals(ObservedLKDSelected.lifId, ell?.id)) {
          ObservedLKDSearchModel.ReplaceAll(ell?.LKDs);
          ObservedLKDSelected = ObservedLKDSearchModel.FirstOrDefault();
        }
        object key = global::System.Tuple.Create<object, object>(ell, ObservedLKDSelected);
        if (!Equals(key, _listsKey)) {
          _listsKey = key;
          var lists = ell == null ? null : UserLists.lists(SessionId, ell, ObservedLKDSelected);
          var before = ObservedSelectableSelected ?? Food.PresentationModel.EKLSearchModel.Selected;
          FilteredModel.clear(ell);
          if (lists != null) foreach (var l in lists) FilteredModel.add(l, true);
          FilteredModel.notifyDataHasChanged();
          ObservedSelectableSelected = FilteredModel.getItem(before) ?? FilteredModel.getItem(0);
        }
      } finally { _loading = false; }
      onRowsChanged();
    }

    // The rows are the positions of the selected list that match the search text, asked again when one of them changed.
    public override void onRowsChanged() {
      if (_loading) return;
      var rows = details.FilteredModel;
      var pm = Food?.PresentationModel.EKLSearchModel;
      if (pm != null && !ReferenceEquals(pm.List, FilteredModel.List)) {
        pm.List.Clear(); pm.List.AddRange(FilteredModel.List); pm.Parent = FilteredModel.Parent; pm.Selected = ObservedSelectableSelected;
      }
      object key = global::System.Tuple.Create<object, object, object>(ObservedSelectableSelected, ObservedSelectableSelected?.id, CurrentSearchText);
      if (!Equals(key, _loadedKey)) {
        _loadedKey = key;
        rows.NotifyObservers = false;
        rows.clear(ObservedSelectableSelected);
        if (ObservedSelectableSelected?.id != null) rows.List.AddRange(UserLists.positions(SessionId, ObservedSelectableSelected, CurrentSearchText, ObservedELLSearchModel));
        rows.NotifyObservers = true;
        rows.notifyDataHasChanged();
      }
      ObservedBrarivanArticleSearchModel.ReplaceAll(rows.List);
      if (ObservedBrarivanArticleSelected != null && !ObservedBrarivanArticleSearchModel.Contains(ObservedBrarivanArticleSelected)) ObservedBrarivanArticleSelected = null;
    }

    // A list quantity (EKP_DML) is stored on the server and the rows are asked again; so is a basket quantity (BSP_DML).
    protected override bool onDataBeanMenuAction(Model.BrarivanDataBeanIf master, Model.BrarivanDataBeanIf child, Model.IFoodAppMenueAction action) {
      if (action?.Descriptor == Model.MenuActionDescriptor.ADD2BSP_ME) { base.onDataBeanMenuAction(master, child, action); _loadedKey = null; onRowsChanged(); return true; }
      if (action?.Id != Model.ServerEventType4FoodAppConst.EKP_DML || !(master is Beans.EKP ekp) || ObservedSelectableSelected == null) return false;
      UserLists.setPosition(SessionId, ObservedSelectableSelected, ekp, ekp.PosME);
      _loadedKey = null;
      onRowsChanged();
      return true;
    }
  }

  public partial class EKLEditTransaction {
    // The lists are stored on the server for the supplier and customer number of the transaction edited; the new ones get their ids.
    // Without a transaction edited (the list choice of an article) they are the lists of the model's supplier at its first customer number.
    protected override void store() {
      var app = App as global::com.biz.brarivan.android.FoodApp;
      var lif = ObservedELLSelected ?? FilteredModel.Parent;
      if (app == null || lif == null) return;
      var stored = UserLists.save(app.ServletWriter.sessionId, lif, ObservedLKDSelected ?? lif.LKDs?.FirstOrDefault(), FilteredModel.List);
      if (stored == null || stored.Count != FilteredModel.List.Count) return;
      for (int i = 0; i < stored.Count; i++) FilteredModel.List[i].id = stored[i].id;
    }

    // Every list offers remove, rename and copy on its row ("more" sheet); the labels are shown as they are.
    private static readonly Model.IFoodAppMenueAction[] RowActions = {
      new Model.FoodAppMenueAction(null, Model.MenuActionDescriptor.WGRELEMENT2RECORDMENUE_REMOVE_CHILD, "Remove"),
      new Model.FoodAppMenueAction(null, Model.MenuActionDescriptor.WGRELEMENT2RECORDMENUE_RENAME_CHILD, "Rename"),
      new Model.FoodAppMenueAction(null, Model.MenuActionDescriptor.WGRELEMENT2RECORDMENUE_SAVE_CHILD, "Copy") };
    private void offerRowActions() {
      details.MenuActions.Clear();
      foreach (var l in FilteredModel.List) { var a = new global::com.biz.brarivan.j2pcl.util.J2CVector<Model.IFoodAppMenueAction>(); a.AddRange(RowActions); details.MenuActions[l] = a; }
    }

    // Remove takes the list out, rename puts the renamed copy in its place, sort moves the dragged list to the target's place in the sort panel.
    private bool onRowAction(Beans.EKL master, Beans.EKL child, Model.IFoodAppMenueAction action) {
      int at = FilteredModel.getItemPos(master);
      if (at < 0) return false;
      switch (action?.Descriptor) {
        case Model.MenuActionDescriptor.WGRELEMENT2RECORDMENUE_REMOVE_CHILD:
          FilteredModel.List.RemoveAt(at);
          if (Equals(ObservedSelectableSelected, master)) ObservedSelectableSelected = FilteredModel.getItem(0);
          break;
        case Model.MenuActionDescriptor.WGRELEMENT2RECORDMENUE_RENAME_CHILD when child != null:
          FilteredModel.List[at] = child;
          break;
        case Model.MenuActionDescriptor.WGRELEMENT2RECORDMENUE_SORT_CHILD when child != null:
          int to = ObservedSelectableSortModel.IndexOf(child), from = ObservedSelectableSortModel.IndexOf(master);
          if (to >= 0 && from >= 0) ObservedSelectableSortModel.Move(from, to);
          return true;
        default: return false;
      }
      FilteredModel.notifyDataHasChanged();
      ObservedAnyDataBeanModifications = true;
      return true;
    }
  }

  public partial class EKP0PrseUpdated4EKL0Details4EKL0Transaction {
    private object _loadedKey;
    private bool _loading;
    private global::com.biz.brarivan.android.FoodApp Food => App as global::com.biz.brarivan.android.FoodApp;

    // The pickers start with the user's suppliers, the first one chosen.
    private void loadFromServer() {
      var pm = Food?.PresentationModel;
      if (pm == null) return;
      foreach (var lif in pm.ELLSearchModel.List) ObservedELLSearchModel.Add(lif);
      ObservedELLSelected = ObservedELLSearchModel.FirstOrDefault();
    }

    // A new supplier brings its customer numbers.
    protected override void onFilterChanged() {
      if (_loading) return;
      _loading = true;
      try {
        if (ObservedLKDSelected == null || !Equals(ObservedLKDSelected.lifId, ObservedELLSelected?.id)) {
          ObservedLKDSearchModel.ReplaceAll(ObservedELLSelected?.LKDs);
          ObservedLKDSelected = ObservedLKDSearchModel.FirstOrDefault();
        }
      } finally { _loading = false; }
      onRowsChanged();
    }

    // The rows are the server's changed prices for supplier, customer number and search text, asked again when one of them changed.
    public override void onRowsChanged() {
      if (_loading) return;
      var rows = details.FilteredModel;
      object key = global::System.Tuple.Create<object, object, object>(ObservedELLSelected, ObservedLKDSelected, CurrentSearchText);
      if (!Equals(key, _loadedKey) && Food?.ServletWriter.sessionId != null) {
        _loadedKey = key;
        rows.NotifyObservers = false;
        rows.clear(ObservedSelectableSelected);
        if (ObservedELLSelected != null) rows.List.AddRange(UserLists.priceUpdates(Food.ServletWriter.sessionId, ObservedELLSelected, ObservedLKDSelected, CurrentSearchText, ObservedELLSearchModel));
        rows.NotifyObservers = true;
        rows.notifyDataHasChanged();
      }
      ObservedBrarivanArticleSearchModel.ReplaceAll(rows.List);
      if (ObservedBrarivanArticleSelected != null && !ObservedBrarivanArticleSearchModel.Contains(ObservedBrarivanArticleSelected)) ObservedBrarivanArticleSelected = null;
    }
  }

  public partial class PRD4ABODetails4ABOTransaction {
    private object _loadedKey;

    // The rows are the server's watched ingredients matching the search text, asked again when the text changed.
    public override void onRowsChanged() {
      var app = App as global::com.biz.brarivan.android.FoodApp;
      var rows = details.FilteredModel;
      if (!Equals(CurrentSearchText ?? "", _loadedKey) && app?.ServletWriter.sessionId != null) {
        _loadedKey = CurrentSearchText ?? "";
        rows.NotifyObservers = false;
        rows.clear(ObservedSelectableSelected);
        rows.List.AddRange(UserLists.watchedIngredients(app.ServletWriter.sessionId, CurrentSearchText, app.PresentationModel.ELLSearchModel.List));
        rows.NotifyObservers = true;
        rows.notifyDataHasChanged();
      }
      ObservedBrarivanArticleSearchModel.ReplaceAll(rows.List);
      if (ObservedBrarivanArticleSelected != null && !ObservedBrarivanArticleSearchModel.Contains(ObservedBrarivanArticleSelected)) ObservedBrarivanArticleSelected = null;
    }
  }

  public partial class LGP4LGBDetails4LGBTransaction {
    private object _listsKey, _loadedKey;
    private bool _loading;
    private global::com.biz.brarivan.android.FoodApp Food => App as global::com.biz.brarivan.android.FoodApp;
    private string SessionId => Food?.ServletWriter.sessionId;

    // The pickers start with the user's suppliers, storage locations and storage lists, the first of each (or the list's location) chosen.
    private void loadFromServer() {
      var pm = Food?.PresentationModel;
      if (pm == null || SessionId == null) return;
      var lgo = new List<Beans.LGO>(); var lgs = new List<Beans.LGS>();
      UserLists.storage(SessionId, lgo, lgs);
      pm.LGOSearchModel.clear(); pm.LGOSearchModel.List.AddRange(lgo);
      _loading = true;
      try {
        ObservedLGOSearchModel.ReplaceAll(lgo); ObservedLGSSearchModel.ReplaceAll(lgs);
        foreach (var lif in pm.ELLSearchModel.List) ObservedELLSearchModel.Add(lif);
        ObservedELLSelected = ObservedELLSearchModel.FirstOrDefault();
        ObservedLGOSelected = lgo.FirstOrDefault(l => Equals(l, pm.LGBSearchModel.Parent)) ?? lgo.FirstOrDefault();
        ObservedLGSSelected = lgs.FirstOrDefault();
      } finally { _loading = false; }
      onFilterChanged();
    }

    // A picker changed: a new supplier brings its customer numbers; the stock lists follow all four pickers.
    protected override void onFilterChanged() {
      if (_loading || SessionId == null) return;
      _loading = true;
      try {
        if (ObservedLKDSelected == null || !Equals(ObservedLKDSelected.lifId, ObservedELLSelected?.id)) {
          ObservedLKDSearchModel.ReplaceAll(ObservedELLSelected?.LKDs);
          ObservedLKDSelected = ObservedLKDSearchModel.FirstOrDefault();
        }
        object key = global::System.Tuple.Create<object, object, object, object>(ObservedELLSelected, ObservedLKDSelected, ObservedLGOSelected, ObservedLGSSelected);
        if (!Equals(key, _listsKey)) {
          _listsKey = key;
          var before = ObservedSelectableSelected ?? Food.PresentationModel.LGBSearchModel.Selected;
          FilteredModel.clear(ObservedLGOSelected);
          if (ObservedELLSelected != null) foreach (var l in UserLists.stockLists(SessionId, ObservedELLSelected, ObservedLKDSelected, ObservedLGOSelected, ObservedLGSSelected)) FilteredModel.add(l, true);
          FilteredModel.notifyDataHasChanged();
          var pm = Food.PresentationModel.LGBSearchModel;
          pm.clear(ObservedLGOSelected); pm.List.AddRange(FilteredModel.List);
          ObservedSelectableSelected = FilteredModel.getItem(before) ?? FilteredModel.getItem(0);
          pm.Selected = ObservedSelectableSelected;
        }
      } finally { _loading = false; }
      onRowsChanged();
    }

    // The rows are the positions of the selected stock list that match the search text.
    public override void onRowsChanged() {
      if (_loading || SessionId == null) return;
      var rows = details.FilteredModel;
      object key = global::System.Tuple.Create<object, object>(ObservedSelectableSelected, CurrentSearchText);
      if (!Equals(key, _loadedKey)) {
        _loadedKey = key;
        rows.NotifyObservers = false;
        rows.clear(ObservedSelectableSelected);
        if (ObservedSelectableSelected != null) rows.List.AddRange(UserLists.stockPositions(SessionId, ObservedSelectableSelected, CurrentSearchText, ObservedELLSearchModel));
        rows.NotifyObservers = true;
        rows.notifyDataHasChanged();
        var pm = Food.PresentationModel.LGPSearchModel;
        pm.clear(ObservedSelectableSelected); pm.List.AddRange(rows.List);
      }
      ObservedBrarivanArticleSearchModel.ReplaceAll(rows.List);
      if (ObservedBrarivanArticleSelected != null && !ObservedBrarivanArticleSearchModel.Contains(ObservedBrarivanArticleSelected)) ObservedBrarivanArticleSelected = null;
    }

    // A stock quantity (LGP_DML) is stored on the server and the rows are asked again; so is a basket quantity (BSP_DML).
    protected override bool onDataBeanMenuAction(Model.BrarivanDataBeanIf master, Model.BrarivanDataBeanIf child, Model.IFoodAppMenueAction action) {
      if (action?.Descriptor == Model.MenuActionDescriptor.ADD2BSP_ME) { base.onDataBeanMenuAction(master, child, action); _loadedKey = null; onRowsChanged(); return true; }
      if (action?.Id != Model.ServerEventType4FoodAppConst.LGP_DML || !(master is Beans.LGP lgp) || ObservedSelectableSelected == null) return false;
      UserLists.setStockPosition(SessionId, ObservedSelectableSelected, lgp, lgp.PosME);
      _loadedKey = null;
      onRowsChanged();
      return true;
    }
  }

  public partial class PRD4LRZDetails4LRZTransaction {
    private object _loadedKey;
    private global::com.biz.brarivan.android.FoodApp Food => App as global::com.biz.brarivan.android.FoodApp;

    /// <summary>The shops as the shop picker binds them (its items are the collection's values).</summary>
    public sealed class LRZCollection : ObservedBeanCollection<Beans.LRZ> {
      public LRZCollection(Beans.IBrarivanDataBeanContext context) : base(context) { }
      public IList<Beans.LRZ> ObservedLRZSearchModelValues => this;
    }

    // The shops are those of the brand chosen on the dashboard (PM.ERZSearchModel); the one opened with (or the first) is chosen.
    private void loadFromServer() {
      var pm = Food?.PresentationModel;
      if (pm == null || Food.ServletWriter.sessionId == null) return;
      var before = ObservedSelectableSelected;
      FilteredModel.clear(pm.ERZSearchModel.Selected);
      foreach (var l in UserLists.brandShops(Food.ServletWriter.sessionId, pm.ERZSearchModel.Selected)) FilteredModel.add(l, true);
      pm.LRZ4ERZSearchModel.clear(pm.ERZSearchModel.Selected); pm.LRZ4ERZSearchModel.List.AddRange(FilteredModel.List);
      ObservedLRZSearchModel.ReplaceAll(FilteredModel.List);
      FilteredModel.notifyDataHasChanged();
      ObservedSelectableSelected = FilteredModel.getItem(before) ?? FilteredModel.getItem(0);
    }

    // The rows are the brand's products in the chosen shop that match the search text, asked again when one of them changed.
    public override void onRowsChanged() {
      var pm = Food?.PresentationModel;
      var rows = details.FilteredModel;
      object key = global::System.Tuple.Create<object, object>(ObservedSelectableSelected, CurrentSearchText);
      if (!Equals(key, _loadedKey) && pm != null && Food.ServletWriter.sessionId != null) {
        _loadedKey = key;
        pm.LRZ4ERZSearchModel.Selected = ObservedSelectableSelected;
        rows.NotifyObservers = false;
        rows.clear(ObservedSelectableSelected);
        rows.List.AddRange(UserLists.brandProducts(Food.ServletWriter.sessionId, pm.ERZSearchModel.Selected, ObservedSelectableSelected, CurrentSearchText, pm.ELLSearchModel.List));
        rows.NotifyObservers = true;
        rows.notifyDataHasChanged();
        pm.PRD4LRZSearchModel.clear(ObservedSelectableSelected); pm.PRD4LRZSearchModel.List.AddRange(rows.List);
      }
      ObservedBrarivanArticleSearchModel.ReplaceAll(rows.List);
      if (ObservedBrarivanArticleSelected != null && !ObservedBrarivanArticleSearchModel.Contains(ObservedBrarivanArticleSelected)) ObservedBrarivanArticleSelected = null;
    }
  }

  public partial class WST7ViewDetails2Transaction<T1,T2> {
    // The lists offered for an article are the user's lists at the article's supplier and the first customer number there.
    private void loadEKLSelectCollection(Beans.BrarivanArticle article) {
      var app = App as global::com.biz.brarivan.android.FoodApp;
      var lif = app?.PresentationModel.ELLSearchModel.List.FirstOrDefault(l => l.id?.toPlainString() == article?.LifIdStr);
      FilteredEKLSelectCollection.clear(lif);
      if (lif != null) FilteredEKLSelectCollection.List.AddRange(UserLists.lists(app.ServletWriter.sessionId, lif, lif.LKDs?.FirstOrDefault()) ?? new List<Beans.EKL>());
      FilteredEKLSelectCollection.notifyDataHasChanged();
    }

    // An article put on a shopping list (EKP_DML): on the list chosen or just made (master).
    private bool onShoppingListAction(Model.BrarivanDataBeanIf master, Model.BrarivanDataBeanIf child, Model.IFoodAppMenueAction action) {
      if (action?.Id != Model.ServerEventType4FoodAppConst.EKP_DML || action.Descriptor == Model.MenuActionDescriptor.PROSENT_ME) return false;
      var ekl = master as Beans.EKL;
      var article = child as Beans.BrarivanArticle;
      var app = App as global::com.biz.brarivan.android.FoodApp;
      if (ekl?.id == null || article == null || app == null) return false;
      UserLists.setPosition(app.ServletWriter.sessionId, ekl, article, null);
      return true;
    }
  }
}
