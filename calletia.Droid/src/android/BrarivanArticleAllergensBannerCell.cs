/*
 * Builds the allergens line for this banner cell. After the base update, the row's PRD0 goes
 * through the shared PRDX detail converter. Each Allergen in the returned list adds its short
 * name, or its name when the short name is null, and the joined text replaces valueView's text.
 */
using System;
using System.Text;

using Xamarin.Forms;
using com.biz.brarivan.j2pcl.util;
using com.biz.brarivan.cloud.beans;
using calletia.shared;
using static com.biz.brarivan.cloud.beans.PRD;

namespace calletia.android
{
	/// <summary>
	/// Allergens banner of a product (PRDX): the allergens the product contains, by short name.
	/// </summary>
	public class BrarivanArticleAllergensBannerCell : DefaultBrarivanArticleDetailHeaderValueCell
	{
		public const string CellIDALLERGENSBANNER = "BrarivanArticleAllergensBannerCell";

		public BrarivanArticleAllergensBannerCell (BrarivanArticleDetailsGridViewItemCanvas canvas) : base (canvas)
		{
		}

		protected override void UpdateRowOverride (BrarivanArticleDetail element, BrarivanArticle bean, IValueConverter converter, string converterparam, NSIndexPath indexPath, BrarivanArticleDetailsCollectionViewSource _adapter)
		{
			base.UpdateRowOverride (element, bean, converter, converterparam, indexPath, _adapter);
			var allergens = (J2CList<PRDAttribute>)SharedConverter.prdxDetailConverter.Convert (element.PRD0, null, converterparam, null);
			StringBuilder text = new StringBuilder ();
			if (allergens != null) {
				foreach (PRDAttribute a in allergens) {
					Allergen allergen = a as Allergen;
					// Attributes of other kinds are skipped, so a null list or one with no
					// Allergen leaves the text empty.
					if (allergen == null) continue;
					// The separator goes before every entry but the first, so two allergens give
					// "A, B".
					if (text.Length > 0) text.Append (", ");
					text.Append (allergen.shortName ?? allergen.name);
				}
			}
			valueView.Text = text.ToString ();
		}

		protected override bool isHeader ()
		{
			return false;
		}
	}
}
