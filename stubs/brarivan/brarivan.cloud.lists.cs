// Stand-in for the vendor framework, namespace com.biz.brarivan.cloud.lists: only the members the app calls.
namespace com.biz.brarivan.cloud.lists
{
  public interface IEKLSelectHandler {
    void OnEKLSelect4Bean(global::System.Collections.Generic.IList<object> beans, global::com.biz.brarivan.cloud.model.IDataBeanMenuActionHandler handler, global::com.biz.brarivan.cloud.model.IFoodAppMenueAction beanaction);
  }
  // Java-style hashtable: the indexer yields default(T2) for a missing key, setting it adds or replaces.
  public class Hashtable<T1,T2> : global::System.Collections.Generic.Dictionary<T1,T2> {
    public new T2 this[T1 key] {
      get { T2 v; return key != null && TryGetValue(key, out v) ? v : default(T2); }
      set { base[key] = value; }
    }
    public T2 get(T1 key) => this[key];
    public void put(T1 key, T2 value) => this[key] = value;
  }
  // Shopping lists (EKL) of a supplier (LIF).
  public class EKLSearchModel : global::com.biz.brarivan.cloud.connections.AbstractDefaultSearchModel<global::com.biz.brarivan.cloud.beans.EKL, global::com.biz.brarivan.cloud.beans.LIF> {
  }
  // An alternative article search (food-inspection search): the search text and its restrictions; carried as an intent extra.
  public class WST7FISearch {
    public global::com.biz.brarivan.j2pcl.math.BigDecimal id;
    public object lif, lkd, wgr, lst, lrz, erz, prd;
    public string search;
    public string wstid;
    public int maxrows;
    public WST7FISearch(global::com.biz.brarivan.j2pcl.math.BigDecimal id, object lif, object lkd, object wgr, object lst, object lrz, object erz, object prd, string search, int maxrows) {
      this.id = id; this.lif = lif; this.lkd = lkd; this.wgr = wgr; this.lst = lst; this.lrz = lrz; this.erz = erz; this.prd = prd; this.search = search; this.maxrows = maxrows;
      this.wstid = id == null ? null : id.ToString();
    }
  }
  /// <summary>A list that loads further items on demand (paging).</summary>
  public interface ISupportIncrementalLoading {
    bool HasMoreItems { get; }
    global::System.Threading.Tasks.Task<uint> LoadMoreItemsAsync(uint count);
  }
  public interface IContinousScanHandler {
    void OnScanResult(string barcode);
  }
  public class GenericAsyncRunnableParameters : global::com.biz.brarivan.j2pcl.lang.IAsyncRunnableParameters {
    public GenericAsyncRunnableParameters(object[] value) { Value = value; }
    public object[] Value { get; set; }
  }
}
