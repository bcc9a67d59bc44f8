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
	/// D: Aus DB [LST: Lief.stelle], Lieferstellen DropDown mit eigener Darstellung
	/// </summary>
	public class BindablePickerLST : BindablePicker<LST>
	{

		/// <summary>
		/// The title is taken once from the string resources. The resource key decides the prompt
		/// for choosing a delivery point.
		/// </summary>
		public BindablePickerLST() 
		{
			base.Title = DefaultXamarinActivity.getFoodApp().Resources.getString("lif_select_lst");
		} // ctor

        /// <summary>Wandle Bean in Anzeigestring, abh. Pl/Sing.</summary>
        protected override string value4Display(LST bean, object parameter)
        {
            Object oname = SharedConverter.lstNameConverter.Convert(bean, null, parameter, null);
            // When the converter gives no name, the method returns "". A null string is never
            // passed on for display.
            if (oname == null)
            {
                return "";
            }
            return oname.ToString();
        }

	} // class
} // namespace
