// Stand-in for the vendor framework: the cold store's web-service commands (the article a scanned or typed code names,
// the transfer of cold-store records into the user's basket on the server) and the cold-store transaction's quick order
// that uses them. The records themselves are kept on the device (db.BSPTContract).
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Beans = com.biz.brarivan.cloud.beans;

namespace com.biz.brarivan.cloud.ws
{
  public static class ColdStore {
    /// <summary>The article of the supplier and customer number that the code (EAN or name) names, or null with the server's note.</summary>
    public static Beans.WST lookup(string sessionId, Beans.LIF lif, Beans.LKD lkd, string code, out string message) {
      var page = Articles.search(sessionId, lif, lkd, null, null, code, null, 0, 1, lif == null ? null : new[] { lif });
      message = page.Message;
      return page.Rows.FirstOrDefault();
    }

    /// <summary>coldstoreTransfer {sessionId, lifId, lfknr, bsp:[{wstId, me}]}: the records go into the user's basket at the supplier and customer number.</summary>
    public static JsonObject transfer(string sessionId, Beans.BST parent, IEnumerable<Beans.BSP> records) {
      var bsp = new JsonArray();
      foreach (var b in records) bsp.Add(new JsonObject { ["wstId"] = long.Parse((b.WST0?.id ?? b.id).toPlainString()), ["me"] = System.Math.Max(1, b.PosME) });
      var q = new JsonObject { ["sessionId"] = sessionId, ["lfknr"] = parent?.lfknr, ["bsp"] = bsp };
      if (parent?.lifId != null) q["lifId"] = long.Parse(parent.lifId.toPlainString());
      return WebService.call("coldstoreTransfer", q);
    }
  }
}

namespace com.biz.brarivan.cloud.transactions
{
  using ColdStore = global::com.biz.brarivan.cloud.ws.ColdStore;

  public partial class BSP4BSTDetails4ColdStoreTransaction {
    // Quick order: the server's article for the code (EAN or name) at the chosen supplier and customer number becomes a
    // record of their group.
    public void doPerformSearch(string searchtext, int requestType) {
      base.doPerformSearch(null, false, requestType);
      if (string.IsNullOrWhiteSpace(searchtext)) return;
      string message;
      Beans.WST wst = ColdStore.lookup((App as global::com.biz.brarivan.android.FoodApp)?.ServletWriter.sessionId, ObservedELLSelected, ObservedLKDSelected, searchtext.Trim(), out message);
      if (wst == null) {
        details.ObservedTransactionStatus = new Beans.TransactionInfoMessage(message);
        _quickOrderObserver?.onNotifyQuickOrderNoResults(details.ObservedTransactionStatus);
        return;
      }
      long count;
      QuickOrderTransaction.copyColdStore(App, null, new List<object> { wst }, ObservedELLSelected, ObservedLKDSelected, out count);
      refreshGroups();
      Beans.BSP found = ObservedBrarivanArticleSearchModel.FirstOrDefault(b => Equals(b.id, wst.id));
      ObservedBrarivanArticleSelected = found;
      _quickOrderObserver?.onNotifyQuickOrder(found, searchtext);
    }
  }
}
