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
	/// D: Aus DB [LKD: Lieferkunde], Lieferkunden DropDown mit eigener Darstellung
	/// </summary>
	public class BindablePickerLKD : BindablePicker<LKD>
	{

		/// <summary>
		/// The picker title is read once from the app's string resources when the picker is
		/// constructed. Changing the resource key changes the prompt shown before a delivery
		/// customer is chosen.
		/// </summary>
		public BindablePickerLKD() 
		{
			base.Title = DefaultXamarinActivity.getFoodApp().Resources.getString("lif_select_lkd");
		} // ctor

        /// <summary>Wandle Bean in Anzeigestring, abh. Pl/Sing.</summary>
        protected override string value4Display(LKD bean, object parameter)
        {
            Object oname = SharedConverter.lkdNameConverter.Convert(bean, null, parameter, null);
            // The shared name converter may yield null for a bean. Returning "" keeps the picker
            // from showing a null entry.
            if (oname == null)
            {
                return "";
            }
            return oname.ToString();
        }

	} // class
} // namespace
