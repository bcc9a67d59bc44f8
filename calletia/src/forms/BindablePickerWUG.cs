using System;
using Xamarin.Forms;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.android;
using android.content;
using calletia.shared;

namespace calletia.forms
{
	/// <summary>
	/// D: Aus DB [WUG: Waren.untergruppe], DropDown mit eigener Darstellung
	/// </summary>
	public class BindablePickerWUG : BindablePicker<WUG>
	{

		/// <summary>
		/// The picker title is read once from the string resources when the control is created.
		/// </summary>
		public BindablePickerWUG() 
		{
			base.Title = DefaultXamarinActivity.getFoodApp().Resources.getString("report_select_wug");
		} // ctor

        /// <summary>Wandle Bean in Anzeigestring.</summary>
        protected override string value4Display(WUG bean, object parameter)
        {
            // The name is read directly from the bean. A null name is shown as "", and a null bean
            // throws.
            Object oname = bean.name;
            if (oname == null)
            {
                return "";
            }
            return oname.ToString();
        }

	} // class
} // namespace
