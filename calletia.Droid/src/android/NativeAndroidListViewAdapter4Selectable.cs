/*
 * Shows a list of selectable beans in an Android ListView. Each row gets a bit-mask view type that
 * picks a cell layout and row modes. Editable or sortable EKL rows are wrapped in an edit frame
 * with a button. The adapter follows the bound list's CollectionChanged events to refresh and to
 * scroll to the selected item after a short delay. The row button either opens a popup menu
 * through the element, which calls back to remove, rename or copy a row, or starts a drag. A drop
 * is reported to the data bean context. Dispose detaches all observers, and disposedYet turns late
 * callbacks into no-ops.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Collections.Specialized;
using System.Reflection;
using com.biz.brarivan.android;
using Android.App;
using Android.Views;
using Android.Widget;

using Android.Views.Animations;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Content;

using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.db;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.toolkit.pcl;
using com.biz.brarivan.j2pcl.lang;
using com.biz.brarivan.j2pcl.util;
using com.biz.brarivan.android;
using com.biz.brarivan.cloud.app;

using Xamarin.Forms.Platform.Android;
using calletia.forms;
using calletia.shared;
using com.biz.brarivan.app.common;

using android.os;
using Android.Runtime;
using Android.Support.V7.Widget;
using calletia.Droid;

namespace calletia.android
{
/// <summary>
/// T narrows the items to one SelectableDataBean subtype, while the indexer still hands them out as
/// SelectableDataBean to satisfy BaseAdapter.
/// </summary>
public class NativeAndroidListViewAdapter4Selectable<T> : BaseAdapter<SelectableDataBean> 
    where T : SelectableDataBean
{
    // --- renderings
    const int ListViewCellEditable			  	=  1;
    const int ListViewCellSortDragable		  	=  2;
    const int ListViewCellSortDropable		  	=  4;
    const int ListViewCellSelected			  	=  8;
    
    const int ListViewCell4EKLTemplate		  	= 16;
    const int ListViewCell4WGRTemplate		  	= 32;
    const int ListViewCell4BSTTemplate		  	= 64;
    const int ListViewCell4BSPTGroupTemplate	= 128;
	const int ListViewCell4ReporREPORT			= 256;
	const int ListViewCell4ReportHeader			= 512;
	const int ListViewCell4LGBTemplate			= 1024;
      
    /// <summary>
    /// Read from the bound list in the constructor. When it is null, the dirty and modification
    /// lookups in renderData fall back to false.
    /// </summary>
    readonly IBrarivanDataBeanContext _dataBeanContext; // null or delegate 

    readonly Android.App.Activity context;
    readonly FoodApp foodApp;
    readonly ListView listView;
    readonly NativeListView2T<T> element;
    /// <summary>
    /// Set once in Dispose. Every callback entry point tests it so that delayed scrolls, property
    /// changes, clicks and animation ends do nothing afterwards.
    /// </summary>
    bool disposedYet = false;
    
    /// <summary>
    /// Replaced only through the Items setter. It starts as an empty list so the first setter call
    /// has something to detach from.
    /// </summary>
    IList<T> tableItems = new List<T>();
    /// <summary>
    /// Keeps the CollectionChanged handler attached at most once. stopObserveCollectionEvents
    /// resets it.
    /// </summary>
    bool collchangedAdded = false;
    /// <summary>
    /// Channels subscribed while WGR rows render. The list is emptied on every collection change
    /// and every list switch, so handlers from old rows do not pile up.
    /// </summary>
    readonly IList<INotifyPropertyChanged> _wgrFetchChannels = new List<INotifyPropertyChanged>();

    readonly bool isRowActionSupported;
    /// <summary>
    /// The only row-mode flag that can change after construction, through
    /// setEditSelectableListSortable.
    /// </summary>
    bool isRowSortDragSupported;
    readonly bool isRowSortDropSupported;

    /// <summary>
    /// One touch listener and one drag listener are shared by every row that needs them.
    /// </summary>
    readonly MyTouchListener	 	touchListener;
    readonly OnDragListener		onDragListener;
    
    /// <summary>
    /// Stored on the button of each drag- or drop-sortable row. On a drop it is handed to
    /// OnDataBeanMenuAction together with the source and target beans.
    /// </summary>
    readonly FoodAppMenueAction SELECTABLEDRAGACTION = new FoodAppMenueAction(null, MenuActionDescriptor.WGRELEMENT2RECORDMENUE_SORT_CHILD, "sort");
    
    /// <summary>
    /// Waits 250 via Thread.sleep, then posts the GUI runnable through invokeLater. The pause gives
    /// the NotifyDataSetChanged issued by the collection handler time to reach the list before the
    /// scroll position is computed.
    /// </summary>
    class ScrollIntoViewRunnableAsync : Runnable { NativeAndroidListViewAdapter4Selectable<T> _outer; public ScrollIntoViewRunnableAsync(NativeAndroidListViewAdapter4Selectable<T> outer) { _outer = outer; } public void run() { Thread.sleep(250); DefaultXamarinActivity.getFoodApp().invokeLater(new ScrollIntoViewRunnableGUI(_outer)); } }
    /// <summary>
    /// Scrolls only when the adapter is alive, an item is selected and IndexOf finds it. For a
    /// selected item at index 7 of 10, it calls SmoothScrollToPosition(7); an index of -1 is
    /// skipped.
    /// </summary>
    class ScrollIntoViewRunnableGUI : Runnable { NativeAndroidListViewAdapter4Selectable<T> _outer; public ScrollIntoViewRunnableGUI(NativeAndroidListViewAdapter4Selectable<T> outer) { _outer = outer; } public void run() { if (_outer.disposedYet == true) return; if (_outer.element.Selected != null) { int index = _outer.tableItems.IndexOf((T)_outer.element.Selected); if (index >= 0 && index < _outer.tableItems.Count) { _outer.listView.SmoothScrollToPosition(index); } } } }
                 
    /// <summary>
    /// The item list must implement IBrarivanDataBeanBindable, or the cast throws. Items is
    /// assigned last so that observing and the first refresh see every field set.
    /// </summary>
    public NativeAndroidListViewAdapter4Selectable(Android.App.Activity context, IList<T> items, ListView listView, NativeListView2T<T> element, bool rowActionSupported, bool isRowSortDropSupported)
    {
        this._dataBeanContext = ((IBrarivanDataBeanBindable)items).DataBeanContext;
        this.context = context;
        foodApp = DefaultXamarinActivity.getFoodApp();
        this.listView = listView;
        this.element = element;
        this.isRowActionSupported = rowActionSupported;
        this.isRowSortDropSupported = isRowSortDropSupported;
        this.touchListener = new MyTouchListener();
        this.onDragListener = new OnDragListener(_dataBeanContext, listView);
        Items = items;
    }

    // --- more accessors
    public IList<T> Items
    {
        // The old list is detached before the swap. Without that, collchangedAdded would stay true
        // and block attaching to the new list, and the old list would keep calling this adapter.
        set
        {
            stopObserveCollectionEvents(tableItems);
            this.tableItems = value;
            observeCollectionEvents(tableItems);
            NotifyDataSetChanged();
        }
    }
    
    /// <summary>
    /// Wraps the real handler so exceptions go to handleException. The finally block drops all WGR
    /// channel subscriptions and refreshes even after an early return or an exception. The GetView
    /// pass that follows resubscribes the channels of visible WGR rows.
    /// </summary>
    void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        try
        {
            OnCollectionChanged0(sender, e);
        }
        catch (System.Exception ex)
        {
            DefaultXamarinActivity.getFoodApp().handleException(ex);
        }
        finally
        {
            foreach (INotifyPropertyChanged wgr in _wgrFetchChannels)
            {
                wgr.PropertyChanged -= OnWGRFetchCountPropertyChanged;
            }
            _wgrFetchChannels.Clear();
            
            NotifyDataSetChanged();
        }
    }
    /// <summary>
    /// Only Add and Reset schedule the delayed scroll to the selection. Other actions just get the
    /// refresh from the wrapper.
    /// </summary>
    void OnCollectionChanged0(object sender, NotifyCollectionChangedEventArgs e)
    {
        if (sender == null) return;
        if (e == null) return;
        if (disposedYet == true) return;

        switch (e.Action)
        {
            case NotifyCollectionChangedAction.Add:
            case NotifyCollectionChangedAction.Reset:
	            DefaultXamarinActivity.getFoodApp().executeThread(new ScrollIntoViewRunnableAsync(this));
	            break;
        }
    }
    
    /// <summary>
    /// Public entry to the same delayed two-step scroll used after Add and Reset.
    /// </summary>
    public void ScrollIntoView()
    {
        if (disposedYet == true) return;
        DefaultXamarinActivity.getFoodApp().executeThread(new ScrollIntoViewRunnableAsync(this));
    }
    
    /// <summary>
    /// A list that does not raise CollectionChanged is still shown but never followed.
    /// </summary>
    void observeCollectionEvents(IList<T> alist)
    {
        if (disposedYet == true) return;
        if (alist != null && collchangedAdded == false && alist is INotifyCollectionChanged)
        {
	        ((INotifyCollectionChanged)alist).CollectionChanged += OnCollectionChanged;
            collchangedAdded = true;
        }
    }
    /// <summary>
    /// Runs its reset part even when oldlist is null or not observable, so the flag and the WGR
    /// subscriptions are always cleared.
    /// </summary>
    void stopObserveCollectionEvents(IList<T> oldlist)
    {
        if (oldlist != null && collchangedAdded == true && oldlist is INotifyCollectionChanged)
        {
	        ((INotifyCollectionChanged)oldlist).CollectionChanged -= OnCollectionChanged;
        }
        collchangedAdded = false;
        foreach (INotifyPropertyChanged wgr in _wgrFetchChannels)
        {
            wgr.PropertyChanged -= OnWGRFetchCountPropertyChanged;
        }
        _wgrFetchChannels.Clear();
    }
	
    /// <summary>
    /// Ignored when the flag is unchanged. Otherwise the refresh makes GetItemViewType add or drop
    /// the drag bit, so GetView rebuilds the affected rows.
    /// </summary>
    public void setEditSelectableListSortable(bool flag)
    {
        if (disposedYet == true) return;
        if (flag == isRowSortDragSupported) return;
        isRowSortDragSupported = flag;
		NotifyDataSetChanged();
    }

    // --- overrides
    public override SelectableDataBean this[int position] { get { return tableItems[position]; } }
    public override int Count { get { return tableItems.Count; } }
    /// <summary>
    /// Ids are plain positions, so they shift whenever items are inserted or removed.
    /// </summary>
    public override long GetItemId(int position) { return position; }
    /// <summary>
    /// Reuses convertView only when its tag is ViewCellFields with exactly the same type number;
    /// otherwise it inflates a new cell. For example, a recycled WGR view (32) offered for an
    /// editable EKL row (17) is discarded.
    /// </summary>
    public override View GetView(int position, View convertView, ViewGroup parent)
    {
        T item = tableItems[position];
        View view = convertView;
        int type = GetItemViewType(position);
        bool listenToWGRFetchCount = false;
        
        // The cast assumes every tagged view passed in was built by this adapter.
        if (view == null || view.Tag == null || ((ViewCellFields)view.Tag).type != type)
        {
            view = null;
        }
        if (view == null)
        {
            // Layout bits are tested in this fixed order, and the first one set picks the layout.
            if ((type & ListViewCell4EKLTemplate) != 0)
            {
                view = context.LayoutInflater.Inflate(Resource.Layout.brarivan_squencelist_cell, null);
            }
	        else
	        if ((type & ListViewCell4WGRTemplate) != 0)
	        {
                view = context.LayoutInflater.Inflate(Resource.Layout.brarivan_standardlist_cell, null);
	            // Tells renderData to fill the second label from the fetch-count channel instead
	            // of the bean's own secondary label.
	            listenToWGRFetchCount = true;
	        }
	        else
	        if ((type & ListViewCell4BSTTemplate) != 0)
	        {
                view = context.LayoutInflater.Inflate(Resource.Layout.brarivan_editselectablelist_cell, null);
	        }
	        else
	        if ((type & ListViewCell4LGBTemplate) != 0)
	        {
                view = context.LayoutInflater.Inflate(Resource.Layout.brarivan_featureslist_cell, null);
	        }
	        else
            if ((type & ListViewCell4BSPTGroupTemplate) != 0)
            {
                view = context.LayoutInflater.Inflate(Resource.Layout.brarivan_editselectablegrouplist_cell, null);
            }
            else
            if ((type & ListViewCell4ReporREPORT) != 0)
            {
                view = context.LayoutInflater.Inflate(Resource.Layout.cdx_reportlinelist_cell, null);
            }
            else
            if ((type & ListViewCell4ReportHeader) != 0)
            {
                view = context.LayoutInflater.Inflate(Resource.Layout.cdx_reportlinelist_cell_header, null);
            }
	        else
	        {
                // Fallback for types with no layout bit, such as 0 from a null bean or an unknown
                // bean class.
                view = context.LayoutInflater.Inflate(Android.Resource.Layout.SimpleListItem1, null);
	        }
            
            // Only EKL rows carry mode bits. The inflated cell is placed, full size and with no
            // padding or minimum height, into editselect_container0 of the edit frame, and the
            // frame becomes the row view.
            if ((type & (ListViewCellEditable|ListViewCellSortDragable|ListViewCellSortDropable)) != 0)
            {
                FrameLayout edit_view = (FrameLayout)context.LayoutInflater.Inflate(Resource.Layout.brarivan_editselectableitem_cell, parent, false);
                LinearLayout edit_container_view = edit_view.FindViewById<LinearLayout>(Resource.Id.editselect_container);
                FrameLayout edit_container_view0 = edit_container_view.FindViewById<FrameLayout>(Resource.Id.editselect_container0);
                FrameLayout.LayoutParams param = new FrameLayout.LayoutParams (global::Android.Views.ViewGroup.LayoutParams.FillParent, global::Android.Views.ViewGroup.LayoutParams.FillParent);
                view.SetPadding(0, 0, 0, 0);
                view.SetMinimumHeight(0);
                edit_container_view0.AddView(view, param);
                
                view = edit_view;
                Button selectbutton1 = edit_container_view.FindViewById<Button>(Resource.Id.editselect_button1);

                if ((type & (ListViewCellSortDropable)) != 0)
                {
                    FrameLayout dragSink_view = edit_container_view.FindViewById<FrameLayout>(Resource.Id.editselect_dragsink);
                    // Removing and re-adding at index 0 moves the drag sink to the front of the
                    // container.
                    edit_container_view.RemoveView(dragSink_view);
                    edit_container_view.AddView(dragSink_view, 0);
                    
                    // The drag listener sits on the whole edit frame, so hovering anywhere over
                    // the row counts as entering it.
                    edit_view.SetOnDragListener(onDragListener);
                    selectbutton1.SetBackgroundResource(Resource.Drawable.brarivan_editselectable_button08_dimgray_bg);
                }
                if ((type & (ListViewCellEditable|ListViewCellSortDragable)) != 0)
                {
                    // The faded overlay is hidden up front in editable or drag mode. For drop-only
                    // rows, renderData decides its visibility per row.
                    edit_view.FindViewById<View>(Resource.Id.editselect_faded).Visibility = ViewStates.Gone;
                }
                if ((type & (ListViewCellSortDragable|ListViewCellSortDropable)) != 0)
                {
                    // Pressing the row button starts a drag through MyTouchListener.
                    selectbutton1.SetOnTouchListener(touchListener);
                }
            }

	        // The Selected bit is set only when no mode bit is present. Because the background is
	        // applied only on inflation, a selection change has to produce a different type for
	        // the view to be rebuilt.
	        if ((type & ListViewCellSelected) != 0)
	        {
	            view.SetBackgroundResource(Resource.Drawable.selected_background);
	        }
	        else
	        {
	            view.SetBackgroundResource(global::Android.Resource.Color.Transparent);
	        }
        }

        renderData(view, type, listenToWGRFetchCount, item, position);
        return view;
    }


    /// <summary>
    /// Builds the holder on first use and stores the type in it for GetView's reuse check. Ids
    /// missing from the chosen layout give null fields, so every block below tests its field first.
    /// </summary>
    void renderData(View view, int type, bool listenToWGRFetchCount, T item, int position)
    {
        ViewCellFields viewholder = view.Tag != null ? ((ViewCellFields)view.Tag) : null;
        if (viewholder == null)
        {
	        viewholder = new ViewCellFields()
	        {
	            tv1 = view.FindViewById<TextView>(Resource.Id.viewcell_label1),
	            tv2 = view.FindViewById<TextView>(Resource.Id.viewcell_label2),
	            iv1 = view.FindViewById<ImageView>(Resource.Id.viewcell_icon1),
	            tv3 = view.FindViewById<TextView>(Resource.Id.viewcell_changeslabel1),
	            wst7BSPME = view.FindViewById<Button>(Resource.Id.editselect_button1),
	            editselect_faded = view.FindViewById<View>(Resource.Id.editselect_faded),
	            type = type
	        };
	        view.Tag = viewholder;
        }


        if (viewholder.tv1 != null)
        {
            viewholder.tv1.Text = item.getPrimarySelectionLabel(foodApp);
        }
        if (viewholder.tv2 != null)
        {
            if (!listenToWGRFetchCount)
            {
                viewholder.tv2.Text = item.getSecondarySelectionLabel(foodApp);
            }
            else
            {
                // The cast goes through object because T is generic. The flag comes only from the
                // WGR template branch.
                handleWGRFetchCount((WGR)(object)item, viewholder.tv2);
            }
        }
        if (viewholder.iv1 != null)
        {
            int iv1resourceid = item.getPrimarySelectionImage(foodApp);
            int iv1resourceidbg = 0;
            // Three known icons get a coloured background. Any other icon clears the background so
            // a recycled view loses an earlier colour.
            switch (iv1resourceid)
            {
                case Resource.Drawable.brarivan_icon_vegi : iv1resourceidbg = Resource.Drawable.brarivan_editselectable_button08_green_bg; break;
                case Resource.Drawable.brarivan_icon_location : iv1resourceidbg = Resource.Drawable.brarivan_editselectable_button08_hotpink_bg; break;
                case Resource.Drawable.brarivan_icon_restaurant : iv1resourceidbg = Resource.Drawable.brarivan_editselectable_button08_darkblue_bg; break;
            }
            if (iv1resourceidbg != 0)
            {
                viewholder.iv1.SetBackgroundResource(iv1resourceidbg);
            }
            else
            {
                viewholder.iv1.Background = null;
            }
            
        }
        // Drag/drop rows reuse the RowAction already on the button, so recycling just repoints it
        // at the current bean and row.
        if ((type & (ListViewCellSortDragable|ListViewCellSortDropable)) != 0)
        {
	        if (viewholder.wst7BSPME != null)
	        {
	            RowAction rowaction = (RowAction)viewholder.wst7BSPME.Tag;
	            if (rowaction == null)
	            {
	                rowaction = new RowAction();
	            }
	            rowaction.row = view;
	            rowaction.bean = item;
	            rowaction.action = SELECTABLEDRAGACTION;
	            viewholder.wst7BSPME.Tag = rowaction;
	        }

	        int changesPos_old = 0, changesPos_new = 0;
	        // Asks the context whether the bean moved. With no context, the row counts as unmoved.
	        bool dirty = _dataBeanContext != null ? _dataBeanContext.getDataBeanChangedPositions(item, out changesPos_old, out changesPos_new) : false;

            if (dirty && (type & ListViewCellSortDragable) != 0)
            {
	            // Shows the 1-based new position: changesPos_new 2 is displayed as "3".
	            viewholder.wst7BSPME.Text = (changesPos_new + 1).ToString();
	        }
	        else
	        {
	            viewholder.wst7BSPME.Text = null;
	        }
        	if ((type & ListViewCellSortDragable) != 0)
            {
	            // In drag mode, moved rows get a red button and unmoved rows a gray one.
	            viewholder.wst7BSPME.SetBackgroundResource(dirty == false ? Resource.Drawable.brarivan_editselectable_b_dimgray_bg : Resource.Drawable.brarivan_editselectable_b_red_bg);
	        }

            // The faded overlay shows only in drop mode and only on rows that have not moved.
            viewholder.editselect_faded.Visibility = (type & ListViewCellSortDropable) != 0 && dirty == false ? ViewStates.Visible : ViewStates.Gone;
        }
        else
	    if ((type & ListViewCellEditable) != 0)
	    {
            // Wires the button to open the row menu for this bean and position.
            setupRowActions(item, view, viewholder.wst7BSPME, position);

            J2CList<IFoodAppMenueAction> outActions;
	        J2CList<BrarivanDataBeanIf> outVersions = null;
	        // When it reports true, the first entry of outVersions supplies the text for the
	        // changes label.
	        bool hasModifications = _dataBeanContext != null ? _dataBeanContext.getDataBeanModifications(item, out outActions, out outVersions) : false;

            if (viewholder.tv1 != null)
            {
                // Modified rows get a green primary label; others use the strong menu foreground
                // colour.
                viewholder.tv1.SetTextColor(hasModifications == true ? Xamarin.Forms.Color.Green.ToAndroid() : SharedResources.color_navi_or_menue_selection_item_fg_strong.ToAndroid());
            }
            
            if (viewholder.tv3 != null)
            {
	            if (hasModifications)
	            {
		            viewholder.tv3.Text = ((T)outVersions[0]).getPrimarySelectionLabel(foodApp);
	            	viewholder.tv3.Visibility = ViewStates.Visible;
	            }
	            else
	            {
	            	viewholder.tv3.Visibility = ViewStates.Gone;
	            }
	        }
	    }
    }
    /// <summary>
    /// Reads the WGRFetchCount property from the bean's observed channel by reflection. Any missing
    /// piece returns early and leaves tv2 as it was. Each channel is subscribed once thanks to the
    /// Contains check, so re-rendering the same row adds no extra handler.
    /// </summary>
    void handleWGRFetchCount(WGR item, TextView tv2)
    {
        IObservedBrarivanDataBeanPropertyChannel channel = item.ObservedPropertyChannel;
        if (channel == null) return;
        PropertyInfo prop = channel.GetType().GetProperty("WGRFetchCount");
        if (prop == null) return;
        WGR wgrChannel = (WGR)prop.GetValue(channel);
        if (wgrChannel == null) return;
        if (_wgrFetchChannels.Contains(channel) == false)
        {
            _wgrFetchChannels.Add(channel);
            channel.PropertyChanged += OnWGRFetchCountPropertyChanged;
        }
        tv2.Text = wgrChannel.getSecondarySelectionLabel(foodApp);
    }
    /// <summary>
    /// Any property change on a subscribed channel refreshes the whole list, which renders the
    /// updated fetch count.
    /// </summary>
    void OnWGRFetchCountPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (disposedYet == true) return;
        NotifyDataSetChanged();
    }

    /// <summary>
    /// Report header rows cannot be clicked; all other rows defer to the base rule.
    /// </summary>
    public override bool IsEnabled(int position)
    {
        int type = GetItemViewType(position);
        if ((type & ListViewCell4ReportHeader) != 0)
        {
            return false;
        }
        return base.IsEnabled (position);
    }

    /// <summary>
    /// Returns 0 when disposed, out of range or null. For a read-only list, a WGR bean equal to the
    /// selection yields 32|8 = 40. The bean class checks run in this order, so a bean matching
    /// several classes takes the first.
    /// </summary>
    public override int GetItemViewType(int position)
    {
        if (disposedYet == true)
            return 0;
        if (position < 0 || position >= tableItems.Count)
            return 0;

        SelectableDataBean bean = this[position];
        if (bean == null) return 0;

        // selected bean is shown active only when listview is readonly,
        // as opposed to edit list case (editable rows) where hints are given, that it is selected
        int editable = isRowActionSupported == true ? ListViewCellEditable : 0;
        int sortable = isRowSortDragSupported == true ? ListViewCellSortDragable : 0;
        int dropable = isRowSortDropSupported == true ? ListViewCellSortDropable : 0;
        // The three mode values are distinct bits, so their sum is zero only when no mode is
        // active.
        int selected = bean.Equals(element.Selected) && (editable + sortable + dropable) == 0 ? ListViewCellSelected : 0;

        if (bean is EKL)
        {
            return ListViewCell4EKLTemplate | editable | sortable | dropable | selected;
        } 
        if (bean is WGR)
        {
            return ListViewCell4WGRTemplate | selected;
        } 
        if (bean is BST)
        {
            return ListViewCell4BSTTemplate | selected;
        } 
	    if (bean is LGB)
	    {
	        return ListViewCell4LGBTemplate | selected;
	    }
		if (bean is BSPTContract.BSTTGroupSelectable)
        {
            return ListViewCell4BSPTGroupTemplate | selected;
        } 
		if (bean is ReportREPORT)
        {
            // The RemarkOrHeader flag picks the header layout, which IsEnabled then makes
            // unclickable.
            return (bean.RemarkOrHeader ? ListViewCell4ReportHeader : ListViewCell4ReporREPORT) | selected;
        } 
        // Unknown beans get the base value (0 on Android's BaseAdapter), which GetView renders
        // with SimpleListItem1.
        return base.GetItemViewType(position);

    }

    // --- AndroidObject lifecycle handling
    protected override void Dispose(bool disposing)
    {
        // Always call the superclass
        base.Dispose(disposing);
        // Guarded so repeated Dispose calls detach from the current list only once.
        if (disposedYet == false)
        {
            stopObserveCollectionEvents(this.tableItems);
            disposedYet = true;
        }
    }


    /// <summary>
    /// Returns null both when there is no context and when the action list is empty, so a caller
    /// tests a single case.
    /// </summary>
    private IList<IFoodAppMenueAction> getDataBeanMenuActions(T bean)
    {
        if (_dataBeanContext == null) return null;
        IList<IFoodAppMenueAction> actions = _dataBeanContext.getDataBeanMenuActions(bean, DataBeanMenuActionEvent.OnRowMenu);
        if (actions == null || actions.Count <= 0) return null;
        return actions;
    }
    /// <summary>
    /// The click listener is attached only the first time, while the button's Tag is null.
    /// Afterwards the same RowAction is updated in place so a recycled button points at the current
    /// bean and row. action null with showMore true marks a press that opens the menu.
    /// </summary>
    private void setupRowActions(T bean, View rowview, Button btn, int position)
    {
        if (btn.Tag == null)
        {
            btn.SetOnClickListener(new OnRowMenuClickListener(this));
            btn.Tag  = new RowAction { action = null, bean = bean, showMore = true, row = rowview };
        }
        else
        {
            ((RowAction)btn.Tag).action = null;
            ((RowAction)btn.Tag).bean = bean;
            ((RowAction)btn.Tag).showMore = true;
            ((RowAction)btn.Tag).row = rowview;
        }
    }

    /// <summary>
    /// Builds an EKLNew from the row's bean and reports old and new beans with the chosen action.
    /// It then selects the new bean and schedules a scroll, which finds the bean once the list
    /// contains it.
    /// </summary>
    void copyEKLRow(RowAction rowaction)
    {
        if (disposedYet == true) return;
        try
        {
            EKL bean = (EKL)(object)rowaction.bean;
            EKL newBean = null;
            _dataBeanContext.OnDataBeanMenuAction(rowaction.bean, newBean = new EKLNew(bean), rowaction.action);

            element.Selected = (T)(SelectableDataBean)newBean;
            ScrollIntoView();
        }
        catch (Exception ex)
        {
            DefaultXamarinActivity.getFoodApp().handleException(ex);
        }
    }
    /// <summary>
    /// Inflates the edit cell with the row as parent for layout parameters only, not attached. The
    /// field is prefilled with the current Name, and one listener handles both dialog buttons.
    /// </summary>
    void renameEKLRow(RowAction rowaction)
    {
        AlertDialog.Builder alert1 = new AlertDialog.Builder(rowaction.row.Context);
        alert1.SetTitle(rowaction.action.Label);
        View view = LayoutInflater.From(rowaction.row.Context).Inflate(Resource.Layout.brarivan_edittag_cell, rowaction.row as ViewGroup, false);
        EditText input = view.FindViewById<EditText>(Resource.Id.cell_edit_text);
        input.Text = ((EKL)(object)rowaction.bean).Name;
        alert1.SetView(view);
        EKLRenameRowClickListener listener = new EKLRenameRowClickListener(this, rowaction, input);
        alert1.SetPositiveButton(Android.Resource.String.Ok, listener);
        alert1.SetNegativeButton(Android.Resource.String.Cancel, listener);
        alert1.Show();
    }
    /// <summary>
    /// Works in two phases. With animateAndExit, the row slides out over 500 ms and
    /// RemoveRowAnimationListener calls back with false, and only then is the removal reported.
    /// FillAfter keeps the row off-screen until the list refreshes, and ClearAnimation first
    /// cancels any running animation.
    /// </summary>
    void removeRow(RowAction rowaction, bool animateAndExit)
    {
        try
        {
            rowaction.row.ClearAnimation();

            if (animateAndExit)
            {
                //load the animation
                Animation animation1 = AnimationUtils.LoadAnimation(rowaction.row.Context, Android.Resource.Animation.SlideOutRight);
                //set the animation type's duration
                animation1.StartOffset = 0;
                animation1.Duration = 500;
                animation1.FillAfter = true;
                //set animation listener
                animation1.SetAnimationListener(new RemoveRowAnimationListener(this, rowaction));
           
                //animate the list item
                rowaction.row.StartAnimation(animation1);
                
                return;
            }

            // A removal is reported with a null child bean.
            _dataBeanContext.OnDataBeanMenuAction(rowaction.bean, null, rowaction.action);
        }
        catch (Exception ex)
        {
            DefaultXamarinActivity.getFoodApp().handleException(ex);
        }
    }

    /// <summary>
    /// Derives from Java.Lang.Object so it can be stored in View.Tag and passed as drag local
    /// state. It carries the row, bean and action between views, listeners and dialogs.
    /// </summary>
    class RowAction : Java.Lang.Object
    {
        public bool showMore { get; set; }
        public IFoodAppMenueAction action { get; set; }
        public T bean { get; set; }
        public View row { get; set; }
    }

    /// <summary>
    /// Serves both as the button's click listener and as the handler given to
    /// NotifySetPopupMenuAction. Its four data-bean methods simply forward to the adapter's
    /// context, and the overload with localState receives the action chosen in the popup.
    /// </summary>
    class OnRowMenuClickListener : Java.Lang.Object, View.IOnClickListener, IDataBeanMenuActionHandler, ILocalDataBeanMenuActionHandler
    {
        NativeAndroidListViewAdapter4Selectable<T> _outer;
        public OnRowMenuClickListener(NativeAndroidListViewAdapter4Selectable<T> outer)
        {
            this._outer = outer;
        }

        public bool getDataBeanChangedPositions(BrarivanDataBeanIf bean, out int oldpos, out int newpos)
        {
            return _outer._dataBeanContext.getDataBeanChangedPositions(bean, out oldpos, out newpos);
        }
        public J2CList<IFoodAppMenueAction> getDataBeanMenuActions(BrarivanDataBeanIf _source, DataBeanMenuActionEvent eventsource)
        {
            return _outer._dataBeanContext.getDataBeanMenuActions(_source, eventsource);
        }
        public bool getDataBeanModifications(BrarivanDataBeanIf bean, out J2CList<IFoodAppMenueAction> actions, out J2CList<BrarivanDataBeanIf> versions)
        {
            return _outer._dataBeanContext.getDataBeanModifications(bean, out actions, out versions);
        }
        public void OnDataBeanMenuAction(BrarivanDataBeanIf masterBean, BrarivanDataBeanIf childBean, IFoodAppMenueAction _action)
        {
            _outer._dataBeanContext.OnDataBeanMenuAction(masterBean, childBean, _action);
        }

        public void OnClick(View v)
        {
            try
            {
                _OnClick0(v);
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }
        /// <summary>
        /// Only an enabled button whose RowAction has no action and showMore set opens the popup.
        /// It passes itself as handler and the RowAction as local state for the callback.
        /// </summary>
        void _OnClick0(View v)
        {
            if (_outer.disposedYet == true) return;
            if (v == null) return;
            if (v.Tag == null) return;
            if (v.Enabled == false) return;

            RowAction rowaction = (RowAction)v.Tag;
            if (rowaction.action == null && rowaction.showMore == true)
            {
                // does not call _OnClick0 back because local action
                // calls just _OnDataBeanMenuAction directly
                _outer.element.NotifySetPopupMenuAction(rowaction.bean, this, rowaction.action, rowaction);
                return;
            }
        }

        /// <summary>
        /// Any descriptor other than remove, rename or save is ignored.
        /// </summary>
        void _OnDataBeanMenuAction(RowAction rowaction)
        {
            switch (rowaction.action.Descriptor)
            {
                case MenuActionDescriptor.WGRELEMENT2RECORDMENUE_REMOVE_CHILD:
                    _outer.removeRow(rowaction, true);
                    break;
                case MenuActionDescriptor.WGRELEMENT2RECORDMENUE_RENAME_CHILD:
                    _outer.renameEKLRow(rowaction);
                    break;
                case MenuActionDescriptor.WGRELEMENT2RECORDMENUE_SAVE_CHILD:
                    _outer.copyEKLRow(rowaction);
                    break;
            }
        }

        /// <summary>
        /// Builds a fresh RowAction carrying the chosen action and the master bean but the original
        /// row. The button's tagged RowAction, which recycling reuses, is left unchanged.
        /// </summary>
        public void OnDataBeanMenuAction(BrarivanDataBeanIf masterBean, BrarivanDataBeanIf childBean, IFoodAppMenueAction _action, object localState)
        {
            if (_outer.disposedYet == true) return;
            if (localState == null) return;
            RowAction rowaction = (RowAction)localState;
            // fundamentally narrow rowaction - slim down the root parts you got here
            RowAction rowaction2 = new RowAction
            {
	            showMore = false,
	            action = _action, 
	            bean = (T)masterBean,
	            row = rowaction.row
            };
            _OnDataBeanMenuAction(rowaction2);
        }

    }

    /// <summary>
    /// Holds the row and the text field so the dialog result can be applied after the dialog
    /// closes.
    /// </summary>
    class EKLRenameRowClickListener : Java.Lang.Object, IDialogInterfaceOnClickListener
    {
        readonly NativeAndroidListViewAdapter4Selectable<T> _outer;
        readonly RowAction rowaction;
        readonly EditText input;

        public EKLRenameRowClickListener(NativeAndroidListViewAdapter4Selectable<T> _outer, RowAction rowaction, EditText input)
        {
            this._outer = _outer;
            this.rowaction = rowaction;
            this.input = input;
        }

        public void OnClick(IDialogInterface dialog, int which)
        {
            try
            {
                OnClick0(dialog, which);
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }
        void OnClick0(IDialogInterface dialog, int which)
        {
            if (_outer.disposedYet == true) return;
            // On OK, the bean is copied by writing it to a parcel and reading it back, so the new
            // name goes on a separate object. Old and renamed beans are then both reported. Cancel
            // only dismisses.
            if ((int)Android.Content.DialogButtonType.Positive == which)
            {
                J2CVector<object> pde = new J2CVector<object>();
				ParcelHelper.writeParcelable((EKL)(object)rowaction.bean, 0, pde);
                EKL bean = (EKL)ParcelHelper.readParcelable(rowaction.bean.GetType(), (Parcel)pde[0]);
                bean.Name = input.Text;
                
                _outer._dataBeanContext.OnDataBeanMenuAction(rowaction.bean, bean, rowaction.action);
            }
            dialog.Dismiss();
        }
    }
    /// <summary>
    /// Starts the second phase of removeRow when the slide-out finishes, unless the adapter was
    /// disposed meanwhile.
    /// </summary>
    class RemoveRowAnimationListener : Java.Lang.Object, Animation.IAnimationListener
    {
        readonly NativeAndroidListViewAdapter4Selectable<T> _outer;
        readonly RowAction rowaction;
        public RemoveRowAnimationListener(NativeAndroidListViewAdapter4Selectable<T> _outer, RowAction rowaction)
        {
            this._outer = _outer;
            this.rowaction = rowaction;
        }
        public void OnAnimationEnd(Animation animation)
        {
            if (_outer.disposedYet == true) return;
            _outer.removeRow(rowaction, false);
        }
        public void OnAnimationRepeat(Animation animation) {}
        public void OnAnimationStart(Animation animation) {}
    }
    
    /// <summary>
    /// View holder kept in the row's Tag; type drives GetView's reuse check.
    /// </summary>
    class ViewCellFields : Java.Lang.Object
    {
        public int type { get; set; }
        public TextView tv1 { get; set; }
        public TextView tv2 { get; set; }
        public ImageView iv1 { get; set; }
        public TextView tv3 { get; set; }
        public Button wst7BSPME { get; set; }
        public View editselect_faded { get; set; }
    }    
    
    /// <summary>
    /// Draws a fixed drawable as a square shadow instead of a snapshot of the dragged button.
    /// </summary>
    private class MyDragShadowBuilder : Android.Views.View.DragShadowBuilder
    {
        Drawable shadow;
        public MyDragShadowBuilder (View v) : base(v)
        {
            shadow = ContextCompat.GetDrawable(v.Context, Resource.Drawable.cdx_list2tree_close);
        }
        public override void OnProvideShadowMetrics (Point shadowSize, Point shadowTouchPoint)
        {
            float factpx = SharedResources.THEME_FACTOR;
            // The side is twice the button dimension times the theme factor, with the touch point
            // at the centre. A 40 px dimension and factor 1 give an 80x80 shadow touched at
            // (40,40).
            var width = (int)(View.Context.Resources.GetDimensionPixelSize(Resource.Dimension.brarivan_editselectable_button08_dim) * factpx * 2f);
            var height = width;
            shadow.SetBounds(0, 0, width, height);
            shadowSize.Set(width, height);
            shadowTouchPoint.Set(width / 2, height / 2);
        }
        public override void OnDrawShadow (Canvas canvas)
        {
            shadow.Draw(canvas);
        }
    }
    /// <summary>
    /// On Down, it starts a drag with the pressed button as local state, hides the button and
    /// consumes the event. Every other action returns false. The clip data is never read, because
    /// OnDragListener works only from LocalState.
    /// </summary>
    private class MyTouchListener : Java.Lang.Object, View.IOnTouchListener
    {
        public bool OnTouch(View v, MotionEvent e)
        {
            try
            {
                if (e.Action == MotionEventActions.Down)
                {
                    ClipData data = ClipData.NewPlainText("label", "text");
                    View.DragShadowBuilder shadowBuilder = new MyDragShadowBuilder(v);
                    
	                v.StartDrag(data, shadowBuilder, (Java.Lang.Object)v, 0);
	                v.Visibility = ViewStates.Invisible;

                    return true;
                }
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
            return false;
        }
    }
    /// <summary>
    /// One instance listens on every drop-sortable row frame. In OnDrag, v is the row under the
    /// pointer and LocalState is the dragged button.
    /// </summary>
    private class OnDragListener : Java.Lang.Object, View.IOnDragListener
    {
        readonly IBrarivanDataBeanContext _dataBeanContext;
        readonly ListView _listView;
        public OnDragListener(IBrarivanDataBeanContext _dataBeanContext, ListView listView)
        {
            this._dataBeanContext = _dataBeanContext;
            this._listView = listView;
        }
        public bool OnDrag(View v, DragEvent e)
        {
            try
            {
                return OnDrag0(v, e);
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
            return false;
        }
        /// <summary>
        /// Takes the source RowAction from the dragged button's Tag and the target from the button
        /// in v's holder. It returns false if any of them is missing, so the caller skips the
        /// event.
        /// </summary>
        bool extractActions(View v, View view, out ViewCellFields fields, out RowAction srcrowaction, out RowAction dstrowaction)
        {
            srcrowaction = (RowAction)view.Tag;
            dstrowaction = null;
            fields = null;
            if (srcrowaction == null) return false;
            fields = v.Tag != null ? ((ViewCellFields)v.Tag) : null;
            if (fields == null || fields.wst7BSPME == null) return false;
            dstrowaction = (RowAction)fields.wst7BSPME.Tag;
            if (dstrowaction == null) return false;
            return true;
        }
        bool OnDrag0(View v, DragEvent e)
        {
            DragAction action = e.Action;
            switch (action)
            {
                // Auto-scrolls by 100 px over 25 ms when the pointer is within 200 of the list's
                // bottom or top. With lvBottom 1200, row top 900 and pointer y 150, the sum 1050
                // exceeds 1000, so the list scrolls down.
                case DragAction.Location:
                {
                    View view = (View)e.LocalState;
                    RowAction rowaction = null;
                    RowAction rowaction2 = null;
                    ViewCellFields fields = null;
                    if (extractActions(v, view, out fields, out rowaction, out rowaction2))
                    {
                        float pointX = e.GetY();
                        int top = v.Top;
                        
                        int lvBottom = _listView.Bottom;
                        int lvTop = _listView.Top;

                        if (pointX + top > lvBottom - 200)
                        {
                            _listView.SmoothScrollBy(100, 25);
                        }
                        else
                        if (pointX + top  < lvTop + 200)
                        {
                            _listView.SmoothScrollBy(-100, 25);
                        }
                    }
                    break;
                }
                // Highlights the target row and hides its overlay only when it holds a different
                // bean from the one being dragged.
                case DragAction.Entered:
                {
                    View view = (View)e.LocalState;
                    RowAction rowaction = null;
                    RowAction rowaction2 = null;
                    ViewCellFields fields = null;
                    
                    if (extractActions(v, view, out fields, out rowaction, out rowaction2))
                    {
                        if (rowaction.bean.Equals(rowaction2.bean) == false)
                        {
                            v.SetBackgroundResource(Resource.Drawable.brarivan_gomoku_blackwhite_square_c);
                            fields.editselect_faded.Visibility = ViewStates.Gone;
                        }
                    }
                    break;
                }
                // Restores the background and sets the overlay from the target bean's moved state,
                // just as renderData does.
                case DragAction.Exited:
                {
                    v.SetBackgroundResource(Resource.Drawable.selected_background);
                    View view = (View)e.LocalState;
                    RowAction rowaction = null;
                    RowAction rowaction2 = null;
                    ViewCellFields fields = null;
                    if (extractActions(v, view, out fields, out rowaction, out rowaction2))
                    {
	                    int changesPos_old = 0, changesPos_new = 0;
	                    bool dirty = _dataBeanContext.getDataBeanChangedPositions(rowaction2.bean, out changesPos_old, out changesPos_new);

                        fields.editselect_faded.Visibility = dirty == false ? ViewStates.Visible : ViewStates.Gone;
                    }
                    break;
                }
                // Makes the dragged button visible again and reports source bean, target bean and
                // the source's action, which is SELECTABLEDRAGACTION.
                case DragAction.Drop:
                {
                    View view = (View)e.LocalState;
                    view.Visibility = ViewStates.Visible;
                    RowAction rowaction = null;
                    RowAction rowaction2 = null;
                    ViewCellFields fields = null;
                    if (extractActions(v, view, out fields, out rowaction, out rowaction2))
                    {
                        _dataBeanContext.OnDataBeanMenuAction(rowaction.bean, rowaction2.bean, rowaction.action);
                    }
                    break;
                }
                // Ended reaches every listening row, so each restores its look, and the dragged
                // button reappears even when dropped outside any row.
                case DragAction.Ended:
                {
                    v.SetBackgroundResource(Resource.Drawable.selected_background);
                    View view = (View)e.LocalState;
                    view.Visibility = ViewStates.Visible;
                    RowAction rowaction = null;
                    RowAction rowaction2 = null;
                    ViewCellFields fields = null;
                    if (extractActions(v, view, out fields, out rowaction, out rowaction2))
                    {
	                    int changesPos_old = 0, changesPos_new = 0;
	                    bool dirty = _dataBeanContext.getDataBeanChangedPositions(rowaction2.bean, out changesPos_old, out changesPos_new);

                        fields.editselect_faded.Visibility = dirty == false ? ViewStates.Visible : ViewStates.Gone;
                    }
                    break;
                }
                case DragAction.Started:
                default:
                    break;
            }
            // Returning true, including for Started, keeps each row registered for the later drag
            // events, as Android requires.
            return true;
        }
    }   // OnDragListener
  }
}
