/*
 * Keeps one instance of each value converter used across the app, created when the static class is
 * first touched and exposed as static readonly fields. Converters also call each other through
 * these fields. For example, WST7DetailsCompactAttributeConverter formats price and packaging
 * through brarivanArticlePRSEConverter and brarivanArticlePAKEConverter instead of making its own.
 * The fields cannot be reassigned, but each converter object is shared, so any state it keeps is
 * shared as well.
 */
using Xamarin.Forms;

using com.biz.brarivan.cloud.model;

using com.biz.brarivan.android.pcl;

using com.biz.brarivan.cloud.beans;

using com.biz.brarivan.j2pcl.util;







using com.biz.brarivan.cloud.app;

namespace calletia.shared
    {
    public static class SharedConverter
    {
        public static readonly LIFNameConverter lifNameConverter = new LIFNameConverter();
        public static readonly LKDNameConverter lkdNameConverter = new LKDNameConverter();
        public static readonly LSTNameConverter lstNameConverter = new LSTNameConverter();
        public static readonly LRZNameConverter lrzNameConverter = new LRZNameConverter();
        public static readonly ImageServletConverter imageServletConverter = new ImageServletConverter();
        public static readonly MNCNameConverter mncNameConverter = new MNCNameConverter();
        public static readonly LGONameConverter lgoNameConverter = new LGONameConverter();
        public static readonly LGSNameConverter lgsNameConverter = new LGSNameConverter();
        public static readonly BrarivanArticleIconConverter brarivanArticleIconConverter = new BrarivanArticleIconConverter();
        public static readonly BrarivanArticleGroupConverter brarivanArticleGroupConverter = new BrarivanArticleGroupConverter();
        /// <summary>
        /// Called directly by WST7DetailsCompactAttributeConverter with the parameters pake and
        /// pake1, passing null for target type and culture.
        /// </summary>
        public static readonly BrarivanArticlePAKEConverter brarivanArticlePAKEConverter = new BrarivanArticlePAKEConverter();
        /// <summary>
        /// Called directly by WST7DetailsCompactAttributeConverter with the parameters prse and
        /// prse1, passing null for target type and culture.
        /// </summary>
        public static readonly BrarivanArticlePRSEConverter brarivanArticlePRSEConverter = new BrarivanArticlePRSEConverter();
        public static readonly SelectableDataBeanConverter selectableDataBeanConverter = new SelectableDataBeanConverter();
        public static readonly InfoBeanConverter infoBeanConverter = new InfoBeanConverter();
        public static readonly WGRFetchCountConverter wgrFetchCountConverter = new WGRFetchCountConverter();
        public static readonly SimpleLabelConverter simpleLabelConverter = new SimpleLabelConverter();
        public static readonly BrarivanArticleClassicRowConverter brarivanArticleClassicRowConverter = new BrarivanArticleClassicRowConverter();
        public static readonly PRDXDetailConverter prdxDetailConverter = new PRDXDetailConverter();
        /// <summary>
        /// This converter caches the FoodApp on its first compact-row conversion, so this single
        /// instance holds that reference for as long as the class lives.
        /// </summary>
        public static readonly WST7DetailConverter wst7DetailConverter = new WST7DetailConverter(); 
        public static readonly WST7DetailsCompactAttributeConverter wst7DetailsCompactAttributeConverter = new WST7DetailsCompactAttributeConverter();
        /// <summary>
        /// Expects an EKS value and a string parameter such as lfknr, prse_soll, prse_ist,
        /// prse_diff or esp_esa_prz.
        /// </summary>
        public static readonly WST7DetailsEKSAttributeConverter wst7DetailsEKSAttributeConverter = new WST7DetailsEKSAttributeConverter();
        public static readonly PRDDetailsAllergensAttributeConverter prdDetailsAllergensAttributeConverter = new PRDDetailsAllergensAttributeConverter();
        public static readonly PRDDetailsManufacturerAttributeConverter prdDetailsManufacturerAttributeConverter = new PRDDetailsManufacturerAttributeConverter();
        public static readonly PRDDetailsCertificationsAttributeConverter prdDetailsCertificationsAttributeConverter = new PRDDetailsCertificationsAttributeConverter();
        public static readonly DoubleFormat5Converter doubleFormat5Converter = new DoubleFormat5Converter();
        }
    }
