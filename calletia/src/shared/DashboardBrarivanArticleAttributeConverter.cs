/*
 * Maps a dashboard article, or dashboard-wide statistics, to values for bindings, chosen by the
 * string converter parameter: names, colors, visibility flags, line counts and localized labels.
 * Item keys look at whether the article is an ABO, whether it has a picture id, and its WST0 price
 * data. Statistics keys ignore the article and read ABOStatistics or EKSStatistics from the
 * PresentationModel of the lazily cached FoodApp. The five Color properties are set from outside
 * and returned as they are by the brush keys. Unknown keys yield null, and ConvertBack always
 * returns null.
 */
using com.biz.brarivan.android;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.app;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.model;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace calletia.shared
{
	public class DashboardBrarivanArticleAttributeConverter : IValueConverter
	{

	    /// <summary>
	    /// Colors returned by the brush keys; each keeps the default Color value unless the creator
	    /// of the converter assigns it.
	    /// </summary>
	    public Color pin_ingredients_solid_brush { get; set; }
		
        public Color pin_neutral_solid_brush { get; set; }
		
        public Color pin_wstprse_solid_brush { get; set; }
		
        public Color pin_ingredients_solid_dark_brush { get; set; }
		
        public Color pin_wstprse_solid_dark_brush { get; set; }
		
        private FoodApp _foodApp;

		private FoodApp FoodApp
		{
			get
			{
				if (_foodApp == null)
				{
					_foodApp = DefaultXamarinActivity.getFoodApp();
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

			BrarivanArticle article = value as BrarivanArticle;
			// A direct cast, so a parameter that is not a string throws InvalidCastException here
			// instead of returning null.
			String param = (String)parameter;

			switch (param)
			{
				case "icon":
					{
						return null;
					}
				case "dashboard_ingredient_or_wstprse_name":
					{
						// For remark or header rows the label comes from getPrimarySelectionLabel
						// with the FoodApp, not from Name.
						if(article.RemarkOrHeader) {
							return article.getPrimarySelectionLabel(FoodApp);
						}
						return article.Name;
					}
				case "dashboard_foreground_ingredient_or_wstprse_brush":
					{
						if (article is ABO)
						{
							return pin_ingredients_solid_dark_brush;
						}
						else
						{
							return pin_wstprse_solid_dark_brush;
						}
					}

				////// visible and collapsed
				case "dashboard_ingredient_or_wstprse_prsrow_visible":
					{
						// The price row is visible for every article except an ABO.
						return (article is ABO) ? false : true;
					}
				case "dashboard_ingredient_or_wstprse_namerow_maxlines":
					{
						// A picture id adds one line, and an ABO gets one more line than other
						// articles: ABO with picture 4, ABO without 3, others with 3, others
						// without 2.
						if (article is ABO)
						{
							return (!String.IsNullOrEmpty(article.PicIdStr) ? 4 : 3);
						}
						else
						{
							return (!String.IsNullOrEmpty(article.PicIdStr) ? 3 : 2);
						}
					}

				///// ABO
				case "abo_statistics_ingredients_updated_brush":
					{
						// Any positive updated count switches from the neutral brush to the
						// ingredients brush; zero or negative stays neutral.
						return (FoodApp.PresentationModel.ABOStatistics.updatedProductCount > 0) ? pin_ingredients_solid_brush : pin_neutral_solid_brush;
					}
				case "abo_statistics_ingredients_updated_count":
					{
						// Zero and negative counts both display as "0"; a positive count is shown
						// as its own digits.
						return (FoodApp.PresentationModel.ABOStatistics.updatedProductCount <= 0) ? "0" : FoodApp.PresentationModel.ABOStatistics.updatedProductCount.ToString();
					}
				case "abo_statistics_ingredients_updated_header":
					{
						if (FoodApp.PresentationModel.ABOStatistics.updatedProductCount <= 0)
						{
							return FoodApp.Resources.getString("dashboard_header_no_ingredient_updates");
						}
						else
						{
							return FoodApp.Resources.getString("dashboard_header_ingredient_updates");
						}
					}
				case "abo_statistics_ingredients_updated_watched_label":
					{
						String result_watchCount = null;
						// -1 and 0 share the none-watched text, 1 uses the singular text, and any
						// other value, including other negatives, fills {0} of the plural text,
						// e.g. 5 yields the plural text with 5.
						switch (FoodApp.PresentationModel.ABOStatistics.watchedProductCount)
						{
							case -1:
							case 0:
								{
									result_watchCount = FoodApp.Resources.getString("dashboard_products_are_being_watched_0");
									break;
								}
							case 1:
								{
									result_watchCount = FoodApp.Resources.getString("dashboard_product_is_being_watched");
									break;
								}
							default:
								{
									result_watchCount =FoodApp.Resources.getString("dashboard_products_are_being_watched").Replace("{0}", FoodApp.PresentationModel.ABOStatistics.watchedProductCount.ToString());
									break;
								}
						}
						return result_watchCount;
					}
				case "abo_statistics_ingredients_updated_count_visible":
					{
						// A boxed bool; the neutral-checked key below returns its exact inverse,
						// so only one of the two is visible at a time.
						return (FoodApp.PresentationModel.ABOStatistics.updatedProductCount > 0);
					}
				case "abo_statistics_ingredients_neutral_checked_visible":
					{
						return (FoodApp.PresentationModel.ABOStatistics.updatedProductCount > 0) ? false : true;
					}

				///// EKS
				case "eks_statistics_wstprse_updated_brush":
					{
						return (FoodApp.PresentationModel.EKSStatistics.updatedArticleCount > 0) ? pin_wstprse_solid_brush : pin_neutral_solid_brush;
					}
				case "eks_statistics_wstprse_updated_count":
					{
						return (FoodApp.PresentationModel.EKSStatistics.updatedArticleCount <= 0) ? "0" : FoodApp.PresentationModel.EKSStatistics.updatedArticleCount.ToString();
					}
				case "eks_statistics_wstprse_updated_header":
					{
						if (FoodApp.PresentationModel.EKSStatistics.updatedArticleCount <= 0)
						{
							return FoodApp.Resources.getString("dashboard_header_no_wstprse_updates");
						}
						else
						{
							return FoodApp.Resources.getString("dashboard_header_wstprse_updates");
						}
					}
				case "eks_statistics_wstprse_updated_watched_label":
					{
						String result_watchCount = null;
						switch (FoodApp.PresentationModel.EKSStatistics.watchedArticleCount)
						{
							case -1:
							case 0:
								{
									result_watchCount = FoodApp.Resources.getString("dashboard_prices_are_being_watched_0");
									break;
								}
							case 1:
								{
									result_watchCount = FoodApp.Resources.getString("dashboard_price_is_being_watched");
									break;
								}
							default:
								{
									result_watchCount = FoodApp.Resources.getString("dashboard_prices_are_being_watched").Replace("{0}", FoodApp.PresentationModel.EKSStatistics.watchedArticleCount.ToString());
									break;
								}
						}
						return result_watchCount;
					}
				case "eks_statistics_wstprse_updated_count_visible":
					{
						return (FoodApp.PresentationModel.EKSStatistics.updatedArticleCount > 0);
					}
				case "eks_statistics_wstprse_neutral_checked_visible":
					{
						return (FoodApp.PresentationModel.EKSStatistics.updatedArticleCount > 0) ? false : true;
					}
				// Needs WST0 before asking the statistics for a difference; a null or zero
				// difference yields null.
				case "dashboard_foreground_ingredient_or_wstprse_diffprz":
					{
						if(article.WST0 == null) {
							return null;
						}

						double? diffPre = FoodApp.PresentationModel.EKSStatistics.getDiff4Article(article);
						if (diffPre != null && diffPre != 0)
						{
							// Only positive differences get an explicit "+"; the value is
							// formatted by prseFormat2 and followed by "%".
							return (diffPre > 0 ? "+" : "") + FoodAppConstant.prseFormat2.format(diffPre) + "%";
						}
						return null;
					}
				case "dashboard_foreground_ingredient_or_wstprse_istprse":
					{
						WST wst = article.WST0;
						if (wst == null) {
							return null;
						}

						double? diffPre = FoodApp.PresentationModel.EKSStatistics.getDiff4Article(article);
						double? ist = FoodApp.PresentationModel.EKSStatistics.getIst4Diff4Article(article);
						// The difference, the current value and the WRGCode must all be present
						// and the numbers non-zero, so the current value appears only next to a
						// shown change.
						if (diffPre != null && diffPre != 0 && ist != null && ist != 0 && !String.IsNullOrEmpty(wst.WRGCode))
						{
							return FoodAppConstant.prseFormat2.format(ist) + " " + wst.WRGCode;
						}
						return null;
					}
			}
			return null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return null;
		}
		

	}

}
