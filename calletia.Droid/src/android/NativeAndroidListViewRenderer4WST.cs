/*
 * Binds the shared swipe-list renderer to WST articles. All list, swipe, selection and disposal
 * behaviour is inherited from NativeAndroidListViewRenderer4BrarivanArticle with T fixed to WST,
 * and the constructor adds nothing.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using calletia.forms;
using com.biz.brarivan.android;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.j2pcl.lang;
using com.biz.brarivan.app.common;
using calletia.Droid;
using FortySevenDeg.SwipeListView;
using com.biz.brarivan.cloud.beans;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using calletia.shared;
using Android.Media;

namespace calletia.android
{
    public class NativeAndroidListViewRenderer4WST : NativeAndroidListViewRenderer4BrarivanArticle<WST>
    {
        public NativeAndroidListViewRenderer4WST()
        {
        }
    }
}
