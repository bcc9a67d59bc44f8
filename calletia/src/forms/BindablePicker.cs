/*
 * A Xamarin.Forms Picker whose rows come from a bound typed list, with subclasses that supply the
 * row text for two bean types. Setting ItemsSource rebuilds the Items strings through
 * value4Display and moves the change-event subscriptions from the old list to the new one. A Reset
 * raised by the list rebuilds the rows again. SelectedItem and SelectedIndex drive each other: a
 * new item is found by IndexOf to set the index, and a picked index writes the matching item back.
 * After each path the picker is disabled when it is empty or its single row is already selected.
 */
using System;
using Xamarin.Forms;
using calletia.shared;
using System.Collections.Generic;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.model;
using System.Collections;
using System.ComponentModel;
using System.Collections.Specialized;

namespace calletia.forms
{
	public abstract class BindablePicker<T> : Picker, IDisposable
    {
		const string LOGTAG = "BindablePicker";
        protected BindablePicker ()
        {
			// Stays disabled until an ItemsSource fills Items.
			IsEnabled = false;
			SelectedIndexChanged += OnSelectedIndexChanged;

        }

		public static readonly BindableProperty ItemsSourceProperty = 
			BindableProperty.Create("ItemsSource", typeof(IList<T>), typeof(BindablePicker<T>), null, BindingMode.OneWay,
			                        propertyChanged: OnItemsSourceChanged);

		public IList<T> ItemsSource
		{
			get { return (IList<T>)GetValue (ItemsSourceProperty); }
			set { SetValue (ItemsSourceProperty, value); }
		}


		/// <summary>
		/// The two flags record which subscription is active, so each handler is added at most once
		/// and removed only if it was added.
		/// </summary>
		private bool collchangedAdded = false;
		private bool propchangedAdded = false;
		/// <summary>
		/// Remembers the subscribed list so a later stop call given null can still unhook it.
		/// </summary>
		private IList<T> collectionEventList = null;

		public void Dispose()
		{
			// If ItemsSource is already null, stopObserveCollectionEvents falls back to the
			// remembered list.
			stopObserveCollectionEvents(ItemsSource);

			SelectedIndexChanged -= OnSelectedIndexChanged;
		}



		void observeCollectionEvents(IList<T> alist)
		{
			if (alist != null) {
				if (!collchangedAdded) {
					if (alist is INotifyCollectionChanged) {
						((INotifyCollectionChanged)alist).CollectionChanged += BindablePicker_CollectionChanged;
						collchangedAdded = true;
						collectionEventList = alist;
					}
				}
				if (!propchangedAdded) {
					if (alist is INotifyPropertyChanged) {
						((INotifyPropertyChanged)alist).PropertyChanged += BindablePicker_PropertyChanged;
						propchangedAdded = true;
						collectionEventList = alist;
					}
				}
			}
		}

		void stopObserveCollectionEvents(IList<T> oldlist)
		{
			// A null argument, as passed from the Reset path, means the remembered list is
			// unhooked instead.
			if (oldlist == null)
				oldlist = collectionEventList;
			if (oldlist != null) {
				if (collchangedAdded) {
					if (oldlist is INotifyCollectionChanged) {
						((INotifyCollectionChanged)oldlist).CollectionChanged -= BindablePicker_CollectionChanged;
					}
				}
				if (propchangedAdded) {
					if (oldlist is INotifyPropertyChanged) {
						((INotifyPropertyChanged)oldlist).PropertyChanged -= BindablePicker_PropertyChanged;
					}
				}
			}
			collchangedAdded = false;
			propchangedAdded = false;
			collectionEventList = null;
		}

		void BindablePicker_CollectionChanged (object sender, NotifyCollectionChangedEventArgs e)
		{
			if (sender == null)
				return;
			if (e == null)
				return;
			var action = e.Action;
			// Only a Reset rebuilds the rows; other actions leave Items unchanged. Passing null as
			// the old list makes the rebuild unhook the remembered list.
			if (action == NotifyCollectionChangedAction.Reset) {
				OnItemsSourceChanged (this, null, ItemsSource);
			}
		}
		/// <summary>
		/// Number of blank rows appended after the real rows by the padding step.
		/// </summary>
		int wpf5HackedRows = 0;
		void BindablePicker_PropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			if (sender == null)
				return;
		}



		public T SelectedItem 
		{
			get { return (T)GetValue (SelectedItemProperty); }
			// The picker's own updates keep a OneWay binding, so it goes on showing the entry the model selects.
			set { ((IElementController)this).SetValueFromRenderer (SelectedItemProperty, value); }
		}


		private static void OnItemsSourceChanged(BindableObject bindable, object oldvalue, object newvalue)
		{
			OnItemsSourceChanged(bindable, (IList<T>)oldvalue, (IList<T>)newvalue);
		}

		private static void OnItemsSourceChanged(BindableObject bindable, IList<T> oldvalue, IList<T> newvalue)
		{
			BindablePicker<T> bindablePicker = bindable as BindablePicker<T>;
			try {
				// Unhooks the previous list first, so its events can no longer trigger a rebuild
				// of the new rows.
				bindablePicker.stopObserveCollectionEvents (oldvalue);
				bindablePicker.Items.Clear ();
				bindablePicker.wpf5HackedRows = 0;
				if (newvalue != null) {
					foreach (T bean in newvalue) {
						if (bean == null)
							continue;
						// Null beans get no row.
						bindablePicker.Items.Add (bindablePicker.value4Display(bean, null));
					}
					bindablePicker.IsEnabled = (bindablePicker.Items.Count > 0);

					if (BrarivanDevice.ContentFragmentHandler_ComboboxWPF_ItemCount5Hack) {
						// Pads with blank rows until there are six; for example 3 real rows get 3
						// blanks, leaving wpf5HackedRows at 3.
						while (bindablePicker.Items.Count <= 5) {
							bindablePicker.Items.Add ("");
							bindablePicker.wpf5HackedRows++;
						}
					}
				}
			}
			finally {
				// Runs even if building the rows throws, so the enabled state and the subscription
				// to the new list are still set. For example, a single row at SelectedIndex 0
				// disables the picker.
				var disabled = (bindablePicker.Items.Count <= 0);
				disabled |= (bindablePicker.Items.Count == 1 && bindablePicker.SelectedIndex == 0);
				if (bindablePicker.IsEnabled == disabled)
					bindablePicker.IsEnabled = !disabled;
				bindablePicker.observeCollectionEvents (newvalue);
			}
		}

		protected abstract string value4Display(T bean, object parameter);

		void OnSelectedIndexChanged(object sender, EventArgs eventArgs)
		{
			try {
				if (SelectedIndex < 0 || SelectedIndex > Items.Count - 1) {
					SelectedItem = default(T);
					return;
				}
				if (BrarivanDevice.ContentFragmentHandler_ComboboxWPF_ItemCount5Hack) {
					// A blank padding row was picked: with 3 real rows and 3 blanks, indexes above
					// 2 land here. The index is moved back to the current SelectedItem's row, and
					// SelectedItem itself is left unchanged.
					if (SelectedIndex > Items.Count - 1 - wpf5HackedRows) {
						if (SelectedItem != null) {
							var index = ItemsSource.IndexOf (SelectedItem);

							if (index >= 0 && index < Items.Count - wpf5HackedRows)
								SelectedIndex = index;
						}
						return;
					}
				}
				// When this device flag is set, picking a row does not write SelectedItem.
				if (!BrarivanDevice.ContentFragmentHandler_ComboboxIphone_IgnoreItemEvent_Hack)
					SelectedItem = ItemsSource[SelectedIndex];
			}
			finally {
				var disabled = (this.Items.Count <= 0);
				disabled |= (this.Items.Count == 1 && this.SelectedIndex == 0);
				if (IsEnabled == disabled)
					IsEnabled = !disabled;
			}
		}

		public static readonly BindableProperty SelectedItemProperty = 
			BindableProperty.Create("SelectedItem", typeof(T), typeof(BindablePicker<T>), default(T), BindingMode.OneWay,
			                        propertyChanged: OnSelectedItemChanged);
		static void OnSelectedItemChanged(BindableObject bindable, object oldvalue, object newvalue)
		{
			BindablePicker<T>.OnSelectedItemChanged (bindable, (T)oldvalue, (T)newvalue);
		}
		static void OnSelectedItemChanged(BindableObject bindable, T oldvalue, T newvalue)
		{
			BindablePicker<T> bindablePicker = bindable as BindablePicker<T>;
			try {
				// A null item or a missing list leaves SelectedIndex as it is; setting the index
				// raises SelectedIndexChanged, which writes the same item back.
				if (newvalue != null && bindablePicker.ItemsSource != null) {
					var index = bindablePicker.ItemsSource.IndexOf (newvalue);
					if (index >= 0 && index < bindablePicker.Items.Count)
						bindablePicker.SelectedIndex = index;
				}
			}
			finally {
				var disabled = (bindablePicker.Items.Count <= 0);
				disabled |= (bindablePicker.Items.Count == 1 && bindablePicker.SelectedIndex == 0);
				if (bindablePicker.IsEnabled == disabled)
					bindablePicker.IsEnabled = !disabled;
			}
		}
    }

	/// <summary>
	/// Rows show each bean's name from the shared name converter, and the title is read from a
	/// string resource.
	/// </summary>
	public class BindablePickerELL : BindablePicker<LIF>
	{
		public BindablePickerELL ()
		{
			Title = com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().Resources.getString("lif_select_ell");
		}
		protected override string value4Display (LIF bean, object parameter)
		{
			var value = SharedConverter.lifNameConverter.Convert (bean, null, parameter, null);

			// A null converter result becomes an empty row text.
			if (value == null)
				return "";
			else
				return value.ToString ();
		}
	}

	/// <summary>
	/// Same as BindablePickerELL, using the other name converter and title resource.
	/// </summary>
	public class BindablePickerLRZ : BindablePicker<LRZ>
	{
		public BindablePickerLRZ ()
		{
			Title = com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().Resources.getString("lif_select_lrz");
		}
		protected override string value4Display (LRZ bean, object parameter)
		{
			var value = SharedConverter.lrzNameConverter.Convert (bean, null, parameter, null);

			if (value == null)
				return "";
			else
				return value.ToString ();
		}
	}
}
