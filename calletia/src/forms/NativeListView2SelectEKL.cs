/*
 * Specializes NativeListView2T for EKL items in the same way as the other list views, registering
 * Items and Selected on this type and returning them from the overrides. It also adds an int
 * ClearSelection bindable property that can be bound alongside them.
 */
using System.Collections.Generic;
using com.biz.brarivan.cloud.beans;
using Xamarin.Forms;

namespace calletia.forms
{
    public class NativeListView2SelectEKL : NativeListView2T<EKL>
    {
        //
        // Summary:
        //     Backing store for the Items property.
        public static readonly BindableProperty ItemsProperty =
            BindableProperty.Create("Items", typeof (IList<EKL>), typeof (NativeListView2SelectEKL), new List<EKL>());

        //
        // Summary:
        //     Backing store for the Selected property.
        public static readonly BindableProperty SelectedProperty =
            BindableProperty.Create("Selected", typeof (EKL), typeof (NativeListView2SelectEKL), default(EKL));

        /// <summary>
        /// This property is registered under the name ClearSelected, not ClearSelection, so its
        /// change notifications carry that name. Because the constant is compile-time, declaring it
        /// further down still works.
        /// </summary>
        public static readonly BindableProperty SelectEKLClearSelectionProperty =
            BindableProperty.Create(CLEAR_SELECTED_PROP, typeof (int), typeof (NativeListView2SelectEKL), 0);

        public const string CLEAR_SELECTED_PROP = "ClearSelected";


        public int ClearSelection
        {
            get { return (int)GetValue(SelectEKLClearSelectionProperty); }
            // Setting the value it already holds, for example 0 again after the default 0, raises
            // no change notification.
            set { SetValue(SelectEKLClearSelectionProperty, value); }
        }

        // Constructors
        public NativeListView2SelectEKL()
        {
        }

        //
        // Summary:
        //     Items property.
        protected override BindableProperty ItemsPropertyOverride()
        {
            return ItemsProperty;
        }

        //
        // Summary:
        //     Selected property.
        protected override BindableProperty SelectedPropertyOverride()
        {
            return SelectedProperty;
        }
    }
}
