// Stand-in for the vendor framework: the basket commands of the web service and the server side of the basket
// transaction (BSP4BSTDetails4BSTTransaction): one basket per customer number, kept on the server.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using Beans = com.biz.brarivan.cloud.beans;
using Model = com.biz.brarivan.cloud.model;
using BigDecimal = com.biz.brarivan.j2pcl.math.BigDecimal;
using Context = global::android.content.Context;

namespace com.biz.brarivan.cloud.ws
{
  /// <summary>A basket as the server answers it: the basket, its positions, the position a change touched and the server's note.</summary>
  public sealed class BasketAnswer {
    public bool Ok { get; set; }
    public Beans.BST Basket { get; set; }
    public List<Beans.BSP> Rows { get; } = new List<Beans.BSP>();
    public string Remark { get; set; }
    public System.DateTime? LDate { get; set; }
    public BigDecimal Touched { get; set; }
    public string Message { get; set; }
  }

  /// <summary>The basket commands: basket, bsp_set (quantity, note, quick order), bst_set (remark, date), bst_remove, order.</summary>
  public static class Baskets {
    private static string str(JsonNode n) => n is JsonValue v && v.TryGetValue(out string s) ? s : null;
    private static BigDecimal big(JsonNode n) => n == null ? null : new BigDecimal(n.ToJsonString());
    private static JsonObject query(string sessionId, Beans.LKD lkd) => new JsonObject { ["sessionId"] = sessionId, ["lkdId"] = long.Parse(lkd.id.toPlainString(), CultureInfo.InvariantCulture) };
    private static string day(System.DateTime? d) => d?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

    private static BasketAnswer call(string command, JsonObject q, IEnumerable<Beans.LIF> known) {
      var a = WebService.call(command, q);
      var r = new BasketAnswer { Ok = WebService.ok(a), Message = str(a["message"]) ?? (WebService.ok(a) ? null : WebService.error(a)), Touched = big(a["wstId"]) };
      if (!(a["bst"] is JsonObject b)) return r;
      r.Basket = new Beans.BST { id = big(b["id"]), name = str(b["name"]), lifId = big(b["lifId"]), lfknr = str(b["lfknr"]), StrSum = str(b["sum"]), WrgCode = str(b["wrgcode"]) };
      r.Remark = str(b["remark"]);
      if (System.DateTime.TryParseExact(str(b["ldate"]), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d)) r.LDate = d;
      int ordinal = 0;
      foreach (var p in (JsonArray)a["bsp"]) {
        var lifId = big(p["lifId"]);
        var wst = new Beans.WST(big(p["id"]), str(p["name"]), str(p["lifname"]), null, lifId, null, str(p["ean"]), null, str(p["brand"]), null,
          null, big(p["prse"]), null, null, null, null, big(p["mwst"]), null, null, Beans.LIF.instance(lifId, known), ordinal) { PAKE = str(p["pake"]), PicIdStr = str(p["pic"]) };
        r.Rows.Add(new Beans.BSP(ordinal++, wst.id, wst.Name, wst, r.Basket.id, lifId, r.Basket.lfknr, null, null, big(p["sum"]), null, big(p["me"]), str(p["info"])));
      }
      return r;
    }

    public static BasketAnswer load(string sessionId, Beans.LKD lkd, IEnumerable<Beans.LIF> known) => call("basket", query(sessionId, lkd), known);

    /// <summary>Sets (or with add: adds to) the quantity of the article wstId, or of the article the text names (quick order); info sets the note.</summary>
    public static BasketAnswer set(string sessionId, Beans.LKD lkd, BigDecimal wstId, string text, int? me, bool add, string info, bool setInfo, IEnumerable<Beans.LIF> known) {
      var q = query(sessionId, lkd);
      if (wstId != null) q["wstId"] = long.Parse(wstId.toPlainString(), CultureInfo.InvariantCulture); else q["text"] = text;
      if (me != null) q["me"] = me.Value;
      q["add"] = add;
      if (setInfo) q["info"] = info;
      return call("bsp_set", q, known);
    }

    public static BasketAnswer store(string sessionId, Beans.LKD lkd, string remark, System.DateTime? ldate, IEnumerable<Beans.LIF> known) {
      var q = query(sessionId, lkd); q["remark"] = remark; q["ldate"] = day(ldate);
      return call("bst_set", q, known);
    }

    public static BasketAnswer remove(string sessionId, Beans.LKD lkd, IEnumerable<Beans.LIF> known) => call("bst_remove", query(sessionId, lkd), known);

    /// <summary>Sends the basket as an order with its remark and delivery date; the answer holds the emptied basket.</summary>
    public static BasketAnswer order(string sessionId, Beans.LKD lkd, string remark, System.DateTime? ldate, IEnumerable<Beans.LIF> known) {
      var q = query(sessionId, lkd); q["remark"] = remark; q["ldate"] = day(ldate);
      return call("order", q, known);
    }
  }
}

namespace com.biz.brarivan.cloud.transactions
{
  using Baskets = global::com.biz.brarivan.cloud.ws.Baskets;
  using BasketAnswer = global::com.biz.brarivan.cloud.ws.BasketAnswer;

  public partial class BSP4BSTDetails4BSTTransaction {
    private bool _loading;
    private string _lfknr;
    private global::com.biz.brarivan.android.FoodApp Food => App as global::com.biz.brarivan.android.FoodApp;
    private string SessionId => Food?.ServletWriter.sessionId;
    private IEnumerable<Beans.LIF> Known => ObservedELLSearchModel;

    // The pickers start with the user's suppliers: the basket's supplier (or the one selected before, or the first) is chosen.
    private void loadFromServer(Beans.BST bst) {
      var pm = Food?.PresentationModel;
      if (pm == null) return;
      _lfknr = bst?.lfknr;
      foreach (var lif in pm.ELLSearchModel.List) ObservedELLSearchModel.Add(lif);
      ObservedELLSelected = ObservedELLSearchModel.FirstOrDefault(l => bst?.lifId != null && bst.lifId.Equals(l.id)) ?? pm.ELLSearchModel.Selected ?? ObservedELLSearchModel.FirstOrDefault();
    }

    // A new supplier brings its customer numbers; the basket is the one of the chosen number.
    protected override void onFilterChanged() {
      if (_loading) return;
      var ell = ObservedELLSelected;
      _loading = true;
      try {
        if (ObservedLKDSelected == null || !Equals(ObservedLKDSelected.lifId, ell?.id)) {
          ObservedLKDSearchModel.ReplaceAll(ell?.LKDs);
          ObservedLKDSelected = ObservedLKDSearchModel.FirstOrDefault(k => k.nr == _lfknr) ?? ObservedLKDSearchModel.FirstOrDefault();
        }
      } finally { _loading = false; }
      // Without the server the basket stays empty and the status line tells why (the pages that hold a basket still open).
      BasketAnswer a;
      try { a = ObservedLKDSelected == null || SessionId == null ? null : Baskets.load(SessionId, ObservedLKDSelected, Known); }
      catch (global::System.Net.Http.HttpRequestException) { a = new BasketAnswer { Message = Food.Resources.getString("error_no_connection") }; }
      show(a);
    }

    // The basket and its positions as the server answered; each position offers its note and removal on the row.
    private void show(BasketAnswer a) {
      var rows = getViewDetailsTransaction().FilteredModel;
      var bst = a?.Basket;
      _loading = true;
      try {
        FilteredModel.NotifyObservers = false;
        FilteredModel.clear(ObservedELLSelected);
        if (bst != null) FilteredModel.add(bst, true);
        FilteredModel.NotifyObservers = true;
        FilteredModel.notifyDataHasChanged();
        ObservedSelectableSelected = bst;
        rows.NotifyObservers = false;
        rows.clear(bst);
        getViewDetailsTransaction().MenuActions.Clear();
        if (a != null) foreach (var b in a.Rows) {
          rows.List.Add(b);
          var actions = new global::com.biz.brarivan.j2pcl.util.J2CVector<Model.IFoodAppMenueAction>();
          actions.Add(new Model.FoodAppMenueAction(Model.ServerEventType4FoodAppConst.BSP_DML, Model.MenuActionDescriptor.XMENUACTION_11_EDITBSPTINFO, Food.Resources.getString("action_edit1_bsptinfo"), global::com.biz.brarivan.j2pcl.util.MenuActionType.MENU));
          actions.Add(new Model.FoodAppMenueAction(Model.ServerEventType4FoodAppConst.BSP_DML, Model.MenuActionDescriptor.Remove, Food.Resources.getString("action_bsp_remove_from_basket"), global::com.biz.brarivan.j2pcl.util.MenuActionType.MENU));
          getViewDetailsTransaction().MenuActions[b] = actions;
        }
        rows.NotifyObservers = true;
        rows.notifyDataHasChanged();
        ObservedOrderInfo = a?.Remark;
        ObservedSelectedLDate = a?.LDate;
        if (Food != null && bst != null) Food.PresentationModel.BSTSearchModel.Selected = bst;
      } finally { _loading = false; }
      onRowsChanged();
      initOrderSubmit();
      if (a?.Message != null) getViewDetailsTransaction().ObservedTransactionStatus = new Beans.TransactionInfoMessage(a.Message);
    }

    private void storeOrderData() {
      if (!_loading && ObservedLKDSelected != null && SessionId != null) Baskets.store(SessionId, ObservedLKDSelected, _orderInfo, _ldate, Known);
    }

    private void quickOrder(string text) {
      var a = ObservedLKDSelected == null ? null : Baskets.set(SessionId, ObservedLKDSelected, null, text, 1, true, null, false, Known);
      if (a?.Touched == null) {
        if (a?.Message != null) getViewDetailsTransaction().ObservedTransactionStatus = new Beans.TransactionInfoMessage(a.Message);
        _quickOrderObserver?.onNotifyQuickOrderNoResults(getViewDetailsTransaction().ObservedTransactionStatus);
        return;
      }
      show(a);
      Beans.BSP found = getViewDetailsTransaction().FilteredModel.List.FirstOrDefault(b => a.Touched.Equals(b.id));
      ObservedBrarivanArticleSelected = found;
      _quickOrderObserver?.onNotifyQuickOrder(found, text);
    }

    private void reloadBasket() {
      if (ObservedLKDSelected != null) show(Baskets.load(SessionId, ObservedLKDSelected, Known));
    }

    // From an article list: the basket of the article's supplier, at the list's customer number when it is one of that
    // supplier's (else at the supplier's first one), gets the article with the row's quantity.
    internal static void add2Basket<T3,T1>(Context app, Beans.BrarivanArticle article, Beans.LKD listLKD, WST7ViewDetails2Transaction<T3,T1> details) {
      var food = app as global::com.biz.brarivan.android.FoodApp;
      var wst = article?.WST0;
      if (food == null || wst?.id == null) return;
      var known = food.PresentationModel.ELLSearchModel.List;
      var lkd = listLKD != null && Equals(listLKD.lifId, wst.lifId) ? listLKD : Beans.LIF.instance(wst.lifId, known).getAnyLKD4DML();
      var a = lkd == null ? null : Baskets.set(food.ServletWriter.sessionId, lkd, wst.id, null, article.Added2BasketME, false, null, false, known);
      details.ObservedTransactionStatus = new Beans.TransactionInfoMessage(a?.Touched != null ? food.Resources.getString("bsp_item_has_been_added_2_bst").Replace("{0}", wst.Name) : a?.Message ?? food.Resources.getString("lif_select_lkd"));
    }

    private void removeBasket() {
      if (ObservedLKDSelected != null) show(Baskets.remove(SessionId, ObservedLKDSelected, Known));
    }

    private void sendOrder() {
      var a = Baskets.order(SessionId, ObservedLKDSelected, _orderInfo, _ldate, Known);
      if (a.Ok) {
        var pm = Food.PresentationModel;
        pm.putPrefLong("i.device.submitted.bst.count", pm.getPrefLong("i.device.submitted.bst.count", 0) + 1);
        show(a);
      } else {
        initOrderSubmit();
        getViewDetailsTransaction().ObservedTransactionStatus = new Beans.TransactionInfoMessage(a.Message);
      }
    }

    // The quantity (row button or quantity dialog), note and removal of a position change it on the server.
    protected override bool onDataBeanMenuAction(Model.BrarivanDataBeanIf master, Model.BrarivanDataBeanIf child, Model.IFoodAppMenueAction action) {
      var bsp = master as Beans.BSP;
      if (bsp == null || action == null || ObservedLKDSelected == null) return false;
      switch (action.Descriptor) {
        case Model.MenuActionDescriptor.ADD2BSP_ME: show(Baskets.set(SessionId, ObservedLKDSelected, bsp.id, null, bsp.Added2BasketME, false, null, false, Known)); return true;
        case Model.MenuActionDescriptor.XMENUACTION_11_EDITBSPTINFO: show(Baskets.set(SessionId, ObservedLKDSelected, bsp.id, null, null, false, bsp.BSPTInfoValue, true, Known)); return true;
        case Model.MenuActionDescriptor.Remove: show(Baskets.set(SessionId, ObservedLKDSelected, bsp.id, null, 0, false, null, false, Known)); return true;
      }
      return false;
    }
  }
}
