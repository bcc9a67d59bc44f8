/*
 * Wraps the ZXing mobile barcode scanner for shared code: it checks and requests camera-related
 * permissions, runs single or continuous scans, and shows each decoded text in a short toast. The
 * IsScanning flag sits in a one-element array that also serves as its lock and monitor. Setting
 * the flag true starts a background loop that, every two seconds while the flag stays true, asks
 * the UI thread to autofocus the camera. Setting it false, as a finished single scan, an empty
 * continuous result or Cancel does, pulses the monitor so the loop wakes and ends.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using android.util;
using Android.Content;
using com.biz.brarivan.cloud.app;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.system;
using com.biz.brarivan.j2pcl.lang;
using com.biz.brarivan.j2pcl.util;
using System.Threading;
using com.biz.brarivan.app.common;
using ZXing;
using ZXing.Mobile;
using Android.App;
using Android.Support.V4.Content;
using Android.Support.V4.App;
using Android.Runtime;
using Android.Content.PM;
using Android.Widget;

namespace com.biz.brarivan.android.deferred
{
	public class DeferredScanner : MobileBarcodeScanner, IDeferredScanner
    {
        private readonly Context _nsobject;
		public DeferredScanner(Context ctx)
		{
			this._nsobject = ctx;
		}

		/// <summary>
		/// The array is both the flag holder and the object locked and waited on by IsScanning.
		/// </summary>
		private bool[] _isScanning = new bool[] { false };

		bool IDeferredScanner.UseCustomOverlay
		{
			set { base.UseCustomOverlay = value; }
		}

		/// <summary>
		/// Nothing here awaits, so the method runs synchronously and the returned task is already
		/// complete.
		/// </summary>
		public async Task<bool> isCameraAccess()
		{
			try
			{
				// Devices without an autofocus camera fall through and get false with no
				// permission request.
				if (_nsobject.PackageManager.HasSystemFeature(PackageManager.FeatureCameraAutofocus))
				{
					string PERMISSION_CAMERA = Android.Manifest.Permission.Camera;
					string PERMISSION_FLASHLIGHT = Android.Manifest.Permission.Flashlight;
					string PERMISSION_VIBRATE = Android.Manifest.Permission.Vibrate;
					// Collects only the permissions not yet granted; vibrate is checked whatever
					// features the device has.
					J2CList<string> _perms = new J2CVector<string>();

					if (_nsobject.PackageManager.HasSystemFeature(PackageManager.FeatureCameraAutofocus) && !checkAccess(PERMISSION_CAMERA))
					{
						_perms.add(PERMISSION_CAMERA);
					}

					if (_nsobject.PackageManager.HasSystemFeature(PackageManager.FeatureCameraFlash) && !checkAccess(PERMISSION_FLASHLIGHT))
					{
						_perms.add(PERMISSION_FLASHLIGHT);
					}

					if (!checkAccess(PERMISSION_VIBRATE))
						_perms.add(PERMISSION_VIBRATE);


					if (_perms.Count > 0)
					{
						// The grant arrives later in the activity's permission callback, so this
						// call returns false and the caller must check again after the user
						// answers.
						requestAccess(_perms.ToArray());
						return false;
					}
					return true;
				}
			}
			catch
			{
			}
			return false;
		}

		private bool checkAccess(String type)
        {
            /**
             * https://developer.android.com/training/permissions/requesting.html#java
             */
			return ContextCompat.CheckSelfPermission(this._nsobject, type) == Permission.Granted;
        }

        private void requestAccess(String[] types)
        {
            /**
             * https://developer.android.com/training/permissions/requesting.html#java
             */

			ActivityCompat.RequestPermissions(MyAndroidApp.STATIC_CURRENT_ACTIVITY, types, 16);
        }

		public async Task<IScanResult> ScanWithCaptureEngine()
		{
			ZXing.Result rc = null;
			try
			{
				// Starts the autofocus loop before the scanner view opens.
				IsScanning = true;

				rc = await base.Scan(this._nsobject, MobileBarcodeScanningOptions.Default);


				// The toast is posted to the UI thread because the await may resume elsewhere.
				if (rc != null && !string.IsNullOrWhiteSpace(rc.Text))
					BrarivanGUIRunnable.Execute(DefaultXamarinActivity.getFoodApp(), gobj => Toast.MakeText(_nsobject, rc.Text, ToastLength.Short).Show());

                // Text is null when the scan returns no result, e.g. after a cancel.
                return new ScanResult() { Text = rc != null ? rc.Text : null };
			}
			finally
			{
				// Clears the flag even when the scan throws, which stops the autofocus loop.
				IsScanning = false;
			}
		}

		public void ScanContinuouslyWithCaptureEngine(Action<IScanResult> scanHandler)
		{
			try
			{
				IsScanning = true;
                MobileBarcodeScanningOptions res = new MobileBarcodeScanningOptions();
                // Waits 2000 ms between delivered continuous results.
                res.DelayBetweenContinuousScans = 2000;
                


				// Called once per scanner result; the scanner keeps running after each call.
				base.ScanContinuously(this._nsobject, res, delegate (ZXing.Result obj) 
                {
					try
					{
						if(obj != null && !string.IsNullOrWhiteSpace(obj.Text))
						{
							BrarivanGUIRunnable.Execute(DefaultXamarinActivity.getFoodApp(), gobj => Toast.MakeText(_nsobject, obj.Text, ToastLength.Short).Show());
						}

						scanHandler(new ScanResult() { Text = obj != null ? obj.Text : null });
					}
					finally
					{
						// A null or blank result stops the autofocus loop but not the scanner; a
						// real result leaves both running.
						if(obj == null || string.IsNullOrWhiteSpace(obj.Text))
						{
							IsScanning = false;
						}
					}
				});
			}
			finally
			{

			}
		}

        private sealed class ScanResult : IScanResult
        {
            public string Text { get; set; }
        }

        /// <summary>
        /// The base call closes the scanner, and clearing the flag ends the autofocus loop.
        /// </summary>
        public override void Cancel()
        {
            base.Cancel();
            this.IsScanning = false;
        }

        public bool IsScanning
        {
            get
            {
                lock (_isScanning)
                {
                    return _isScanning[0];
                }
            }
            set
            {
                lock (_isScanning)
                {
                    _isScanning[0] = value;
                    // Wakes a loop blocked in Monitor.Wait so it rechecks the flag at once instead
                    // of after up to two seconds.
                    Monitor.PulseAll(_isScanning);

                    if (value)
                    {
                        // Each true assignment starts another loop, so setting true twice runs two
                        // loops until the flag goes false.
                        BrarivanAsyncRunnable.Execute(DefaultXamarinActivity.getFoodApp(), aobj =>
                        {
                            try
                            {
                                lock (_isScanning)
                                {

                                    int ct = 0;
                                    do
                                    {
                                        // Wait releases the lock for up to 2 seconds. Example: the
                                        // flag stays true for 5 seconds, the loop wakes at 2 and 4
                                        // seconds and asks for two autofocus calls, then the pulse
                                        // at 5 seconds ends it.
                                        Monitor.Wait(_isScanning, TimeSpan.FromMilliseconds(2000d));
                                        if (!_isScanning[0])
                                        {
                                            break;
                                        }

                                        ct++;

                                        BrarivanGUIRunnable.Execute(DefaultXamarinActivity.getFoodApp(), gobj =>
                                        {
                                            try
                                            {
                                                // Runs on the UI thread, since AutoFocus works on
                                                // the camera view.
                                                this.AutoFocus();
                                            }
                                            catch (Exception e)
                                            {
                                                DefaultXamarinActivity.getFoodApp().handleException(e);
                                            }
                                        });
                                    } while (_isScanning[0]);
                                }

                            }
                            catch (Exception e)
                            {
                                DefaultXamarinActivity.getFoodApp().handleException(e);
                            }

                        });
                    }
                }
            }
        }
    }
}
