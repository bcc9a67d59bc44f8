// Stand-in for the vendor framework, namespace com.biz.brarivan.cloud.receiver: only the members the app calls.
namespace com.biz.brarivan.cloud.receiver
{
  public interface ESPObserver {
    void onNotifyESPChanged();
  }
  public interface ABOObserver {
    void onNotifyABOChanged();
  }
  public interface RelayedNotifactionListener {
    void relayedDataSetChanged(string[] propertynames);
  }
  public interface IBrandshopInvokeHandler {
    void OnBrowseBrandshop4ERZ(global::System.Collections.Generic.IList<object> beans, global::com.biz.brarivan.cloud.model.IDataBeanMenuActionHandler handler, global::com.biz.brarivan.cloud.model.IFoodAppMenueAction beanaction);
  }
  public interface IResultContentFragment<T1,T2> {
    void notifySelectableSelected(T1 item);
    void OnAppearing();
  }
  // Collects the property names notified by a transaction and hands them to the listener as one batch on the UI thread.
  public class RelayedNotifaction {
    private readonly RelayedNotifactionListener _listener;
    private readonly global::System.Collections.Generic.List<string> _pending = new global::System.Collections.Generic.List<string>();
    public RelayedNotifaction(object app, RelayedNotifactionListener listener) { _listener = listener; }
    public void relayedNotification(string propertyname) {
      if (propertyname == null || _listener == null) return;
      lock (_pending) {
        if (!_pending.Contains(propertyname)) _pending.Add(propertyname);
        if (_pending.Count > 1) return; // a flush is already scheduled
      }
      try { global::Xamarin.Forms.Device.BeginInvokeOnMainThread(flush); }
      catch (global::System.InvalidOperationException) { flush(); } // no UI thread (headless use)
    }
    private void flush() {
      string[] names;
      lock (_pending) { names = _pending.ToArray(); _pending.Clear(); }
      if (names.Length > 0) _listener.relayedDataSetChanged(names);
    }
  }
  public interface QuickOrderObserver {
    void onNotifyQuickOrder(global::com.biz.brarivan.cloud.beans.BSP absp, string originalSearch);
    void onNotifyQuickOrderNoResults(global::com.biz.brarivan.cloud.beans.ITransactionStatus status);
    void onNotifyBSPTRemovedOrder(global::com.biz.brarivan.cloud.beans.BSP absp);
  }
  public interface ColdStoreRecordTransferHandler {
    void onColdStoreRecordsFound(BSPSearchModel bspModel);
  }
  // Basket positions (BSP) of one basket (BST, the parent).
  public class BSPSearchModel : global::com.biz.brarivan.cloud.connections.AbstractDefaultSearchModel<global::com.biz.brarivan.cloud.beans.BSP, global::com.biz.brarivan.cloud.beans.BST> {
    public BSPSearchModel() { }
    public BSPSearchModel(global::com.biz.brarivan.cloud.beans.BST parent) : base(parent) { }
  }
  // Brand shops (ERZ) of a region (LRZ).
  public class ERZSearchModel : global::com.biz.brarivan.cloud.connections.AbstractDefaultSearchModel<global::com.biz.brarivan.cloud.beans.ERZ, global::com.biz.brarivan.cloud.beans.LRZ> {
  }
}
