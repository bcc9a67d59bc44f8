// Stand-in for the vendor framework: the article details the web service sends for a selected article (product data,
// ingredients watch, price watches per customer number) and the details transaction's watch, acknowledge and complaint
// requests, which notify the detail panes (onNotifyABOChanged / onNotifyESPChanged) as the vendor's transaction does.
using System.Linq;
using System.Text.Json.Nodes;
using Beans = com.biz.brarivan.cloud.beans;
using BigDecimal = com.biz.brarivan.j2pcl.math.BigDecimal;
using Model = com.biz.brarivan.cloud.model;
using FoodApp = com.biz.brarivan.android.FoodApp;

namespace com.biz.brarivan.cloud.ws
{
  /// <summary>The article detail commands: articleDetails, watch, acknowledge, complain.</summary>
  public static class ArticleDetails {
    private static string str(JsonNode n) => n is JsonValue v && v.TryGetValue(out string s) ? s : null;
    private static double num(JsonNode n) => n is JsonValue v && v.TryGetValue(out double d) ? d : 0d;

    /// <summary>Puts the server's details of the article's catalogue article into it: PRD0, ABO0 and EKSList. False when refused or when the server can't be reached.</summary>
    public static bool load(object app, Beans.BrarivanArticle article) {
      var food = app as FoodApp;
      var wst = article?.WST0;
      if (food?.ServletWriter.sessionId == null || wst?.id == null) return false;
      JsonObject a;
      try { a = WebService.call("articleDetails", new JsonObject { ["sessionId"] = food.ServletWriter.sessionId, ["wstId"] = long.Parse(wst.id.toPlainString()) }); }
      catch (System.Net.Http.HttpRequestException) { return false; }
      if (!WebService.ok(a)) return false;
      string prdx = str(a["prdx"]);
      wst.PRD0 = prdx == null ? null : new Beans.PRD(wst.id.toPlainString(), prdx, true);
      wst.ABO0 = a["abo"] is JsonObject abo ? new Beans.ABO { id = wst.id, Name = wst.Name, WST0 = wst, updated = (bool)abo["updated"] } : null;
      var limits = (a["limits"] as JsonArray).Select(str).ToArray();
      var list = new global::com.biz.brarivan.j2pcl.util.J2CVector<Beans.EKS>();
      foreach (JsonObject e in (JsonArray)a["eks"]) {
        var lkdId = new BigDecimal(e["lkdId"].ToJsonString());
        var lkd = food.PresentationModel.ELLSearchModel.List.Where(l => l.LKDs != null).SelectMany(l => l.LKDs).FirstOrDefault(k => Equals(k.id, lkdId))
          ?? new Beans.LKD { id = lkdId, lifId = wst.lifId, nr = str(e["nr"]), info = str(e["info"]) };
        list.Add(new Beans.EKS { lkd = lkd, wst = wst, LimitSuggestionArray = limits, LimitChangePos = (int)num(e["limitPos"]),
          ESP = e["soll"] == null ? null : new Beans.ESP { espsoll = num(e["soll"]), espist = num(e["ist"]), ESAPrz = num(e["limitPercent"]) } });
      }
      wst.EKSList = list;
      return true;
    }

    /// <summary>Sends one of the requests on the article for the logged-in user; true when the server took it.</summary>
    public static bool send(object app, string command, Beans.BrarivanArticle article, JsonObject query) {
      var food = app as FoodApp;
      var wst = article?.WST0;
      if (food?.ServletWriter.sessionId == null || wst?.id == null) return false;
      query["sessionId"] = food.ServletWriter.sessionId;
      query["wstId"] = long.Parse(wst.id.toPlainString());
      return WebService.ok(WebService.call(command, query));
    }
  }
}

namespace com.biz.brarivan.cloud.transactions
{
  using ArticleDetails = global::com.biz.brarivan.cloud.ws.ArticleDetails;

  /// <summary>What the watch tiles of the detail panes ask of the details transaction they belong to.</summary>
  public interface IArticleWatchContext {
    /// <summary>kind ABO (ingredients) or EKS (price): starts or ends the watch, or (limitPos) sets the price-alert limit.</summary>
    bool watch(Beans.BrarivanArticle article, string kind, bool on, int? limitPos);
    /// <summary>The user has seen the change of the watched ingredients (ABO) or price (EKS).</summary>
    bool acknowledge(Beans.BrarivanArticle article, string kind);
  }

  public partial class WST7ViewDetails2Transaction<T1,T2> : IArticleWatchContext {
    public bool watch(Beans.BrarivanArticle article, string kind, bool on, int? limitPos) {
      var q = new JsonObject { ["kind"] = kind, ["on"] = on };
      if (limitPos != null) q["limitPos"] = limitPos.Value;
      return changed(article, kind, ArticleDetails.send(App, "watch", article, q));
    }
    public bool acknowledge(Beans.BrarivanArticle article, string kind) =>
      changed(article, kind, ArticleDetails.send(App, "acknowledge", article, new JsonObject { ["kind"] = kind }));

    // The actions of an article's row in the catalogue, the extended search and the shopping and stock lists (labels are the texts shown): swiped open (MENU) the quantity for the basket and the shopping list (a third
    // one brings "more"), in the sheet (CONTEXT) basket, shopping list, cold store, alternatives and a complaint. A brand shop's row finds the product's sources.
    private global::System.Collections.Generic.IEnumerable<Model.IFoodAppMenueAction> articleMenuActions(Model.BrarivanDataBeanIf bean) {
      var res = (App as global::com.biz.brarivan.android.FoodApp)?.Resources;
      if (!(bean is Beans.BrarivanArticle w) || w.WST0 == null || w.RemarkOrHeader || res == null) yield break;
      var menu = global::com.biz.brarivan.j2pcl.util.MenuActionType.MENU;
      var context = global::com.biz.brarivan.j2pcl.util.MenuActionType.CONTEXT;
      if (Owner is PRD4LRZDetails4LRZTransaction) yield return new Model.FoodAppMenueAction(null, Model.MenuActionDescriptor.Alternative_ShowInWarehouse, res.getString("action_prd4search_find_sources"), menu);
      if (!(Owner is WST4WGRDetails4WGRTransaction || Owner is WSTDetails4ExtendedSearchTransaction || Owner is EKP4EKLDetails4EKLTransaction || Owner is LGP4LGBDetails4LGBTransaction)) yield break;
      yield return new Model.FoodAppMenueAction(Model.ServerEventType4FoodAppConst.BSP_DML, Model.MenuActionDescriptor.XMENUACTION_10_MATE, res.getString("action_wst_add_2_basket"), menu);
      yield return new Model.FoodAppMenueAction(Model.ServerEventType4FoodAppConst.EKP_DML, Model.MenuActionDescriptor.Add2ekl, res.getString("action_wst_add_2_ekl"), menu);
      yield return new Model.FoodAppMenueAction(null, Model.MenuActionDescriptor.Alternative_ReplaceArticle, res.getString("action_wst4search_find_alternative"), menu);
      yield return new Model.FoodAppMenueAction(Model.ServerEventType4FoodAppConst.BSP_DML, Model.MenuActionDescriptor.BSP_ME_NUMBER, res.getString("action_wst_add_2_basket"), context);
      yield return new Model.FoodAppMenueAction(Model.ServerEventType4FoodAppConst.EKP_DML, Model.MenuActionDescriptor.Add2ekl, res.getString("action_wst_add_2_ekl"), context);
      yield return new Model.FoodAppMenueAction(null, Model.MenuActionDescriptor.ADD_2_COLDSTORE, res.getString("action_wst_add_2_coldstore"), context);
      yield return new Model.FoodAppMenueAction(null, Model.MenuActionDescriptor.Alternative_ReplaceArticle, res.getString("action_wst4search_find_alternative"), context);
      yield return new Model.FoodAppMenueAction(Model.ServerEventType4FoodAppConst.WST7_R_PLB_INS, Model.MenuActionDescriptor.SELLYDOCCOMPLAIN, res.getString("action_menu_plb_ins_complain_menutxt"), context);
    }

    // A complaint about the product data an article row or its details page reports: the complained attributes (1 nutrients,
    // 2 allergens, 3 additives, 4 allergen codes), the allergens ticked and the remark go to the server.
    private bool onArticleDetailsAction(Model.BrarivanDataBeanIf master, Model.IFoodAppMenueAction action) {
      // Alternatives (and a brand-shop product's sources): the article's search goes on as an alternative search (the result page asks for it).
      var pm = (App as global::com.biz.brarivan.android.FoodApp)?.PresentationModel;
      var w = (master as Beans.BrarivanArticle)?.WST0;
      if ((action?.Descriptor == Model.MenuActionDescriptor.Alternative_ReplaceArticle || action?.Descriptor == Model.MenuActionDescriptor.Alternative_ShowInWarehouse) && w != null && pm != null) {
        pm.CurrentWST7FISearch = new global::com.biz.brarivan.cloud.lists.WST7FISearch(w.id, w.LIF, null, null, null, null, null, null, w.Name, 18);
        RaisePropertyChanged("onDoPerformWST7SearchAlternative");
        return true;
      }
      if (!(master is Beans.BrarivanArticle a) || action?.Id != Model.ServerEventType4FoodAppConst.WST7_R_PLB_INS
          || (action.Descriptor != Model.MenuActionDescriptor.PLB_INS_COMPLAIN_ON_MENUTXT && action.Descriptor != Model.MenuActionDescriptor.SELLYARTICLEDETAILS_ACTION_ID_FLBINS_HYGIENE_REPORT_COMPLAINT)) return false;
      var attributes = new JsonArray();
      foreach (int i in new[] { 1, 2, 3, 4 }) if (a.hasAttributeBeenComplained(i)) attributes.Add(i);
      var allergens = new JsonArray();
      foreach (var x in a.PrdxComplainedAllergens?.Allergens.OfType<Beans.PRD.Allergen>() ?? Enumerable.Empty<Beans.PRD.Allergen>()) if (x.Checked) allergens.Add(x.id);
      ArticleDetails.send(App, "complain", a, new JsonObject { ["attributes"] = attributes, ["allergens"] = allergens, ["remark"] = a.ComplainRemark });
      return true;
    }

    // The article's details are fetched again, the dashboard's statistics are asked anew and the panes are told.
    private bool changed(Beans.BrarivanArticle article, string kind, bool ok) {
      if (!ok) return false;
      ArticleDetails.load(App, article);
      var pm = (App as global::com.biz.brarivan.android.FoodApp)?.PresentationModel;
      if (pm != null) { if (kind == "ABO") pm.ABOStatisticsSelectedOnServerYet = false; else pm.EKSStatisticsSelectedOnServerYet = false; }
      RaisePropertyChanged(kind == "ABO" ? "onNotifyABOChanged" : "onNotifyESPChanged");
      return true;
    }
  }
}
