// Stand-in for the vendor's server: the baskets (BST) and their positions (BSP) each user keeps per customer number,
// quick order, position quantities and notes, remark and delivery date, and sending the order.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;

namespace calletia.server
{
  public sealed partial class ServerData {
    /// <summary>The users' baskets, one per user and customer number (made when first asked for).</summary>
    public List<Basket> BST { get; set; } = new List<Basket>();
    /// <summary>The orders sent: each the basket as it was sent, under the order's id.</summary>
    public List<Basket> orders { get; set; } = new List<Basket>();
  }

  public sealed class Basket {
    public long id { get; set; }
    public string usr { get; set; }
    public long lkdId { get; set; }
    public string remark { get; set; }
    /// <summary>Wished delivery date (yyyy-MM-dd) or null.</summary>
    public string ldate { get; set; }
    public List<BasketPosition> bsp { get; set; } = new List<BasketPosition>();
  }

  public sealed class BasketPosition {
    public long wstId { get; set; }
    public int me { get; set; }
    public string info { get; set; }
  }

  public sealed partial class StandInServer {
    private void RegisterBasketCommands() {
      commands["basket"] = q => WithBasket(q, (s, b) => BasketAnswer(b));
      commands["bsp_set"] = q => WithBasket(q, (s, b) => SetPosition(s, b, q));
      commands["bst_set"] = q => WithBasket(q, (s, b) => { b.remark = Str(q, "remark"); b.ldate = Str(q, "ldate"); return BasketAnswer(b); });
      commands["bst_remove"] = q => WithBasket(q, (s, b) => { Clear(b); return BasketAnswer(b); });
      commands["order"] = q => WithBasket(q, (s, b) => SendOrder(s, b, q));
    }

    /// <summary>
    /// Runs a basket command on the session user's basket of the customer number lkdId; the number must be one of the
    /// user's confirmed ones (else lkd_not_confirmed).
    /// </summary>
    private JsonObject WithBasket(JsonObject q, Func<Session, Basket, JsonObject> command) => WithSession(q, s => {
      long? lkd = Num(q, "lkdId");
      if (lkd == null || !Data.LKD.Any(k => k.id == lkd && k.unlocked && s.User.LKD.Contains(k.id))) return Refusal("lkd_not_confirmed");
      return command(s, BasketOf(s, lkd.Value));
    });

    /// <summary>The user's basket at the customer number, made empty if there is none yet.</summary>
    private Basket BasketOf(Session s, long lkd) {
      var b = Data.BST.FirstOrDefault(x => x.lkdId == lkd && string.Equals(x.usr, s.User.usr, StringComparison.OrdinalIgnoreCase));
      if (b == null) Data.BST.Add(b = new Basket { id = Data.BST.Select(x => x.id).DefaultIfEmpty(9000).Max() + 1, usr = s.User.usr, lkdId = lkd });
      return b;
    }

    /// <summary>The quantity of the article in the user's basket at the customer number (in all the user's baskets without one).</summary>
    private int BasketME(Session s, long? lkdId, long wstId) =>
      Data.BST.Where(b => string.Equals(b.usr, s.User.usr, StringComparison.OrdinalIgnoreCase) && (lkdId == null || b.lkdId == lkdId)).SelectMany(b => b.bsp).Where(p => p.wstId == wstId).Sum(p => p.me);

    private static void Clear(Basket b) { b.bsp.Clear(); b.remark = null; b.ldate = null; }

    /// <summary>{ok, bst:{id, lkdId, lifId, lfknr, remark, ldate, sum, wrgcode}, bsp:[{id, name, lifId, lifname, ean, brand, prse, pake, mwst, me, info, sum}]}.</summary>
    private JsonObject BasketAnswer(Basket b) {
      var lkd = Data.LKD.First(k => k.id == b.lkdId);
      var lif = Data.ELL.FirstOrDefault(e => e.id == lkd.lifId);
      var bsp = new JsonArray();
      decimal total = 0;
      foreach (var p in b.bsp) {
        var w = Data.WST.First(x => x.id == p.wstId);
        total += w.prse * p.me;
        bsp.Add(new JsonObject { ["id"] = w.id, ["name"] = w.name, ["lifId"] = w.lifId, ["lifname"] = lif?.name, ["ean"] = w.ean, ["brand"] = w.brand,
          ["prse"] = w.prse, ["pake"] = w.pake, ["mwst"] = w.mwst, ["pic"] = w.pic, ["me"] = p.me, ["info"] = p.info, ["sum"] = w.prse * p.me });
      }
      var a = Ok();
      a["bst"] = new JsonObject { ["id"] = b.id, ["lkdId"] = b.lkdId, ["lifId"] = lkd.lifId, ["lfknr"] = lkd.nr, ["name"] = lif?.name + " " + lkd.nr,
        ["remark"] = b.remark, ["ldate"] = b.ldate, ["sum"] = total.ToString("0.00", CultureInfo.InvariantCulture), ["wrgcode"] = lif?.wrgcode };
      a["bsp"] = bsp;
      return a;
    }

    /// <summary>
    /// {sessionId, lkdId, wstId | text, me?, add?, info?} → the basket with wstId = the position changed, or with a message
    /// when no article fits. The article is wstId, or (quick order) the one of the number's supplier whose EAN is the
    /// text or, else, the first by name that has every word of the text. me sets the quantity (add: adds it; default 1);
    /// 0 or less takes the position out; info sets the position's note (the quantity stays unless me is given).
    /// </summary>
    private JsonObject SetPosition(Session s, Basket b, JsonObject q) {
      long lif = Data.LKD.First(k => k.id == b.lkdId).lifId;
      long? wstId = Num(q, "wstId");
      string text = Str(q, "text")?.Trim();
      var mine = Data.WST.Where(w => w.lifId == lif && s.User.ELL.Contains(w.lifId));
      var article = wstId != null ? mine.FirstOrDefault(w => w.id == wstId)
        : mine.FirstOrDefault(w => w.ean == text) ?? mine.Where(w => !string.IsNullOrEmpty(text) && Matches(w, text)).OrderBy(w => w.name, StringComparer.OrdinalIgnoreCase).FirstOrDefault();
      if (article == null) {
        var none = BasketAnswer(b);
        none["message"] = "No article found for \"" + (text ?? wstId?.ToString()) + "\"";
        return none;
      }
      var p = b.bsp.FirstOrDefault(x => x.wstId == article.id);
      if (p == null) b.bsp.Add(p = new BasketPosition { wstId = article.id });
      long? me = Num(q, "me");
      bool add = q["add"] is JsonValue v && v.TryGetValue(out bool t) && t;
      if (q.ContainsKey("info")) p.info = Str(q, "info");
      if (me != null || !q.ContainsKey("info")) p.me = (int)(add ? p.me + (me ?? 1) : me ?? 1);
      if (p.me <= 0) b.bsp.Remove(p);
      var a = BasketAnswer(b);
      a["wstId"] = article.id;
      return a;
    }

    /// <summary>
    /// {sessionId, lkdId, remark, ldate} → {ok, orderId, message}: the basket's positions become an order with the remark
    /// and delivery date; the basket is empty after. An empty basket is refused (basket_empty).
    /// </summary>
    private JsonObject SendOrder(Session s, Basket b, JsonObject q) {
      if (b.bsp.Count == 0) return Refusal("basket_empty");
      var o = new Basket { id = Data.orders.Select(x => x.id).DefaultIfEmpty(5000).Max() + 1, usr = s.User.usr, lkdId = b.lkdId,
        remark = Str(q, "remark"), ldate = Str(q, "ldate"), bsp = b.bsp.ToList() };
      Data.orders.Add(o);
      Clear(b);
      var a = BasketAnswer(b);
      a["orderId"] = o.id;
      a["message"] = "Order " + o.id + " sent";
      return a;
    }
  }
}
