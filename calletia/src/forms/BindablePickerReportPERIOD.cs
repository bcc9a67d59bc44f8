/*
 * A report-period dropdown: the constructor sets the picker title from a localized resource
 * string, and value4Display turns each ReportPERIOD into its name text for display.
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
	public class BindablePickerReportPERIOD : BindablePicker<ReportPERIOD>
	{

		public BindablePickerReportPERIOD() 
		{
            base.Title = DefaultXamarinActivity.getFoodApp().Resources.getString("report_select_period");
		} // ctor

        /// <summary>Wandle Bean in Anzeigestring.</summary>
        protected override string value4Display(ReportPERIOD bean, object parameter)
        {
            Object oname = bean.name;
            // A null name shows as an empty entry instead of failing in ToString.
            if (oname == null)
            {
                return "";
            }
            return oname.ToString();
        }

	} // class
} // namespace
