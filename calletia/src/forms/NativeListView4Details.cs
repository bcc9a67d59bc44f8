/*
 * A bindable native list view for article details. The abstract base raises ItemSelected with the
 * chosen item. The concrete view adds two-way bindable Items and Selected properties.
 * NotifyItemSelected raises the event and then stores the item as Selected.
 */
using System;
using Xamarin.Forms;
using System.Collections.Generic;
using calletia.shared;

namespace calletia.forms
{
    public abstract class NativeListView4DetailsBase : View 
    {
        /// <summary>
        /// These constants are the property names registered with the BindableProperty objects
        /// below.
        /// </summary>
        public const string ITEMS_PROP = "Items";
        public const string SELECTED_PROP = "Selected";

        protected NativeListView4DetailsBase()
        {
        }

        public event EventHandler<SelectedItemChangedEventArgs> ItemSelected;

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        protected void _NotifyItemSelected(Object item) {
            if (ItemSelected != null) {
                ItemSelected(
                    this, 
                    new SelectedItemChangedEventArgs(item));
            }
        }
    }

    public class NativeListView4Details : NativeListView4DetailsBase
    {
        public NativeListView4Details()
        { 
        }

        /// <summary>
        /// The default list is a single instance created once. Every view without an explicitly set
        /// Items returns that same list.
        /// </summary>
        public static readonly BindableProperty ItemsProperty = BindableProperty.Create(
            ITEMS_PROP, 
            typeof(IList<BrarivanArticleDetail>),
            typeof(NativeListView4Details), 
            /*defaultvalue=*/new List<BrarivanArticleDetail>(),
            BindingMode.TwoWay);

        public static readonly BindableProperty SelectedProperty = BindableProperty.Create(
            SELECTED_PROP, 
            typeof(BrarivanArticleDetail),
            typeof(NativeListView4Details),
            null,
            BindingMode.TwoWay);

        public IList<BrarivanArticleDetail> Items
        {
            set {
                SetValue(ItemsProperty, value);
            }
            get {
                return (IList<BrarivanArticleDetail>)GetValue(ItemsProperty);
            }
        }

        public BrarivanArticleDetail Selected
        {
            set {
                SetValue(SelectedProperty, value);
            }
            get {
                return (BrarivanArticleDetail)GetValue(SelectedProperty);
            }
        }

        /// <summary>
        /// Event handlers run before Selected changes, so during the event the item is in the
        /// arguments while Selected still holds the previous value.
        /// </summary>
        public void NotifyItemSelected(BrarivanArticleDetail item) {
            _NotifyItemSelected(item);
            Selected = item;
        }


    }


}
