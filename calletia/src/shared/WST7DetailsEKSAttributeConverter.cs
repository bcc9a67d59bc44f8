/*
 * Formats fields of an EKS record for display, selected by a string parameter. It covers the
 * supplier number with its info, the target and actual prices with the WST currency code, their
 * difference, and an ESA percentage. A branch returns null when an object it reads is missing or
 * its number is zero, so the view can hide the field; ConvertBack returns null.
 */
using System;
using Xamarin.Forms;
using System.Globalization;

using com.biz.brarivan.cloud.model;

using com.biz.brarivan.android.pcl;

using com.biz.brarivan.cloud.beans;

using com.biz.brarivan.j2pcl.util;







using com.biz.brarivan.cloud.app;

namespace calletia.shared
    {
    public class WST7DetailsEKSAttributeConverter : IValueConverter
        {
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
            {
            if(parameter == null)
                {
                return null;
                };
            if(value == null)
                {
                return null;
                };
            EKS lEKS = value as EKS;
            // This cast requires the parameter to be a String; the comparisons below are exact and
            // case-sensitive.
            String lParam = (String)parameter;
            if("lfknr".Equals(lParam))
                {
                // The info is bracketed only when present, so a record without info shows just the
                // number.
                String lInfo = ((lEKS.lkd != null) && !String.IsNullOrEmpty( lEKS.lkd.info )) ? "(" + lEKS.lkd.info + ")" : null;
                if(lEKS.lkd == null)
                    {
                    return null;
                    };
                return FoodAppUtils.makeLabel(lEKS.lkd.nr, " ", lInfo);
                };
            if("prse_soll".Equals(lParam))
                {
                if((lEKS.ESP == null) || (lEKS.wst == null))
                    {
                    return null;
                    };
                return FoodAppUtils.makeLabel(FoodAppConstant.prseFormat2.format(lEKS.ESP.espsoll) , " ", lEKS.wst.WRGCode);
                };
            if("prse_ist".Equals(lParam))
                {
                if((lEKS.ESP == null) || (lEKS.wst == null))
                    {
                    return null;
                    };
                // Actual prices of zero or below are not shown.
                if(lEKS.ESP.espist <= 0d)
                    {
                    return null;
                    };
                return FoodAppUtils.makeLabel(FoodAppConstant.prseFormat2.format(lEKS.ESP.espist) , " ", lEKS.wst.WRGCode);
                };
            if("prse_diff".Equals(lParam))
                {
                // Requires the wst currency code here, while the soll/ist branches only
                // require wst itself.
                if((lEKS.ESP == null) || (lEKS.wst == null) || String.IsNullOrEmpty( lEKS.wst.wrgcode ))
                    {
                    return null;
                    };
                Double? lDiffPrzDecimal = lEKS.ESP.getPrzDifference( lEKS.ESP.espist );
                Double? lDiffPrseDecimal = lEKS.ESP.getPrseDifference( lEKS.ESP.espist );
                // A zero percentage difference hides the field.
                if(lDiffPrzDecimal == 0d)
                    {
                    return null;
                    };
                // The sign comes from the percentage alone and is reused for the price difference.
                // Only positive values get an explicit plus, e.g. 5 and 0.25 give '+', the
                // formatted 5, '% ( +', the formatted 0.25, the currency code and ' )'.
                String lSign = lDiffPrzDecimal > 0 ? "+" : "";
                return lSign + FoodAppConstant.prseFormat2.format(lDiffPrzDecimal) + "% ( " + lSign + FoodAppConstant.prseFormat2.format(lDiffPrseDecimal) + " " + lEKS.wst.wrgcode + " )";
                };
            if("esp_esa_prz".Equals(lParam))
                {
                if(lEKS.ESP == null)
                    {
                    return null;
                    };
                // A zero ESA percentage hides the field; otherwise it is formatted with
                // doubleFormat5 and given a % suffix.
                if(lEKS.ESP.ESAPrz == 0d)
                    {
                    return null;
                    };
                return FoodAppConstant.doubleFormat5.format(lEKS.ESP.ESAPrz) + "%";
                };
            return null;
            }
  
        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
            {
            return null;
            }
        }
    }
