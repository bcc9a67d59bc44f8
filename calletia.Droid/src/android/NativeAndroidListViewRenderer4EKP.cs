/*
 * Binds the shared swipe-list renderer to EKP articles. All list, swipe, selection and disposal
 * behaviour is inherited from NativeAndroidListViewRenderer4BrarivanArticle with T fixed to EKP.
 */
using Android.OS;
using Java.Util;
using com.biz.brarivan.android;
using calletia.Droid;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.j2pcl.lang;
using com.biz.brarivan.cloud.beans;
using Xamarin.Forms.Platform.Android;
using calletia.forms;
using Xamarin.Forms;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using com.biz.brarivan.app.common;
using FortySevenDeg.SwipeListView;
using calletia.shared;
using Android.Media;

namespace calletia.android
{
    public class NativeAndroidListViewRenderer4EKP : NativeAndroidListViewRenderer4BrarivanArticle<EKP>
    {
        public NativeAndroidListViewRenderer4EKP()
        {
        }
    }
}
