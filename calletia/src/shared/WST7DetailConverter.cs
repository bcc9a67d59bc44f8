/*
 * Turns a WST record into display values for a binding, choosing the output from the WST7Details
 * member named by the converter parameter. Most cases return one trimmed text field. The EKS table
 * case returns the record's EKSList, and the compact-row case builds a list of label/value pairs.
 * Those pairs combine localized labels from the lazily cached FoodApp resources with brand, EAN,
 * BLS and formatted net and gross contents; net contents can also carry a price per base unit.
 * ConvertBack returns null.
 */
using System;
using Xamarin.Forms;
using System.Globalization;

using com.biz.brarivan.cloud.model;

using com.biz.brarivan.android;

using com.biz.brarivan.android.pcl;

using com.biz.brarivan.cloud.beans;

using com.biz.brarivan.j2pcl.util;





using System.Linq;


using com.biz.brarivan.cloud.app;

namespace calletia.shared
    {
    public class WST7DetailConverter : IValueConverter
        {
        /// <summary>
        /// Immutable pair handed to the view as a WST7HeaderValuePair; the first constructor
        /// argument is the label, the second the value.
        /// </summary>
        private class HeaderValuePair : WST7HeaderValuePair
            {
            private readonly String _label;
            private readonly String _value;

            public HeaderValuePair(String p1, String p2)
                {
                _label = p1;
                _value = p2;
                }
                
            public String Value
                {
                get
                    {
                    return _value;
                    }
                }

            public String Label
                {
                get
                    {
                    return _label;
                    }
                }
            }

        private FoodApp _foodApp;
        /// <summary>
        /// Fetched from DefaultXamarinActivity on first read and kept; if that call gives null, it
        /// is tried again on the next read.
        /// </summary>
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
            if(parameter == null)
                {
                return null;
                };
            if(value == null)
                {
                return null;
                };
            // The parameter must be a String naming a WST7Details member exactly, since Enum.Parse
            // throws for any other name and also when the as-cast yields null.
            WST7Details lParam = (WST7Details)Enum.Parse( typeof( WST7Details ), parameter as String );
            // A value that is not a WST becomes null here; the compact row returns null for it,
            // while the other cases read its members directly.
            WST lWST7 = value as WST;
            switch(lParam)
            {
            case WST7Details.WST7_DETAILS_COMPACT_ROW:
            return getWST7DetailsCompactRow(lWST7);
            case WST7Details.KINF:
            // Null or empty info yields null rather than an empty string, and the next three cases
            // follow the same rule.
            if(String.IsNullOrEmpty( lWST7.info ))
                {
                return null;
                };
            return lWST7.info.Trim();
            case WST7Details.KINF2:
            if(String.IsNullOrEmpty( lWST7.info2 ))
                {
                return null;
                };
            return lWST7.info2.Trim();
            case WST7Details.INFO_LOGISTIC:
            if(String.IsNullOrEmpty( lWST7.infoLogistic ))
                {
                return null;
                };
            return lWST7.infoLogistic.Trim();
            case WST7Details.INFO_TIME:
            if(String.IsNullOrEmpty( lWST7.infoTime ))
                {
                return null;
                };
            return lWST7.infoTime.Trim();
            case WST7Details.WST7_DETAIL_EKSTABLE:
            return lWST7.EKSList;
        }
            // WST7Details members without a case end here with null.
            return null;
            }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
            {
            return null;
            }

        /// <summary>
        /// Returns null, not an empty list, when the record is null or none of the five fields has
        /// text.
        /// </summary>
        private J2CList<WST7HeaderValuePair> getWST7DetailsCompactRow(WST lWST7)
            {
            if((lWST7 == null) )
                {
                return null;
                };
            J2CList< WST7HeaderValuePair > lData = new J2CVector< WST7HeaderValuePair >();
            
            String lInhBrutto = null;
            String lInhNetto = null;
            
            // Contents are only shown with a unit code, and amounts of zero or less are skipped;
            // the field then stays null and its row is dropped below.
            if(!String.IsNullOrEmpty( lWST7.gehCode ))
                {
                if(lWST7.inh_brutto > 0)
                    {
                    lInhBrutto = FoodAppUtils.makeLabel(FoodAppConstant.doubleFormat5.format(lWST7.inh_brutto) , " ", lWST7.gehCode);
                    };
                if(lWST7.inh_netto > 0)
                    {
                    lInhNetto = FoodAppUtils.makeLabel(FoodAppConstant.doubleFormat5.format(lWST7.inh_netto) , " ", lWST7.gehCode);
                    // GEHHelper maps the trimmed, lower-cased unit to a base unit and a factor;
                    // when no base unit is found, the raw unit is kept with factor 1.
                    String lBaseLodeCode = GEHHelper.GEH2BE( lWST7.gehCode.Trim().ToLower() );
                    Double? lConversion = GEHHelper.CONVERSION( lWST7.gehCode.Trim().ToLower() );
                    if(String.IsNullOrEmpty( lBaseLodeCode ))
                        {
                        lBaseLodeCode = lWST7.gehCode;
                        lConversion = 1;
                        };
                    Double lPrse = 0;
                    if((lWST7.PRSE > 0) && !String.IsNullOrEmpty( lWST7.WRGCode ))
                        {
                        // Price per base unit, rounded to 3 places: for example, conversion 1000,
                        // PRSE 2.49 and net contents 500 give 2490 / 500 = 4.98. The price is
                        // computed only when both PRSE and a currency code are present.
                        lPrse = Math.Round( ( lConversion.Value * lWST7.PRSE.Value ) / lWST7.inh_netto.Value, 3 );
                        };
                    if(lPrse > 0)
                        {
                        // The net label gains a bracketed suffix: the formatted price and currency
                        // code, joined by makeLabel with ' / ' and the base unit.
                        lInhNetto = lInhNetto + " (" + FoodAppUtils.makeLabel(FoodAppConstant.prseFormat3.format(lPrse) + " " + lWST7.WRGCode , " / ", lBaseLodeCode) + ")";
                        };
                    };
                };
            // This array and KEY_LOCALES are matched by index, so any entry added to one must go
            // at the same position in the other.
            String[] DATA_FROM_WST = new String[] {
                lWST7.brand
                , lWST7.ean
                , lWST7.bls
                , lInhNetto
                , lInhBrutto
            };
            String[] KEY_LOCALES = new String[] {
                FoodApp.Resources.getString( "wst7_detail_compact_brand_lbl" )
                , FoodApp.Resources.getString( "wst7_detail_compact_ean_lbl" )
                , FoodApp.Resources.getString( "wst7_detail_compact_bls_lbl" )
                , FoodApp.Resources.getString( "wst7_detail_compact_inhnetto_lbl" )
                , FoodApp.Resources.getString( "wst7_detail_compact_inhbrutto_lbl" )
            };
            // Empty values are skipped, so the rows keep the order brand, EAN, BLS, net, gross but
            // include only fields that have text.
            for ( int lIndex = 0; lIndex < DATA_FROM_WST.Length; lIndex ++ )
                {
                String lValue = DATA_FROM_WST[lIndex];
                if(String.IsNullOrEmpty( lValue ))
                    {
                    continue;
                    };
                lData.add( new HeaderValuePair( KEY_LOCALES[lIndex], lValue) );
                };
            if(lData.Count <= 0)
                {
                return null;
                };
            return lData;
            }
        }
    }
