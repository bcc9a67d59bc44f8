/*
 * Shows a product's PRDX attributes as a two-column label/value table. UpdateRowOverride runs the
 * base update, converts the row's PRD0 with the shared PRDX detail converter, and hands the list
 * first to the base class's prepareCells and then to UpdateRows. The overrides here decide how
 * each column's text view is styled (prepareCell) and which texts one attribute puts into its pair
 * of cells (updateRow). The label and value strings are read by reflection from the attribute's
 * own public properties.
 */
using System;
using System.Reflection;

using Xamarin.Forms;
using Android.Views;
using com.biz.brarivan.j2pcl.util;
using calletia.shared;
using com.biz.brarivan.cloud.beans;
using static com.biz.brarivan.cloud.beans.PRD;

namespace calletia.android
{
    /// <summary>
    /// Label/value table of a product (PRDX): general information and the unit data (individual
    /// package, trading unit, palette); the label column takes 1 part, the value 2.
    /// </summary>
    public class BrarivanArticlePRDDetailsGeneralInformationTableCell : BrarivanArticleDetailHeaderTableCell<PRDAttribute>
    {
        public const String CellIDGENERALINFORMATIONTable = "BrarivanArticlePRDDetailsGeneralInformationTableCell";

        public BrarivanArticlePRDDetailsGeneralInformationTableCell(BrarivanArticleDetailsGridViewItemCanvas canvas)
            : base(canvas)
        {
            // Star widths share the row's width 1:2 between the two columns, so the label gets a
            // third and the value two thirds.
            ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(2, GridUnitType.Star) });
        }

        protected override void prepareCell(Android.Widget.TextView acell, int column)
        {
            // Only columns 0 and 1 are styled: the label allows 2 lines and the value 3, each
            // truncated with an ellipsis at the end.
            switch (column)
            {
                case 0:
                    prepareLabel(acell, BASEROWFONT_MEDIUM, Android.Text.TextUtils.TruncateAt.End, 2, GravityFlags.Left);
                    break;
                case 1:
                    prepareLabel(acell, BASEROWFONT, Android.Text.TextUtils.TruncateAt.End, 3, GravityFlags.Left);
                    break;
            }
        }

        protected override void UpdateRowOverride(BrarivanArticleDetail element, BrarivanArticle bean, IValueConverter converter, String converterparam, NSIndexPath indexPath, BrarivanArticleDetailsCollectionViewSource _adapter)
        {
            base.UpdateRowOverride(element, bean, converter, converterparam, indexPath, _adapter);
            // A null converter result is replaced by an empty list, so prepareCells and UpdateRows
            // always receive a list.
            var userdata = (J2CList<PRDAttribute>)SharedConverter.prdxDetailConverter.Convert(element.PRD0, null, converterparam, null) ?? new J2CVector<PRDAttribute>();
            prepareCells(userdata);
            UpdateRows(userdata);
        }

        /// <summary>
        /// The converter's rows are label/value pairs; their Label and Value are read by name, as a
        /// binding would.
        /// </summary>
        protected override void updateRow(Android.Widget.TextView[] cells, PRDAttribute datarow)
        {
            cells[0].Text = getNonNullText(readProperty(datarow, "Label"));
            // When the row gives no Value string through readProperty, the attribute's own Value
            // member is used instead.
            cells[1].Text = getNonNullText(readProperty(datarow, "Value") ?? datarow.Value);
        }

        private static String readProperty(object row, String name)
        {
            // DeclaredOnly finds only properties declared on the row's runtime type itself, so one
            // inherited from a base class gives null, as do a missing property and a value that is
            // not a string.
            var property = row.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            return property == null ? null : property.GetValue(row) as String;
        }
    }
}
