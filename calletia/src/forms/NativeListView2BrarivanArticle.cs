/*
 * Specialises NativeListView2T for BrarivanArticle items by declaring one-way Items and Selected
 * bindable properties of that type and exposing them to the base through the two override hooks.
 */
using com.biz.brarivan.cloud.beans;
using Xamarin.Forms;
using System.Collections.Generic;
using com.biz.brarivan.cloud.db;

namespace calletia.forms
{
	public class NativeListView2BrarivanArticle : NativeListView2T<BrarivanArticle>
    {
        public static readonly BindableProperty ItemsProperty =
            BindableProperty.Create<NativeListView2BrarivanArticle, IList<BrarivanArticle>>(p => p.Items, new List<BrarivanArticle>(), BindingMode.OneWay);

        /// <summary>
        /// Selected starts as null, so no article is selected until a binding or caller sets one.
        /// </summary>
        public static readonly BindableProperty SelectedProperty =
            BindableProperty.Create<NativeListView2BrarivanArticle, BrarivanArticle>(p => p.Selected, null, BindingMode.OneWay);

		public NativeListView2BrarivanArticle()
		{
			
		}
        
        protected override BindableProperty ItemsPropertyOverride() {
            return ItemsProperty;
        }

        protected override BindableProperty SelectedPropertyOverride() {
            return SelectedProperty;
        }
    }
}
