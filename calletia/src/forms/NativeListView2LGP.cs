/*
 * Specialises NativeListView2T for LGP items, with one-way Items and Selected bindable properties
 * exposed through the override hooks. It also supplies FoodAppConstant.dummyLGP as its prototype
 * bean.
 */
using com.biz.brarivan.cloud.beans;
using Xamarin.Forms;
using System.Collections.Generic;
using com.biz.brarivan.cloud.db;
using com.biz.brarivan.cloud.model;

namespace calletia.forms
{
	public class NativeListView2LGP : NativeListView2T<LGP>
    {
        public static readonly BindableProperty ItemsProperty =
            BindableProperty.Create<NativeListView2LGP, IList<LGP>>(p => p.Items, new List<LGP>(), BindingMode.OneWay);

        public static readonly BindableProperty SelectedProperty =
            BindableProperty.Create<NativeListView2LGP, LGP>(p => p.Selected, null, BindingMode.OneWay);

		public NativeListView2LGP()
		{
			
		}
        
        protected override BindableProperty ItemsPropertyOverride() {
            return ItemsProperty;
        }

        protected override BindableProperty SelectedPropertyOverride() {
            return SelectedProperty;
        }

		/// <summary>
		/// Replaces the base prototype with whatever FoodAppConstant.dummyLGP yields on each read.
		/// The other list views here keep the base's prototype.
		/// </summary>
		public override LGP BeanPrototyp {
			get {
				return FoodAppConstant.dummyLGP;
			}
		}
    }
}
