/*
 * Turns a bound row object into display text for one cell of a classic article row, choosing the
 * output by the string converter parameter. Most keys read a BrarivanArticle and format its
 * ordinal, price, position value or quantities through the FoodAppConstant formatters, returning
 * null when the number is absent so the cell stays empty. Three keys read an LIF or BST instead
 * and build labels from localized resource strings. ConvertBack always returns null, so bindings
 * using this converter work one way only.
 */
using com.biz.brarivan.cloud.app;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.model;
using System;
using System.Globalization;
using com.biz.brarivan.android;
using Xamarin.Forms;

namespace calletia.shared
{
	public class BrarivanArticleClassicRowConverter : IValueConverter
	{

		/// <summary>
		/// Cached FoodApp, filled on first access to the FoodApp property; only the two
		/// resource-label cases read it.
		/// </summary>
		private FoodApp _foodApp;

		private FoodApp FoodApp
		{
			get
			{
				if (_foodApp == null)
				{
					_foodApp = com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp();
				}
				return _foodApp;
			}
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
			{
				return null;
			}
			if (parameter == null)
			{
				return null;
			}

			// Both casts yield null on a type mismatch, and a parameter that matches no case falls
			// through to the final null.
			BrarivanArticle article = value as BrarivanArticle;
			String param = parameter as String;
			switch (param)
			{
				case "ordinal":
					return article.Ordinal + ".";

				case "prse":
					// A price of 0 counts as absent, so the cell shows nothing rather than a
					// formatted zero.
					if (article.PRSE != null && article.PRSE != 0)
					{
						return FoodAppUtils.makeLabel(article.PATCode, " ", FoodAppConstant.prseFormat3.format(article.PRSE));
					} else {
						return null;
					}
				case "posvalue":
					if (article.BSP0 != null && article.BSP0.PosVal != 0)
					{
						return FoodAppConstant.prseFormat3.format(article.BSP0.PosVal);
					} else {
						return null;
					}
				case "bspme":
					// Any non-negative quantity is shown, including 0, unlike the price and
					// position-value cases.
					if (article.Added2BasketME >= 0)
					{
						return FoodAppConstant.doubleFormat5.format(article.Added2BasketME);
					} else {
						return null;
					}
				case "posme":
					if (article.IsPosME)
					{
						return FoodAppConstant.doubleFormat5.format(article.PosME);
					} else {
						return null;
					}
				// Both tab-index keys return the raw ordinal number, not the dotted text of the
				// "ordinal" key.
				case "bspme_tabindex":
					return article.Ordinal;

				case "posme_tabindex":
					return article.Ordinal;

				case "wst7_classic_row_prse_lbl":
					// These three cases cast the bound value to another type instead of
					// BrarivanArticle; a value of the wrong type yields null.
					LIF lif_prse = value as LIF;
					if (lif_prse == null || String.IsNullOrEmpty(lif_prse.wrgcode))
					{
						return null;
					}
					// The resource text's {0} placeholder is replaced by wrgcode; an empty code
					// yields null rather than a label with a blank.
					return FoodApp.Resources.getString("wst7_classic_row_prse_lbl").Replace("{0}", lif_prse.wrgcode);

				case "wst7_classic_row_posvalue_lbl":
					LIF lif_posval = value as LIF;
					if (lif_posval == null || String.IsNullOrEmpty(lif_posval.wrgcode))
					{
						return null;
					}
					return FoodApp.Resources.getString("wst7_classic_row_posvalue_lbl").Replace("{0}", lif_posval.wrgcode);

				case "wst7_classic_row_bst_sum":
					BST bst = value as BST;
					if (bst == null || String.IsNullOrEmpty(bst.StrSum) || String.IsNullOrEmpty(bst.WrgCode))
					{
						return null;
					}
					return FoodAppUtils.makeLabel(bst.WrgCode, " ", bst.StrSum);

			}
			return null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return null;
		}
	}

}
