using System;
using Xamarin.Forms;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.android;
using android.content;

namespace calletia.forms
{
	/// <summary>
	/// F: Aus DB [EKF: Einkaufsfirma], DropDown mit eigener Darstellung
	/// </summary>
	public class BindablePickerEKF : BindablePicker<EKF>
	{

		/// <summary>
		/// The title is loaded from the string resources once, at construction.
		/// </summary>
		public BindablePickerEKF() 
		{
			base.Title = DefaultXamarinActivity.getFoodApp().Resources.getString("report_select_ekf");
		} // ctor

        /// <summary>Wandle Bean in Anzeigestring.</summary>
        protected override string value4Display(EKF bean, object parameter)
        {
            // The name is read straight from the bean. A null name shows as "", while a null bean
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
