using System;
using Xamarin.Forms;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.android;
using android.content;
using calletia.shared;

namespace calletia.forms
{
	/// <summary>
	/// D: Aus DB [WGR: Waren.gruppe], DropDown mit eigener Darstellung
	/// </summary>
	public class BindablePickerWGR : BindablePicker<WGR>
	{

		/// <summary>
		/// The title is resolved from the string resources at construction and is not refreshed.
		/// </summary>
		public BindablePickerWGR() 
		{
			base.Title = DefaultXamarinActivity.getFoodApp().Resources.getString("report_select_wgr");
		} // ctor

        /// <summary>Wandle Bean in Anzeigestring.</summary>
        protected override string value4Display(WGR bean, object parameter)
        {
            // The name is taken directly from the bean without a converter. A null name becomes
            // "", and a null bean throws.
            Object oname = bean.name;
            if (oname == null)
            {
                return "";
            }
            return oname.ToString();
        }

	} // class
} // namespace
