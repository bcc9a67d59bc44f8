/*
 * Shows a list of EKS entries, converted from an article's WST0 data, as a five-column table under
 * a header row. The constructor builds the header once, after all columns exist. Each update
 * converts WST0 through the shared WST7 detail converter and resizes the data rows. Every cell is
 * then filled through the shared EKS attribute converter, using a per-column key.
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
    public class BrarivanArticleWST7DetailsEKSTableCell : BrarivanArticleDetailHeaderTableCell<EKS>
    {
        public const String CellIDWST7DetailsEKSTable = "BrarivanArticleWST7DetailsEKSTableCell";

        public BrarivanArticleWST7DetailsEKSTableCell(BrarivanArticleDetailsGridViewItemCanvas canvas)
            : base(canvas)
        {
            // Column 0 takes the leftover width, and the fixed columns are sized to sample texts.
            // The last one is measured in the medium font because its header and data cells use
            // that font, so its text fits the measured width.
            ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(GetBoundingWidthD("888.88 €", BASEROWFONT), GridUnitType.Absolute) });
            ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(GetBoundingWidthD("888.88 €", BASEROWFONT), GridUnitType.Absolute) });
            ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(GetBoundingWidthD("100%", BASEROWFONT), GridUnitType.Absolute) });
            ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(GetBoundingWidthD("- 88.88% ( -88.88 € )", BASEROWFONT_MEDIUM), GridUnitType.Absolute) });
            // Must follow the five column definitions, because prepareHeaderCells sizes the header
            // row from ColumnDefinitions.Count and never rebuilds it.
            prepareHeaderCells();
        }

        /// <summary>
        /// All header labels use the medium font. Columns 0, 3 and 4 take their text from the
        /// shared label converter by key, while columns 1 and 2 use fixed literal text.
        /// </summary>
        protected override void prepareHeaderCell(Android.Widget.TextView acell, int column)
        {
            switch (column)
            {
                case 0:
                    prepareLabel(acell, BASEROWFONT_MEDIUM, Android.Text.TextUtils.TruncateAt.End, 1, GravityFlags.Left);
                    acell.Text = getNonNullText((String)SharedConverter.simpleLabelConverter.Convert(null, null, "customer_no_lbl_short", null));
                    break;
                case 1:
                    prepareLabel(acell, BASEROWFONT_MEDIUM, Android.Text.TextUtils.TruncateAt.End, 1, GravityFlags.CenterHorizontal);
                    acell.Text = "Soll";
                    break;
                case 2:
                    prepareLabel(acell, BASEROWFONT_MEDIUM, Android.Text.TextUtils.TruncateAt.End, 1, GravityFlags.CenterHorizontal);
                    acell.Text = "Ist";
                    break;
                case 3:
                    prepareLabel(acell, BASEROWFONT_MEDIUM, Android.Text.TextUtils.TruncateAt.End, 1, GravityFlags.CenterHorizontal);
                    acell.Text = getNonNullText((String)SharedConverter.simpleLabelConverter.Convert(null, null, "eks_detail_list_picker_esa_header_short", null));
                    break;
                case 4:
                    prepareLabel(acell, BASEROWFONT_MEDIUM, Android.Text.TextUtils.TruncateAt.End, 1, GravityFlags.CenterHorizontal);
                    acell.Text = getNonNullText((String)SharedConverter.simpleLabelConverter.Convert(null, null, "eks_detail_list_chhange_header_short", null));
                    break;
            }
        }

        protected override void prepareCell(Android.Widget.TextView acell, int column)
        {
            switch (column)
            {
                case 0:
                    prepareLabel(acell, BASEROWFONT, Android.Text.TextUtils.TruncateAt.End, 1, GravityFlags.Left);
                    break;
                case 1:
                    prepareLabel(acell, BASEROWFONT, Android.Text.TextUtils.TruncateAt.End, 1, GravityFlags.CenterHorizontal);
                    break;
                case 2:
                    prepareLabel(acell, BASEROWFONT, Android.Text.TextUtils.TruncateAt.End, 1, GravityFlags.CenterHorizontal);
                    break;
                case 3:
                    prepareLabel(acell, BASEROWFONT, Android.Text.TextUtils.TruncateAt.End, 1, GravityFlags.CenterHorizontal);
                    break;
                // The last data column repeats the header's medium font and adds a fixed colour
                // from the shared resources, matching the width measured for it in the
                // constructor.
                case 4:
                    prepareLabel(acell, BASEROWFONT_MEDIUM, Android.Text.TextUtils.TruncateAt.End, 1, GravityFlags.CenterHorizontal);
                    acell.SetTextColor(UIColor.FromXamarin(SharedResources.color_pin_wstprse_solid).WBrush);
                    break;
            }
        }

        protected override void UpdateRowOverride(BrarivanArticleDetail element, BrarivanArticle bean, IValueConverter converter, String converterparam, NSIndexPath indexPath, BrarivanArticleDetailsCollectionViewSource _adapter)
        {
            base.UpdateRowOverride(element, bean, converter, converterparam, indexPath, _adapter);
            //using XF converter
            var userdata = (J2CList<EKS>)SharedConverter.wst7DetailConverter.Convert(element.WST0, null, converterparam, null);
            // Cells are created before UpdateRows writes into them. The header row is stored apart
            // from the data rows, so this resize leaves it intact.
            prepareCells(userdata);
            UpdateRows(userdata);
        }

        protected override void updateRow(Android.Widget.TextView[] cells, EKS datarow)
        {
            // Each cell's text comes from the same attribute converter, selected by the key passed
            // as the parameter, and is cast to String.
            cells[0].Text = getNonNullText((String)SharedConverter.wst7DetailsEKSAttributeConverter.Convert(datarow, null, "lfknr", null));
            cells[1].Text = getNonNullText((String)SharedConverter.wst7DetailsEKSAttributeConverter.Convert(datarow, null, "prse_soll", null));
            cells[2].Text = getNonNullText((String)SharedConverter.wst7DetailsEKSAttributeConverter.Convert(datarow, null, "prse_ist", null));
            //esa column
            cells[3].Text = getNonNullText((String)SharedConverter.wst7DetailsEKSAttributeConverter.Convert(datarow, null, "esp_esa_prz", null));
            //change column
            cells[4].Text = getNonNullText((String)SharedConverter.wst7DetailsEKSAttributeConverter.Convert(datarow, null, "prse_diff", null));
        }
    }
}
