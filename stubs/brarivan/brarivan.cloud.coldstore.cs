// Stand-in for the vendor framework: the cold store's web-service commands (the article a scanned or typed code names,
// the transfer of cold-store records into the user's basket on the server) and the cold-store transaction's quick order
// that uses them. The records themselves are kept on the device (db.BSPTContract), and so is a copy of the user's
// suppliers, their customer numbers and their articles (db.LocalArticles), kept while online, that the cold store
// looks codes up in without a session or without the server.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Beans = com.biz.brarivan.cloud.beans;
using BigDecimal = com.biz.brarivan.j2pcl.math.BigDecimal;
using FoodApp = com.biz.brarivan.android.FoodApp;

namespace com.biz.brarivan.cloud.ws
{
  public static class ColdStore {
    /// <summary>
    /// The article of the supplier and customer number that the code (EAN or name) names, or null with a note: the server's
    /// while there is a session; without one, once the server has ended it or when the server can't be reached, the
    /// device's copy of the supplier's articles answers.
    /// </summary>
    public static Beans.WST lookup(FoodApp app, Beans.LIF lif, Beans.LKD lkd, string code, out string message) {
      bool unreachable = false;
      if (app?.ServletWriter.sessionId != null)
        try {
          var page = Articles.search(app.ServletWriter.sessionId, lif, lkd, null, null, code, null, 0, 1, lif == null ? null : new[] { lif });
          message = page.Message;
          if (message != "session_expired") return page.Rows.FirstOrDefault();
        }
        catch (System.Net.Http.HttpRequestException) { unreachable = true; }
      var wst = db.LocalArticles.find(lif, code);
      message = wst != null ? null : app?.Resources.getString(unreachable ? "error_no_connection" : "wst7_search_no_results").Replace("{0}", code);
      return wst;
    }

    /// <summary>
    /// Keeps the device's copy of the user's suppliers, customer numbers and articles up to date: whenever the user's
    /// supplier list (PresentationModel.ELLSearchModel) changes while there is a session, they are fetched anew on a worker.
    /// </summary>
    public static void keepArticles(FoodApp app) {
      if (app == null || _kept == app) return;
      _kept = app;
      app.PresentationModel.ELLSearchModel.registerObserver(new SupplierListChanged(app));
    }
    private static FoodApp _kept;
    private sealed class SupplierListChanged : model.remote.DataConsumerObserver<Beans.LIF> {
      private readonly FoodApp app;
      public SupplierListChanged(FoodApp app) { this.app = app; }
      public void notifyDataSetChanged(global::com.biz.brarivan.j2pcl.util.J2CList<Beans.LIF> observedList) {
        string sessionId = app.ServletWriter.sessionId;
        var suppliers = observedList.Where(l => l?.id != null).Select(l => new Beans.LIF(l.id, l.name, l.name2) { wrgcode = l.wrgcode }).ToList();
        if (sessionId == null || suppliers.Count == 0) return;
        app.executeThread(new global::com.biz.brarivan.j2pcl.lang.ActionRunnable(() => {
          try {
            var lkds = WebService.lkds(sessionId, suppliers.Select(l => l.id.toPlainString()));
            if (lkds == null) return;
            var articles = new List<Beans.WST>();
            foreach (var lif in suppliers) {
              lif.LKDs = new global::com.biz.brarivan.j2pcl.util.J2CVector<Beans.LKD>();
              foreach (var k in lkds) if (lif.id.Equals(k.lifId)) lif.LKDs.Add(k);
              for (int start = 0; ; ) {
                var page = Articles.search(sessionId, lif, null, null, null, null, null, start, 100, suppliers);
                if (page.Message != null) return;
                articles.AddRange(page.Rows);
                start += page.Rows.Count;
                if (page.Rows.Count == 0 || start >= page.Total) break;
              }
            }
            db.LocalArticles.store(suppliers, articles);
          }
          catch (System.Net.Http.HttpRequestException) { }
        }));
      }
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

namespace com.biz.brarivan.cloud.db
{
  /// <summary>The device's copy of the user's suppliers with their customer numbers and articles (a file beside the app's preferences).</summary>
  public static class LocalArticles {
    private sealed class Supplier { public string id, name, name2, cur; public List<Number> lkd = new List<Number>(); public List<Item> wst = new List<Item>(); }
    private sealed class Number { public string id, nr, info; }
    private sealed class Item { public string id, name, ean, brand, pake; public double? prse; }
    private static readonly JsonSerializerOptions Json = new JsonSerializerOptions { IncludeFields = true };
    private static readonly object Gate = new object();
    private static string StoreFile {
      get { string p = global::com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp()?.PreferencesFile; return p == null ? null : Path.Combine(Path.GetDirectoryName(p), "articles.json"); }
    }
    private static BigDecimal big(string s) => s == null ? null : new BigDecimal(s);

    /// <summary>Replaces the copy with the suppliers (their LKDs) and the articles.</summary>
    public static void store(IEnumerable<Beans.LIF> suppliers, IEnumerable<Beans.WST> articles) {
      string f = StoreFile;
      if (f == null) return;
      var list = suppliers.Select(l => new Supplier { id = l.id.toPlainString(), name = l.name, name2 = l.name2, cur = l.wrgcode,
        lkd = (l.LKDs ?? Enumerable.Empty<Beans.LKD>()).Select(k => new Number { id = k.id?.toPlainString(), nr = k.nr, info = k.info }).ToList(),
        wst = articles.Where(w => l.id.Equals(w.lifId)).Select(w => new Item { id = w.id.toPlainString(), name = w.Name, ean = w.ean, brand = w.brand, pake = w.PAKE, prse = w.PRSE }).ToList() }).ToList();
      lock (Gate) {
        Directory.CreateDirectory(Path.GetDirectoryName(f));
        File.WriteAllText(f, JsonSerializer.Serialize(list, Json));
      }
    }

    private static List<Supplier> load() {
      string f = StoreFile;
      lock (Gate) return f == null || !File.Exists(f) ? new List<Supplier>() : JsonSerializer.Deserialize<List<Supplier>>(File.ReadAllText(f), Json);
    }

    /// <summary>The suppliers of the copy with their customer numbers.</summary>
    public static List<Beans.LIF> suppliers() => load().Select(s => {
      var lif = new Beans.LIF(big(s.id), s.name, s.name2) { wrgcode = s.cur, LKDs = new global::com.biz.brarivan.j2pcl.util.J2CVector<Beans.LKD>() };
      foreach (var k in s.lkd) lif.LKDs.Add(new Beans.LKD { id = big(k.id), lifId = lif.id, nr = k.nr, info = k.info });
      return lif;
    }).ToList();

    /// <summary>The supplier's article whose EAN is the code or, else, the first by name that has every word of it in its name or brand.</summary>
    public static Beans.WST find(Beans.LIF lif, string code) {
      var items = load().Where(s => lif?.id != null && lif.id.Equals(big(s.id))).SelectMany(s => s.wst).ToList();
      string[] words = code.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
      bool has(string text, string word) => (text ?? "").IndexOf(word, System.StringComparison.OrdinalIgnoreCase) >= 0;
      var w = items.FirstOrDefault(i => i.ean == code) ?? items.Where(i => words.Length > 0 && words.All(t => has(i.name, t) || has(i.brand, t)))
        .OrderBy(i => i.name, System.StringComparer.OrdinalIgnoreCase).FirstOrDefault();
      return w == null ? null : new Beans.WST { id = big(w.id), Name = w.name, ean = w.ean, brand = w.brand, PAKE = w.pake, PRSE = w.prse, lifId = lif.id, LIF = lif };
    }
  }
}

namespace com.biz.brarivan.cloud.transactions
{
  using ColdStore = global::com.biz.brarivan.cloud.ws.ColdStore;

  public partial class BSP4BSTDetails4ColdStoreTransaction {
    // Quick order: the article for the code (EAN or name) at the chosen supplier and customer number (the server's, or
    // offline the device's copy) becomes a record of their group.
    public void doPerformSearch(string searchtext, int requestType) {
      base.doPerformSearch(null, false, requestType);
      if (string.IsNullOrWhiteSpace(searchtext)) return;
      string message;
      Beans.WST wst = ColdStore.lookup(App as FoodApp, ObservedELLSelected, ObservedLKDSelected, searchtext.Trim(), out message);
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
