/*
 * Specialises NativeListView2T for LGB items by declaring one-way Items and Selected bindable
 * properties of that type and exposing them to the base through the two override hooks.
 */
using com.biz.brarivan.cloud.beans;
using Xamarin.Forms;
using System.Collections.Generic;
using com.biz.brarivan.cloud.db;

namespace calletia.forms
{
    public class NativeListView2LGB : NativeListView2T<LGB>
    {
        /// <summary>
        /// The expression p =&gt; p.Items names the property "Items", after the member inherited
        /// from the base class.
        /// </summary>
        public static readonly BindableProperty ItemsProperty =
            BindableProperty.Create<NativeListView2LGB, IList<LGB>>(p => p.Items, new List<LGB>(), BindingMode.OneWay);

        public static readonly BindableProperty SelectedProperty =
            BindableProperty.Create<NativeListView2LGB, LGB>(p => p.Selected, null, BindingMode.OneWay);

		public NativeListView2LGB()
		{
			
		}

        protected override BindableProperty ItemsPropertyOverride()
        {
            return ItemsProperty;
        }

        protected override BindableProperty SelectedPropertyOverride()
        {
            return SelectedProperty;
        }
    }
}
