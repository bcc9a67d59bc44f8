/*
 * Renders an article's allergen list as a three-column table of name, yes flag and no flag. On
 * each update the shared detail converter turns element.PRD0 into a list of PRDAttribute items.
 * prepareCells then grows or shrinks the row views to that list's length, and UpdateRows writes
 * one item per row through updateRow. ColumnDefinitions is filled in the constructor before any
 * row exists, because the base sizes every row array from its count. This class builds no header
 * row.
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
using Android.Text;

using calletia.shared;
using com.biz.brarivan.cloud.beans;
using static com.biz.brarivan.cloud.beans.PRD;


namespace calletia.android
{
    /// <summary>
    /// Allergen table: name takes the remaining width; two equal fixed-width flag columns hold
    /// yes/no markers.
    /// </summary>
    public class BrarivanArticleALLERGENSLISTTableCell : BrarivanArticleDetailHeaderTableCell<PRDAttribute>
    {
        public const String CellIDALLERGENSLISTTable = "BrarivanArticleALLERGENSLISTTableCell";

        public BrarivanArticleALLERGENSLISTTableCell(BrarivanArticleDetailsGridViewItemCanvas canvas)
            : base(canvas)
        {
            // As a 1* column it is laid out with width 0 and weight 1, so it takes all the space
            // the two fixed flag columns leave.
            ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            // Both flag columns use the same sample string, so their widths always match.
            ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(GetBoundingWidthD("NEIN000", BASEROWFONT), GridUnitType.Absolute) });
            ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(GetBoundingWidthD("NEIN000", BASEROWFONT), GridUnitType.Absolute) });
        }

        protected override void prepareCell(Android.Widget.TextView acell, int column)
        {
            switch (column)
            {
                case 0:
                    // Allergen names may wrap to two lines before the ellipsis.
                    prepareLabel(acell, BASEROWFONT, Android.Text.TextUtils.TruncateAt.End, 2, GravityFlags.Left);
                    break;
                // Cases 1 and 2 fall through to one shared setup, so both flag columns are
                // single-line and centred.
                case 1:
                case 2:
                    prepareLabel(acell, BASEROWFONT, Android.Text.TextUtils.TruncateAt.End, 1, GravityFlags.CenterHorizontal);
                    break;
            }
        }

        protected override void UpdateRowOverride(BrarivanArticleDetail element, BrarivanArticle bean, IValueConverter converter, String converterparam, NSIndexPath indexPath, BrarivanArticleDetailsCollectionViewSource _adapter)
        {
            base.UpdateRowOverride(element, bean, converter, converterparam, indexPath, _adapter);
            //using XF converter
            var userdata = (J2CList<PRDAttribute>)SharedConverter.prdxDetailConverter.Convert(element.PRD0, null, converterparam, null);
            // prepareCells must come before UpdateRows, which indexes the row views by list
            // position; an empty list leaves no data rows.
            prepareCells(userdata);
            UpdateRows(userdata);
        }

        /// <summary>
        /// Every item is cast to Allergen; any other PRDAttribute subtype throws
        /// InvalidCastException. Cell text comes from the attribute converter by key.
        /// </summary>
        protected override void updateRow(Android.Widget.TextView[] cells, PRDAttribute datarow)
        {
            // The keys name, flagYes and flagNo select the text for columns 0, 1 and 2 in that
            // order.
            cells[0].Text = getNonNullText((String)SharedConverter.prdDetailsAllergensAttributeConverter.Convert((Allergen)datarow, null, "name", null));
            cells[1].Text = getNonNullText((String)SharedConverter.prdDetailsAllergensAttributeConverter.Convert((Allergen)datarow, null, "flagYes", null));
            cells[2].Text = getNonNullText((String)SharedConverter.prdDetailsAllergensAttributeConverter.Convert((Allergen)datarow, null, "flagNo", null));
        }
    }
}
