// Stand-in for the vendor framework, namespace com.biz.brarivan.cloud.db: only the members the app calls.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Beans = com.biz.brarivan.cloud.beans;
using BigDecimal = com.biz.brarivan.j2pcl.math.BigDecimal;

namespace com.biz.brarivan.cloud.db
{
  // The local cold store: article records kept on the device (a file beside the app's preferences), grouped per supplier
  // (LIF) and customer number (LKD), until they are transferred into a basket.
  public class BSPTContract {
    private static readonly List<BSTTGroupSelectable> _groups = new List<BSTTGroupSelectable>();
    private static bool _loaded;
    public static object SyncRoot => _groups;
    public static List<BSTTGroupSelectable> Groups() { lock (_groups) { load(); return new List<BSTTGroupSelectable>(_groups); } }
    // The group of the LIF/LKD pair, created on demand.
    public static BSTTGroupSelectable Group(Beans.LIF lif, Beans.LKD lkd, bool create) {
      lock (_groups) {
        load();
        BSTTGroupSelectable g = _groups.Find(x => Equals(x.ELL, lif) && Equals(x.LKD, lkd));
        if (g == null && create) { g = new BSTTGroupSelectable(lif, lkd); _groups.Add(g); }
        return g;
      }
    }
    public static void Remove(BSTTGroupSelectable g) { lock (_groups) { _groups.Remove(g); Save(); } }
    public static void Clear() { lock (_groups) { _groups.Clear(); Save(); } }
    // A record: the article as a position (quantity 1) for the supplier and customer number, keyed by the article's id.
    public static Beans.BSP Record(Beans.BrarivanArticle a, Beans.LIF lif, Beans.LKD lkd) =>
      a as Beans.BSP ?? new Beans.BSP(0, a.WST0?.id ?? a.id, a.Name, a.WST0, null, lif?.id, lkd?.nr, BigDecimal.ONE, null, null, null, null, null);

    // One line of the file: a record with its group.
    private sealed class Row { public string lif, lifName, lifName2, cur, lkd, nr, info, wst, name, ean, pake; public double? prse; public int me; }
    private static readonly JsonSerializerOptions Json = new JsonSerializerOptions { IncludeFields = true };
    private static string StoreFile {
      get { string p = global::com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp()?.PreferencesFile; return p == null ? null : Path.Combine(Path.GetDirectoryName(p), "coldstore.json"); }
    }
    private static BigDecimal big(string s) => s == null ? null : new BigDecimal(s);
    private static void load() {
      if (_loaded) return;
      string f = StoreFile;
      if (f == null) return;
      _loaded = true;
      if (!File.Exists(f)) return;
      foreach (Row r in JsonSerializer.Deserialize<List<Row>>(File.ReadAllText(f), Json)) {
        var lif = r.lif == null ? null : new Beans.LIF(big(r.lif), r.lifName, r.lifName2) { wrgcode = r.cur };
        var lkd = r.nr == null ? null : new Beans.LKD { id = big(r.lkd), lifId = lif?.id, nr = r.nr, info = r.info };
        var wst = new Beans.WST { id = big(r.wst), Name = r.name, ean = r.ean, PAKE = r.pake, PRSE = r.prse, lifId = lif?.id, LIF = lif };
        Beans.BSP b = Record(wst, lif, lkd);
        b.PosME = r.me;
        Group(lif, lkd, true).Records.Add(b);
      }
    }
    // Writes the records to the file (after every change of the cold store).
    public static void Save() {
      string f = StoreFile;
      if (f == null) return;
      lock (_groups) {
        var rows = _groups.SelectMany(g => g.Records.OfType<Beans.BSP>().Select(b => new Row {
          lif = g.ELL?.id?.toPlainString(), lifName = g.ELL?.name, lifName2 = g.ELL?.name2, cur = g.ELL?.wrgcode, lkd = g.LKD?.id?.toPlainString(), nr = g.LKD?.nr,
          info = g.LKD?.info, wst = (b.WST0?.id ?? b.id)?.toPlainString(), name = b.Name, ean = b.WST0?.ean, pake = b.WST0?.PAKE, prse = b.PRSE, me = b.PosME })).ToList();
        Directory.CreateDirectory(Path.GetDirectoryName(f));
        File.WriteAllText(f, JsonSerializer.Serialize(rows, Json));
      }
    }

    public class BSTTGroupSelectable : global::com.biz.brarivan.cloud.model.SelectableDataBean, global::com.biz.brarivan.cloud.model.BrarivanDataBeanIf {
      public BSTTGroupSelectable(Beans.LIF lif, Beans.LKD lkd) { ELL = lif; LKD = lkd; }
      public Beans.LIF ELL { get; }
      public Beans.LKD LKD { get; }
      public global::com.biz.brarivan.j2pcl.util.J2CList<Beans.BrarivanArticle> Records { get; } = new global::com.biz.brarivan.j2pcl.util.J2CVector<Beans.BrarivanArticle>();
      public override string ToString() => (ELL == null ? "" : ELL.ToString()) + (LKD == null ? "" : " / " + LKD.ToString());
    }
  }
}
