/*
 * Shows a product's nutrient list as a three-column table of name, value and unit. Each update
 * converts the element's PRD0 through the shared PRD detail converter, resizes the row set with
 * prepareCells and fills it with UpdateRows. Every entry is read as a Nutrient.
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
    public class BrarivanArticleNUTRIENTSLISTTableCell : BrarivanArticleDetailHeaderTableCell<PRDAttribute>
    {
        public const String CellIDNUTRIENTSLISTTable = "BrarivanArticleNUTRIENTSLISTTableCell";

        public BrarivanArticleNUTRIENTSLISTTableCell(BrarivanArticleDetailsGridViewItemCanvas canvas)
            : base(canvas)
        {
            // The name column takes whatever width the two fixed columns leave. Those columns are
            // sized to the samples "8,888.888" and "kcal 1" in the row font, plus padding.
            ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(GetBoundingWidthD("8,888.888", BASEROWFONT), GridUnitType.Absolute) });
            ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(GetBoundingWidthD("kcal 1", BASEROWFONT), GridUnitType.Absolute) });
        }

        protected override void prepareCell(Android.Widget.TextView acell, int column)
        {
            switch (column)
            {
                case 0:
                    prepareLabel(acell, BASEROWFONT, Android.Text.TextUtils.TruncateAt.End, 2, GravityFlags.Left);
                    break;
                case 1:
                    // The value column is right-aligned so numbers of different length end at the
                    // same edge.
                    prepareLabel(acell, BASEROWFONT, Android.Text.TextUtils.TruncateAt.End, 1, GravityFlags.Right);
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
            // prepareCells has to come first so that UpdateRows finds one UI row for each list
            // entry.
            prepareCells(userdata);
            UpdateRows(userdata);
        }

        protected override void updateRow(Android.Widget.TextView[] cells, PRDAttribute datarow)
        {
            cells[0].Text = getNonNullText(((Nutrient)datarow).euName);
            // The numeric value is formatted by the shared doubleFormat5Converter, and its result
            // is cast to String before use.
            cells[1].Text = getNonNullText((String)SharedConverter.doubleFormat5Converter.Convert(((Nutrient)datarow).value, null, null, null));
            cells[2].Text = getNonNullText(((Nutrient)datarow).unit);
        }
    }
}
