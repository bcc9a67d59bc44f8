/*
 * Specializes NativeListView2T for WGR items and, through a nested public class, for ABO items.
 * Each class registers its own Items and Selected bindable properties against its own type and
 * returns them from the two overrides the generic base declares. The outer and nested controls
 * therefore never share a property.
 */
using System.Collections.Generic;
using com.biz.brarivan.cloud.beans;
using Xamarin.Forms;

namespace calletia.forms
{
    public class NativeListView2WGR : NativeListView2T<WGR>
    {
        //
        // Summary:
        //     Backing store for the Items property.
        public static readonly BindableProperty ItemsProperty =
            BindableProperty.Create("Items", typeof(IList<WGR>), typeof(NativeListView2WGR), new List<WGR>());

        //
        // Summary:
        //     Backing store for the Selected property.
        public static readonly BindableProperty SelectedProperty =
            BindableProperty.Create("Selected", typeof(WGR), typeof(NativeListView2WGR), default(WGR));

        // Constructors
        public NativeListView2WGR()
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

        /// <summary>
        /// The class is only nested for placement: it derives from NativeListView2T&lt;ABO&gt;, not
        /// from the outer class, and holds no reference to an outer instance.
        /// </summary>
        public class NativeListView2ABO : NativeListView2T<ABO>
        {
            //
            // Summary:
            //     Backing store for the Items property.
            public static readonly BindableProperty ItemsProperty =
                BindableProperty.Create("Items", typeof(IList<ABO>), typeof(NativeListView2WGR.NativeListView2ABO), new List<ABO>());

            //
            // Summary:
            //     Backing store for the Selected property.
            public static readonly BindableProperty SelectedProperty =
                BindableProperty.Create("Selected", typeof(ABO), typeof(NativeListView2WGR.NativeListView2ABO), default(ABO));

            // Constructors
            public NativeListView2ABO()
            {
            }

            //
            // Summary:
            //     Items property.
            protected override BindableProperty ItemsPropertyOverride()
            {
                // Inside the nested class this name resolves to its own ABO property, which hides
                // the outer WGR ItemsProperty of the same name.
                return ItemsProperty;
            }

            //
            // Summary:
            //     Selected property.
            protected override BindableProperty SelectedPropertyOverride()
            {
                // Likewise returns the ABO Selected property, whose default is default(ABO), which
                // is null if ABO is a reference type.
                return SelectedProperty;
            }
        }
    }
}
