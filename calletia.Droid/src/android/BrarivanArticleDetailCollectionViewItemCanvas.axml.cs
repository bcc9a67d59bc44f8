/*
 * Registers a LinearLayout subclass under a fixed Java class name so Android layout XML can refer
 * to it. It adds no behaviour of its own and only forwards each standard view constructor to
 * LinearLayout.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace calletia.android
{
    [Register("calletia.android.BrarivanArticleDetailsGridViewItemCanvas")]
    public class BrarivanArticleDetailsGridViewItemCanvas : LinearLayout
    {
        public BrarivanArticleDetailsGridViewItemCanvas(Context context) : base(context)
        {
        }

        /// <summary>
        /// The runtime uses this constructor when it wraps a Java instance that already exists,
        /// such as one inflated from XML.
        /// </summary>
        protected BrarivanArticleDetailsGridViewItemCanvas(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public BrarivanArticleDetailsGridViewItemCanvas(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            
        }

        public BrarivanArticleDetailsGridViewItemCanvas(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public BrarivanArticleDetailsGridViewItemCanvas(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }
    }
}
