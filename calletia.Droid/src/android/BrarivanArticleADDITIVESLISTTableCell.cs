/*
 * Shows a product's additive list as a three-column table on Android, built on the generic
 * header-table cell. The constructor defines the columns. On each update the element's PRD0 data
 * becomes a list of attributes, and the base class creates or trims one row of text views per
 * entry. updateRow then fills each row's three cells from the entry's additiveShort, additiveName
 * and additiveClass fields.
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
using static com.biz.brarivan.cloud.beans.PRD;


namespace calletia.android
{
    public class BrarivanArticleADDITIVESLISTTableCell : BrarivanArticleDetailHeaderTableCell<PRDAttribute>
    {
        public const String CellIDADDITIVESLISTTable = "BrarivanArticleADDITIVESLISTTableCell";

        public BrarivanArticleADDITIVESLISTTableCell(BrarivanArticleDetailsGridViewItemCanvas canvas)
            : base(canvas)
        {
            // The first column is fixed at the pixel width of the sample "8,888.888" measured in
            // the row font. The other two split the remaining width 2:1, because layout turns star
            // values into LinearLayout weights.
            ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(GetBoundingWidthD("8,888.888", BASEROWFONT), GridUnitType.Absolute) });
            ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(2, GridUnitType.Star) });
            ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
        }

        protected override void prepareCell(Android.Widget.TextView acell, int column)
        {
            switch (column)
            {
                case 0:
                    prepareLabel(acell, BASEROWFONT, Android.Text.TextUtils.TruncateAt.End, 1, GravityFlags.Left);
                    break;
                case 1:
                    // The name column passes 3 as the count argument where the other columns pass
                    // 1.
                    prepareLabel(acell, BASEROWFONT, Android.Text.TextUtils.TruncateAt.End, 3, GravityFlags.Left);
                    break;
                case 2:
                    prepareLabel(acell, BASEROWFONT, Android.Text.TextUtils.TruncateAt.End, 1, GravityFlags.Left);
                    break;
            }
        }

        protected override void UpdateRowOverride(BrarivanArticleDetail element, BrarivanArticle bean, IValueConverter converter, String converterparam, NSIndexPath indexPath, BrarivanArticleDetailsCollectionViewSource _adapter)
        {
            base.UpdateRowOverride(element, bean, converter, converterparam, indexPath, _adapter);
            //using XF converter
            var userdata = (J2CList<PRDAttribute>)SharedConverter.prdxDetailConverter.Convert(element.PRD0, null, converterparam, null);
            // prepareCells must run before UpdateRows, because it makes the number of UI rows
            // match the list and UpdateRows indexes those rows by list position.
            prepareCells(userdata);
            UpdateRows(userdata);
        }

        protected override void updateRow(Android.Widget.TextView[] cells, PRDAttribute datarow)
        {
            // Every entry is cast to Additive, so the converted list may hold only Additive items.
            cells[0].Text = getNonNullText(((Additive)datarow).additiveShort);
            cells[1].Text = getNonNullText(((Additive)datarow).additiveName);
            cells[2].Text = getNonNullText(((Additive)datarow).additiveClass);
        }
    }
}
