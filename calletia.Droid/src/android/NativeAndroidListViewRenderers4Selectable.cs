/*
 * Xamarin.Forms Android renderers that show a NativeListView2T<T> element as a native
 * single-choice Android ListView filled by a NativeAndroidListViewAdapter4Selectable<T>. The
 * abstract base inflates the ListView and builds an adapter from the element's Items, both when
 * the control is created and whenever "Items" changes. Row taps are passed to the element's
 * NotifyItemSelected, then the rows are redrawn. Subclasses choose the item type and override
 * three virtual flags: decor, row actions and sort/drop. The row-action and sort/drop flags go to
 * each new adapter, and the decor flag controls the background. Dispose releases the adapter and
 * the list view once; after that, taps and the helper methods do nothing.
 */
using System;
using System.ComponentModel;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;


using calletia.forms;

using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.db;
using com.biz.brarivan.cloud.model;
using calletia.Droid;

namespace calletia.android
{
	/// <summary>
	/// T has to be subclass of SelectableDataBean
	/// </summary>
	public abstract class NativeAndroidListViewRenderer4Selectable<T> : Xamarin.Forms.Platform.Android.AppCompat.ViewRenderer<Xamarin.Forms.View,Android.Widget.ListView> where T : SelectableDataBean
    {
		/// <summary>
		/// Reused by CreateNativeControl while non-null; OnElementChanged clears it so a new
		/// element gets a freshly inflated list.
		/// </summary>
		Android.Widget.ListView listView;
		NativeAndroidListViewAdapter4Selectable<T> adapter;

		/// <summary>
		/// Set by the first Dispose; it makes later Dispose calls skip cleanup and turns tap
		/// handling and the helper methods into no-ops.
		/// </summary>
		private bool disposedYet;
			
		protected NativeAndroidListViewRenderer4Selectable():base()
		{
		}
			
		protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Xamarin.Forms.View> e)
		{
			base.OnElementChanged(e);
			// Unhooks the old list's click handler and drops the reference, otherwise
			// CreateNativeControl would hand back the old ListView.
			if (listView!=null) 
			{
				listView.ItemClick -= OnItemClicked;
				listView = null;
			}
			if (e.NewElement!=null) 
			{
                var x = (NativeListView2T<T>)e.NewElement;
				SetNativeControl(CreateNativeControl());
				// Set only after SetNativeControl, because listView is assigned inside
				// CreateNativeControl.
				listView.ChoiceMode = ChoiceMode.Single;
				listView.ItemClick += OnItemClicked;
			}
		}
			
        void OnItemClicked(object sender, Android.Widget.AdapterView.ItemClickEventArgs e) 
        {
			if (listView==null) 
			{
				return;
			}
			if (disposedYet) 
			{
				return;
			}
			if (e==null) 
			{
				return;
			}
			// Ignores positions outside the element's current Items; with 3 items, a tap reported
			// at position 3 is dropped.
			if (e.Position<0 || e.Position >= ((NativeListView2T<T>)Element).Items.Count) 
			{
				return;
			}
			((NativeListView2T<T>)Element).NotifyItemSelected(((NativeListView2T<T>)Element).Items[e.Position]);
			if (adapter!=null) 
			{
				// Redraws every row so the adapter can show the new selection state.
				adapter.NotifyDataSetChanged();
			}
        }
			
		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			// Only "Items" rebuilds the adapter; the old one is disposed first, and the new one
			// gets the current flag values and scrolls via ScrollIntoView.
			if (e.PropertyName=="Items" && listView!=null && Element!=null) 
			{
				if (adapter!=null) 
				{
					adapter.Dispose();
					adapter = null;
				}
                adapter = new NativeAndroidListViewAdapter4Selectable<T>(Xamarin.Forms.Forms.Context as Activity, ((NativeListView2T<T>)Element).Items, listView, (NativeListView2T<T>)Element, IsRowActionSupported(), IsRowSortDropSupported());
                listView.Adapter = adapter;
                adapter.ScrollIntoView();
			}
		}
		
		protected override ListView CreateNativeControl()
		{
            if (listView!=null)
            {
                return listView;
            }
            // Layout listview2t is inflated through the Forms context cast to Activity; the
            // adapter is built here only when an element is already attached.
            listView = (ListView)((Xamarin.Forms.Forms.Context as Activity).LayoutInflater.Inflate(Resource.Layout.listview2t, null));
            if (Element!=null)
            {
                adapter = new NativeAndroidListViewAdapter4Selectable<T>(Xamarin.Forms.Forms.Context as Activity, ((NativeListView2T<T>)Element).Items, listView, (NativeListView2T<T>)Element, IsRowActionSupported(), IsRowSortDropSupported());
                listView.Adapter = adapter;
                adapter.ScrollIntoView();
            }
            // The same holo selector drawable serves as the row-press selector and, when decor is
            // off, as the list background.
            listView.SetSelector(Resource.Drawable.abc_list_selector_holo_light);
            if (!IsDecorEnabled())
            {
                listView.SetBackgroundResource(Resource.Drawable.abc_list_selector_holo_light);
            }
			return listView;
		}
			
		protected override void Dispose(bool disposing)
		{
			// Base disposal runs first; the flag check then makes sure the adapter and list view
			// are released only once.
			base.Dispose(disposing);
			if (!disposedYet) 
			{
				disposedYet = true;
				if (adapter!=null) 
				{
					adapter.Dispose();
					adapter = null;
				}
				if (listView != null)
				{
					listView.Dispose();
				}
			}
		}
			
		/// <summary>
		/// Read once per CreateNativeControl; true keeps the list's default background.
		/// </summary>
		protected virtual bool IsDecorEnabled()
		{
			return true;
		}
			
		/// <summary>
		/// The row-action and sort/drop flags are read only when an adapter is constructed, so
		/// overrides affect adapters built afterwards.
		/// </summary>
		protected virtual bool IsRowActionSupported()
		{
			return false;
		}
			
		protected virtual bool IsRowSortDropSupported()
		{
			return false;
		}
			
		/// <summary>
		/// Forwards to the current adapter; does nothing before an adapter exists or after
		/// disposal.
		/// </summary>
		protected void setEditSelectableListSortable(bool flag) 
		{
			if (disposedYet) 
			{
				return;
			}
			if (adapter==null) 
			{
				return;
			}
			adapter.setEditSelectableListSortable(flag);
		}
			
		protected void notifyDataSetChanged() 
		{
			if (disposedYet) 
			{
				return;
			}
			if (adapter==null) 
			{
				return;
			}
			adapter.NotifyDataSetChanged();
		}
			
	}
		
    /// <summary>
    /// Plain EKL list that keeps all defaults: decor on, no row actions, no sort/drop.
    /// </summary>
    public class NativeAndroidListViewRenderer4EKL :  NativeAndroidListViewRenderer4Selectable<EKL> 
    {
        public NativeAndroidListViewRenderer4EKL() : base()
        {
        }
    }
		
    public class NativeAndroidListViewRenderer4EditEKL :  NativeAndroidListViewRenderer4Selectable<EKL>  
    {
        public NativeAndroidListViewRenderer4EditEKL() : base()
        {
        }
			
		protected override bool IsDecorEnabled()
		{
			return false;
		}
			
		protected override bool IsRowActionSupported()
		{
			return true;
		}

		/// <summary>
		/// The base handles "Items" first; this override then switches the adapter's sortable mode
		/// from the element's EditEKLSortable value.
		/// </summary>
		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			if (e.PropertyName=="NativeListView2EditEKLSortable") 
			{
				setEditSelectableListSortable(((NativeListView2EditEKL)Element).EditEKLSortable);
				return;
			}
		}
    }
		
    public class NativeAndroidListViewRenderer4SortEKL :  NativeAndroidListViewRenderer4Selectable<EKL>  
    {
        public NativeAndroidListViewRenderer4SortEKL() : base()
        {
        }
			
		/// <summary>
		/// Only this EKL renderer passes sort/drop support to its adapter.
		/// </summary>
		protected override bool IsRowSortDropSupported()
		{
			return true;
		}
    }
		
		
	public class NativeAndroidListViewRenderer4SelectEKL :  NativeAndroidListViewRenderer4Selectable<EKL> 
    {
        public NativeAndroidListViewRenderer4SelectEKL() : base()
        {
        }
			
		protected override bool IsDecorEnabled()
		{
			return false;
		}
			
		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			// "ClearSelected" triggers only a redraw of the rows; nothing else is reset here.
			if (e.PropertyName=="ClearSelected") 
			{
				notifyDataSetChanged();
			}
		}
	}
		
    /// <summary>
    /// The WGR, BST, group and LGB renderers differ only in item type and keep every default.
    /// </summary>
    public class NativeAndroidListViewRenderer4WGR :  NativeAndroidListViewRenderer4Selectable<WGR>  
    {
        public NativeAndroidListViewRenderer4WGR() : base()
        {
        }
    }
		
    public class NativeAndroidListViewRenderer4BST :  NativeAndroidListViewRenderer4Selectable<BST>  
    {
        public NativeAndroidListViewRenderer4BST() : base()
        {
        }
    }
		
    public class NativeAndroidListViewRenderer4BSPTGroup :  NativeAndroidListViewRenderer4Selectable<BSPTContract.BSTTGroupSelectable>  
    {
        public NativeAndroidListViewRenderer4BSPTGroup() : base()
        {
        }
    }
		
    public class NativeAndroidListViewRenderer4BrarivanReport :  NativeAndroidListViewRenderer4Selectable<ReportREPORT>  
    {
        public NativeAndroidListViewRenderer4BrarivanReport() : base()
        {
        }
				
		/// <summary>
		/// Report rows are drawn without the selector background.
		/// </summary>
		protected override bool IsDecorEnabled()
		{
			return false;
		}
    }
		
    public class NativeAndroidListViewRenderer4LGB :  NativeAndroidListViewRenderer4Selectable<LGB>  
    {
        public NativeAndroidListViewRenderer4LGB() : base()
        {
        }
    }
}
