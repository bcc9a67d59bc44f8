/*
 * Provides the shared machinery for detail cells that show a list as a table of text views.
 * Subclasses fill ColumnDefinitions in their constructor and may call prepareHeaderCells. On each
 * update they call prepareCells and then UpdateRows with the same list. Each data row is a
 * horizontal LinearLayout with an alternating background holding one TextView per column, kept at
 * matching indices in uiRows and alternatingBackground. layoutViewsOverride turns the column
 * definitions into fixed widths or weights for every header and data cell.
 */
using System;
using System.Collections.Generic;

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
using calletia.Droid;

namespace calletia.android
{
    public abstract class BrarivanArticleDetailHeaderTableCell<T> : DefaultBrarivanArticleDetailHeaderValueCell
    {

        /// <summary>
        /// Half of the themed row spacing, applied as top and bottom padding on each cell so
        /// adjacent rows are separated by the full spacing.
        /// </summary>
        private readonly double ROWSPACING;

        private readonly double COLSPACING;

        protected abstract void prepareCell(Android.Widget.TextView acell, int column);

        protected abstract void updateRow(Android.Widget.TextView[] cells, T datarow);

        /// <summary>
        /// Only each definition's Width is read. The count fixes how many text views every row
        /// gets, so the collection must be complete before any row is built.
        /// </summary>
        protected readonly ColumnDefinitionCollection ColumnDefinitions = new ColumnDefinitionCollection();

        private readonly IList<TextView[]> uiRows = new J2CVector<TextView[]>();
        /// <summary>
        /// Parallel to uiRows: entry i is the background layout that holds the cells of uiRows[i].
        /// </summary>
        private readonly IList<LinearLayout> alternatingBackground = new J2CVector<LinearLayout>();
        private readonly IList<TextView[]> uiHeaderRows = new J2CVector<TextView[]>();

        protected BrarivanArticleDetailHeaderTableCell(BrarivanArticleDetailsGridViewItemCanvas canvas)
            : base(canvas)
        {
            ROWSPACING = ContentView.Resources.GetDimensionPixelSize(Resource.Dimension.table_rowspacing) * SharedResources.THEME_FACTOR / 2;
            COLSPACING = ContentView.Resources.GetDimensionPixelSize(Resource.Dimension.table_colspacing) * SharedResources.THEME_FACTOR / 2;
        }

        protected override bool isValue()
        {
            return false;
        }

        /// <summary>
        /// Builds the header row at most once, and later calls return immediately. It must follow
        /// the column definitions, or the row gets too few cells.
        /// </summary>
        protected void prepareHeaderCells()
        {
            if (uiHeaderRows.Count > 0) return;
            TextView[] headerrow = new TextView[ColumnDefinitions.Count];
            uiHeaderRows.Add(headerrow);
            Android.Widget.LinearLayout.LayoutParams tttlp1 = new Android.Widget.LinearLayout.LayoutParams(
                Android.Widget.LinearLayout.LayoutParams.MatchParent, Android.Widget.LinearLayout.LayoutParams.WrapContent);
            Android.Widget.LinearLayout rowContainer = new Android.Widget.LinearLayout(ContentView.Context);
            ContentView.AddView(rowContainer, tttlp1);
            for (int i = 0; i < headerrow.Length; i++)
            {
                headerrow[i] = new Android.Widget.TextView(ContentView.Context);
                // prepareHeaderCell does nothing unless overridden, so without an override the
                // header cells stay empty.
                prepareHeaderCell(headerrow[i], i);
                Android.Widget.LinearLayout.LayoutParams lp1 = new Android.Widget.LinearLayout.LayoutParams(
                    Android.Widget.LinearLayout.LayoutParams.WrapContent, Android.Widget.LinearLayout.LayoutParams.WrapContent);
                lp1.Gravity = GravityFlags.CenterVertical;
                headerrow[i].SetPadding((int)(COLSPACING), (int)(ROWSPACING), (int)(COLSPACING), (int)(ROWSPACING));
                rowContainer.AddView(headerrow[i], lp1);
            }
        }

        protected void prepareCells(IList<T> rows)
        {
            // Removes surplus rows from the end first. An empty list therefore removes every data
            // row, while the separately kept header row stays in place.
            for (int i = uiRows.Count - 1; i >= rows.Count; i--)
            {
                foreach (TextView tv in uiRows[i])
                {
                    tv.RemoveFromParent();
                }
                alternatingBackground[i].RemoveFromParent();
                alternatingBackground.RemoveAt(i);
                uiRows.RemoveAt(i);
            }

            // Appends only missing rows and reuses existing ones. Since rows are only added or
            // removed at the end, each kept row's background parity still matches its index: rows
            // 0 and 2 get bg_0, row 1 gets bg_1.
            for (int j = uiRows.Count; j < rows.Count; j++)
            {
                TextView[] uirow = new Android.Widget.TextView[ColumnDefinitions.Count];
                uiRows.Add(uirow);
                alternatingBackground.Add(new Android.Widget.LinearLayout(ContentView.Context));
                alternatingBackground[j].SetBackgroundResource((j % 2 == 0) ? Resource.Drawable.cell_refresh_item_bg_0 : Resource.Drawable.cell_refresh_item_bg_1);

                Android.Widget.LinearLayout.LayoutParams tttlp1 = new Android.Widget.LinearLayout.LayoutParams(
                    Android.Widget.LinearLayout.LayoutParams.MatchParent, Android.Widget.LinearLayout.LayoutParams.WrapContent);
                ContentView.AddView(alternatingBackground[j], tttlp1);
                for (int i = 0; i < uirow.Length; i++)
                {
                    uirow[i] = new Android.Widget.TextView(ContentView.Context);
                    prepareCell(uirow[i], i);
                    Android.Widget.LinearLayout.LayoutParams lp1 = new Android.Widget.LinearLayout.LayoutParams(
                        Android.Widget.LinearLayout.LayoutParams.WrapContent, Android.Widget.LinearLayout.LayoutParams.WrapContent);
                    lp1.Gravity = GravityFlags.CenterVertical;
                    uirow[i].SetPadding((int)(COLSPACING), (int)(ROWSPACING), (int)(COLSPACING), (int)(ROWSPACING));
                    alternatingBackground[j].AddView(uirow[i], lp1);
                }
            }
        }

        /// <summary>
        /// Assumes prepareCells was called with the same list, so uiRows has at least rows.Count
        /// entries.
        /// </summary>
        protected void UpdateRows(IList<T> rows)
        {
            for (int i = 0; i < rows.Count; i++)
            {
                updateRow(uiRows[i], rows[i]);
            }
        }

        protected override void layoutViewsOverride(float _contentWidth)
        {
            base.layoutViewsOverride(_contentWidth);

            // Encodes each column as one number. Absolute widths become positive pixel widths
            // including left and right padding; star widths become their negated value. For
            // example, a 2* column gives -2, and 100 px with COLSPACING 4 gives 108.
            double[] columnwidths = new double[ColumnDefinitions.Count];
            int c = 0;
            foreach (var col in ColumnDefinitions)
            {
                if (col.Width.IsAbsolute)
                {
                    columnwidths[c] = col.Width.Value + COLSPACING * 2;
                }
                else
                {
                    columnwidths[c] = -col.Width.Value;
                }
                c++;
            }
            float totheight = 0;

            if (uiHeaderRows.Count > 0)
            {
                float dummy;
                layoutRow(_contentWidth, columnwidths, uiHeaderRows[0], null, totheight, out dummy);
                totheight += (float)ROWSPACING;
            }

            for (int i = 0; i < uiRows.Count; i++)
            {
                layoutRow(_contentWidth, columnwidths, uiRows[i], alternatingBackground[i], totheight, out totheight);
            }


        }

        /// <summary>
        /// Positive entries get a fixed width and weight 0. The rest get width 0 and their star
        /// value as LinearLayout weight, so 2* and 1* columns take two thirds and one third of the
        /// leftover width. The cast relies on cells having been added with
        /// LinearLayout.LayoutParams.
        /// </summary>
        private void layoutRow(float _contentWidth, double[] columnwidths, TextView[] _uirow, Android.Views.View _alternatingBackground, float initialY, out float currentY)
        {
            for (int i = 0; i < _uirow.Length; i++)
            {
                if (columnwidths[i] > 0)
                {
                    _uirow[i].LayoutParameters.Width = (int)columnwidths[i];
                    (_uirow[i].LayoutParameters as LinearLayout.LayoutParams).Weight = 0;
                }
                else
                {
                    _uirow[i].LayoutParameters.Width = 0;
                    (_uirow[i].LayoutParameters as LinearLayout.LayoutParams).Weight = (float)Math.Abs(columnwidths[i]);
                }
            }
            currentY = 0;
        }


        /// <summary>
        /// Measures the pixel width of teststring in the given font style and sp size. It uses one
        /// shared static TextView whose text and typeface this call overwrites.
        /// </summary>
        protected static double GetBoundingWidthD(String teststring, UIFont uifont)
        {
            TextView cell = UICollectionViewCell.testextblock;
            cell.Text = teststring;
            cell.SetTypeface(null, uifont.style);
            cell.SetTextSize(ComplexUnitType.Sp, uifont.size);
            return cell.Paint.MeasureText(teststring);
        }

        protected virtual void prepareHeaderCell(Android.Widget.TextView acell, int column) { }
    }
}
