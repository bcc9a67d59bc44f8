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
	/// D: Aus DB [LGS: Lieferliste], DropDown mit eigener Darstellung
	/// </summary>
	public class BindablePickerLGS : BindablePicker<LGS>
	{

		/// <summary>
		/// The title comes from the string resources at construction and is not updated afterwards.
		/// </summary>
		public BindablePickerLGS() 
		{
			base.Title = DefaultXamarinActivity.getFoodApp().Resources.getString("lgl_select_lgs");
		} // ctor

        /// <summary>Wandle Bean in Anzeigestring, abh. Pl/Sing.</summary>
        protected override string value4Display(LGS bean, object parameter)
        {
            Object oname = SharedConverter.lgsNameConverter.Convert(bean, null, parameter, null);
            // If the shared converter returns null for this bean, the row is shown as an empty
            // string rather than failing.
            if (oname == null)
            {
                return "";
            }
            return oname.ToString();
        }

	} // class
} // namespace
