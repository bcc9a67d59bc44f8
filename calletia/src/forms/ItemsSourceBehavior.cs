/*
 * Mirrors an enumerable into a StackLayout's children, creating one view per item with the item as
 * that view's binding context. Setting ItemsSource rebuilds every child. When the source is an
 * IList that raises CollectionChanged, Add, Remove and Reset notifications then update the
 * children one step at a time. The behavior's binding context follows the attached layout's, so
 * ItemsSource can be bound to the page's data.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;
using System.Collections;
using System.Collections.Specialized;
using System.Linq.Expressions;
using com.biz.brarivan.android;

namespace calletia.forms
{
	public class ItemsSourceBehavior: Behavior<StackLayout>
	{
		public static readonly BindableProperty ItemsSourceProperty =
			BindableProperty.Create<ItemsSourceBehavior, IEnumerable>(p => p.ItemsSource, null , BindingMode.Default, null, ItemsSourceChanged);
		public static readonly BindableProperty ItemTemplateProperty =
			BindableProperty.Create<ItemsSourceBehavior, DataTemplate>(p => p.ItemTemplate, null);
		public static readonly BindableProperty ItemTemplateSelectorProperty =
			BindableProperty.Create<ItemsSourceBehavior, IDataTemplateSelector>(p => p.ItemTemplateSelector, null);

		public IEnumerable ItemsSource
		{
			get { return (IEnumerable)GetValue (ItemsSourceProperty); }
			set { SetValue (ItemsSourceProperty, value); }
		}

		public DataTemplate ItemTemplate
		{
			get { return (DataTemplate)GetValue (ItemTemplateProperty); }
			set { SetValue (ItemTemplateProperty, value); }
		}

		public IDataTemplateSelector ItemTemplateSelector
		{
			get { return (IDataTemplateSelector)GetValue (ItemTemplateSelectorProperty); }
			set { SetValue (ItemTemplateSelectorProperty, value); }
		}
		StackLayout _stackLayout;

		/// <summary>
		/// Moves the event subscription from the old list to the new one before rebuilding. If the
		/// behavior is not attached yet, SetItems returns early and OnAttachedTo builds the
		/// children later.
		/// </summary>
		private static void ItemsSourceChanged (BindableObject bindable, IEnumerable oldValue, IEnumerable newValue)
		{
			var self = bindable as ItemsSourceBehavior;
			if (oldValue != null && oldValue is IList) {
				self.stopObserveCollectionEvents ((IList)oldValue);
			}

			if (newValue != null && newValue is IList) {
				self.observeCollectionEvents ((IList)newValue);
			}
			self.SetItems ();
		}

		void SetItems()
		{
			if (_stackLayout == null)
				return;
			_stackLayout.Children.Clear ();
			if (ItemsSource == null)
				return;
			foreach (var item in ItemsSource)
				_stackLayout.Children.Add (GetItemView (item));
		}

		/// <summary>
		/// New views are appended after the existing children, so an item inserted in the middle of
		/// the list still shows up last.
		/// </summary>
		void SetItems(IList items)
		{
			if (items == null) {
				return;
			}
			foreach (var item in items)
				_stackLayout.Children.Add (GetItemView (item));
		}

		void RemoveItems(IList items)
		{
			if (items == null) {
				return;
			}
			// Each old item removes at most one view: the first whose BindingContext is that same
			// object by reference. The break also ends the inner loop right after Children is
			// modified. An object listed twice in OldItems removes two views.
			foreach (var item in items) {
				if (item != null) {
					foreach (var aview in _stackLayout.Children) {
						if (aview != null) {
							if (aview.BindingContext == item) {
								_stackLayout.Children.Remove (aview);
								break;
							}
						}
					}
				}
			}
		}

		View GetItemView(object item)
		{
			object view = null;
			// ItemTemplate takes precedence when both are set; the selector picks a template for
			// each item separately.
			if (ItemTemplate != null)
				view = ItemTemplate.CreateContent();
			else if (ItemTemplateSelector != null)
				view = ItemTemplateSelector.SelectTemplate (item, _stackLayout).CreateContent();
			if (view == null)
				return null;
			else {
				var theView = view as View;
				theView.BindingContext = item;
				return theView;
			}
		}

		protected override void OnAttachedTo (StackLayout bindable)
		{
			base.OnAttachedTo (bindable);
			// Keeps the behavior's BindingContext equal to the layout's, so bindings on
			// ItemsSource resolve against the page data.
			bindable.BindingContextChanged += (object sender, EventArgs e) => {
				BindingContext = _stackLayout.BindingContext;
			};

			_stackLayout = bindable;
			// Builds children for a source that was assigned before attach, which
			// ItemsSourceChanged skipped because the layout was still null.
			SetItems ();
		}

		protected override void OnDetachingFrom (StackLayout bindable)
		{
			base.OnDetachingFrom (bindable);
			if ( ItemsSource != null && ItemsSource is IList ) {
				stopObserveCollectionEvents( (IList) ItemsSource);
			}
		}

		/// <summary>
		/// These flags stop the handlers from being attached twice. Both are cleared together on
		/// unsubscribe, whatever list is passed.
		/// </summary>
		private bool collchangedAdded;
		private bool propchangedAdded;

		private void observeCollectionEvents(IList alist) {
			if (alist != null) {
				if (!collchangedAdded && alist is INotifyCollectionChanged) {
					((INotifyCollectionChanged)alist).CollectionChanged += ItemsSource__CollectionChanged;
					collchangedAdded = true;
				}

				if (!propchangedAdded && alist is INotifyPropertyChanged) {
					((INotifyPropertyChanged)alist).PropertyChanged += ItemsSource_PropertyChanged;
					propchangedAdded = true;
				}
			}
		}

		private void stopObserveCollectionEvents(IList oldlist) {
			if (oldlist != null) {
				if (collchangedAdded && oldlist is INotifyCollectionChanged) {
					((INotifyCollectionChanged)oldlist).CollectionChanged -= ItemsSource__CollectionChanged;
				}

				if (propchangedAdded && oldlist is INotifyPropertyChanged) {
					((INotifyPropertyChanged)oldlist).PropertyChanged -= ItemsSource_PropertyChanged;
				}
			}
			collchangedAdded = false;
			propchangedAdded = false;
		}

		/// <summary>
		/// This handler is subscribed but only returns, so property changes on the list never touch
		/// the children.
		/// </summary>
		void ItemsSource_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (sender==null)
				return;
		}

		void ItemsSource__CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Exceptions raised while building views go to handleException and do not propagate
			// back into the collection's change notification.
			try {
				ItemsSource_CollectionChanged0 (sender, e);
			} catch(Exception ex) {
				DefaultXamarinActivity.getFoodApp ().handleException (ex);
			}
		}

		void ItemsSource_CollectionChanged0(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (sender==null)
				return;
			if (e==null)
				return;
			// Replace and Move actions match no case, so the children stay as they are.
			switch (e.Action) {
			case NotifyCollectionChangedAction.Reset:
					SetItems ();
					break;
			case NotifyCollectionChangedAction.Add:
					SetItems (e.NewItems);
					break;
			case NotifyCollectionChangedAction.Remove:
					RemoveItems (e.OldItems);
					break;
			}
		}
	}
}
