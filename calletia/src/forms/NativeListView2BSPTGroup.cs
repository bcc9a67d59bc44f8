/*
 * Specialises NativeListView2T for the nested BSPTContract.BSTTGroupSelectable type by declaring
 * one-way Items and Selected bindable properties of that type and exposing them to the base
 * through the two override hooks.
 */
using com.biz.brarivan.cloud.beans;
using Xamarin.Forms;
using System.Collections.Generic;
using com.biz.brarivan.cloud.db;

namespace calletia.forms
{
	public class NativeListView2BSPTGroup : NativeListView2T<BSPTContract.BSTTGroupSelectable>
	{
		/// <summary>
		/// The default is a single empty List, shared by every instance that never sets Items.
		/// </summary>
		public static readonly BindableProperty ItemsProperty =
			BindableProperty.Create<NativeListView2BSPTGroup, IList<BSPTContract.BSTTGroupSelectable>> (p => p.Items, new List<BSPTContract.BSTTGroupSelectable>(), BindingMode.OneWay);

		public static readonly BindableProperty SelectedProperty =
			BindableProperty.Create<NativeListView2BSPTGroup, BSPTContract.BSTTGroupSelectable>(p => p.Selected, null, BindingMode.OneWay);

		public NativeListView2BSPTGroup()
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
