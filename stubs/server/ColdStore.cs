// Stand-in for the vendor's server: the cold-store transfer. Records collected on the device go into the user's basket (BST)
// at their supplier and customer number, as positions (BSP); the baskets live in memory for the run.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace calletia.server
{
  public sealed partial class ServerData {
    /// <summary>Baskets (BST): one per user, supplier and customer number, with its positions.</summary>
    public List<Basket> BST { get; set; } = new List<Basket>();
  }

  public sealed class Basket {
    public long id { get; set; }
    public long USR_ID { get; set; }
    public long lifId { get; set; }
    public long lkdId { get; set; }
    public List<BasketPosition> bsp { get; set; } = new List<BasketPosition>();
  }

  public sealed class BasketPosition {
    public long wstId { get; set; }
    public int me { get; set; }
  }

  public sealed partial class StandInServer {
    private void RegisterColdStore() => commands["coldstoreTransfer"] = q => WithSession(q, s => ColdStoreTransfer(s, q));

    /// <summary>
    /// {sessionId, lifId, lfknr, bsp:[{wstId, me}]} → {ok, bstId, count}: adds the quantities to the user's basket at the
    /// supplier and (confirmed) customer number, created if there is none; only the supplier's articles are taken.
    /// </summary>
    private JsonObject ColdStoreTransfer(Session s, JsonObject q) {
      long? lif = Num(q, "lifId");
      string nr = Str(q, "lfknr");
      var lkd = Data.LKD.FirstOrDefault(k => k.nr == nr && k.lifId == lif && k.unlocked && s.User.LKD.Contains(k.id));
      if (lkd == null || !s.User.ELL.Contains(lkd.lifId)) return Refusal("lkd_not_confirmed");
      var bst = Data.BST.FirstOrDefault(b => b.USR_ID == s.User.USR_ID && b.lifId == lkd.lifId && b.lkdId == lkd.id);
      if (bst == null) Data.BST.Add(bst = new Basket { id = Data.BST.Select(b => b.id).DefaultIfEmpty(7000).Max() + 1, USR_ID = s.User.USR_ID, lifId = lkd.lifId, lkdId = lkd.id });
      int count = 0;
      foreach (var p in q["bsp"] as JsonArray ?? new JsonArray()) {
        long? wst = p is JsonObject o ? Num(o, "wstId") : null;
        if (wst == null || !Data.WST.Any(w => w.id == wst && w.lifId == lkd.lifId)) continue;
        var pos = bst.bsp.FirstOrDefault(b => b.wstId == wst);
        if (pos == null) bst.bsp.Add(pos = new BasketPosition { wstId = wst.Value });
        pos.me += (int)System.Math.Max(1, Num((JsonObject)p, "me") ?? 1);
        count++;
      }
      var a = Ok(); a["bstId"] = bst.id; a["count"] = count; return a;
    }
  }
}
