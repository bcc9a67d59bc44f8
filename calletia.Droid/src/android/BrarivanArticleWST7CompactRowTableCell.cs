/*
 * Lists label/value pairs as a two-column table. Each update converts element.WST0 with the shared
 * WST7 converter, resizes the row views to the list's length, and writes each pair's Label and
 * Value into its row. Both columns are star-sized, so no width is measured from sample text.
 */
using System;
using System.Text;
using UniversalImageLoader.Core;
using Xamarin.Forms;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Graphics;
using Android.Util;
using Android.Widget;
using Xamarin.Forms.Platform.Android;
using com.biz.brarivan.j2pcl.util;

using calletia.shared;
using com.biz.brarivan.cloud.beans;

namespace calletia.android
{
    /// <summary>
    /// Label/value pairs in two star columns split 4:5, each wrapping to at most three lines.
    /// </summary>
    public class BrarivanArticleWST7CompactRowTableCell : BrarivanArticleDetailHeaderTableCell<WST7HeaderValuePair>
    {
        public const String CellIDWST7CompactRowTable = "BrarivanArticleWST7CompactRowTableCell";

        public BrarivanArticleWST7CompactRowTableCell(BrarivanArticleDetailsGridViewItemCanvas canvas)
            : base(canvas)
        {
            // Star factors 4 and 5 become layout weights over 9 shares in total: a 900 px row
            // gives about 400 px to the label and 500 px to the value, paddings included.
            ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(4, GridUnitType.Star) });
            ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(5, GridUnitType.Star) });
        }
        protected override void prepareCell(Android.Widget.TextView acell, int column)
        {
            switch (column)
            {
                case 0:
                    // Both columns share the same left-aligned style and wrap to three lines
                    // before the ellipsis.
                    prepareLabel(acell, BASEROWFONT, Android.Text.TextUtils.TruncateAt.End, 3, GravityFlags.Left);
                    break;
                case 1:
                    prepareLabel(acell, BASEROWFONT, Android.Text.TextUtils.TruncateAt.End, 3, GravityFlags.Left);
                    break;
            }
        }

        /// <summary>
        /// Row views are reconciled to the list length before being filled, so UpdateRows never
        /// indexes past uiRows.
        /// </summary>
        protected override void UpdateRowOverride(BrarivanArticleDetail element, BrarivanArticle bean, IValueConverter converter, String converterparam, NSIndexPath indexPath, BrarivanArticleDetailsCollectionViewSource _adapter)
        {
            // The converter's result is cast to a list of WST7HeaderValuePair; a result of any
            // other list type throws InvalidCastException.
            base.UpdateRowOverride(element, bean, converter, converterparam, indexPath, _adapter);
            //using XF converter
            var userdata = (J2CList<WST7HeaderValuePair>)SharedConverter.wst7DetailConverter.Convert(element.WST0, null, converterparam, null);
            prepareCells(userdata);
            UpdateRows(userdata);
        }

        protected override void updateRow(Android.Widget.TextView[] cells, WST7HeaderValuePair datarow)
        {
            // Both fields pass through getNonNullText, the same guard the other table cells use
            // before setting Text.
            cells[0].Text = getNonNullText(datarow.Label);
            cells[1].Text = getNonNullText(datarow.Value);
        }
    }
}
