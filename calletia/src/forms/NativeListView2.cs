/*
 * Defines a family of bindable list views: an abstract base holds shared property names, display
 * flags, row action event classes and the event plumbing, a generic layer adds typed Items and
 * Selected accessors, and one concrete class per bean type registers the actual BindableProperty
 * objects. The generic accessors hold no property of their own; they ask the subclass through
 * ItemsPropertyOverride and SelectedPropertyOverride on every read and write. The Notify methods
 * wrap a bean, handler and action into an event object inside SelectedItemChangedEventArgs and
 * raise the matching event only when it has subscribers. NotifyItemSelected raises ItemSelected
 * before it writes Selected.
 */
using System;
using Xamarin.Forms;
using com.biz.brarivan.cloud.beans;
using System.Collections.Generic;
using com.biz.brarivan.cloud.model;

namespace calletia.forms
{
    /// <summary>
    /// Non-generic base: the events, the action event classes and the property getters here work
    /// without knowing the bean type, which only NativeListView2T adds.
    /// </summary>
    public abstract class NativeListView2 : View
    {

        #region properties

        /// <summary>
        /// Each concrete subclass registers its own BindableProperty under these shared names, so
        /// all list types expose "Items" and "Selected" under the same name.
        /// </summary>
        public const string ITEMS_PROP = "Items";
        public const string SELECTED_PROP = "Selected";
        /// <summary>
        /// The scroll and sound names are registered only by NativeListView2BSP among the classes
        /// here.
        /// </summary>
        public const string SCROLL2BEAN_PROP = "Scroll2Bean";
        public const string SYSTEMSOUNDSUCESS_PROP = "SystemSoundSuccess";
        public const string SYSTEMSOUNDFAILURE_PROP = "SystemSoundFailure";

        /// <summary>
        /// Each concrete subclass returns its own static property; the typed Items and Selected
        /// accessors call these on every access, so the returned object decides which stored value
        /// is read and written.
        /// </summary>
        protected abstract BindableProperty ItemsPropertyOverride();
        protected abstract BindableProperty SelectedPropertyOverride();

        /// <summary>
        /// Plain auto-properties rather than BindableProperty values, so setting them raises no
        /// change notification and they cannot be bound.
        /// </summary>
        public string AnimateRowActionsOnFirstImpressionKey { get; set; }
        public bool TableViewCellAccessoryEnabled { get; set; }
        public bool TableViewCellImageEnabled { get; set; }
        public bool TableViewAsSellyorderList { get; set; }
        public bool TableViewEditPosME { get; set; }

        /// <summary>
        /// Public route to the subclass's property, since the override itself is protected.
        /// </summary>
        public BindableProperty getSelectedProperty()
        {
            return SelectedPropertyOverride();
        }

        public BindableProperty getItemsProperty()
        {
            return ItemsPropertyOverride();
        }

        #endregion

        #region internal clases

        /// <summary>
        /// Carries the handler, the bean and the menu action of one row action to event
        /// subscribers; the bean is stored untyped and each subscriber picks the typed or untyped
        /// view of it.
        /// </summary>
        public abstract class DataBeanMenuActionEvent
        {
            public IDataBeanMenuActionHandler handler { get; private set; }
            /// <summary>
            /// Private with a private setter, so it is set only in the constructor and read through
            /// bean or SelectableBean.
            /// </summary>
            SelectableDataBean sbean { get; set; }
            public IFoodAppMenueAction beanaction { get; private set; }

            protected DataBeanMenuActionEvent(IDataBeanMenuActionHandler handler, SelectableDataBean bean, IFoodAppMenueAction beanaction)
            {
                this.handler = handler;
                this.sbean = bean;
                this.beanaction = beanaction;
            }
            /// <summary>Liefere BrarivanArtikel</summary>
            public BrarivanArticle bean
            {
                get
                {
                    // The cast uses "as", so this returns null when the bean is not a
                    // BrarivanArticle. Use SelectableBean for the untyped value.
                    return this.sbean as BrarivanArticle;
                }
            }
            /// <summary>
            /// Returns the stored bean whatever its type; null only when null was passed in.
            /// </summary>
            public SelectableDataBean SelectableBean
            {
                get
                {
                    return this.sbean;
                }
            }
        }
        /// <summary>
        /// Popup menu event: it accepts any SelectableDataBean, so its bean property is null when
        /// the row is not a BrarivanArticle, and it can carry caller-supplied state.
        /// </summary>
        public sealed class SetPopupMenuActionEvent : DataBeanMenuActionEvent
        {
            /// <summary>
            /// Opaque value passed through from NotifySetPopupMenuAction unchanged; null when the
            /// caller omits it.
            /// </summary>
            private readonly Object _localstate;
            public Object LocalState { get { return this._localstate; } }

            public SetPopupMenuActionEvent(IDataBeanMenuActionHandler handler, SelectableDataBean bean, IFoodAppMenueAction beanaction, Object localState = null)
                : base(handler, bean, beanaction)
            {
                this._localstate = localState;
            }
        }
        /// <summary>
        /// This event is only built with a BrarivanArticle, so its bean property never returns null
        /// because of a type mismatch.
        /// </summary>
        public sealed class SetBSPMEActionEvent : DataBeanMenuActionEvent
        {
            public SetBSPMEActionEvent(IDataBeanMenuActionHandler handler, BrarivanArticle bean, IFoodAppMenueAction beanaction)
                : base(handler, bean, beanaction)
            {
            }
        }
        /// <summary>
        /// This event is built from a BrarivanArticle in the same way as the BSPME event, but it is
        /// raised on its own event so subscribers can tell the two apart.
        /// </summary>
        public sealed class SetBSP4MNCActionEvent : DataBeanMenuActionEvent
        {
            public SetBSP4MNCActionEvent(IDataBeanMenuActionHandler handler, BrarivanArticle bean, IFoodAppMenueAction beanaction)
                : base(handler, bean, beanaction)
            {
            }
        }
        #endregion

        #region methods

        /// <summary>
        /// ItemSelected and ItemTapped carry the raw bean as SelectedItem; the three action events
        /// below carry one of the action event objects instead.
        /// </summary>
        public event EventHandler<SelectedItemChangedEventArgs> ItemSelected;
        public event EventHandler<SelectedItemChangedEventArgs> ItemTapped;

        /// <summary>
        /// Subscribers find the action event object in SelectedItem and have to cast it to the
        /// matching event class to reach handler, bean and action.
        /// </summary>
        public event EventHandler<SelectedItemChangedEventArgs> SetBSPMEAction;
        public event EventHandler<SelectedItemChangedEventArgs> SetBSP4MNCAction;
        public event EventHandler<SelectedItemChangedEventArgs> SetPopupMenuAction;

        /// <summary>
        /// Raises SetBSPMEAction only when there are subscribers; without any, no event object is
        /// created and the call does nothing.
        /// </summary>
        public void NotifySetBSPMEItemAction(BrarivanArticle bean, IDataBeanMenuActionHandler handler, IFoodAppMenueAction beanaction)
        {
            if (SetBSPMEAction != null)
            {
                SetBSPMEAction(this, new SelectedItemChangedEventArgs(new SetBSPMEActionEvent(handler, bean, beanaction)));
            }
        }
        /// <summary>
        /// Same pattern as NotifySetBSPMEItemAction but raises the separate SetBSP4MNCAction event,
        /// so handlers of one never receive the other's calls.
        /// </summary>
        public void NotifySetBSP4MNCItemAction(BrarivanArticle bean, IDataBeanMenuActionHandler handler, IFoodAppMenueAction beanaction)
        {
            if (SetBSP4MNCAction != null)
            {
                SetBSP4MNCAction(this, new SelectedItemChangedEventArgs(new SetBSP4MNCActionEvent(handler, bean, beanaction)));
            }
        }
        /// <summary>
        /// Unlike the two article events this takes any SelectableDataBean and forwards localState,
        /// null by default, into the event's LocalState.
        /// </summary>
        public void NotifySetPopupMenuAction(SelectableDataBean bean, IDataBeanMenuActionHandler handler, IFoodAppMenueAction beanaction, Object localState = null)
        {
            if (SetPopupMenuAction != null)
            {
                SetPopupMenuAction(this, new SelectedItemChangedEventArgs(new SetPopupMenuActionEvent(handler, bean, beanaction, localState)));
            }
        }
        /// <summary>
        /// Untyped raise used by NativeListView2T, whose typed wrapper also updates Selected
        /// afterwards.
        /// </summary>
        protected void _NotifyItemSelected(object item)
        {
            if (this.ItemSelected != null)
            {
                this.ItemSelected(this, new SelectedItemChangedEventArgs(item));
            }
        }
        /// <summary>
        /// The sender is the given handler, or this view when handler is null, so subscribers
        /// cannot assume the sender is the list view.
        /// </summary>
        protected void _NotifyItemTapped(object item, IDataBeanMenuActionHandler handler)
        {
            if (this.ItemTapped != null)
            {
                this.ItemTapped((handler == null) ? (Object)this : (Object)handler, new SelectedItemChangedEventArgs(item));
            }
        }
        /// <summary>
        /// Default answer is true; among the classes here only NativeListView2BSP returns false.
        /// </summary>
        public virtual bool scrollToTopOnReset()
        {
            return true;
        }

        #endregion

    } // class NativeListView2

    /// <summary>
    /// Adds typed Items and Selected on top of the subclass-supplied properties; T is limited to
    /// BrarivanDataBeanIf implementations.
    /// </summary>
    public abstract class NativeListView2T<T> : NativeListView2 where T : BrarivanDataBeanIf
    {
        #region properties

        public IList<T> Items
        {
            // Hard cast: a stored value that is not an IList<T> throws InvalidCastException, while
            // a null value simply returns null.
            get { return (IList<T>)GetValue(ItemsPropertyOverride()); }
            set { SetValue(ItemsPropertyOverride(), value); }
        }
        public T Selected
        {
            // The default stored value is null, which casts to null for a reference-type bean,
            // meaning no row is selected.
            get { return (T)GetValue(SelectedPropertyOverride()); }
            set { SetValue(SelectedPropertyOverride(), value); }
        }

        /// <summary>
        /// Returns default(T) here; among the classes shown only NativeListView2EKP overrides it,
        /// with a shared dummy bean.
        /// </summary>
        public virtual T BeanPrototyp
        {
            get { return default(T); }
        }
        #endregion

        #region methods

        /// <summary>
        /// Order matters: ItemSelected subscribers run while Selected still holds the previous
        /// bean, and only afterwards does the bindable Selected change and update its bindings.
        /// </summary>
        public void NotifyItemSelected(T item)
        {
            this._NotifyItemSelected(item);
            Selected = item; 
        }
        /// <summary>
        /// Only raises ItemTapped; unlike NotifyItemSelected it leaves Selected unchanged.
        /// </summary>
        public void NotifyItemTapped(T item, IDataBeanMenuActionHandler handler)
        {
            this._NotifyItemTapped(item, handler);
        }
        #endregion
    } // class

    public class NativeListView2WST : NativeListView2T<WST>
    {
        #region properties

        /// <summary>
        /// The default list is created separately for each view instance.
        /// </summary>
        public static readonly BindableProperty ItemsProperty =
            BindableProperty.Create(ITEMS_PROP,
                typeof(IList<WST>), typeof(NativeListView2WST), null,
                defaultValueCreator: bindable => new List<WST>());
        /// <summary>
        /// Defaults to null, so no row counts as selected until NotifyItemSelected or a binding
        /// sets one.
        /// </summary>
        public static readonly BindableProperty SelectedProperty =
            BindableProperty.Create(SELECTED_PROP,
                typeof(WST), typeof(NativeListView2WST), null);

        /// <summary>
        /// These two overrides connect Items and Selected in NativeListView2T to the properties
        /// this class registered.
        /// </summary>
        protected override BindableProperty ItemsPropertyOverride()
        {
            return ItemsProperty;
        }
        protected override BindableProperty SelectedPropertyOverride()
        {
            return SelectedProperty;
        }

        #endregion
    } // class

    public class NativeListView2EKP : NativeListView2T<EKP>
    {
        #region properties

        /// <summary>
        /// Here one List instance is given as the default value, so every view that has not set
        /// Items gets that same list back; assign a list of its own before adding rows, or the rows
        /// appear in all such views.
        /// </summary>
        public static readonly BindableProperty ItemsProperty =
            BindableProperty.Create(ITEMS_PROP,
                typeof(IList<EKP>), typeof(NativeListView2EKP), new List<EKP>());
        public static readonly BindableProperty SelectedProperty =
            BindableProperty.Create(SELECTED_PROP,
                typeof(EKP), typeof(NativeListView2EKP), null);

        protected override BindableProperty ItemsPropertyOverride()
        {
            return ItemsProperty;
        }
        protected override BindableProperty SelectedPropertyOverride()
        {
            return SelectedProperty;
        }

        /// <summary>
        /// Returns the shared FoodAppConstant.dummyEKP instead of null.
        /// </summary>
        public override EKP BeanPrototyp
        {
            get { return FoodAppConstant.dummyEKP; }
        }
        #endregion
    } // class

    public class NativeListView2ABO : NativeListView2T<ABO>
    {
        #region properties

        /// <summary>
        /// Same shared default list as in NativeListView2EKP: assign Items before changing its
        /// contents.
        /// </summary>
        public static readonly BindableProperty ItemsProperty =
            BindableProperty.Create(ITEMS_PROP,
                typeof(IList<ABO>), typeof(NativeListView2ABO), new List<ABO>());
        public static readonly BindableProperty SelectedProperty =
            BindableProperty.Create(SELECTED_PROP,
                typeof(ABO), typeof(NativeListView2ABO), null);

        protected override BindableProperty ItemsPropertyOverride()
        {
            return ItemsProperty;
        }
        protected override BindableProperty SelectedPropertyOverride()
        {
            return SelectedProperty;
        }
        #endregion
    } // class

    /// <summary>Darstellungsliste für BSP</summary>
    public class NativeListView2BSP : NativeListView2T<BSP>
    {
        #region properties

        /// <summary>
        /// Shares one default list across unset views, like the EKP and ABO classes.
        /// </summary>
        public static readonly BindableProperty ItemsProperty =
            BindableProperty.Create(ITEMS_PROP,
                typeof(IList<BSP>), typeof(NativeListView2BSP), new List<BSP>());
        public static readonly BindableProperty SelectedProperty =
            BindableProperty.Create(SELECTED_PROP,
                typeof(BSP), typeof(NativeListView2BSP), null);
        /// <summary>
        /// Typed BSP like Selected but stored separately, so setting it leaves Selected unchanged;
        /// the default null marks no row.
        /// </summary>
        public static readonly BindableProperty Scroll2BeanProperty =
            BindableProperty.Create(SCROLL2BEAN_PROP,
                typeof(BSP), typeof(NativeListView2BSP), null);

        /// <summary>
        /// Both sound flags default to false and are independent properties, so success and failure
        /// can be true at the same time.
        /// </summary>
        public static readonly BindableProperty SystemSoundSuccessProperty =
            BindableProperty.Create(SYSTEMSOUNDSUCESS_PROP,
                typeof(Boolean), typeof(NativeListView2BSP), false);
        public static readonly BindableProperty SystemSoundFailureProperty =
            BindableProperty.Create(SYSTEMSOUNDFAILURE_PROP,
                typeof(Boolean), typeof(NativeListView2BSP), false);

        /// <summary>Zeile die markiert werden und im sichtbaren Bereich liegen soll</summary>
        public BSP Scroll2Bean
        {
            get { return (BSP)GetValue(Scroll2BeanProperty); }
            set { SetValue(Scroll2BeanProperty, value); }
        }
        /// <summary>Erfolgreicher Scan</summary>
        public Boolean SystemSoundSuccess
        {
            get { return (Boolean)GetValue(SystemSoundSuccessProperty); }
            set { SetValue(SystemSoundSuccessProperty, value); }
        }
        /// <summary>Fehler beim Scan</summary>
        public Boolean SystemSoundFailure
        {
            get { return (Boolean)GetValue(SystemSoundFailureProperty); }
            set { SetValue(SystemSoundFailureProperty, value); }
        }

        protected override BindableProperty ItemsPropertyOverride()
        {
            return ItemsProperty;
        }
        protected override BindableProperty SelectedPropertyOverride()
        {
            return SelectedProperty;
        }

        public override bool scrollToTopOnReset()
        {
            // bei UPD soll geblättert werden
            return false;
        }
        #endregion
    } // class

    /// <summary>
    /// Three classes here list EKL; each registers its own property objects owned by its own type,
    /// so a binding made against one class's ItemsProperty does not apply to the others.
    /// </summary>
    public class NativeListView2EKL : NativeListView2T<EKL>
    {
        #region properties

        public static readonly BindableProperty ItemsProperty =
            BindableProperty.Create(ITEMS_PROP,
                typeof(IList<EKL>), typeof(NativeListView2EKL), new List<EKL>());
        public static readonly BindableProperty SelectedProperty =
            BindableProperty.Create(SELECTED_PROP,
                typeof(EKL), typeof(NativeListView2EKL), null);

        protected override BindableProperty ItemsPropertyOverride()
        {
            return ItemsProperty;
        }
        protected override BindableProperty SelectedPropertyOverride()
        {
            return SelectedProperty;
        }
        #endregion
    } // class

    public class NativeListView2EditEKL : NativeListView2T<EKL>
    {
        #region properties

        /// <summary>
        /// Property name specific to this class, unlike the shared names in the base.
        /// </summary>
        public const string NativeListView2EditEKL_SORT_PROP = "NativeListView2EditEKLSortable";

        public static readonly BindableProperty ItemsProperty =
            BindableProperty.Create(ITEMS_PROP,
                typeof(IList<EKL>), typeof(NativeListView2EditEKL), new List<EKL>());
        public static readonly BindableProperty SelectedProperty =
            BindableProperty.Create(SELECTED_PROP,
                typeof(EKL), typeof(NativeListView2EditEKL), null);
        /// <summary>
        /// The getter casts the stored value to Boolean, so only boolean values may be set here;
        /// the default is false.
        /// </summary>
        public static readonly BindableProperty EditEKLSortableProperty =
            BindableProperty.Create(NativeListView2EditEKL_SORT_PROP,
                TypeHelper.TYPEOF_B, typeof(NativeListView2EditEKL), false);

        public bool EditEKLSortable
        {
            get { return (Boolean)GetValue(EditEKLSortableProperty); }
            set { SetValue(EditEKLSortableProperty, value); }
        }

        protected override BindableProperty ItemsPropertyOverride()
        {
            return ItemsProperty;
        }
        protected override BindableProperty SelectedPropertyOverride()
        {
            return SelectedProperty;
        }
        #endregion
    } // class

    /// <summary>
    /// Same shape as NativeListView2EKL with its own properties and no sort flag; the edit variant
    /// above adds EditEKLSortable.
    /// </summary>
    public class NativeListView2SortEKL : NativeListView2T<EKL>
    {
        #region properties

        public static readonly BindableProperty ItemsProperty =
            BindableProperty.Create(ITEMS_PROP,
                typeof(IList<EKL>), typeof(NativeListView2SortEKL), new List<EKL>());
        public static readonly BindableProperty SelectedProperty =
            BindableProperty.Create(SELECTED_PROP,
                typeof(EKL), typeof(NativeListView2SortEKL), null);

        protected override BindableProperty ItemsPropertyOverride()
        {
            return ItemsProperty;
        }
        protected override BindableProperty SelectedPropertyOverride()
        {
            return SelectedProperty;
        }
        #endregion
    } // class
} // namespace
