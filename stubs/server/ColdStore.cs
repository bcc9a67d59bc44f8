// Stand-in for the vendor's server: the cold-store transfer. Records collected on the device go into the user's basket (BST)
// at their supplier and customer number, as positions (BSP) (the baskets are those of Baskets.cs).
using System.Linq;
using System.Text.Json.Nodes;

namespace calletia.server
{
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
      var bst = BasketOf(s, lkd.id);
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
