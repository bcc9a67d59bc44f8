/*
 * Xamarin.Forms value converters turn product allergen, certification and manufacturer data into
 * display strings or image identifiers, and BrarivanArticleDetail is a bindable row whose identity
 * comes from a generated id. Each converter reads the binding's converter parameter as a keyword
 * that picks which piece of the value to return. A null value, a null parameter or an unrecognised
 * keyword gives null, and ConvertBack always returns null, so these bindings only flow one way.
 * The FoodApp instance is fetched lazily from DefaultXamarinActivity the first time the property
 * is read, and that instance is then kept for later calls.
 */
using System;
using System.Linq;

using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.j2pcl.util;

using Xamarin.Forms;
using System.Globalization;
using com.biz.brarivan.cloud.app;
using com.biz.brarivan.android;
using android.text;

namespace calletia.shared
{
    public class PRDDetailsAllergensAttributeConverter : IValueConverter
    {
        private FoodApp _foodApp;
        /// <summary>
        /// Reading this property is what triggers the lookup, so converting never touches
        /// DefaultXamarinActivity until a keyword needs a resource string.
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

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            if (null == parameter)
            {
                return null;
            }

            PRD.Allergen _Allergen = value as PRD.Allergen;

            // When isalba is false only the short name is shown; otherwise the short name and the
            // full name are joined by a single space through makeLabel.
            if ("name".Equals(parameter))
            {
                if (false == _Allergen.isalba)
                {
                    return _Allergen.shortName;
                }
                else
                {
                    return FoodAppUtils.makeLabel(_Allergen.shortName, " ", _Allergen.name);
                }
            }

            if ("icon".Equals(parameter))
            {
                // The image path is built from the allergen id, so id 7 gives
                // "Images/allergen_7.png".
                return "Images/allergen_" + _Allergen.id + ".png";
            }

            // The flagYes and flagNo keywords feed two separate columns. A flag of 0 puts the
            // localized "yes" text under flagYes and leaves flagNo empty, and a flag of 1 does the
            // reverse. Any other flag value leaves both columns as empty strings rather than null.
            if ("flagYes".Equals(parameter))
            {
                if (_Allergen.flag == 0)
                {
                    return FoodApp.Resources.getString("yes");
                }
                return "";
            }

            if ("flagNo".Equals(parameter))
            {
                if (_Allergen.flag == 1)
                {
                    return FoodApp.Resources.getString("no");
                }
                return "";
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    public class PRDDetailsCertificationsAttributeConverter : IValueConverter
    {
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

            if (null == parameter)
            {
                return null;
            }

            PRD.Certification _Certification = value as PRD.Certification;

            // The group and the text are joined with " | " as the separator.
            if ("name".Equals(parameter))
            {
                return FoodAppUtils.makeLabel(_Certification.group, " | ", _Certification.text);
            }

            if ("icon".Equals(parameter))
            {
                // The image identifier is returned as stored, with no path built around it, unlike
                // the allergen icon.
                return _Certification.strImageId;
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    public class PRDDetailsManufacturerAttributeConverter : IValueConverter
    {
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

            if (null == parameter)
            {
                return null;
            }

            PRD _PRD = value as PRD;

            // This check runs before the keyword is examined, so a product with a missing or empty
            // base-info list yields null for every keyword, "icon" included.
            J2CList<PRD.PRDAttribute> _BaseInfo = _PRD.getBaseInfo();
            if (null == _BaseInfo || _BaseInfo.Count <= 0)
            {
                return null;
            }

            // Only the first base-info entry is used, and it is cast to PRD.BaseInfo. Any further
            // entries are ignored.
            PRD.BaseInfo _PRD_BaseInfo = (PRD.BaseInfo)_BaseInfo.get(0);

            if ("prdname".Equals(parameter))
            {
                return FoodAppUtils.makeLabel(_PRD_BaseInfo.identification, " | ", _PRD_BaseInfo.name);
            }

            if ("name".Equals(parameter))
            {
                return _PRD_BaseInfo.manufacturer;
            }

            if ("brand".Equals(parameter))
            {
                return FoodAppUtils.makeLabel(_PRD_BaseInfo.brand, " | ", _PRD_BaseInfo.manufacturerAID);
            }

            if ("icon".Equals(parameter))
            {
                // An empty picture id becomes null rather than an empty string.
                String strFACLogoId = _PRD.PicIdStr;
                if (TextUtils.isEmpty(strFACLogoId))
                {
                    return null;
                }

                return strFACLogoId;
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Bindable detail row that carries a header and value text, optional grid spans and the
    /// related PRD and WST objects together with their detail types.
    /// </summary>
    public class BrarivanArticleDetail : IBrarivanDataBeanBindable
    {
        private readonly IBrarivanDataBeanContext _dataBeanContext;
        public IBrarivanDataBeanContext DataBeanContext
        { 
            get
            {

                return _dataBeanContext;
            }
        }

        /// <summary>
        /// Set once in the constructor from FoodAppUtils.nextUniqueID. It is the only state that
        /// GetHashCode and Equals look at.
        /// </summary>
        private readonly long id;

        public PRDXDetails prdxtype
        {
            get;
            set;
        }

        public com.biz.brarivan.cloud.beans.PRD PRD0
        {
            get;
            set;
        }

        public WST7Details wst7type
        {
            get;
            set;
        }

        public com.biz.brarivan.cloud.beans.WST WST0
        {
            get;
            set;
        }

        public string header
        {
            get;
            set;
        }

        public virtual string value
        {
            get;
            set;
        }

        public Object ColSpan
        {
            get;
            set;
        }

        public Object RowSpan
        {
            get;
            set;
        }

        public BrarivanArticleDetail(IBrarivanDataBeanContext _dataBeanContext)
        {
            id = FoodAppUtils.nextUniqueID();

            this._dataBeanContext = _dataBeanContext;
        }

        public override int GetHashCode()
        {
            int result = 1;
            // With the start value of 1 the hash works out to 31 + id.GetHashCode(). Changing any
            // of the mutable properties never moves an instance to a different hash bucket.
            result = 31 * result + id.GetHashCode();
            return result;
        }

        public override bool Equals(Object obj)
        {
            if (this == obj)
                return true;
            if (obj == null)
                return false;
            // An exact runtime type match is required, so an instance of a subclass never equals a
            // BrarivanArticleDetail, even when the ids match.
            if (GetType() != obj.GetType())
                return false;

            BrarivanArticleDetail other = (BrarivanArticleDetail)obj;

            // Two separately constructed rows with identical property values are still unequal,
            // because each one receives its own id.
            return id == other.id;
        }
    }
}
