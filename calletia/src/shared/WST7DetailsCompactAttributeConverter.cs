/*
 * Formats single attributes of a WST for a detail view, selected by a string parameter such as
 * wstname, lifname, wstgroup, icon or one of the price and packaging keys. Price and packaging
 * text come from the shared PRSE and PAKE converters in SharedConverter and are combined here.
 * Unknown parameters return null, as do price keys whose parts are missing, and ConvertBack
 * returns null.
 */
using System;
using Xamarin.Forms;
using System.Globalization;
using System.ComponentModel;

using com.biz.brarivan.cloud.model;

using com.biz.brarivan.android.pcl;

using com.biz.brarivan.cloud.beans;

using com.biz.brarivan.j2pcl.util;






using System.Text.RegularExpressions;

using com.biz.brarivan.cloud.app;

using com.biz.brarivan.android;

namespace calletia.shared
    {
    public class WST7DetailsCompactAttributeConverter : IValueConverter
        {
        private FoodApp _foodApp;
        private FoodApp FoodApp
            {
            get
                {
                if(_foodApp == null)
                    {
                    _foodApp = DefaultXamarinActivity.getFoodApp();
                    };
                return _foodApp;
                }
            }

        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
            {
            if (value == null)
                {
                return null;
                };
            if (parameter == null)
                {
                return null;
                };
            // Parameters are compared exactly and case-sensitively through String.Equals on the
            // literal; a value that is not a WST becomes null, and the branches read its members
            // directly.
            WST lWST7 = value as WST;
            if("wstname".Equals(parameter))
                {
                return FoodAppUtils.makeLabel(lWST7.BSTNr , " | ", lWST7.Name);
                };
            if("lifname".Equals(parameter))
                {
                // Without a linked LIF record, the plain lifname text is used in place of name and
                // name2.
                if(lWST7.LIF == null)
                    {
                    return lWST7.lifname;
                    };
                return FoodAppUtils.makeLabel(lWST7.LIF.name , " ", lWST7.LIF.name2);
                };
            if("wstgroup".Equals(parameter))
                {
                // Nested makeLabel calls join wugName, Group and Category with ' | ' separators.
                return FoodAppUtils.makeLabel(FoodAppUtils.makeLabel(lWST7.wugName , " | ", lWST7.Group) , " | ", lWST7.Category);
                };
            if("icon".Equals(parameter))
                {
                String lIconPath = lWST7.PicIdStr;
                // An empty PicIdStr is turned into null so no image source is built from it.
                if(String.IsNullOrEmpty( lIconPath ))
                    {
                    return null;
                    };
                return lIconPath;
                };
            if("prse".Equals(parameter))
                {
                return (String)SharedConverter.brarivanArticlePRSEConverter.Convert(lWST7, null, "prse", null);
                };
            if("pake_paki".Equals(parameter))
                {
                String lPrse = (String)SharedConverter.brarivanArticlePRSEConverter.Convert(lWST7, null, "prse", null);
                String lPake = (String)SharedConverter.brarivanArticlePAKEConverter.Convert(lWST7, null, "pake", null);
                // Yields only the '/ ' prefix and the packaging, to follow a separately bound
                // price. If either part is missing, control falls through the remaining checks to
                // null.
                if(!String.IsNullOrEmpty( lPrse ) && !String.IsNullOrEmpty( lPake ))
                    {
                    return "/ " + lPake;
                    };
                };
            if("prse_pake_paki".Equals(parameter))
                {
                String lPrse = (String)SharedConverter.brarivanArticlePRSEConverter.Convert(lWST7, null, "prse", null);
                String lPake = (String)SharedConverter.brarivanArticlePAKEConverter.Convert(lWST7, null, "pake", null);
                // Unlike pake_paki and prse1_pake1, this returns whatever makeLabel gives even
                // when one part is empty.
                return FoodAppUtils.makeLabel(lPrse, " / ", lPake );
                };
            if("prse1_pake1".Equals(parameter))
                {
                String lPrse = (String)SharedConverter.brarivanArticlePRSEConverter.Convert(lWST7, null, "prse1", null);
                String lPake = (String)SharedConverter.brarivanArticlePAKEConverter.Convert(lWST7, null, "pake1", null);
                // Both the single-unit price and its packaging need text; otherwise control falls
                // through to null.
                if(!String.IsNullOrEmpty( lPrse ) && !String.IsNullOrEmpty( lPake ))
                    {
                    return FoodAppUtils.makeLabel(lPrse, " / ", lPake );
                    };
                };
            return null;
            }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
            {
            return null;
            }
        }
    }
