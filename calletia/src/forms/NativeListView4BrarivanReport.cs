/*
 * Specialises NativeListView2T for ReportREPORT items by declaring one-way Items and Selected
 * bindable properties of that type and handing them to the base through the two override hooks.
 */
using com.biz.brarivan.cloud.beans;
using Xamarin.Forms;
using System.Collections.Generic;
using com.biz.brarivan.cloud.db;

namespace calletia.forms
{
	public class NativeListView4BrarivanReport : NativeListView2T<ReportREPORT>
	{
		/// <summary>
		/// OneWay means values flow from the binding source into the view only.
		/// </summary>
		public static readonly BindableProperty ItemsProperty =
			BindableProperty.Create<NativeListView4BrarivanReport, IList<ReportREPORT>>(p => p.Items, new List<ReportREPORT>(), BindingMode.OneWay);

		public static readonly BindableProperty SelectedProperty =
			BindableProperty.Create<NativeListView4BrarivanReport, ReportREPORT>(p => p.Selected, null, BindingMode.OneWay);

		public NativeListView4BrarivanReport ()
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
