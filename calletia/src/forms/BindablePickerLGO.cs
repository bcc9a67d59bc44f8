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
	/// D: Aus DB [LGO: Lieferung. Ort], DropDown mit eigener Darstellung
	/// </summary>
	public class BindablePickerLGO : BindablePicker<LGO>
	{

		/// <summary>
		/// The title is taken from the string resources once at construction. It is not refreshed
		/// later.
		/// </summary>
		public BindablePickerLGO() 
		{
			base.Title = DefaultXamarinActivity.getFoodApp().Resources.getString("lgl_select_lgo");
		} // ctor

        /// <summary>Wandle Bean in Anzeigestring, abh. Pl/Sing.</summary>
        protected override string value4Display(LGO bean, object parameter)
        {
            Object oname = SharedConverter.lgoNameConverter.Convert(bean, null, parameter, null);
            // If the converter yields null, the method returns "" so the picker row still gets a
            // string instead of null.
            if (oname == null)
            {
                return "";
            }
            return oname.ToString();
        }

	} // class
} // namespace
