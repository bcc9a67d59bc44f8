// Stand-in for the vendor's server: the user's lists (shopping lists EKL and stock lists LGB with their positions), the
// watched prices changed since the date kept per user, the watched ingredients (ABO) and the brands' shops and products.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace calletia.server
{
  public sealed partial class ServerData {
    /// <summary>Shopping lists (EKL) with their positions, per user, supplier and customer number.</summary>
    public List<ShoppingList> EKL { get; set; } = new List<ShoppingList>();
    /// <summary>Stock lists (LGB) with their positions, per user, supplier, customer number, storage location and storage list.</summary>
    public List<StockList> LGB { get; set; } = new List<StockList>();
    /// <summary>Storage locations (LGO) and storage lists (LGS) of the users.</summary>
    public List<Named> LGO { get; set; } = new List<Named>();
    public List<Named> LGS { get; set; } = new List<Named>();
    /// <summary>Price changes: on the date the article's price changed from old to the next change's old (or the current price).</summary>
    public List<PriceChange> priceChanges { get; set; } = new List<PriceChange>();
    /// <summary>Per user, the date from which price changes count as new.</summary>
    public List<PricesSeen> pricesSeen { get; set; } = new List<PricesSeen>();
  }

  public sealed class StockList {
    public long id { get; set; }
    public string usr { get; set; }
    public long lifId { get; set; }
    public long lkdId { get; set; }
    public long lgoId { get; set; }
    public long lgsId { get; set; }
    public string name { get; set; }
    public List<Position> lgp { get; set; } = new List<Position>();
  }

  public sealed class Named {
    public long id { get; set; }
    public string usr { get; set; }
    public string name { get; set; }
  }

  public sealed class PriceChange {
    public long wstId { get; set; }
    public DateTime date { get; set; }
    public decimal old { get; set; }
  }

  public sealed class PricesSeen {
    public string usr { get; set; }
    public DateTime date { get; set; }
  }

  public sealed class ShoppingList {
    public long id { get; set; }
    public string usr { get; set; }
    public long lifId { get; set; }
    public long lkdId { get; set; }
    public string name { get; set; }
    /// <summary>The positions: article (WST id) and quantity.</summary>
    public List<Position> ekp { get; set; } = new List<Position>();
  }

  public sealed class Position {
    public long wstId { get; set; }
    public int me { get; set; }
  }

  public sealed partial class StandInServer {
    private void RegisterListCommands() {
      commands["ekls"] = q => WithSession(q, s => ShoppingLists(s, q));
      commands["ekps"] = q => WithSession(q, s => ShoppingListPositions(s, q));
      commands["eklsave"] = q => WithSession(q, s => SaveShoppingLists(s, q));
      commands["ekpset"] = q => WithSession(q, s => SetShoppingListPosition(s, q));
      commands["prseupdates"] = q => WithSession(q, s => PriceUpdates(s, q));
      commands["abos"] = q => WithSession(q, s => WatchedIngredients(s, q));
      commands["lgos"] = q => WithSession(q, s => StorageLocations(s));
      commands["lrzs"] = q => WithSession(q, s => BrandShops(s, q));
      commands["prd4lrz"] = q => WithSession(q, s => BrandShopProducts(s, q));
      commands["lgbs"] = q => WithSession(q, s => StockLists(s, q));
      commands["lgps"] = q => WithSession(q, s => StockListPositions(s, q));
      commands["lgpset"] = q => WithSession(q, s => SetStockListPosition(s, q));
    }

    private static bool Mine(string usr, Session s) => string.Equals(usr, s.User.usr, StringComparison.OrdinalIgnoreCase);

    /// <summary>{sessionId, lifId, lkdId} → {ok, ekl:[{id, name, count}]}: the user's shopping lists at that supplier and customer number, in their order.</summary>
    private JsonObject ShoppingLists(Session s, JsonObject q) {
      long? lif = Num(q, "lifId"), lkd = Num(q, "lkdId");
      var ekl = new JsonArray();
      foreach (var l in Data.EKL.Where(l => Mine(l.usr, s) && l.lifId == lif && l.lkdId == lkd))
        ekl.Add(new JsonObject { ["id"] = l.id, ["name"] = l.name, ["count"] = l.ekp.Count });
      var a = Ok(); a["ekl"] = ekl; return a;
    }

    /// <summary>An article row as the lists send it, with the quantity of the position.</summary>
    private JsonObject Row(Article w, int me) {
      var lif = Data.ELL.FirstOrDefault(e => e.id == w.lifId);
      return new JsonObject { ["id"] = w.id, ["name"] = w.name, ["lifId"] = w.lifId, ["lifname"] = lif?.name, ["wgrId"] = w.wgrId,
        ["brand"] = w.brand, ["ean"] = w.ean, ["prse"] = w.prse, ["pake"] = w.pake, ["mwst"] = w.mwst, ["pic"] = w.pic, ["me"] = me };
    }

    /// <summary>{sessionId, eklId, text?} → {ok, ekp:[article rows with me and bspme]}: the positions of one of the user's lists matching the text, in list order.</summary>
    private JsonObject ShoppingListPositions(Session s, JsonObject q) {
      var list = Data.EKL.FirstOrDefault(l => l.id == Num(q, "eklId") && Mine(l.usr, s));
      return list == null ? Refusal("ekl_unknown") : Positions(s, list.lkdId, "ekp", list.ekp, Str(q, "text"));
    }

    /// <summary>The rows of a list's positions, each with bspme: the quantity of its article in the user's basket at the list's customer number.</summary>
    private JsonObject Positions(Session s, long lkdId, string name, List<Position> positions, string text) {
      var rows = new JsonArray();
      foreach (var p in positions) {
        var w = Data.WST.FirstOrDefault(x => x.id == p.wstId);
        if (w == null || !Matches(w, text)) continue;
        var row = Row(w, p.me); row["bspme"] = BasketME(s, lkdId, w.id); rows.Add(row);
      }
      var a = Ok(); a[name] = rows; return a;
    }

    /// <summary>Sets the quantity of the article among the positions (adds it at the end; me ≤ 0 removes it).</summary>
    private static void SetPosition(List<Position> positions, long wstId, int me) {
      var p = positions.FirstOrDefault(x => x.wstId == wstId);
      if (me <= 0) positions.Remove(p);
      else if (p != null) p.me = me;
      else positions.Add(new Position { wstId = wstId, me = me });
    }

    private static JsonArray Names(IEnumerable<Named> items) {
      var a = new JsonArray();
      foreach (var n in items) a.Add(new JsonObject { ["id"] = n.id, ["name"] = n.name });
      return a;
    }

    /// <summary>{sessionId} → {ok, lgo:[{id, name}], lgs:[{id, name}]}: the user's storage locations and storage lists.</summary>
    private JsonObject StorageLocations(Session s) {
      var a = Ok(); a["lgo"] = Names(Data.LGO.Where(l => Mine(l.usr, s))); a["lgs"] = Names(Data.LGS.Where(l => Mine(l.usr, s))); return a;
    }

    /// <summary>{sessionId, lifId, lkdId, lgoId, lgsId} → {ok, lgb:[{id, name}]}: the user's stock lists of that supplier, customer number, location and storage list.</summary>
    private JsonObject StockLists(Session s, JsonObject q) {
      var a = Ok();
      a["lgb"] = Names(Data.LGB.Where(l => Mine(l.usr, s) && l.lifId == Num(q, "lifId") && l.lkdId == Num(q, "lkdId") && l.lgoId == Num(q, "lgoId") && l.lgsId == Num(q, "lgsId"))
        .Select(l => new Named { id = l.id, name = l.name }));
      return a;
    }

    /// <summary>{sessionId, lgbId, text?} → {ok, lgp:[article rows with me and bspme]}: the positions of one of the user's stock lists matching the text.</summary>
    private JsonObject StockListPositions(Session s, JsonObject q) {
      var list = Data.LGB.FirstOrDefault(l => l.id == Num(q, "lgbId") && Mine(l.usr, s));
      return list == null ? Refusal("lgb_unknown") : Positions(s, list.lkdId, "lgp", list.lgp, Str(q, "text"));
    }

    /// <summary>{sessionId, lgbId, wstId, me} → {ok}: sets the stock quantity of the article on one of the user's stock lists.</summary>
    private JsonObject SetStockListPosition(Session s, JsonObject q) {
      var list = Data.LGB.FirstOrDefault(l => l.id == Num(q, "lgbId") && Mine(l.usr, s));
      var w = Data.WST.FirstOrDefault(x => x.id == Num(q, "wstId"));
      if (list == null || w == null) return Refusal("lgb_unknown");
      SetPosition(list.lgp, w.id, (int)(Num(q, "me") ?? 1));
      return Ok();
    }

    /// <summary>
    /// {sessionId, lifId, lkdId, ekl:[{id?, name, copyOf?}]} → {ok, ekl:[{id, name, count}]}: the user's lists at that supplier and
    /// customer number become the given ones in the given order: a known id keeps its positions (and takes the name), a list
    /// left out is removed, one without id is new (with the positions of copyOf, if given).
    /// </summary>
    private JsonObject SaveShoppingLists(Session s, JsonObject q) {
      long lif = Num(q, "lifId") ?? 0, lkd = Num(q, "lkdId") ?? 0;
      if (!s.User.ELL.Contains(lif) || !s.User.LKD.Contains(lkd)) return Refusal("lkd_not_confirmed");
      var old = Data.EKL.Where(l => Mine(l.usr, s) && l.lifId == lif && l.lkdId == lkd).ToList();
      var kept = new List<ShoppingList>();
      foreach (var e in q["ekl"] as JsonArray ?? new JsonArray()) {
        var o = (JsonObject)e;
        var list = old.FirstOrDefault(l => l.id == Num(o, "id"));
        if (list == null) {
          var from = Data.EKL.FirstOrDefault(l => l.id == Num(o, "copyOf") && Mine(l.usr, s));
          list = new ShoppingList { id = Data.EKL.Select(l => l.id).DefaultIfEmpty(800).Max() + 1 + kept.Count(k => !old.Contains(k)), usr = s.User.usr, lifId = lif, lkdId = lkd,
            ekp = from == null ? new List<Position>() : from.ekp.Select(p => new Position { wstId = p.wstId, me = p.me }).ToList() };
        }
        list.name = Str(o, "name") ?? list.name;
        kept.Add(list);
      }
      int at = Data.EKL.FindIndex(l => old.Contains(l));
      Data.EKL.RemoveAll(l => old.Contains(l));
      Data.EKL.InsertRange(at < 0 ? Data.EKL.Count : at, kept);
      return ShoppingLists(s, q);
    }

    /// <summary>{sessionId, eklId, wstId, me?} → {ok}: sets the quantity of the article on one of the user's lists (adds it at the end; me ≤ 0 removes it; without me an article not listed yet is added once).</summary>
    private JsonObject SetShoppingListPosition(Session s, JsonObject q) {
      var list = Data.EKL.FirstOrDefault(l => l.id == Num(q, "eklId") && Mine(l.usr, s));
      var w = Data.WST.FirstOrDefault(x => x.id == Num(q, "wstId"));
      if (list == null || w == null) return Refusal("ekl_unknown");
      if (Num(q, "me") == null && list.ekp.Any(p => p.wstId == w.id)) return Ok();
      SetPosition(list.ekp, w.id, (int)(Num(q, "me") ?? 1));
      return Ok();
    }

    /// <summary>
    /// {sessionId, lifId, lkdId, text?} → {ok, ekp:[article rows with old]}: the user's watched prices (EKS) at the supplier whose
    /// price changed since the date kept for the user (the earliest old price of those changes), by name.
    /// </summary>
    private JsonObject PriceUpdates(Session s, JsonObject q) {
      var visible = Visible(s, q, out var refusal);
      if (refusal != null) return refusal;
      var since = Data.pricesSeen.FirstOrDefault(p => Mine(p.usr, s))?.date ?? DateTime.MinValue;
      var ekp = new JsonArray();
      foreach (var w in visible.Where(w => Data.EKS.Any(e => Mine(e.usr, s) && e.wstId == w.id) && Matches(w, Str(q, "text"))).OrderBy(w => w.name, StringComparer.OrdinalIgnoreCase)) {
        var change = Data.priceChanges.Where(c => c.wstId == w.id && c.date > since).OrderBy(c => c.date).FirstOrDefault();
        if (change == null) continue;
        var row = Row(w, 0); row["old"] = change.old; ekp.Add(row);
      }
      var a = Ok(); a["ekp"] = ekp; return a;
    }

    /// <summary>{sessionId, text?} → {ok, abo:[article rows with updated]}: the user's watched ingredients (ABO) matching the text, the changed ones first, by name.</summary>
    private JsonObject WatchedIngredients(Session s, JsonObject q) {
      var abo = new JsonArray();
      foreach (var (w, watch) in Data.ABO.Where(a => Mine(a.usr, s)).Select(a => (Data.WST.FirstOrDefault(x => x.id == a.wstId), a))
                 .Where(p => p.Item1 != null && Matches(p.Item1, Str(q, "text"))).OrderByDescending(p => p.a.updated).ThenBy(p => p.Item1.name, StringComparer.OrdinalIgnoreCase)) {
        var row = Row(w, 0); row["updated"] = watch.updated; abo.Add(row);
      }
      var a = Ok(); a["abo"] = abo; return a;
    }
    /// <summary>The brand of the query's erzId and the articles of that brand.</summary>
    private IEnumerable<Article> BrandArticles(JsonObject q) {
      var brand = Data.brands.FirstOrDefault(b => long.TryParse(b.id, out long id) && id == Num(q, "erzId"));
      return brand == null ? Enumerable.Empty<Article>() : Data.WST.Where(w => w.brand == brand.name);
    }

    /// <summary>{sessionId, erzId} → {ok, lrz:[{id, name}]}: the brand's shops, one per supplier that sells the brand (id = the supplier's).</summary>
    private JsonObject BrandShops(Session s, JsonObject q) {
      var a = Ok();
      a["lrz"] = Names(Data.ELL.Where(e => BrandArticles(q).Any(w => w.lifId == e.id)).Select(e => new Named { id = e.id, name = e.name }));
      return a;
    }

    /// <summary>{sessionId, erzId, lrzId?, text?} → {ok, prd:[article rows]}: the brand's articles (at the shop's supplier) matching the text, by name.</summary>
    private JsonObject BrandShopProducts(Session s, JsonObject q) {
      long? lrz = Num(q, "lrzId");
      var prd = new JsonArray();
      foreach (var w in BrandArticles(q).Where(w => (lrz == null || w.lifId == lrz) && Matches(w, Str(q, "text"))).OrderBy(w => w.name, StringComparer.OrdinalIgnoreCase)) prd.Add(Row(w, 0));
      var a = Ok(); a["prd"] = prd; return a;
    }
  }
}
