// Stand-in for the vendor framework: the food inspection. The menu categories (the app's mnc_4_fi_N strings), the web
// service's test protocol command (mncprotocol), the inspection list transaction (BSP4MNCDetails4FITransaction: the rows of
// PresentationModel.BSP4FISearchModel, their actions, the allergen and additive tables, the protocol) and the catalogue
// search for it (WST4MNCDetails4FITransaction: the rows of PresentationModel.WST4MNCSearchModel).
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Xml.Linq;
using Beans = com.biz.brarivan.cloud.beans;
using Model = com.biz.brarivan.cloud.model;
using Util = com.biz.brarivan.j2pcl.util;
using Lists = com.biz.brarivan.cloud.lists;
using BigDecimal = com.biz.brarivan.j2pcl.math.BigDecimal;
using Context = global::android.content.Context;

namespace com.biz.brarivan.cloud.ws
{
  /// <summary>The food-inspection command: the test protocol (mncprotocol).</summary>
  public static class Inspection {
    /// <summary>The protocol id the server gave the protocol, or null with the server's error.</summary>
    public static string submit(string sessionId, string xml, out string error) {
      var a = WebService.call("mncprotocol", new JsonObject { ["sessionId"] = sessionId, ["xml"] = xml });
      error = WebService.ok(a) ? null : WebService.error(a);
      return error == null ? a["id"].ToJsonString() : null;
    }
  }
}

namespace com.biz.brarivan.cloud.transactions
{
  using FoodApp = global::com.biz.brarivan.android.FoodApp;

  internal static class FoodInspection {
    internal static FoodApp Food(Context app) => app as FoodApp;
    // The local supplier list (ELLLocalDBSearchModel): the suppliers the device's database holds records of; its
    // observers hear of each synchronisation.
    internal static void listLocalSuppliers(object ellModel) {
      var m = ellModel as Model.FoodAppSearchModel<Beans.LIF, Beans.LIF>;
      if (m == null) return;
      m.clear();
      foreach (var g in global::com.biz.brarivan.cloud.db.BSPTContract.Groups()) if (g.ELL != null) m.add(g.ELL, true);
      m.notifyDataHasChanged();
    }
    // The menu categories are the app's mnc_4_fi_0..6 strings, loaded once; the preferred one (or the first) is selected.
    internal static void loadCategories(FoodApp app) {
      var m = app?.PresentationModel.MNCSearchModel;
      if (m == null || !m.Empty) return;
      for (int i = 0; i < 7; i++) m.add(new Beans.MNC(BigDecimal.valueOf(i + 1), app.Resources.getString("mnc_4_fi_" + i), BigDecimal.valueOf(i)), true);
      m.Selected = m.getItem(new Beans.MNC(BigDecimal.valueOf(app.PresentationModel.getPrefLong("i.foodapp.bsp4mnc.preferred.mnc.id", 0L)), "", BigDecimal.ZERO)) ?? m.getItem(0);
      m.notifyDataHasChanged();
    }
    // The catalogue search for the inspection list: its rows go to WST4MNCSearchModel, the search to CurrentWST7FISearch.
    internal static void search(FoodApp app, string text, Beans.LIF lif = null, Beans.WGR wgr = null) {
      var pm = app.PresentationModel;
      var page = ws.Articles.search(app.ServletWriter.sessionId, lif, null, null, wgr, text, null, 0, WST4WGRDetails4WGRTransaction.PAGE_SIZE, pm.ELLSearchModel.List);
      pm.CurrentWST7FISearch = new Lists.WST7FISearch(null, lif, null, wgr, null, null, null, null, text, WST4WGRDetails4WGRTransaction.PAGE_SIZE);
      pm.WST4MNCSearchModel.List.Clear();
      pm.WST4MNCSearchModel.List.AddRange(page.Rows);
      pm.WST4MNCSearchModel.notifyDataHasChanged();
    }
    // The label is the text shown (the action sheets look the chosen text up among the labels).
    internal static Model.FoodAppMenueAction action(Model.MenuActionDescriptor d, string label, Util.MenuActionType type) =>
      new Model.FoodAppMenueAction(null, d, global::com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().Resources.getString(label), type);
    // A catalogue article as an ingredient of the preferred (or first) menu category, with its product data loaded when it is
    // added; without product data its allergens start unknown.
    internal static Beans.BSP4MNC ingredient(FoodApp app, Beans.BrarivanArticle wst) {
      var pm = app.PresentationModel;
      var mnc = pm.MNCSearchModel.getItem(new Beans.MNC(BigDecimal.valueOf(pm.getPrefLong("i.foodapp.bsp4mnc.preferred.mnc.id", 0L)), "", BigDecimal.ZERO)) ?? pm.MNCSearchModel.getItem(0);
      if (mnc == null) return null;
      var bsp = new Beans.BSP(0, wst.id, wst.Name, wst as Beans.WST, mnc.id, (wst as Beans.WST)?.lifId, null, BigDecimal.ZERO, mnc.id, BigDecimal.ZERO, mnc.Name, null, null);
      var b = new Beans.BSP4MNC(wst.id.intValue(), bsp, BigDecimal.ZERO, mnc.id, mnc.Name, false);
      if (wst.PRD0 == null) ws.ArticleDetails.load(app, wst);
      if (wst.PRD0 == null) {
        var prd = new Beans.PRD("-1", Model.FoodAppConstant.PRDX_XML_TMPL, true);
        var l = new Util.J2CVector<Beans.PRD.PRDAttribute>();
        foreach (int? id in Model.FoodAppConstant.ALLERGEN_IDS4RES) l.Add(new Beans.PRD.Allergen(id.ToString(), app.Resources.getString("allergen_short_name_" + id), "Name", "-1", "info", "text", false));
        prd.injectAllergens(l);
        b.PRD0 = prd;
      } else b.PRD0 = wst.PRD0;
      return b;
    }
  }

  // The observer of the inspection list for one transaction, until the transaction is committed.
  internal sealed class RowsObserver<T> : global::com.biz.brarivan.cloud.model.remote.DataConsumerObserver<T> {
    internal System.Action Changed;
    public void notifyDataSetChanged(Util.J2CList<T> observedList) { Changed?.Invoke(); }
  }

  public class WST4MNCDetails4FITransaction : global::com.biz.brarivan.cloud.transactions.WST4WGRDetailsTransaction<global::com.biz.brarivan.cloud.beans.MNC, global::com.biz.brarivan.cloud.beans.LIF, global::com.biz.brarivan.cloud.beans.BrarivanArticle> {
    private Beans.LRZ _lrz;
    private Beans.WGR _wgr;
    // The supplier picker starts with the user's suppliers, none chosen (the search looks at all); the groups are those of
    // the chosen supplier's articles.
    public WST4MNCDetails4FITransaction(Context app, object parent) : base(app, parent, null, null) {
      var food = FoodInspection.Food(app);
      if (food != null) ObservedELLSearchModel.ReplaceAll(food.PresentationModel.ELLSearchModel.List);
      onRowsChanged();
    }
    public ObservedBeanCollection<Beans.LRZ> ObservedLRZSearchModel { get { return _lrzModel ?? (_lrzModel = new ObservedBeanCollection<Beans.LRZ>(getViewDetailsTransaction())); } }
    private ObservedBeanCollection<Beans.LRZ> _lrzModel;
    public Beans.LRZ ObservedLRZSelected { get => _lrz; set { if (set(ref _lrz, value, nameof(ObservedLRZSelected))) onFilterChanged(); } }
    public ObservedBeanCollection<Beans.WGR> ObservedWGRSearchModel { get { return _wgrModel ?? (_wgrModel = new ObservedBeanCollection<Beans.WGR>(getViewDetailsTransaction())); } }
    private ObservedBeanCollection<Beans.WGR> _wgrModel;
    public Beans.WGR ObservedWGRSelected { get => _wgr; set { if (set(ref _wgr, value, nameof(ObservedWGRSelected))) onFilterChanged(); } }

    public override void doPerformSearch(string searchtext, bool extendedsearch, int requestType) {
      if (FoodInspection.Food(App) != null && !string.IsNullOrWhiteSpace(searchtext)) FoodInspection.search(FoodInspection.Food(App), searchtext.Trim(), ObservedELLSelected, _wgr);
      base.doPerformSearch(searchtext, extendedsearch, requestType);
    }
    // A supplier or group chosen: the groups follow the supplier, the last search runs again within them.
    protected override void onFilterChanged() {
      var app = FoodInspection.Food(App);
      if (app == null) return;
      if (!Equals(ObservedELLSelected, _wgrsOf)) {
        _wgrsOf = ObservedELLSelected;
        ObservedWGRSearchModel.ReplaceAll(_wgrsOf == null ? null : ws.Articles.groups(app.ServletWriter.sessionId, _wgrsOf, null, null));
        if (_wgr != null && !ObservedWGRSearchModel.Contains(_wgr)) { _wgr = null; notify(nameof(ObservedWGRSelected)); }
      }
      string text = app.PresentationModel.CurrentWST7FISearch?.search;
      if (!string.IsNullOrWhiteSpace(text)) FoodInspection.search(app, text, ObservedELLSelected, _wgr);
      onRowsChanged();
    }
    private Beans.LIF _wgrsOf;
    // The rows are the catalogue search's; each offers to put the article on the inspection list or to take it off.
    public override void onRowsChanged() {
      var app = FoodInspection.Food(App);
      if (app == null) return;
      details.FilteredModel.List.Clear();
      details.FilteredModel.List.AddRange(app.PresentationModel.WST4MNCSearchModel.List);
      details.MenuActions.Clear();
      foreach (var w in details.FilteredModel.List) {
        var l = new Util.J2CVector<Model.IFoodAppMenueAction>();
        bool listed = app.PresentationModel.BSP4FISearchModel.List.Any(b => b.WST0 != null && Equals(b.WST0.id, w.id));
        l.Add(listed ? FoodInspection.action(Model.MenuActionDescriptor.Remove, "action_wst_remove_from_fi_list", Util.MenuActionType.MENU)
                     : FoodInspection.action(Model.MenuActionDescriptor.Add, "action_wst_add_2_fi_list", Util.MenuActionType.MENU));
        details.MenuActions[w] = l;
      }
      ObservedBrarivanArticleSearchModel.ReplaceAll(details.FilteredModel.List);
    }
    protected override bool onDataBeanMenuAction(Model.BrarivanDataBeanIf master, Model.BrarivanDataBeanIf child, Model.IFoodAppMenueAction action) {
      var app = FoodInspection.Food(App);
      var wst = master as Beans.BrarivanArticle;
      if (app == null || wst == null || action == null) return false;
      var fi = app.PresentationModel.BSP4FISearchModel;
      if (action.Descriptor == Model.MenuActionDescriptor.Add) {
        var b = FoodInspection.ingredient(app, wst);
        if (b == null) return false;
        fi.add(b, true); fi.Selected = b;
      } else if (action.Descriptor == Model.MenuActionDescriptor.Remove) fi.List.RemoveAll(b => b.WST0 != null && Equals(b.WST0.id, wst.id));
      else return false;
      fi.notifyDataHasChanged();
      onRowsChanged();
      return true;
    }
  }

  public class BSP4MNCDetails4FITransaction : global::com.biz.brarivan.cloud.transactions.WST4WGRDetailsTransaction<global::com.biz.brarivan.cloud.beans.MNC, global::com.biz.brarivan.cloud.beans.LIF, global::com.biz.brarivan.cloud.beans.BSP4MNC> {
    private readonly RowsObserver<Beans.BSP4MNC> _observer;
    private bool _canConfirm;
    private string _protocolId;
    public BSP4MNCDetails4FITransaction(Context app, object parent, global::System.Type pageType, string title) : base(app, parent, pageType, title) {
      var food = FoodInspection.Food(app);
      if (food == null) return;
      FoodInspection.loadCategories(food);
      _observer = new RowsObserver<Beans.BSP4MNC> { Changed = onRowsChanged };
      food.PresentationModel.BSP4FISearchModel.registerObserver(_observer);
      if (parent == null) ObservedSelectableSelected = food.PresentationModel.MNCSearchModel.Selected;
      onRowsChanged();
    }
    public override void commit() { if (_observer != null) _observer.Changed = null; base.commit(); }

    // A search here looks in the catalogue for ingredients (the WST4MNC page shows the result); the list stays as it is.
    public override void doPerformSearch(string searchtext, bool extendedsearch, int requestType) {
      if (FoodInspection.Food(App) != null && !string.IsNullOrWhiteSpace(searchtext)) FoodInspection.search(FoodInspection.Food(App), searchtext.Trim());
      base.doPerformSearch(null, extendedsearch, requestType);
    }
    // The rows are the inspection list's; each offers a complaint and removal on its row (with more: its category, its
    // allergens and, for entries made by hand, editing).
    public override void onRowsChanged() {
      var app = FoodInspection.Food(App);
      if (app == null) return;
      details.FilteredModel.List.Clear();
      details.FilteredModel.List.AddRange(app.PresentationModel.BSP4FISearchModel.List);
      details.MenuActions.Clear();
      foreach (var b in details.FilteredModel.List) {
        var l = new Util.J2CVector<Model.IFoodAppMenueAction>();
        l.Add(FoodInspection.action(Model.MenuActionDescriptor.Complain, "action_menu_plb_ins_complain_menutxt", Util.MenuActionType.MENU));
        l.Add(FoodInspection.action(Model.MenuActionDescriptor.Remove, "action_wst_remove_from_fi_list", Util.MenuActionType.MENU));
        l.Add(FoodInspection.action(Model.MenuActionDescriptor.MNC_SELECTION, "fi_select_mnc", Util.MenuActionType.MENU));
        l.Add(FoodInspection.action(Model.MenuActionDescriptor.MNC_SELECTION, "fi_select_mnc", Util.MenuActionType.CONTEXT));
        l.Add(FoodInspection.action(Model.MenuActionDescriptor.MNC_EDIT_ALLERGENS, "action_foodinspection_edit_bsp4mnc_allergens", Util.MenuActionType.CONTEXT));
        if (b.id != null && b.id.longValue() < 0) l.Add(FoodInspection.action(Model.MenuActionDescriptor.MNC_EDIT_MANUAL, "action_foodinspection_edit_bsp4mnc_manually", Util.MenuActionType.CONTEXT));
        details.MenuActions[b] = l;
      }
      ObservedBrarivanArticleSearchModel.ReplaceAll(details.FilteredModel.List);
      if (ObservedBrarivanArticleSelected != null && !ObservedBrarivanArticleSearchModel.Contains(ObservedBrarivanArticleSelected)) ObservedBrarivanArticleSelected = null;
    }
    // A category chosen for a row, or a row removed: the list changes and the protocol is to be done again.
    protected override bool onDataBeanMenuAction(Model.BrarivanDataBeanIf master, Model.BrarivanDataBeanIf child, Model.IFoodAppMenueAction action) {
      var app = FoodInspection.Food(App);
      var b = master as Beans.BSP4MNC;
      if (app == null || b == null || action == null) return false;
      var fi = app.PresentationModel.BSP4FISearchModel;
      if (action.Descriptor == Model.MenuActionDescriptor.MNC_SELECTION && child is Beans.MNC mnc) {
        b.MncId = b.quickOrderGrpId = mnc.id; b.quickOrderGrpName = mnc.Name;
        if (b.id.longValue() < 0 && b.WST0 is Beans.WST w) w.wugName = mnc.Name;
      } else if (action.Descriptor == Model.MenuActionDescriptor.Remove) fi.remove(b);
      else return false;
      fi.notifyDataHasChanged();
      details.RaisePropertyChanged("onNotifyPLBChanged");
      return true;
    }

    // The allergens of the list: contained per the articles' product data (entries from the catalogue) and as set by hand
    // (entries made by hand); the messages tell the contained ones (they change when the tables do).
    public void refreshAllergensList(out Beans.PRD prdx, out string prdxMessage, out Beans.PRD manual, out string manualMessage) {
      var rows = details.FilteredModel.List.Where(b => b?.PRD0 != null).ToList();
      prdx = allergens(rows.Where(b => b.id.longValue() >= 0).SelectMany(b => b.PRD0.Allergens.OfType<Beans.PRD.Allergen>().Where(a => a.flag == 0)), out prdxMessage);
      manual = allergens(rows.Where(b => b.id.longValue() < 0).SelectMany(b => b.PRD0.Allergens.OfType<Beans.PRD.Allergen>().Where(a => a.Checked)), out manualMessage);
    }
    private static Beans.PRD allergens(IEnumerable<Beans.PRD.Allergen> contained, out string message) {
      var l = new Util.J2CVector<Beans.PRD.PRDAttribute>();
      foreach (var a in contained.GroupBy(a => a.id).Select(g => g.First())) l.Add(new Beans.PRD.Allergen(a.id, a.shortName, a.name, "0", a.info, a.text, a.isalba));
      var prd = new Beans.PRD("-1", Model.FoodAppConstant.PRDX_XML_TMPL, true);
      prd.injectAllergens(l);
      message = string.Join(",", l.OfType<Beans.PRD.Allergen>().Select(a => a.id));
      return prd;
    }
    // The additives of the articles' product data per menu category, one row per category of the list.
    public void refreshAdditivesList(Beans.MNC mnc, out Lists.Hashtable<BigDecimal, Util.J2CVector<Beans.PRD.Additive>> additives, out Util.J2CList<Beans.BSP4MNC> positions, out string errors) {
      var byGroup = additives = new Lists.Hashtable<BigDecimal, Util.J2CVector<Beans.PRD.Additive>>();
      positions = new Util.J2CVector<Beans.BSP4MNC>();
      foreach (var g in details.FilteredModel.List.Where(b => b != null && b.quickOrderGrpId != null).GroupBy(b => b.quickOrderGrpId)) {
        var l = new Util.J2CVector<Beans.PRD.Additive>();
        foreach (var a in g.SelectMany(b => b.PRD0?.Additives.OfType<Beans.PRD.Additive>() ?? Enumerable.Empty<Beans.PRD.Additive>())) if (!l.Contains(a)) l.Add(a);
        additives[g.Key] = l;
        positions.Add(g.First());
      }
      errors = string.Join(";", positions.Select(p => p.quickOrderGrpId + ":" + byGroup[p.quickOrderGrpId].Count));
    }

    // The protocol: company, contact, meal, the ingredients with category, allergens and complaints. It is sent to the
    // server on a worker; the id it answers can then be confirmed (ObservedCanConfirmCompletedProtocol).
    public string createTestProtocolXML() {
      var app = FoodInspection.Food(App);
      string pref(string k) => app.getPreference("i.foodapp.bsp4mnc.controlled." + k) ?? "";
      var doc = new XElement("testprotocol",
        new XElement("company", new XAttribute("name", pref("company.name")), new XAttribute("street", pref("company.str")), new XAttribute("zip", pref("company.zip")), new XAttribute("city", pref("company.city"))),
        new XElement("contact", new XAttribute("firstname", pref("company.ap.fn")), new XAttribute("lastname", pref("company.ap.ln")), new XAttribute("tel", pref("company.ap.tel")), new XAttribute("email", pref("company.ap.email"))),
        new XElement("meal", new XAttribute("name", pref("meal.name"))),
        details.FilteredModel.List.Where(b => b != null).Select(b => new XElement("ingredient", new XAttribute("name", b.Name ?? ""), new XAttribute("mnc", b.MncId?.toPlainString() ?? ""),
          new XAttribute("manual", b.id.longValue() < 0), new XAttribute("allergens", string.Join(",", b.PRD0?.Allergens.OfType<Beans.PRD.Allergen>().Where(a => a.flag == 0 || a.Checked).Select(a => a.id) ?? new string[0])),
          new XAttribute("complained", app.PresentationModel.BSP4MNCReport.Any(r => r?.EntryType == global::com.biz.brarivan.itf.BSP4MNCReportEntryType.ComplainReported && Equals(r.Bean, b))))));
      LastTestProtocolXML = doc.ToString();
      ObservedCanConfirmCompletedProtocol = false; ObservedSubmittedProtocolIDAsStr = null;
      string xml = LastTestProtocolXML, session = app.ServletWriter.sessionId;
      System.Threading.Tasks.Task.Run(() => {
        string error = null, id = null;
        try { id = ws.Inspection.submit(session, xml, out error); } catch (System.Net.Http.HttpRequestException) { error = "error_no_connection"; }
        FoodApp.postToUIThread(() => {
          if (id == null) { details.ObservedTransactionStatus = new Beans.TransactionInfoMessage(app.Resources.getString(error)); return; }
          app.PresentationModel.BSP4MNCReport.Add(new global::com.biz.brarivan.j2pcl.math.IfBSP4MNCReportEntry(global::com.biz.brarivan.itf.BSP4MNCReportEntryType.ReportCompleted, app.Resources.getString("bsp4mnc_test_protocol_completed_log").Replace("{0}", id), null));
          ObservedSubmittedProtocolIDAsStr = id; ObservedCanConfirmCompletedProtocol = true;
        });
      });
      return LastTestProtocolXML;
    }
    public string LastTestProtocolXML { get; private set; }
    public bool ObservedCanConfirmCompletedProtocol { get => _canConfirm; private set => set(ref _canConfirm, value, nameof(ObservedCanConfirmCompletedProtocol)); }
    public string ObservedSubmittedProtocolIDAsStr { get => _protocolId; private set => set(ref _protocolId, value, nameof(ObservedSubmittedProtocolIDAsStr)); }
  }
}
