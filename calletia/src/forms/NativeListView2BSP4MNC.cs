/*
 * Specialises NativeListView2T for BSP4MNC items by declaring typed Items and Selected bindable
 * properties and handing them to the base through the two override hooks. It also adds
 * Scroll2Bean, a one-way bindable item, and returns false from scrollToTopOnReset.
 */
using com.biz.brarivan.cloud.beans;
using Xamarin.Forms;
using System.Collections.Generic;
using com.biz.brarivan.cloud.db;

namespace calletia.forms
{
	public class NativeListView2BSP4MNC : NativeListView2T<BSP4MNC>
	{
		public static readonly BindableProperty ItemsProperty =
			BindableProperty.Create<NativeListView2BSP4MNC, IList<BSP4MNC>> (p => p.Items, new List<BSP4MNC>(), BindingMode.OneWay);

		public static readonly BindableProperty SelectedProperty =
			BindableProperty.Create<NativeListView2BSP4MNC, BSP4MNC>(p => p.Selected, null, BindingMode.OneWay);

		public static readonly BindableProperty Scroll2BeanProperty =
			BindableProperty.Create<NativeListView2BSP4MNC, BSP4MNC>(p => p.Scroll2Bean, null, BindingMode.OneWay);

		public BSP4MNC Scroll2Bean {
			get {
				return (BSP4MNC)GetValue (Scroll2BeanProperty);
			}
			set {
				SetValue (Scroll2BeanProperty, value);
			}
		}

		public NativeListView2BSP4MNC()
		{
			
		}

		protected override BindableProperty ItemsPropertyOverride() {
			return ItemsProperty;
		}

		protected override BindableProperty SelectedPropertyOverride() {
			return SelectedProperty;
		}

		/// <summary>
		/// Among these list views, only this subclass overrides the hook, answering false in place
		/// of the base's result.
		/// </summary>
		public override bool scrollToTopOnReset(){
			return false;
		}
	}
}
