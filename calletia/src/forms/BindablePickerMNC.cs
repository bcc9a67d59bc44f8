using System;
using System.Text;
using Xamarin.Forms;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.android;
using android.content;
using calletia.shared;

namespace calletia.forms
{
	/// <summary>
	/// D: Aus DB [MNC: Einkaufsliste], DropDown mit eigener Darstellung
	/// </summary>
	public class BindablePickerMNC : BindablePicker<MNC>
	{

		/// <summary>
		/// The title is resolved from the string resources once, in the constructor.
		/// </summary>
		public BindablePickerMNC() 
		{
			base.Title = DefaultXamarinActivity.getFoodApp().Resources.getString("fi_select_mnc");
		} // ctor

        /// <summary>Wandle Bean in Anzeigestring, abh. Pl/Sing.</summary>
        protected override string value4Display(MNC bean, object parameter)
        {
            Object oname = SharedConverter.mncNameConverter.Convert(bean, null, parameter, null);
            // A null result from the shared converter is mapped to "", so the picker always
            // receives a string.
            if (oname == null)
            {
                return "";
            }
            return oname.ToString();
        }

	} // class
} // namespace
