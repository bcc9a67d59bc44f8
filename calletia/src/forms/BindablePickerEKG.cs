using System;
using Xamarin.Forms;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.android;
using android.content;
using calletia.shared;

namespace calletia.forms
{
	/// <summary>
	/// D: Aus DB [EKG], DropDown mit eigener Darstellung
	/// </summary>
	public class BindablePickerEKG : BindablePicker<EKG>
	{

		/// <summary>
		/// The title is read from the string resources when the picker is built.
		/// </summary>
		public BindablePickerEKG() 
		{
			base.Title = DefaultXamarinActivity.getFoodApp().Resources.getString("report_select_ekg");
		} // ctor

        /// <summary>Wandle Bean in Anzeigestring.</summary>
        protected override string value4Display(EKG bean, object parameter)
        {
            // The name is read directly from the bean, with no converter involved. A null bean
            // therefore throws here, while a null name shows as "".
            Object oname = bean.name;
            if (oname == null)
            {
                return "";
            }
            return oname.ToString();
        }

	} // class
} // namespace
