/*
 * Specializes the generic NativeListView2T base for BST items. It registers Items and Selected as
 * bindable properties owned by this type and returns them from the two overrides the base
 * declares.
 */
using System.Collections.Generic;
using com.biz.brarivan.cloud.beans;
using Xamarin.Forms;

namespace calletia.forms
{
    public class NativeListView2BST : NativeListView2T<BST>
    {
        //
        // Summary:
        //     Backing store for the Items property.
        public static readonly BindableProperty ItemsProperty =
            BindableProperty.Create("Items", typeof(IList<BST>), typeof(NativeListView2BST), new List<BST>());

        //
        // Summary:
        //     Backing store for the Selected property.
        public static readonly BindableProperty SelectedProperty =
            BindableProperty.Create("Selected", typeof(BST), typeof(NativeListView2BST), default(BST));

        // Constructors
        public NativeListView2BST()
        {
        }

        //
        // Summary:
        //     Items property.
        protected override BindableProperty ItemsPropertyOverride()
        {
            // The default list is created once, when the property is registered, so every instance
            // that never sets Items shares that same list object.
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
