/*
 * Turns a PRD product object into display values for a Xamarin.Forms detail view, acting as a
 * one-way binding converter. The binding parameter names a PRDXDetails member, and Convert parses
 * it and hands the bound value to one private getter. That getter returns a trimmed string, a list
 * of PRD.PRDAttribute, or null. Every getter returns null for a null product and when it finds
 * nothing to show, so views get null rather than empty strings or lists. The unit and
 * general-information getters build label/value rows from HeaderValuePair, and they read the
 * labels from string resources through a lazily fetched FoodApp.
 */
using android.text;
using com.biz.brarivan.android;
using com.biz.brarivan.cloud.app;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.j2pcl.util;
using calletia.shared;
using System;
using System.Collections;
using System.Text;
using Xamarin.Forms;

namespace calletia.shared
{
	public class PRDXDetailConverter : IValueConverter
	{

		/// <summary>
		/// Label/value pair that lets the rows built here sit in the same lists as the model's own
		/// PRD.PRDAttribute items; hasLabel always reports true.
		/// </summary>
		private class HeaderValuePair : PRD.PRDAttribute
		{
			private readonly string _label;

			private readonly string _value;

			public string Value
			{
				get
				{
					return _value;
				}
			}

			public string Label
			{
				get
				{
					return _label;
				}
			}

			/// <summary>
			/// p1 becomes the label and p2 the value; neither is checked, so callers skip empty
			/// values before building a pair.
			/// </summary>
			public HeaderValuePair(string p1, string p2)
			{
				_label = p1;
				_value = p2;
			}

			public bool hasLabel()
			{
				return true;
			}
		}

		/// <summary>
		/// Cached app instance behind the FoodApp property, used only for resource string lookups.
		/// </summary>
		private FoodApp _foodApp;

		/// <summary>
		/// Fetched on first use; if getFoodApp returns null, the next access tries again instead of
		/// caching the null.
		/// </summary>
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

		/// <summary>
		/// The parameter must be the exact name of a PRDXDetails member, because Enum.Parse is
		/// case-sensitive and throws for unknown names; a non-string parameter reaches Enum.Parse
		/// as null and throws. A null value passes every (PRD) cast and yields null from the
		/// getter, but a value that is not a PRD throws InvalidCastException. For example,
		/// parameter "STORAGEINFO" routes to getStorageInfo.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (parameter == null)
				return null;
			PRDXDetails detail = (PRDXDetails)Enum.Parse(typeof(PRDXDetails), parameter as string);
			switch (detail)
			{
				case PRDXDetails.INGREDIENTS: return getIngredients((PRD)value);
				case PRDXDetails.NUTRIENTSLIST: return getNutrients((PRD)value);
				case PRDXDetails.ADDITIVELABELS: return getAdditiveLabels((PRD)value);
				case PRDXDetails.ADDITIVEINFO: return getAdditiveInfo((PRD)value);
				case PRDXDetails.ADDITIVESLIST: return getAdditives((PRD)value);
				case PRDXDetails.DECLAREDADDITIVESLIST: return getDeclaredAdditives((PRD)value);
				case PRDXDetails.ALLERGENSINFO: return getAllergensInfo((PRD)value);
				case PRDXDetails.ALLERGENSBANNER: return getAllergensBanner((PRD)value);
				case PRDXDetails.CERTIFICATIONSBANNER: return getCertificationsBanner((PRD)value);
				case PRDXDetails.ALLERGENSLIST: return getAllergens((PRD)value);
				case PRDXDetails.ALLERGENSALBALIST: return getAllergensAlba((PRD)value);
				case PRDXDetails.GVODECLARATION: return getGVODeclaration((PRD)value);
				case PRDXDetails.MANUFACTURERINFO: return getManufacturerInfo((PRD)value);
				case PRDXDetails.COMMONINFO: return getCommonInfo((PRD)value);
				case PRDXDetails.PREPARATIONSINFO: return getPreparationsInfo((PRD)value);
				case PRDXDetails.STORAGEINFO: return getStorageInfo((PRD)value);
				case PRDXDetails.DIETTYPES: return getDiettypes((PRD)value);
				case PRDXDetails.USERSPECIFICINFO: return getUserspecificInfo((PRD)value);
				case PRDXDetails.GENERALINFORMATIONLIST: return getGeneralInformationList((PRD)value);
				case PRDXDetails.UNITTYPE_PALETTE: return getPaletteInformationList((PRD)value);
				case PRDXDetails.UNITTYPE_INDIVIDUALPACKAGE: return getSingleUnitInformationList((PRD)value);
				case PRDXDetails.UNITTYPE_TRADINGUNIT: return getTradingUnitInformationList((PRD)value);
				// A parsed member with no case here falls through to a null result.
				default: break;
			}
			return null;
		}

		/// <summary>
		/// Conversion is one-way: ConvertBack returns null whatever it is given.
		/// </summary>
		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return null;
		}

		/// <summary>
		/// Returns a boxed bool. It is false only for a null or zero-length string, so a
		/// whitespace-only row counts as visible.
		/// </summary>
		private object getRowVisibility(string row)
		{
			if (TextUtils.isEmpty(row))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Only null hides the row here; an empty list still gives true.
		/// </summary>
		private object getRowVisibility(IEnumerable list)
		{
			if (list == null)
			{
				return false;
			}
			return true;
		}

		private string getIngredients(PRD prdx)
		{
			if (prdx == null)
			{
				return null;
			}
			// Only the first GeneralInfo entry is used. getGeneralInfo() must not return null,
			// because its Count is read without a guard.
			PRD.GeneralInfo info = (PRD.GeneralInfo)((prdx.getGeneralInfo().Count > 0) ? prdx.getGeneralInfo().get(0) : null);
			if (info == null) {
				return null;
			}
			// A whitespace-only value passes this check and comes back as an empty string after
			// Trim.
			if (TextUtils.isEmpty(info.ingredients))
			{
				return null;
			}
			return info.ingredients.Trim();
		}

		private string getCommonInfo(PRD prdx)
		{
			if (prdx == null)
			{
				return null;
			}
			// Same first-entry lookup as getIngredients, reading commonInfo.
			PRD.GeneralInfo info = (PRD.GeneralInfo)((prdx.getGeneralInfo().Count > 0)? prdx.getGeneralInfo().get(0): null);
			if (info == null)
			{
				return null;
			}
			if (TextUtils.isEmpty(info.commonInfo))
			{
				return null;
			}
			return info.commonInfo.Trim();
		}

		private string getPreparationsInfo(PRD prdx)
		{
			if (prdx == null)
			{
				return null;
			}
			// Same first-entry lookup, reading preparationInfo.
			PRD.GeneralInfo info = (PRD.GeneralInfo)((prdx.getGeneralInfo().Count > 0) ? prdx.getGeneralInfo().get(0) : null);
			if (info == null)
			{
				return null;
			}
			if (TextUtils.isEmpty(info.preparationInfo))
			{
				return null;
			}
			return info.preparationInfo.Trim();
		}

		/// <summary>
		/// Joins storage type and instruction with ": " only when both are present. For example,
		/// type " Cool " and instruction "below 7 °C" give "Cool: below 7 °C", while an instruction
		/// alone is returned without the separator.
		/// </summary>
		private string getStorageInfo(PRD prdx)
		{
			if (prdx == null)
			{
				return null;
			}
			PRD.GeneralInfo info = (PRD.GeneralInfo)((prdx.getGeneralInfo().Count > 0) ? prdx.getGeneralInfo().get(0) : null);
			if (info == null)
			{
				return null;
			}
			StringBuilder storageInfo = new StringBuilder();
			// The second test rejects whitespace-only values that isEmpty alone would accept.
			if (!TextUtils.isEmpty(info.storageType) && !TextUtils.isEmpty(info.storageType.Trim()))
			{
				storageInfo.Append(info.storageType.Trim());
			}
			if (!TextUtils.isEmpty(info.storageInstruction) && !TextUtils.isEmpty(info.storageInstruction.Trim()))
			{
				if (storageInfo.Length > 0)
				{
					storageInfo.Append(": ");
				}
				storageInfo.Append(info.storageInstruction.Trim());
			}
			if (TextUtils.isEmpty(storageInfo.ToString()))
			{
				return null;
			}
			return storageInfo.ToString().Trim();
		}

		private string getDiettypes(PRD prdx)
		{
			if (prdx == null)
			{
				return null;
			}
			// A first GeneralInfo entry is required even though its fields are unused; the diet
			// types themselves come from prdx.DietTypes.
			if (((PRD.GeneralInfo)((prdx.getGeneralInfo().Count > 0) ? prdx.getGeneralInfo().get(0) : null)) == null)
			{
				return null;
			}
			StringBuilder diettypes = new StringBuilder();
			// Non-blank values are trimmed and joined with "; ", so "vegan" and " halal " give
			// "vegan; halal".
			foreach (PRD.PRDAttribute attrib in prdx.DietTypes)
			{
				if (!TextUtils.isEmpty(attrib.Value) && !TextUtils.isEmpty(attrib.Value.Trim()))
				{
					if (diettypes.Length > 0)
					{
						diettypes.Append("; ");
					}
					diettypes.Append(attrib.Value.Trim());
				}
			}
			if (TextUtils.isEmpty(diettypes.ToString()))
			{
				return null;
			}
			return diettypes.ToString().Trim();
		}

		/// <summary>
		/// Returns the product's own list rather than a copy, and maps an empty list to null.
		/// </summary>
		private J2CList<PRD.PRDAttribute> getNutrients(PRD prdx)
		{
			if (prdx == null)
			{
				return null;
			}
			J2CList<PRD.PRDAttribute> nutrients = prdx.Nutrients;
			if (nutrients == null || nutrients.Count <= 0)
			{
				return null;
			}
			return nutrients;
		}

		/// <summary>
		/// Uses the first unit whose type is PALETTE. Every element of Units must be a
		/// PRD.UnitAttribute, or the cast inside the loop throws.
		/// </summary>
		private J2CList<PRD.PRDAttribute> getPaletteInformationList(PRD prdx)
		{
			if (prdx == null)
			{
				return null;
			}
			J2CList<PRD.PRDAttribute> resultList = new J2CVector<PRD.PRDAttribute>();
			PRD.Palette paletteInformation = null;
			foreach (PRD.PRDAttribute unit in prdx.Units)
			{
				PRD.UNITTYPE unitType = ((PRD.UnitAttribute)unit).UnitType;
				if (unitType == PRD.UNITTYPE.PALETTE)
				{
					paletteInformation = (PRD.Palette)unit;
					break;
				}
			}
			if (paletteInformation == null)
			{
				return null;
			}
			// values and labels are parallel by index, so reordering or adding a row means
			// changing both arrays together. Only non-empty values become rows: a palette with
			// just type and totalWeightKG set yields two rows, in that order.
			string[] values = new string[] { paletteInformation.type, paletteInformation.handling, paletteInformation.unitsPerPalette, paletteInformation.unitsPerTier, paletteInformation.tiersPerPalette, paletteInformation.dimension, paletteInformation.totalWeightKG };
			string[] labels = new string[] { FoodApp.Resources.getString("prd_detail_common_palette_typ"), FoodApp.Resources.getString("prd_detail_common_palette_handling"), FoodApp.Resources.getString("prd_detail_common_palette_num_trading_units_palette"), FoodApp.Resources.getString("prd_detail_common_palette_num_trading_units_layer"), FoodApp.Resources.getString("prd_detail_common_palette_num_layers_palette"), FoodApp.Resources.getString("prd_detail_common_palette_dimension"), FoodApp.Resources.getString("prd_detail_common_palette_weight") };
			for (int i = 0; i < values.Length; i++)
			{
				if (!TextUtils.isEmpty(values[i]))
				{
					resultList.add((PRD.PRDAttribute)new HeaderValuePair(labels[i], values[i]));
				}
			}
			if (resultList.Count <= 0)
			{
				return null;
			}
			return resultList;
		}

		/// <summary>
		/// Same pattern as the palette list, taking the first INDIVIDUALPACKAGE unit.
		/// </summary>
		private J2CList<PRD.PRDAttribute> getSingleUnitInformationList(PRD prdx)
		{
			if (prdx == null)
			{
				return null;
			}
			J2CList<PRD.PRDAttribute> resultList = new J2CVector<PRD.PRDAttribute>();
			PRD.Unit singleInformation = null;
			foreach (PRD.PRDAttribute unit in prdx.Units)
			{
				PRD.UNITTYPE unitType = ((PRD.UnitAttribute)unit).UnitType;
				if (unitType == PRD.UNITTYPE.INDIVIDUALPACKAGE)
				{
					singleInformation = (PRD.Unit)unit;
					break;
				}
			}
			if (singleInformation == null)
			{
				return null;
			}
			// Parallel arrays again; index i of values is shown under labels[i].
			string[] values = new string[] { singleInformation.type, singleInformation.gtin, singleInformation.contentInfo, singleInformation.grossWeight, singleInformation.netWeight, singleInformation.drainWeight, singleInformation.packagingWeight, singleInformation.dimension };
			string[] labels = new string[] { FoodApp.Resources.getString("prd_detail_common_unit_pack_typ"), FoodApp.Resources.getString("prd_detail_common_unit_pack_gtin"), FoodApp.Resources.getString("prd_detail_common_unit_pack_2tradingunit"), FoodApp.Resources.getString("prd_detail_common_unit_pack_brutto_weight"), FoodApp.Resources.getString("prd_detail_common_unit_pack_netto_weight"), FoodApp.Resources.getString("prd_detail_common_unit_pack_drained_weight"), FoodApp.Resources.getString("prd_detail_common_unit_pack_package_weight"), FoodApp.Resources.getString("prd_detail_common_unit_pack_dimension") };
			for (int i = 0; i < values.Length; i++)
			{
				if (!TextUtils.isEmpty(values[i]))
				{
					resultList.add((PRD.PRDAttribute)new HeaderValuePair(labels[i], values[i]));
				}
			}
			if (resultList.Count <= 0)
			{
				return null;
			}
			return resultList;
		}

		/// <summary>
		/// Same pattern, taking the first TRADINGUNIT unit. Here contentInfo comes before gtin,
		/// unlike the individual-package order.
		/// </summary>
		private J2CList<PRD.PRDAttribute> getTradingUnitInformationList(PRD prdx)
		{
			if (prdx == null)
			{
				return null;
			}
			J2CList<PRD.PRDAttribute> resultList = new J2CVector<PRD.PRDAttribute>();
			PRD.Unit tradingUnitInformation = null;
			string tradingUnitNettoWeight = null;
			foreach (PRD.PRDAttribute unit in prdx.Units)
			{
				PRD.UNITTYPE unitType = ((PRD.UnitAttribute)unit).UnitType;
				if (unitType == PRD.UNITTYPE.TRADINGUNIT)
				{
					tradingUnitInformation = (PRD.Unit)unit;
					break;
				}
			}
			if (tradingUnitInformation == null)
			{
				return null;
			}
			// Null entries in values are skipped like empty ones, so a null slot produces no row.
			string[] values = new string[] { tradingUnitInformation.type, tradingUnitInformation.contentInfo, tradingUnitInformation.gtin, tradingUnitInformation.grossWeight, tradingUnitInformation.netWeight, tradingUnitInformation.drainWeight, tradingUnitInformation.packagingWeight, tradingUnitInformation.dimension, tradingUnitNettoWeight };
			string[] labels = new string[] { FoodApp.Resources.getString("prd_detail_common_trading_unit_typ"), FoodApp.Resources.getString("prd_detail_common_trading_unit_info"), FoodApp.Resources.getString("prd_detail_common_trading_unit_gtin"), FoodApp.Resources.getString("prd_detail_common_trading_unit_brutto_weight"), FoodApp.Resources.getString("prd_detail_common_trading_unit_netto_weight"), FoodApp.Resources.getString("prd_detail_common_trading_unit_drained_weight"), FoodApp.Resources.getString("prd_detail_common_trading_unit_package_weight"), FoodApp.Resources.getString("prd_detail_common_trading_unit_dimension"), FoodApp.Resources.getString("prd_detail_common_trading_unit_grams_factor") };
			for (int i = 0; i < values.Length; i++)
			{
				if (!TextUtils.isEmpty(values[i]))
				{
					resultList.add((PRD.PRDAttribute)new HeaderValuePair(labels[i], values[i]));
				}
			}
			if (resultList.Count <= 0)
			{
				return null;
			}
			return resultList;
		}

		/// <summary>
		/// Unlike the single-field getters, this one walks every GeneralInfo entry and appends each
		/// entry's rows in order, so two entries yield two consecutive blocks.
		/// </summary>
		private J2CList<PRD.PRDAttribute> getGeneralInformationList(PRD prdx)
		{
			if (prdx == null)
			{
				return null;
			}
			J2CList<PRD.PRDAttribute> resultList = new J2CVector<PRD.PRDAttribute>();
			foreach (PRD.GeneralInfo info in prdx.getGeneralInfo())
			{
				// The enabled channel flags are joined with ", " in a fixed order. For example,
				// isCashnCarry and isOnlineShopping give the cash-and-carry text, then ", ", then
				// the online-shopping text.
				StringBuilder distributionChannels = new StringBuilder();
				if (info.isSpecializedWholesaleTrade)
				{
					if (distributionChannels.Length > 0)
					{
						distributionChannels.Append(", ");
					}
					distributionChannels.Append(FoodApp.Resources.getString("prd_detail_common_general_specializedWholesaleTrade"));
				}
				if (info.isCashnCarry)
				{
					if (distributionChannels.Length > 0)
					{
						distributionChannels.Append(", ");
					}
					distributionChannels.Append(FoodApp.Resources.getString("prd_detail_common_general_cashnCarry"));
				}
				if (info.isOnlineShopping)
				{
					if (distributionChannels.Length > 0)
					{
						distributionChannels.Append(", ");
					}
					distributionChannels.Append(FoodApp.Resources.getString("prd_detail_common_general_onlineShopping"));
				}
				if (info.isDirectDistribution)
				{
					if (distributionChannels.Length > 0)
					{
						distributionChannels.Append(", ");
					}
					distributionChannels.Append(FoodApp.Resources.getString("prd_detail_common_general_directDistribution"));
				}
				// With no channel flag set, the value is null, so the sources row is skipped.
				string distributionChannelsValue = (distributionChannels.Length > 0) ? distributionChannels.ToString() : null;
				string[] values = new string[] { info.productCategory, info.productSubCategory, info.manufacturerProductCategory, info.manufacturerProductSubCategory, info.productType, distributionChannelsValue, info.remainingLife, info.minShelfLife };
				string[] labels = new string[] { FoodApp.Resources.getString("prd_detail_common_general_prins_group"), FoodApp.Resources.getString("prd_detail_common_general_prins_subgroup"), FoodApp.Resources.getString("prd_detail_common_general_manufacturer_group"), FoodApp.Resources.getString("prd_detail_common_general_manufacturer_subgroup"), FoodApp.Resources.getString("prd_detail_common_general_category"), FoodApp.Resources.getString("prd_detail_common_general_sources"), FoodApp.Resources.getString("prd_detail_common_general_remaining_life"), FoodApp.Resources.getString("prd_detail_common_general_shelf_life") };
				for (int i = 0; i < values.Length; i++)
				{
					if (!TextUtils.isEmpty(values[i]))
					{
						resultList.add((PRD.PRDAttribute)new HeaderValuePair(labels[i], values[i]));
					}
				}
			}
			if (resultList.Count <= 0)
			{
				return null;
			}
			return resultList;
		}

		/// <summary>
		/// Returns the product's user-specific list itself, or null when it is missing or empty.
		/// </summary>
		private J2CList<PRD.PRDAttribute> getUserspecificInfo(PRD prdx)
		{
			if (prdx == null)
			{
				return null;
			}
			J2CList<PRD.PRDAttribute> nutrients = prdx.UserSpecificInfos;
			if (nutrients == null || nutrients.Count <= 0)
			{
				return null;
			}
			return nutrients;
		}

		/// <summary>
		/// Returns the base-info list from getBaseInfo unchanged, or null when it is missing or
		/// empty.
		/// </summary>
		private J2CList<PRD.PRDAttribute> getManufacturerInfo(PRD prdx)
		{
			if (prdx == null)
			{
				return null;
			}
			J2CList<PRD.PRDAttribute> additives = prdx.getBaseInfo();
			if (additives == null || additives.Count <= 0)
			{
				return null;
			}
			return additives;
		}

		/// <summary>
		/// Keeps only allergens whose flag equals 0 and skips null entries. Each non-null entry
		/// must be a PRD.Allergen, since the as-cast would otherwise leave null and reading flag
		/// would throw.
		/// </summary>
		private J2CList<PRD.PRDAttribute> getAllergensBanner(PRD prdx)
		{
			if (prdx == null)
			{
				return null;
			}
			J2CList<PRD.PRDAttribute> allergens = prdx.Allergens;
			if (allergens == null || allergens.Count <= 0)
			{
				return null;
			}
			// A new vector is built, so the product's Allergens list is not modified.
			J2CVector<PRD.PRDAttribute> resultList = new J2CVector<PRD.PRDAttribute>();
			foreach (PRD.PRDAttribute a in allergens)
			{
				if (a != null)
				{
					PRD.Allergen allergen = (PRD.Allergen)(a as PRD.Allergen);
					if (allergen.flag == 0)
					{
						resultList.add(allergen);
					}
				}
			}
			if (resultList.Count <= 0)
			{
				return null;
			}
			return resultList;
		}

		/// <summary>
		/// Copies the non-null certification entries into a new vector and returns null when none
		/// remain.
		/// </summary>
		private J2CList<PRD.PRDAttribute> getCertificationsBanner(PRD prdx)
		{
			if (prdx == null)
			{
				return null;
			}
			J2CList<PRD.PRDAttribute> listMarker = prdx.Certifications;
			if (listMarker == null || listMarker.Count <= 0)
			{
				return null;
			}
			J2CVector<PRD.PRDAttribute> resultList = new J2CVector<PRD.PRDAttribute>();
			foreach (PRD.PRDAttribute a in listMarker)
			{
				if (a != null)
				{
					PRD.Certification certification = (PRD.Certification)(a as PRD.Certification);
					resultList.add(certification);
				}
			}
			if (resultList.Count <= 0)
			{
				return null;
			}
			return resultList;
		}

		/// <summary>
		/// AdditiveLabels must be non-null, because its Count sizes the buffer, estimated at 15
		/// characters per label.
		/// </summary>
		private string getAdditiveLabels(PRD prdx)
		{
			if (prdx == null)
			{
				return null;
			}
			StringBuilder labels = new StringBuilder(prdx.AdditiveLabels.Count * 15);
			foreach (PRD.PRDAttribute attrib in prdx.AdditiveLabels)
			{
				// Blank labels are skipped and the rest are trimmed and joined with "; "; the
				// finished string is not trimmed again.
				if (!TextUtils.isEmpty(attrib.Value) && !TextUtils.isEmpty(attrib.Value.Trim()))
				{
					if (labels.Length > 0)
					{
						labels.Append("; ");
					}
					labels.Append(attrib.Value.Trim());
				}
			}
			if (labels.Length > 0)
			{
				return labels.ToString();
			}
			return null;
		}

		private string getAdditiveInfo(PRD prdx)
		{
			if (prdx == null)
			{
				return null;
			}
			// Same first-entry lookup, reading additivesInfo.
			PRD.GeneralInfo info = (PRD.GeneralInfo)((prdx.getGeneralInfo().Count > 0) ? prdx.getGeneralInfo().get(0) : null);
			if (info == null)
			{
				return null;
			}
			if (TextUtils.isEmpty(info.additivesInfo))
			{
				return null;
			}
			return info.additivesInfo.Trim();
		}

		private string getAllergensInfo(PRD prdx)
		{
			if (prdx == null)
			{
				return null;
			}
			// Same first-entry lookup, reading allergensInfo.
			PRD.GeneralInfo info = (PRD.GeneralInfo)((prdx.getGeneralInfo().Count > 0) ? prdx.getGeneralInfo().get(0) : null);
			if (info == null)
			{
				return null;
			}
			if (TextUtils.isEmpty(info.allergensInfo))
			{
				return null;
			}
			return info.allergensInfo.Trim();
		}

		private string getGVODeclaration(PRD prdx)
		{
			if (prdx == null)
			{
				return null;
			}
			// Same first-entry lookup, reading gvoDeclaration.
			PRD.GeneralInfo info = (PRD.GeneralInfo)((prdx.getGeneralInfo().Count > 0) ? prdx.getGeneralInfo().get(0) : null);
			if (info == null)
			{
				return null;
			}
			if (TextUtils.isEmpty(info.gvoDeclaration))
			{
				return null;
			}
			return info.gvoDeclaration.Trim();
		}

		/// <summary>
		/// Returns the Additives list as held by the product, or null when it is missing or empty.
		/// </summary>
		private J2CList<PRD.PRDAttribute> getAdditives(PRD prdx)
		{
			if (prdx == null)
			{
				return null;
			}
			J2CList<PRD.PRDAttribute> additives = prdx.Additives;
			if (additives == null || additives.Count <= 0)
			{
				return null;
			}
			return additives;
		}

		/// <summary>
		/// Returns DeclaredAdditives unchanged, or null when it is missing or empty.
		/// </summary>
		private J2CList<PRD.PRDAttribute> getDeclaredAdditives(PRD prdx)
		{
			if (prdx == null)
			{
				return null;
			}
			J2CList<PRD.PRDAttribute> additives = prdx.DeclaredAdditives;
			if (additives == null || additives.Count <= 0)
			{
				return null;
			}
			return additives;
		}

		/// <summary>
		/// Returns every allergen regardless of flag, unlike getAllergensBanner, and returns null
		/// for a missing or empty list.
		/// </summary>
		private J2CList<PRD.PRDAttribute> getAllergens(PRD prdx)
		{
			if (prdx == null)
			{
				return null;
			}
			J2CList<PRD.PRDAttribute> allergens = prdx.Allergens;
			if (allergens == null || allergens.Count <= 0)
			{
				return null;
			}
			return allergens;
		}

		/// <summary>
		/// Returns the AlbaAllergens list as held by the product, or null when it is missing or
		/// empty.
		/// </summary>
		private J2CList<PRD.PRDAttribute> getAllergensAlba(PRD prdx)
		{
			if (prdx == null)
			{
				return null;
			}
			J2CList<PRD.PRDAttribute> allergens = prdx.AlbaAllergens;
			if (allergens == null || allergens.Count <= 0)
			{
				return null;
			}
			return allergens;
		}
	}
}
