// Stand-in for the vendor framework, namespace com.biz.brarivan.cloud.transactions: only the members the app calls.
// The transactions are the view models of the list screens. A result transaction (WST4WGRDetailsTransaction<E,F,G>) holds
// the selectable parents E (with their owner F in FilteredModel.Parent), the ELL/LKD pickers and the visible article rows G;
// its details transaction (WST7ViewDetails2Transaction<G,E>) holds all rows of the selected parent, the status line and the
// data-bean actions. Fetching from the vendor's server is not done here: rows are put into the models by whoever loads them,
// and searching filters, selects and notifies locally.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Beans = com.biz.brarivan.cloud.beans;
using Model = com.biz.brarivan.cloud.model;
using Lang = com.biz.brarivan.j2pcl.lang;
using Util = com.biz.brarivan.j2pcl.util;
using Conn = com.biz.brarivan.cloud.connections;
using Lists = com.biz.brarivan.cloud.lists;
using Recv = com.biz.brarivan.cloud.receiver;
using Intent = global::android.content.Intent;
using Context = global::android.content.Context;

namespace com.biz.brarivan.cloud.transactions
{
  // A list the screens bind to; it tells the rows' views which data-bean context (the details transaction) serves them.
  public class ObservedBeanCollection<T> : ObservableCollection<T>, Beans.IBrarivanDataBeanBindable, Lists.ISupportIncrementalLoading {
    public ObservedBeanCollection(Beans.IBrarivanDataBeanContext context) { DataBeanContext = context; }
    // Paging: set by a transaction whose server has more rows than the collection holds (the list asks near its end).
    internal global::System.Func<bool> HasMore;
    internal global::System.Func<uint> LoadMore;
    public bool HasMoreItems => HasMore != null && HasMore();
    public global::System.Threading.Tasks.Task<uint> LoadMoreItemsAsync(uint count) => global::System.Threading.Tasks.Task.FromResult(LoadMore == null ? 0u : LoadMore());
    public Beans.IBrarivanDataBeanContext DataBeanContext { get; }
    // One Reset tells the views (the pickers rebuild their rows on Reset only).
    public void ReplaceAll(IEnumerable<T> items) {
      Items.Clear(); if (items != null) foreach (T i in items) Items.Add(i);
      OnPropertyChanged(new PropertyChangedEventArgs("Count")); OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
      OnCollectionChanged(new global::System.Collections.Specialized.NotifyCollectionChangedEventArgs(global::System.Collections.Specialized.NotifyCollectionChangedAction.Reset));
    }
  }

  // What a details transaction asks of the result transaction that owns it.
  internal interface IDetailsOwner {
    void onRowsChanged();
    bool onDataBeanMenuAction(Model.BrarivanDataBeanIf master, Model.BrarivanDataBeanIf child, Model.IFoodAppMenueAction action);
    string TransactionModule { get; }
    int positionOf(Model.BrarivanDataBeanIf bean);
  }

  public partial class WST7ViewDetails2Transaction<T1,T2> : global::com.biz.brarivan.cloud.beans.IBrarivanDataBeanContext, INotifyPropertyChanged {
    private Beans.ITransactionStatus _status;
    private readonly Dictionary<Model.BrarivanDataBeanIf, Util.J2CList<Model.IFoodAppMenueAction>> _actions = new Dictionary<Model.BrarivanDataBeanIf, Util.J2CList<Model.IFoodAppMenueAction>>();
    private readonly Dictionary<Model.BrarivanDataBeanIf, Util.J2CList<Model.BrarivanDataBeanIf>> _versions = new Dictionary<Model.BrarivanDataBeanIf, Util.J2CList<Model.BrarivanDataBeanIf>>();
    private readonly Dictionary<Model.BrarivanDataBeanIf, int> _positions = new Dictionary<Model.BrarivanDataBeanIf, int>();
    private bool _dmlListening;
    internal IDetailsOwner Owner;

    public WST7ViewDetails2Transaction() {
      FilteredModel = new Conn.AbstractDefaultSearchModel<T1,T2>();
      ObservedEKLSelectCollection = new ObservedBeanCollection<Beans.EKL>(this);
      FilteredEKLSelectCollection.DataChanged += (s, e) => ObservedEKLSelectCollection.ReplaceAll(FilteredEKLSelectCollection.List);
    }
    public event PropertyChangedEventHandler PropertyChanged;
    public void RaisePropertyChanged(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

    // All rows of the selected parent (FilteredModel.Parent).
    public Conn.AbstractDefaultSearchModel<T1,T2> FilteredModel { get; }
    // The shopping lists offered when an article is put on a list.
    public Lists.EKLSearchModel FilteredEKLSelectCollection { get; } = new Lists.EKLSearchModel();
    public ObservedBeanCollection<Beans.EKL> ObservedEKLSelectCollection { get; }
    public Lang.ABOStatistics CurrentABOStats { get; set; }
    public Lang.EKSStatistics CurrentEKSStats { get; set; }
    public Beans.ITransactionStatus ObservedTransactionStatus {
      get => _status;
      set { _status = value; RaisePropertyChanged(nameof(ObservedTransactionStatus)); }
    }
    public Lists.IEKLSelectHandler EKLSelectHandler { get; private set; }
    public Lang.IPRDXComplainHandler PRDXComplainHandler { get; private set; }
    public Recv.IBrandshopInvokeHandler BrandshopInvokeHandler { get; private set; }
    public void setEKLSelectHandler(Lists.IEKLSelectHandler handler) { EKLSelectHandler = handler; }
    public void setPRDXComplainHandler(Lang.IPRDXComplainHandler handler) { PRDXComplainHandler = handler; }
    public void setBrandshopInvokeHandler(Recv.IBrandshopInvokeHandler handler) { BrandshopInvokeHandler = handler; }

    // While registered, changes of the rows (basket positions BSP / shopping-list positions EKP) refresh the visible list.
    public void registerBSPDMLListener() => listenDML(true);
    public void removeBSPDMLListener() => listenDML(false);
    public void registerEKPDMLListener() => listenDML(true);
    public void removeEKPDMLListener() => listenDML(false);
    private void listenDML(bool on) {
      if (on == _dmlListening) return;
      _dmlListening = on;
      if (on) FilteredModel.DataChanged += onRowsChanged; else FilteredModel.DataChanged -= onRowsChanged;
    }
    private void onRowsChanged(object sender, global::System.EventArgs e) { Owner?.onRowsChanged(); }

    // A data-bean action (menu entry) on a row: the owner handles what it can do locally; every action is kept as a
    // modification of the row until commit.
    public void OnDataBeanMenuAction(Model.BrarivanDataBeanIf master, Model.BrarivanDataBeanIf child, Model.IFoodAppMenueAction action) {
      if (master == null) return;
      if (Owner != null && Owner.onDataBeanMenuAction(master, child, action)) return;
      if (onArticleDetailsAction(master, action)) return;
      if (onShoppingListAction(master, child, action)) return;
      // Actions that open a dialog of the screen go to the handler the screen registered.
      IList<object> beans = new List<object> { master };
      switch (action == null ? (Model.MenuActionDescriptor?)null : action.Descriptor) {
        case Model.MenuActionDescriptor.Add2ekl when child == null && !(master is Beans.EKL) && EKLSelectHandler != null:
          loadEKLSelectCollection(master as Beans.BrarivanArticle);
          EKLSelectHandler.OnEKLSelect4Bean(beans, this, action); return;
        case Model.MenuActionDescriptor.Complain when PRDXComplainHandler != null:
        case Model.MenuActionDescriptor.SELLYDOCCOMPLAIN when PRDXComplainHandler != null:
          PRDXComplainHandler.OnComplain4PRDX(beans, this, action); return;
        case Model.MenuActionDescriptor.SHOWBRANDING when BrandshopInvokeHandler != null:
          BrandshopInvokeHandler.OnBrowseBrandshop4ERZ(beans, this, action); return;
      }
      if (action != null) get(_actions, master).Add(action);
      if (child != null) get(_versions, master).Add(child);
      if (!_positions.ContainsKey(master)) _positions[master] = Owner != null ? Owner.positionOf(master) : FilteredModel.List.FindIndex(x => Equals(x, master));
      RaisePropertyChanged("ObservedBrarivanArticleSelected");
    }
    private static Util.J2CList<V> get<V>(Dictionary<Model.BrarivanDataBeanIf, Util.J2CList<V>> d, Model.BrarivanDataBeanIf key) {
      Util.J2CList<V> l;
      if (!d.TryGetValue(key, out l)) d[key] = l = new Util.J2CVector<V>();
      return l;
    }
    // The actions a row offers: those registered for it (MenuActions), in order.
    public Dictionary<Model.BrarivanDataBeanIf, Util.J2CList<Model.IFoodAppMenueAction>> MenuActions { get; } = new Dictionary<Model.BrarivanDataBeanIf, Util.J2CList<Model.IFoodAppMenueAction>>();
    public Util.J2CList<Model.IFoodAppMenueAction> getDataBeanMenuActions(Model.BrarivanDataBeanIf bean, Model.DataBeanMenuActionEvent eventsource) {
      Util.J2CList<Model.IFoodAppMenueAction> l = new Util.J2CVector<Model.IFoodAppMenueAction>();
      Util.J2CList<Model.IFoodAppMenueAction> offered;
      if (bean != null && MenuActions.TryGetValue(bean, out offered)) l.AddRange(offered);
      if (l.Count == 0) l.AddRange(articleMenuActions(bean));
      return l;
    }
    public bool getDataBeanChangedPositions(Model.BrarivanDataBeanIf bean, out int oldpos, out int newpos) {
      newpos = bean == null ? -1 : Owner != null ? Owner.positionOf(bean) : FilteredModel.List.FindIndex(x => Equals(x, bean));
      if (bean == null || !_positions.TryGetValue(bean, out oldpos)) oldpos = newpos;
      return oldpos != newpos;
    }
    public bool getDataBeanModifications(Model.BrarivanDataBeanIf bean, out Util.J2CList<Model.IFoodAppMenueAction> actions, out Util.J2CList<Model.BrarivanDataBeanIf> versions) {
      actions = null; versions = null;
      if (bean == null) return false;
      _actions.TryGetValue(bean, out actions);
      _versions.TryGetValue(bean, out versions);
      return actions != null || versions != null;
    }
    internal void rememberPosition(Model.BrarivanDataBeanIf bean, int pos) { if (bean != null && !_positions.ContainsKey(bean)) _positions[bean] = pos; }
    internal void clearModifications() { _actions.Clear(); _versions.Clear(); _positions.Clear(); }
    internal Context App;
    // The logged-in user's id, as the image and report links carry it.
    public string getUsrIdStr() => (App as global::com.biz.brarivan.android.FoodApp)?.UserCredentials?.USR_ID?.toPlainString();
    public string getTransactionModule() => Owner?.TransactionModule;
  }

  public class WST4WGRDetailsTransaction<T1,T2,T3> : INotifyPropertyChanged, IDetailsOwner
      where T1 : global::com.biz.brarivan.cloud.model.SelectableDataBean where T2 : global::com.biz.brarivan.cloud.model.BrarivanDataBeanIf where T3 : global::com.biz.brarivan.cloud.beans.BrarivanArticle {
    private T1 _selectable;
    private T3 _article;
    private Beans.LIF _ell;
    private Beans.LKD _lkd;
    protected readonly WST7ViewDetails2Transaction<T3,T1> details;
    public WST4WGRDetailsTransaction(Context app, object parent, global::System.Type pageType, string title) {
      App = app;
      PageType = pageType;
      Title = title;
      details = new WST7ViewDetails2Transaction<T3,T1> { Owner = this, App = app };
      FilteredModel = new Conn.AbstractDefaultSearchModel<T1,T2>();
      ObservedSelectableSearchModel = newSelectableModel();
      ObservedBrarivanArticleSearchModel = new ObservedBeanCollection<T3>(details);
      ObservedSelectableSortModel = new ObservedBeanCollection<T1>(details);
      FilteredModel.DataChanged += (s, e) => ObservedSelectableSearchModel.ReplaceAll(FilteredModel.List);
      if (parent is T1 p) { FilteredModel.add(p, true); FilteredModel.notifyDataHasChanged(); ObservedSelectableSelected = p; }
      else if (parent is T2 owner) FilteredModel.Parent = owner;
    }
    public event PropertyChangedEventHandler PropertyChanged;
    protected void notify(string name) {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
    protected bool set<V>(ref V field, V value, string name) {
      if (EqualityComparer<V>.Default.Equals(field, value)) return false;
      field = value; notify(name); return true;
    }
    public Context App { get; }
    public global::System.Type PageType { get; }
    public string Title { get; }
    public WST7ViewDetails2Transaction<T3,T1> getViewDetailsTransaction() => details;
    // The selectable parents (shopping lists, baskets, groups ...) and their owner (FilteredModel.Parent).
    public Conn.AbstractDefaultSearchModel<T1,T2> FilteredModel { get; }
    public ObservedBeanCollection<T1> ObservedSelectableSearchModel { get; }
    protected virtual ObservedBeanCollection<T1> newSelectableModel() => new ObservedBeanCollection<T1>(details);
    public ObservedBeanCollection<T1> ObservedSelectableSortModel { get; }
    // Name of the parent kind for the screens' own binding names (ObservedEKLSelected, ObservedWGRSearchModel ...).
    protected virtual string SelectableAlias => null;
    public T1 ObservedSelectableSelected {
      get => _selectable;
      set {
        if (!set(ref _selectable, value, nameof(ObservedSelectableSelected))) return;
        if (SelectableAlias != null) notify("Observed" + SelectableAlias + "Selected");
        FilteredModel.Selected = value;
        if (!Equals(details.FilteredModel.Parent, value)) { details.FilteredModel.clear(value); details.FilteredModel.Selected = default(T3); }
        onRowsChanged();
      }
    }
    public Beans.EKL ObservedEKLSelected { get => _selectable as Beans.EKL; set => ObservedSelectableSelected = value as T1; }
    // The visible rows (the parent's rows after the current search) and the selected row.
    public ObservedBeanCollection<T3> ObservedBrarivanArticleSearchModel { get; }
    public T3 ObservedBrarivanArticleSelected {
      get => _article;
      set {
        if (!set(ref _article, value, nameof(ObservedBrarivanArticleSelected))) return;
        details.FilteredModel.Selected = value;
        global::com.biz.brarivan.cloud.ws.ArticleDetails.load(App, value);
        details.RaisePropertyChanged(nameof(ObservedBrarivanArticleSelected));
      }
    }
    // Supplier (ELL) and customer number (LKD) pickers.
    public ObservedBeanCollection<Beans.LIF> ObservedELLSearchModel => _ellModel ?? (_ellModel = new ObservedBeanCollection<Beans.LIF>(details));
    private ObservedBeanCollection<Beans.LIF> _ellModel;
    public ObservedBeanCollection<Beans.LKD> ObservedLKDSearchModel => _lkdModel ?? (_lkdModel = new ObservedBeanCollection<Beans.LKD>(details));
    private ObservedBeanCollection<Beans.LKD> _lkdModel;
    public Beans.LIF ObservedELLSelected {
      get => _ell;
      set { if (set(ref _ell, value, nameof(ObservedELLSelected))) { if (value is T2 owner) FilteredModel.Parent = owner; onFilterChanged(); } }
    }
    public Beans.LKD ObservedLKDSelected {
      get => _lkd;
      set { if (set(ref _lkd, value, nameof(ObservedLKDSelected))) onFilterChanged(); }
    }
    // A picker changed: the rows are those of the same parent, searched again.
    protected virtual void onFilterChanged() => onRowsChanged();

    // The current search: text and kind of request (the screens' request codes).
    public string CurrentSearchText { get; protected set; }
    public bool CurrentSearchExtended { get; protected set; }
    public int CurrentRequestType { get; protected set; }
    protected virtual string SearchNotification => "WST7";
    public void doPerformSearch(string searchtext, bool extendedsearch) => doPerformSearch(searchtext, extendedsearch, 0);
    public virtual void doPerformSearch(string searchtext, bool extendedsearch, int requestType) {
      CurrentSearchText = string.IsNullOrWhiteSpace(searchtext) ? null : searchtext.Trim();
      CurrentSearchExtended = extendedsearch;
      CurrentRequestType = requestType;
      details.RaisePropertyChanged("onDoPerform" + SearchNotification + "Search");
      onRowsChanged();
      details.RaisePropertyChanged("onNotify" + SearchNotification + "SearchSucceeded");
    }
    protected static bool matches(object bean, string text) =>
      text == null || (bean != null && (bean.ToString() ?? "").IndexOf(text, global::System.StringComparison.OrdinalIgnoreCase) >= 0);
    // Refreshes the visible rows from the parent's rows and the current search; keeps the selection if it is still listed.
    public virtual void onRowsChanged() {
      ObservedBrarivanArticleSearchModel.ReplaceAll(details.FilteredModel.List.Where(b => matches(b, CurrentSearchText)).ToList());
      if (_article != null && !ObservedBrarivanArticleSearchModel.Contains(_article)) ObservedBrarivanArticleSelected = null;
    }
    void IDetailsOwner.onRowsChanged() => onRowsChanged();
    bool IDetailsOwner.onDataBeanMenuAction(Model.BrarivanDataBeanIf master, Model.BrarivanDataBeanIf child, Model.IFoodAppMenueAction action) => onDataBeanMenuAction(master, child, action);
    // An article's basket quantity (ADD2BSP_ME) goes into the basket of its supplier; the action is kept as the row's modification.
    protected virtual bool onDataBeanMenuAction(Model.BrarivanDataBeanIf master, Model.BrarivanDataBeanIf child, Model.IFoodAppMenueAction action) {
      if (action?.Descriptor == Model.MenuActionDescriptor.ADD2BSP_ME) { BSP4BSTDetails4BSTTransaction.add2Basket(App, master as Beans.BrarivanArticle, ObservedLKDSelected, details); onRowsChanged(); }
      return false;
    }
    public string TransactionModule => GetType().Name.Replace("Transaction", "");
    // Position of a row in the parent's rows, or of a parent in the selectable list.
    int IDetailsOwner.positionOf(Model.BrarivanDataBeanIf bean) {
      int i = details.FilteredModel.List.FindIndex(x => Equals(x, bean));
      return i >= 0 ? i : FilteredModel.List.FindIndex(x => Equals(x, bean));
    }
    // Ends the transaction: row listeners go, the recorded modifications are taken as done.
    public virtual void commit() {
      details.removeBSPDMLListener();
      details.clearModifications();
    }
  }

  public class EditSelectableTransaction<T1,T2,T3> : global::com.biz.brarivan.cloud.transactions.WST4WGRDetailsTransaction<T1,T2,T3>
      where T1 : global::com.biz.brarivan.cloud.model.SelectableDataBean where T2 : global::com.biz.brarivan.cloud.model.BrarivanDataBeanIf where T3 : global::com.biz.brarivan.cloud.beans.BrarivanArticle {
    private WST4WGRDetailsTransaction<T1,T2,T3> _base;
    private Conn.AbstractDefaultSearchModel<T1,T2> _baseModel;
    private bool _modified;
    public EditSelectableTransaction(Context app, object parent, global::System.Type pageType, string title) : base(app, parent, pageType, title) { }
    public bool ObservedAnyDataBeanModifications { get => _modified; protected set => set(ref _modified, value, nameof(ObservedAnyDataBeanModifications)); }
    // Edits the parents of another transaction: its list is copied here and written back by applyDataBeanModifications.
    public void SetBaseTransaction(WST4WGRDetailsTransaction<T1,T2,T3> resultTransaction, WST7ViewDetails2Transaction<T3,T1> detailsTransaction) {
      _base = resultTransaction;
      ObservedELLSelected = resultTransaction?.ObservedELLSelected;
      ObservedLKDSelected = resultTransaction?.ObservedLKDSelected;
      SetBaseModel(resultTransaction?.FilteredModel);
    }
    protected void SetBaseModel(Conn.AbstractDefaultSearchModel<T1,T2> model) {
      _baseModel = model;
      discardDataBeanModifications();
    }
    protected void addSelectable(T1 item) {
      if (item == null) return;
      FilteredModel.add(item, true);
      FilteredModel.notifyDataHasChanged();
      ObservedAnyDataBeanModifications = true;
    }
    // Stores the edited list where it lives (the server) before the base model takes it.
    protected virtual void store() { }
    public void applyDataBeanModifications() {
      store();
      if (_baseModel != null) {
        _baseModel.NotifyObservers = false;
        _baseModel.List.Clear();
        _baseModel.List.AddRange(FilteredModel.List);
        _baseModel.NotifyObservers = true;
        _baseModel.notifyDataHasChanged();
      }
      if (_base != null && ObservedSelectableSelected != null) _base.ObservedSelectableSelected = ObservedSelectableSelected;
      details.clearModifications();
      ObservedAnyDataBeanModifications = false;
    }
    public void discardDataBeanModifications() {
      FilteredModel.NotifyObservers = false;
      FilteredModel.List.Clear();
      if (_baseModel != null) { FilteredModel.List.AddRange(_baseModel.List); FilteredModel.Parent = _baseModel.Parent; }
      FilteredModel.NotifyObservers = true;
      FilteredModel.notifyDataHasChanged();
      details.clearModifications();
      ObservedAnyDataBeanModifications = false;
    }
    // The sort panel works on a copy of the list; committing it reorders the list.
    public void refreshObservedSelectableSortModel() => ObservedSelectableSortModel.ReplaceAll(FilteredModel.List);
    public void commitObservedSelectableSortModel() {
      List<T1> order = ObservedSelectableSortModel.ToList();
      if (order.Count != FilteredModel.List.Count || order.SequenceEqual(FilteredModel.List)) return;
      for (int i = 0; i < FilteredModel.List.Count; i++) details.rememberPosition(FilteredModel.List[i] as Model.BrarivanDataBeanIf, i);
      FilteredModel.List.Clear();
      FilteredModel.List.AddRange(order);
      FilteredModel.notifyDataHasChanged();
      ObservedAnyDataBeanModifications = true;
    }
    public override void commit() {
      if (ObservedAnyDataBeanModifications) applyDataBeanModifications();
      base.commit();
    }
  }


  public partial class EKLEditTransaction : global::com.biz.brarivan.cloud.transactions.EditSelectableTransaction<global::com.biz.brarivan.cloud.beans.EKL,global::com.biz.brarivan.cloud.beans.LIF,global::com.biz.brarivan.cloud.beans.EKP> {
    public EKLEditTransaction(Context app, object parent, global::System.Type pageType, string title) : base(app, parent, pageType, title) { FilteredModel.DataChanged += (s, e) => offerRowActions(); }
    protected override string SelectableAlias => "EKL";
    public ObservedBeanCollection<Beans.EKL> ObservedEKLSearchModel => ObservedSelectableSearchModel;
    // The action that creates a shopping list, and the list a new one starts from.
    public Model.IFoodAppMenueAction EKLNEWACTION { get; } = new Model.FoodAppMenueAction(null, Model.MenuActionDescriptor.Add, "EKLNEW");
    public Beans.EKL EKLNewPrototyp => new Beans.EKL { Name = App?.Resources.getString("action_addekl") };
    public void SetBaseModel(Lists.EKLSearchModel model) => base.SetBaseModel(model);
    public void OnDataBeanMenuAction(Model.BrarivanDataBeanIf master, Model.BrarivanDataBeanIf child, Model.IFoodAppMenueAction action) => details.OnDataBeanMenuAction(master, child, action);
    protected override bool onDataBeanMenuAction(Model.BrarivanDataBeanIf master, Model.BrarivanDataBeanIf child, Model.IFoodAppMenueAction action) {
      Beans.EKLNew created = master as Beans.EKLNew ?? child as Beans.EKLNew;
      if (created == null || action != EKLNEWACTION && action?.Descriptor != Model.MenuActionDescriptor.WGRELEMENT2RECORDMENUE_SAVE_CHILD) return onRowAction(master as Beans.EKL, child as Beans.EKL, action);
      addSelectable(created);
      ObservedSelectableSelected = created;
      return true;
    }
  }

  public partial class EKP4EKLDetails4EKLTransaction : global::com.biz.brarivan.cloud.transactions.WST4WGRDetailsTransaction<global::com.biz.brarivan.cloud.beans.EKL, global::com.biz.brarivan.cloud.beans.LIF, global::com.biz.brarivan.cloud.beans.EKP> {
    public EKP4EKLDetails4EKLTransaction(Context app, object parent, global::System.Type pageType, string title, bool readOnly) : base(app, parent, pageType, title) { ReadOnly = readOnly; loadFromServer(); }
    public bool ReadOnly { get; }
    protected override string SelectableAlias => "EKL";
    public ObservedBeanCollection<Beans.EKL> ObservedEKLSearchModel => ObservedSelectableSearchModel;
  }

  public partial class EKP0PrseUpdated4EKL0Details4EKL0Transaction : global::com.biz.brarivan.cloud.transactions.WST4WGRDetailsTransaction<global::com.biz.brarivan.cloud.beans.EKL, global::com.biz.brarivan.cloud.beans.LIF, global::com.biz.brarivan.cloud.beans.EKP> {
    public EKP0PrseUpdated4EKL0Details4EKL0Transaction(Context app, object parent, global::System.Type pageType, string title, bool silent) : base(app, parent, pageType, title) { Silent = silent; loadFromServer(); }
    public bool Silent { get; }
    protected override string SelectableAlias => "EKL";
    public ObservedBeanCollection<Beans.EKL> ObservedEKLSearchModel => ObservedSelectableSearchModel;
  }

  public partial class LGP4LGBDetails4LGBTransaction : global::com.biz.brarivan.cloud.transactions.WST4WGRDetailsTransaction<global::com.biz.brarivan.cloud.beans.LGB, global::com.biz.brarivan.cloud.beans.LGO, global::com.biz.brarivan.cloud.beans.LGP> {
    private Beans.LGO _lgo;
    private Beans.LGS _lgs;
    public LGP4LGBDetails4LGBTransaction(Context app, object parent, global::System.Type pageType, string title, bool editPosME) : base(app, parent, pageType, title) { EditPosME = editPosME; loadFromServer(); }
    public bool EditPosME { get; }
    protected override string SelectableAlias => "LGB";
    public ObservedBeanCollection<Beans.LGB> ObservedLGBSearchModel => ObservedSelectableSearchModel;
    public Beans.LGB ObservedLGBSelected { get => ObservedSelectableSelected; set => ObservedSelectableSelected = value; }
    // Stock-list owners (LGO) and stock-list places (LGS).
    public ObservedBeanCollection<Beans.LGO> ObservedLGOSearchModel { get { return _lgoModel ?? (_lgoModel = new ObservedBeanCollection<Beans.LGO>(getViewDetailsTransaction())); } }
    private ObservedBeanCollection<Beans.LGO> _lgoModel;
    public ObservedBeanCollection<Beans.LGS> ObservedLGSSearchModel { get { return _lgsModel ?? (_lgsModel = new ObservedBeanCollection<Beans.LGS>(getViewDetailsTransaction())); } }
    private ObservedBeanCollection<Beans.LGS> _lgsModel;
    public Beans.LGO ObservedLGOSelected { get => _lgo; set { if (set(ref _lgo, value, nameof(ObservedLGOSelected))) { FilteredModel.Parent = value; onFilterChanged(); } } }
    public Beans.LGS ObservedLGSSelected { get => _lgs; set { if (set(ref _lgs, value, nameof(ObservedLGSSelected))) onFilterChanged(); } }
  }

  public partial class WST4WGRDetails4WGRTransaction : global::com.biz.brarivan.cloud.transactions.WST4WGRDetailsTransaction<global::com.biz.brarivan.cloud.beans.WGR, global::com.biz.brarivan.cloud.beans.LST, global::com.biz.brarivan.cloud.beans.WST> {
    private Beans.LST _lst;
    public WST4WGRDetails4WGRTransaction(Context app, object parent, global::System.Type pageType, string title) : base(app, parent, pageType, title) { loadFromServer(); }
    protected override string SelectableAlias => "WGR";
    public ObservedBeanCollection<Beans.WGR> ObservedWGRSearchModel => ObservedSelectableSearchModel;
    public Beans.WGR ObservedWGRSelected { get => ObservedSelectableSelected; set => ObservedSelectableSelected = value; }
    // Article lists (LST): the owner of the article groups.
    public ObservedBeanCollection<Beans.LST> ObservedLSTSearchModel { get { return _lstModel ?? (_lstModel = new ObservedBeanCollection<Beans.LST>(getViewDetailsTransaction())); } }
    private ObservedBeanCollection<Beans.LST> _lstModel;
    public Beans.LST ObservedLSTSelected { get => _lst; set { if (set(ref _lst, value, nameof(ObservedLSTSelected))) { FilteredModel.Parent = value; onFilterChanged(); } } }
    // The next request asks the server again instead of using the rows already loaded.
    public bool SynchronizeOnNextRequest { get; set; }
    // The requested row range restarts at the first row when the search text or the group changed.
    public int RequestRangeStart { get; private set; }
    private object _rangeKey;
    public void resetRequestRangeIfNeeded() {
      object key = global::System.Tuple.Create<object, object>(ObservedSelectableSelected, CurrentSearchText);
      if (!Equals(key, _rangeKey)) { _rangeKey = key; RequestRangeStart = 0; }
    }
    public override void doPerformSearch(string searchtext, bool extendedsearch, int requestType) {
      resetRequestRangeIfNeeded();
      base.doPerformSearch(searchtext, extendedsearch, requestType);
      SynchronizeOnNextRequest = false;
    }
  }

  public partial class WSTDetails4ExtendedSearchTransaction : global::com.biz.brarivan.cloud.transactions.WST4WGRDetailsTransaction<global::com.biz.brarivan.cloud.beans.WGR, global::com.biz.brarivan.cloud.beans.LST, global::com.biz.brarivan.cloud.beans.WST> {
    private Beans.LRZ _lrz;
    public WSTDetails4ExtendedSearchTransaction(Context app, object parent, global::System.Type pageType, string title, Beans.LIF lif, string subActivityOf) : base(app, parent, pageType, title) {
      SubActivityOf = subActivityOf;
      ELLRestricted = lif != null;
      loadFromServer(lif);
    }
    public string SubActivityOf { get; }
    protected override string SelectableAlias => "WGR";
    public ObservedBeanCollection<Beans.WGR> ObservedWGRSearchModel => ObservedSelectableSearchModel;
    public Beans.WGR ObservedWGRSelected { get => ObservedSelectableSelected; set => ObservedSelectableSelected = value; }
    public ObservedBeanCollection<Beans.LRZ> ObservedLRZSearchModel { get { return _lrzModel ?? (_lrzModel = new ObservedBeanCollection<Beans.LRZ>(getViewDetailsTransaction())); } }
    private ObservedBeanCollection<Beans.LRZ> _lrzModel;
    public Beans.LRZ ObservedLRZSelected { get => _lrz; set { if (set(ref _lrz, value, nameof(ObservedLRZSelected))) onFilterChanged(); } }
    // Whether the search is limited to the supplier the page was opened for.
    public bool ELLRestricted { get; private set; }
    public void disableELLRestriction() { ELLRestricted = false; notify(nameof(ELLRestricted)); onFilterChanged(); }
    // The alternative (food-inspection) search the current result came from.
    public Lists.WST7FISearch CurrentFISearch { get; private set; }
    public void doPerformSearch(string searchtext, bool extendedsearch, int requestType, Lists.WST7FISearch fisearch) {
      CurrentFISearch = fisearch;
      if (fisearch != null) getViewDetailsTransaction().RaisePropertyChanged("onDoPerformPRD7Search");
      base.doPerformSearch(searchtext ?? fisearch?.search, extendedsearch, requestType);
      if (fisearch != null) getViewDetailsTransaction().RaisePropertyChanged("onNotifyPrinsSearchSucceeded");
    }
  }

  public partial class PRD4ABODetails4ABOTransaction : global::com.biz.brarivan.cloud.transactions.WST4WGRDetailsTransaction<global::com.biz.brarivan.cloud.beans.ABO, global::com.biz.brarivan.cloud.beans.ABO, global::com.biz.brarivan.cloud.beans.ABO> {
    public PRD4ABODetails4ABOTransaction(Context app, object parent) : this(app, parent, null, null, false) { }
    public PRD4ABODetails4ABOTransaction(Context app, object parent, global::System.Type pageType, string title, bool dashboard) : base(app, parent, pageType, title) { Dashboard = dashboard; onRowsChanged(); }
    public bool Dashboard { get; }
    protected override string SearchNotification => "PRD7";
    // Whether the search came from the user (search bar) rather than from a silent refresh.
    public bool CurrentSearchUserRequested { get; private set; }
    public void doPerformSearch(string searchtext, bool userRequested, bool extendedsearch) {
      CurrentSearchUserRequested = userRequested;
      base.doPerformSearch(searchtext, extendedsearch, 0);
    }
  }

  public partial class PRD4LRZDetails4LRZTransaction : global::com.biz.brarivan.cloud.transactions.WST4WGRDetailsTransaction<global::com.biz.brarivan.cloud.beans.LRZ, global::com.biz.brarivan.cloud.beans.ERZ, global::com.biz.brarivan.cloud.beans.ABO> {
    public PRD4LRZDetails4LRZTransaction(Context app, object parent, global::System.Type pageType, string title) : base(app, parent, pageType, title) { ObservedLRZSearchModel = new LRZCollection(details); loadFromServer(); }
    protected override string SelectableAlias => "LRZ";
    protected override string SearchNotification => "PRD7";
    public LRZCollection ObservedLRZSearchModel { get; }
    public Beans.LRZ ObservedLRZSelected { get => ObservedSelectableSelected; set => ObservedSelectableSelected = value; }
    public bool CurrentSearchReadOnly { get; private set; }
    public void doPerformSearch(string searchtext, bool extendedsearch, bool readOnly, object region) {
      CurrentSearchReadOnly = readOnly;
      if (region is Beans.LRZ lrz) ObservedSelectableSelected = lrz;
      base.doPerformSearch(searchtext, extendedsearch, 0);
    }
  }

  // Basket (BST) screen: positions (BSP) of the selected basket, quick order by scan/search, order submit.
  // The basket of the chosen supplier and customer number is kept on the server (brarivan.cloud.baskets.cs).
  public partial class BSP4BSTDetails4BSTTransaction : global::com.biz.brarivan.cloud.transactions.WST4WGRDetailsTransaction<global::com.biz.brarivan.cloud.beans.BST, global::com.biz.brarivan.cloud.beans.LIF, global::com.biz.brarivan.cloud.beans.BSP> {
    private readonly Recv.QuickOrderObserver _quickOrderObserver;
    private bool _canSubmit;
    private string _orderInfo;
    private global::System.DateTime? _ldate;
    public BSP4BSTDetails4BSTTransaction(Context app, object parent, global::System.Type pageType, string title, Recv.QuickOrderObserver quickOrderObserver, Recv.ColdStoreRecordTransferHandler coldStoreHandler, bool checkColdStore) : base(app, parent, pageType, title) {
      _quickOrderObserver = quickOrderObserver;
      loadFromServer(parent as Beans.BST);
      if (checkColdStore && coldStoreHandler != null)
        foreach (var g in global::com.biz.brarivan.cloud.db.BSPTContract.Groups()) {
          var model = new Recv.BSPSearchModel(new Beans.BST { lifId = g.ELL?.id, lfknr = g.LKD?.nr });
          lock (global::com.biz.brarivan.cloud.db.BSPTContract.SyncRoot) model.List.AddRange(g.Records.OfType<Beans.BSP>());
          if (!model.Empty) coldStoreHandler.onColdStoreRecordsFound(model);
        }
    }
    protected override string SelectableAlias => "BST";
    public bool ObservedCanSubmitOrder { get => _canSubmit; private set => set(ref _canSubmit, value, nameof(ObservedCanSubmitOrder)); }
    // The remark and the delivery date are kept with the basket on the server.
    public string ObservedOrderInfo { get => _orderInfo; set { if (set(ref _orderInfo, value, nameof(ObservedOrderInfo))) storeOrderData(); } }
    public global::System.DateTime? ObservedSelectedLDate { get => _ldate; set { if (set(ref _ldate, value, nameof(ObservedSelectedLDate))) storeOrderData(); } }
    // An order can be submitted while the basket has positions.
    public void initOrderSubmit() => ObservedCanSubmitOrder = getViewDetailsTransaction().FilteredModel.List.Count > 0;
    // Sends the basket as an order; the status line tells the server's answer.
    public void startOrderSubmit() {
      if (!ObservedCanSubmitOrder) return;
      ObservedCanSubmitOrder = false;
      sendOrder();
    }
    // Quick order: a scanned code or a searched text puts the article it names into the basket (one more of it).
    public override void doPerformSearch(string searchtext, bool extendedsearch, int requestType) {
      base.doPerformSearch(null, extendedsearch, requestType);
      if (string.IsNullOrWhiteSpace(searchtext)) return;
      quickOrder(searchtext.Trim());
    }
    // Removes the basket: its positions go, nothing is left to submit.
    public void doRemoveBST() {
      var rows = getViewDetailsTransaction().FilteredModel;
      foreach (Beans.BSP b in rows.List.ToList()) _quickOrderObserver?.onNotifyBSPTRemovedOrder(b);
      removeBasket();
    }
    // Takes cold-store records into the user's basket on the server and removes them from the cold store.
    public void doTransferColdStoreRecords(Recv.BSPSearchModel records) {
      if (records == null) return;
      var answer = global::com.biz.brarivan.cloud.ws.ColdStore.transfer((App as global::com.biz.brarivan.android.FoodApp)?.ServletWriter.sessionId, records.Parent, records.List);
      if (!global::com.biz.brarivan.cloud.ws.WebService.ok(answer)) { details.ObservedTransactionStatus = new Beans.TransactionInfoMessage(global::com.biz.brarivan.cloud.ws.WebService.error(answer)); return; }
      reloadBasket();
      foreach (var g in global::com.biz.brarivan.cloud.db.BSPTContract.Groups()) {
        lock (global::com.biz.brarivan.cloud.db.BSPTContract.SyncRoot) g.Records.RemoveAll(r => records.List.Contains(r as Beans.BSP));
        if (g.Records.Count == 0) global::com.biz.brarivan.cloud.db.BSPTContract.Remove(g);
      }
      global::com.biz.brarivan.cloud.db.BSPTContract.Save();
      onRowsChanged();
      initOrderSubmit();
    }
  }

  // Cold store screen: the record groups of the local cold store and the records of the selected group.
  public partial class BSP4BSTDetails4ColdStoreTransaction : global::com.biz.brarivan.cloud.transactions.WST4WGRDetailsTransaction<global::com.biz.brarivan.cloud.beans.BST, global::com.biz.brarivan.cloud.beans.LIF, global::com.biz.brarivan.cloud.beans.BSP> {
    private global::com.biz.brarivan.cloud.db.BSPTContract.BSTTGroupSelectable _group;
    private readonly Recv.QuickOrderObserver _quickOrderObserver;
    public BSP4BSTDetails4ColdStoreTransaction(Context app, object parent, global::System.Type pageType, string title, Recv.QuickOrderObserver quickOrderObserver) : base(app, parent, pageType, title) {
      ObservedBSTSelected = parent as Beans.BST;
      _quickOrderObserver = quickOrderObserver;
      var pm = (app as global::com.biz.brarivan.android.FoodApp)?.PresentationModel;
      // Without the user's suppliers (no login since the start) those of the device's copy are offered.
      if (pm != null) ObservedELLSearchModel.ReplaceAll(pm.ELLSearchModel.Empty ? global::com.biz.brarivan.cloud.db.LocalArticles.suppliers() : pm.ELLSearchModel.List);
      ObservedELLSelected = pm?.ELLSearchModel.Selected ?? ObservedELLSearchModel.FirstOrDefault();
      refreshGroups();
    }
    public Beans.BST ObservedBSTSelected { get; }
    public object ObservedDetails4ColdStoreTransaction => this;
    public ObservedBeanCollection<global::com.biz.brarivan.cloud.db.BSPTContract.BSTTGroupSelectable> ObservedBSPTGroupSearchModel => _groups ?? (_groups = new ObservedBeanCollection<global::com.biz.brarivan.cloud.db.BSPTContract.BSTTGroupSelectable>(getViewDetailsTransaction()));
    private ObservedBeanCollection<global::com.biz.brarivan.cloud.db.BSPTContract.BSTTGroupSelectable> _groups;
    public global::com.biz.brarivan.cloud.db.BSPTContract.BSTTGroupSelectable ObservedBSPTGroupSelected {
      get => _group;
      set {
        if (!set(ref _group, value, nameof(ObservedBSPTGroupSelected))) return;
        if (value != null) { ObservedELLSelected = ObservedELLSearchModel.FirstOrDefault(l => Equals(l, value.ELL)) ?? value.ELL; ObservedLKDSelected = value.LKD; }
        loadGroup();
      }
    }
    // The pickers choose the group: a supplier brings its customer numbers, the pair its records.
    protected override void onFilterChanged() {
      if (ObservedLKDSelected == null || !Equals(ObservedLKDSelected.lifId, ObservedELLSelected?.id)) {
        ObservedLKDSearchModel.ReplaceAll(ObservedELLSelected?.LKDs);
        if (ObservedLKDSearchModel.FirstOrDefault() != null || ObservedLKDSelected != null) { ObservedLKDSelected = ObservedLKDSearchModel.FirstOrDefault(); return; }
      }
      refreshGroups();
    }
    private void refreshGroups() {
      ObservedBSPTGroupSearchModel.ReplaceAll(global::com.biz.brarivan.cloud.db.BSPTContract.Groups());
      set(ref _group, global::com.biz.brarivan.cloud.db.BSPTContract.Group(ObservedELLSelected, ObservedLKDSelected, false), nameof(ObservedBSPTGroupSelected));
      loadGroup();
    }
    private void loadGroup() {
      var rows = getViewDetailsTransaction().FilteredModel;
      rows.NotifyObservers = false;
      rows.List.Clear();
      if (_group != null) lock (global::com.biz.brarivan.cloud.db.BSPTContract.SyncRoot) rows.List.AddRange(_group.Records.OfType<Beans.BSP>());
      rows.NotifyObservers = true;
      rows.notifyDataHasChanged();
      onRowsChanged();
    }
    public void doColdstoreClearRecords() {
      global::com.biz.brarivan.cloud.db.BSPTContract.Clear();
      refreshGroups();
    }
  }

  // Copies between the lists and the local cold store.
  public static class QuickOrderTransaction {
    // Copies the given rows that belong to the filtered list into the cold-store group of the supplier/customer number.
    public static void copyColdStore(object app, IEnumerable<Beans.BrarivanArticle> filtered, IList<object> beans, Beans.LIF ell, Beans.LKD lkd, out long rowcount) {
      rowcount = 0;
      if (beans == null) return;
      var listed = filtered == null ? null : new HashSet<Beans.BrarivanArticle>(filtered.Where(b => b != null));
      var group = global::com.biz.brarivan.cloud.db.BSPTContract.Group(ell, lkd, true);
      lock (global::com.biz.brarivan.cloud.db.BSPTContract.SyncRoot)
        foreach (var b in beans.OfType<Beans.BrarivanArticle>()) {
          if (listed != null && !listed.Contains(b)) continue;
          Beans.BSP r = global::com.biz.brarivan.cloud.db.BSPTContract.Record(b, ell, lkd);
          int i = group.Records.FindIndex(x => Equals(x, r));
          if (i >= 0) group.Records[i] = r; else group.Records.Add(r);
          rowcount++;
        }
      if (group.Records.Count == 0) global::com.biz.brarivan.cloud.db.BSPTContract.Remove(group); else global::com.biz.brarivan.cloud.db.BSPTContract.Save();
    }
    // Lists the suppliers the device's database holds records of in the local LIF list (its observers hear of it), and
    // keeps the user's suppliers' articles on the device while online (for the cold store).
    public static void synchronizeDB2LIF(object app, object ellModel) {
      FoodInspection.listLocalSuppliers(ellModel);
      global::com.biz.brarivan.cloud.ws.ColdStore.keepArticles(app as global::com.biz.brarivan.android.FoodApp);
    }
  }

  // Opens the list pages: the bean the page works on goes on the intent, the page opens through the current activity.
  public class PrepareServerTransaction {
    public const string EXTRA_BEAN = "page.navigate.activity.bean";
    private Intent _pending;
    public PrepareServerTransaction() { }
    public PrepareServerTransaction(object app) { }
    public bool isIntentPending() => _pending != null;
    private void start(Intent intent, object bean) {
      if (intent == null) return;
      if (bean != null) intent.putExtra(EXTRA_BEAN, bean);
      _pending = intent;
      try { global::com.biz.brarivan.android.DefaultXamarinActivity.currentInstance().startActivity(intent); }
      finally { _pending = null; }
    }
    // The pages of the lists need a session: without one (or when the server has ended it) the user logs in
    // first, and the intent stored by setNextIntent4Start opens after a good login. The server's recommendations for
    // the page (supplier set-up where the page needs suppliers, a service to book) go on the intent. The remembered
    // password logs in by itself only while the app is not told to return to its start (the server ended its session).
    private void startWithSession(Intent intent, object bean, bool needsSuppliers = false) {
      var app = global::com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp();
      bool valid;
      try { valid = app.UserCredentials != null && global::com.biz.brarivan.cloud.ws.WebService.sessionValid(app.ServletWriter.sessionId, intent, needsSuppliers); }
      catch (global::System.Net.Http.HttpRequestException) { valid = false; }
      if (valid) { start(intent, bean); return; }
      app.UserCredentials = null;
      if (!app.SwitchToStartRecommended && app.doAutoLogin()) return;
      var login = new Intent(app, typeof(global::com.biz.brarivan.cloud.model.remote.LoginActivity2));
      var loading = new Intent(app, typeof(global::com.biz.brarivan.cloud.model.remote.LoadingActivity));
      loading.putExtra("activity.loading.switch.to.intent", login);
      start(loading, null);
    }
    public void startWST4WGRActivity(Intent intent) => startWithSession(intent, null, true);
    public void startEKP4EKLActivity(Intent intent) => startWithSession(intent, null, true);
    public void startLGP4LGBActivity(Intent intent) => startWithSession(intent, null, true);
    public void startBSP4BSTActivity(Intent intent, Beans.BST bst) => startWithSession(intent, bst, true);
    public void startEditEKLActivity(Intent intent, Beans.EKL ekl) => startWithSession(intent, ekl);
    public void startBSP4MNCActivity(Intent intent, Beans.MNC mnc) => startWithSession(intent, mnc);
    public void startWST4MNCActivity(Intent intent, Beans.MNC mnc) => startWithSession(intent, mnc);
    public void startWST4SearchActivity(Intent intent, Beans.LIF lif) => startWithSession(intent, lif);
    public void startBrarivanReportActivity(Intent intent) => startWithSession(intent, null);
    public void startBrarivanReportHTMLActivity(Intent intent) => startWithSession(intent, null);
    public void startColdStoreActivity(Intent intent) => start(intent, null);
    public void startBrandShopActivity(Intent intent) => startWithSession(intent, null);
    public void startUpdates4IngredientsActivity(Intent intent, Beans.BrarivanArticle article) => startWithSession(intent, article);
    public void startWatched4IngredientsActivity(Intent intent, Beans.BrarivanArticle article) => startWithSession(intent, article);
    public void startEKP0PrseUpdatedActivity(Intent intent, Beans.BrarivanArticle article) => startWithSession(intent, article, true);
    public void startSellyorderApplet(Intent intent) => start(intent, null);
    // Logging out ends the session on the server and drops the user's credentials before the target page opens.
    public void startLogoutActivity(Intent intent) {
      var app = global::com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp();
      if (app != null) {
        try { global::com.biz.brarivan.cloud.ws.WebService.logout(app.ServletWriter.sessionId); }
        catch (global::System.Net.Http.HttpRequestException) { }
        app.ServletWriter.sessionId = null;
        app.clearUserCredentials();
        app.forgetDashboardData();
      }
      start(intent, null);
    }
  }
}
