/*
 * Turns an EKS into price-alert text from the LimitSuggestionArray entry at LimitChangePos. The
 * entry is returned bare at position 0 and inside a localized notification string at any other
 * position.
 */
using System;
using System.Globalization;

using Xamarin.Forms;

using calletia.shared;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.android;

namespace calletia.forms
{
    public class PriceAlertESAConverter : IValueConverter
    {
        #region IValueConverter

        public Object Convert (Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            if (value == null) { return null; }

            var _eks = value as EKS;
            if (_eks == null) { return null; }

            var _limitsuggestionarray = _eks.LimitSuggestionArray;
            var _limitchangepos = _eks.LimitChangePos;
            // A 3-element array accepts positions 0 to 2; position 3 or -1 returns null.
            if (_limitsuggestionarray == null || _limitchangepos < 0 || _limitchangepos >= _limitsuggestionarray.Length) { return null; }

            if (_limitchangepos == 0) { return _limitsuggestionarray [_limitchangepos]; }

            var _rString = DefaultXamarinActivity.getFoodApp ().Resources.getString ("eks_detail_notify_prse_difference_at_value_notification");
            // Plain replacement of the "{0}" marker rather than string.Format, so other braces in
            // the resource stay as written.
            return _rString.Replace ("{0}", _limitsuggestionarray [_limitchangepos]);
        }

        /// <summary>
        /// One-way only: nothing is converted back.
        /// </summary>
        public Object ConvertBack (Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
