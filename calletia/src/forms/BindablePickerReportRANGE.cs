/*
 * A report-range dropdown built like the period picker: its title comes from a localized resource
 * string and each ReportRANGE entry is shown by its name.
 */
using System;
using Xamarin.Forms;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.android;
using android.content;
using calletia.shared;

namespace calletia.forms
{
	/// <summary>
	/// Statistik-Zeitraum DropDown
	/// </summary>
	public class BindablePickerReportRANGE : BindablePicker<ReportRANGE>
	{

		public BindablePickerReportRANGE() 
		{
            base.Title = DefaultXamarinActivity.getFoodApp().Resources.getString("report_select_range");
		} // ctor

        /// <summary>Wandle Bean in Anzeigestring.</summary>
        protected override string value4Display(ReportRANGE bean, object parameter)
        {
            Object oname = bean.name;
            // A null name becomes an empty string, so the entry shows blank.
            if (oname == null)
            {
                return "";
            }
            return oname.ToString();
        }

	} // class
} // namespace
