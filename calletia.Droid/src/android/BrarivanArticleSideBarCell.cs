using System;

using Xamarin.Forms;
using com.biz.brarivan.cloud.beans;
using calletia.shared;

namespace calletia.android
{
	/// <summary>
	/// Side bar tile of an article (WST7): header and value; the value comes from the converter when
	/// it has a parameter, else from the tile itself.
	/// </summary>
	public class BrarivanArticleSideBarCell : DefaultBrarivanArticleDetailHeaderValueCell
	{
		public const string CellIDSIDEBAR = "BrarivanArticleSideBarCell";

		public BrarivanArticleSideBarCell (BrarivanArticleDetailsGridViewItemCanvas canvas) : base (canvas)
		{
		}

		protected override void UpdateRowOverride (BrarivanArticleDetail element, BrarivanArticle bean, IValueConverter converter, string converterparam, NSIndexPath indexPath, BrarivanArticleDetailsCollectionViewSource _adapter)
		{
			base.UpdateRowOverride (element, bean, converter, converterparam, indexPath, _adapter);
			if (converter != null && converterparam != null) {
				valueView.Text = getNonNullText (converter.Convert (bean, null, converterparam, null) as string);
			} else {
				valueView.Text = getNonNullText (element.value);
			}
		}
	}
}
