/*
 * Property-change notifications are dispatched by name: the element is cast to NativeListView2BSP
 * and its Scroll2Bean or sound flag is read. Each sound keeps its own MediaPlayer field, which is
 * released and recreated on every play, and Dispose releases both after the base renderer's
 * cleanup. Errors from media or vibration go to the app's exception handler instead of leaving the
 * callback.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.android;
using calletia.forms;
using System.ComponentModel;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.j2pcl.lang;
using com.biz.brarivan.app.common;
using calletia.Droid;
using FortySevenDeg.SwipeListView;
using Android.Media;
using calletia.shared;
using Android.Graphics;
using Android.Support.V7.Widget;

namespace calletia.android
{
    /// <summary>
    /// The BSP list adds scrolling to a bean and plays success or failure sounds, with vibration on
    /// failure. The element's flag properties trigger these.
    /// </summary>
    public class NativeAndroidListViewRenderer4BSP : NativeAndroidListViewRenderer4BrarivanArticle<BSP>
    {
        public NativeAndroidListViewRenderer4BSP() : base()
        { }

        /// <summary>
        /// Holds the last success player so it can be released before the next play and again on
        /// disposal.
        /// </summary>
        private MediaPlayer mpsuccess;
        private MediaPlayer mpfailure;

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The base call runs first, so an "Items" change rebuilds the adapter before the
            // checks below.
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == "Scroll2Bean")
            {
                // Before the native control exists there is nothing to scroll.
                if (Control == null)
                {
                    return;
                }
                // Setting Scroll2Bean to null does nothing. The base ScrollIntoView also returns
                // silently once disposed or while no adapter exists.
                if (((NativeListView2BSP)Element).Scroll2Bean != null)
                {
                    ScrollIntoView(((NativeListView2BSP)Element).Scroll2Bean);
                }
            }
            else if (e.PropertyName == "SystemSoundSuccess")
            {
                if (Control == null)
                {
                    return;
                }
                // Only a change to true plays a sound, and a change to false is ignored.
                if (!((NativeListView2BSP)Element).SystemSoundSuccess)
                {
                    return;
                }

                try
                {
                    if (mpsuccess != null)
                    {
                        // The previous player is released before a new one is created, so only one
                        // player is held for each sound.
                        mpsuccess.Release();
                    }
                    mpsuccess = MediaPlayer.Create(this.Context, Resource.Raw.success);
                    mpsuccess.Start();
                }
                catch (Exception ex)
                {
                    // A failure to create or start the player is reported here and does not
                    // propagate to the property-change caller.
                    DefaultXamarinActivity.getFoodApp().handleException(ex);
                }
            }
            else if (e.PropertyName == "SystemSoundFailure")
            {
                if (Control == null)
                {
                    return;
                }
                // As with success, only a change to true triggers feedback.
                if (!((NativeListView2BSP)Element).SystemSoundFailure)
                {
                    return;
                }

                try
                {
                    // Vibration and sound share one try block, so an exception from the vibrator
                    // also skips the sound.
                    var vibrator = (Android.OS.Vibrator) this.Context.GetSystemService(Context.VibratorService);
                    // Vibrates for 500 ms.
                    vibrator.Vibrate(500);

                    if (mpfailure != null)
                    {
                        mpfailure.Release();
                    }
                    mpfailure = MediaPlayer.Create(this.Context, Resource.Raw.error);
                    mpfailure.Start();
                }
                catch (Exception ex)
                {
                    DefaultXamarinActivity.getFoodApp().handleException(ex);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The base cleanup runs first, and the players are released afterwards.
            base.Dispose(disposing);

            // Each player is released in its own try block, so a failure releasing one still lets
            // the other be released. Setting the field to null keeps a second Dispose from
            // releasing it again.
            try
            {
                if (mpsuccess != null)
                {
                    mpsuccess.Release();
                    mpsuccess = null;
                }
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }

            try
            {
                if (mpfailure != null)
                {
                    mpfailure.Release();
                    mpfailure = null;
                }
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }
    }
}
