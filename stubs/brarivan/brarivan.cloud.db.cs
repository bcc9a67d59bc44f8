// Stand-in for the vendor framework, namespace com.biz.brarivan.cloud.db: only the members the app calls.
namespace com.biz.brarivan.cloud.db
{
  // The local cold store: article records kept on the device, grouped per supplier (LIF) and customer number (LKD),
  // until they are transferred into a basket.
  public class BSPTContract {
    private static readonly global::System.Collections.Generic.List<BSTTGroupSelectable> _groups = new global::System.Collections.Generic.List<BSTTGroupSelectable>();
    public static object SyncRoot => _groups;
    public static global::System.Collections.Generic.List<BSTTGroupSelectable> Groups() { lock (_groups) return new global::System.Collections.Generic.List<BSTTGroupSelectable>(_groups); }
    // The group of the LIF/LKD pair, created on demand.
    public static BSTTGroupSelectable Group(global::com.biz.brarivan.cloud.beans.LIF lif, global::com.biz.brarivan.cloud.beans.LKD lkd, bool create) {
      lock (_groups) {
        BSTTGroupSelectable g = _groups.Find(x => Equals(x.ELL, lif) && Equals(x.LKD, lkd));
        if (g == null && create) { g = new BSTTGroupSelectable(lif, lkd); _groups.Add(g); }
        return g;
      }
    }
    public static void Remove(BSTTGroupSelectable g) { lock (_groups) _groups.Remove(g); }
    public static void Clear() { lock (_groups) _groups.Clear(); }
    // A record: the article as a position (quantity 1) for the supplier and customer number, keyed by the article's id.
    public static global::com.biz.brarivan.cloud.beans.BSP Record(global::com.biz.brarivan.cloud.beans.BrarivanArticle a, global::com.biz.brarivan.cloud.beans.LIF lif, global::com.biz.brarivan.cloud.beans.LKD lkd) =>
      a as global::com.biz.brarivan.cloud.beans.BSP ?? new global::com.biz.brarivan.cloud.beans.BSP(0, a.WST0?.id ?? a.id, a.Name, a.WST0, null, lif?.id, lkd?.nr, global::com.biz.brarivan.j2pcl.math.BigDecimal.ONE, null, null, null, null, null);
    public class BSTTGroupSelectable : global::com.biz.brarivan.cloud.model.SelectableDataBean, global::com.biz.brarivan.cloud.model.BrarivanDataBeanIf {
      public BSTTGroupSelectable(global::com.biz.brarivan.cloud.beans.LIF lif, global::com.biz.brarivan.cloud.beans.LKD lkd) { ELL = lif; LKD = lkd; }
      public global::com.biz.brarivan.cloud.beans.LIF ELL { get; }
      public global::com.biz.brarivan.cloud.beans.LKD LKD { get; }
      public global::com.biz.brarivan.j2pcl.util.J2CList<global::com.biz.brarivan.cloud.beans.BrarivanArticle> Records { get; } = new global::com.biz.brarivan.j2pcl.util.J2CVector<global::com.biz.brarivan.cloud.beans.BrarivanArticle>();
      public override string ToString() => (ELL == null ? "" : ELL.ToString()) + (LKD == null ? "" : " / " + LKD.ToString());
    }
  }
}
