/*
 * Builds the certifications text for this banner cell. After the base update, the row's PRD0 goes
 * through the shared PRDX detail converter. Each Certification in the returned list adds its text,
 * falling back to its group and then to its Value when those are null, and the result replaces
 * valueView's text.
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
	/// Certifications banner of a product (PRDX): one line per certification.
	/// </summary>
	public class BrarivanArticleCertificationsBannerCell : DefaultBrarivanArticleDetailHeaderValueCell
	{
		public const string CellIDCERTIFICATIONSBANNER = "BrarivanArticleCertificationsBannerCell";

		public BrarivanArticleCertificationsBannerCell (BrarivanArticleDetailsGridViewItemCanvas canvas) : base (canvas)
		{
		}

		protected override void UpdateRowOverride (BrarivanArticleDetail element, BrarivanArticle bean, IValueConverter converter, string converterparam, NSIndexPath indexPath, BrarivanArticleDetailsCollectionViewSource _adapter)
		{
			base.UpdateRowOverride (element, bean, converter, converterparam, indexPath, _adapter);
			var certifications = (J2CList<PRDAttribute>)SharedConverter.prdxDetailConverter.Convert (element.PRD0, null, converterparam, null);
			StringBuilder text = new StringBuilder ();
			if (certifications != null) {
				foreach (PRDAttribute a in certifications) {
					Certification certification = a as Certification;
					// Other attribute kinds are skipped, so a null list or one without
					// certifications leaves the text empty.
					if (certification == null) continue;
					// The line break goes only between entries, so three certifications give three
					// lines with no trailing break.
					if (text.Length > 0) text.Append ("\n");
					text.Append (certification.text ?? certification.group ?? certification.Value);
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
