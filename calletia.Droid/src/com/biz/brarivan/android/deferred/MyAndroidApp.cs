/*
 * The Android application object for the shared food-app framework, plus the static setup that
 * wires platform services into the shared managers. initializeEnvironment fills system properties
 * and package info under their own catch-alls, then registers connectivity, resources, progress,
 * alert and page-creation providers under one catch-all, so a throw there silently skips the
 * remaining registrations. STATIC_CURRENT_ACTIVITY is read for UI work by resources, the scanner
 * and alerts, and isUIThread gates the calls that need the main thread. A nested alert class shows
 * at most one dialog at a time.
 */
using System;
using SQLite.Net.Platform.XamarinAndroid;
using com.biz.brarivan.cloud.app;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.system;
using com.biz.brarivan.toolkit.pcl2.control;
using com.biz.brarivan.j2pcl.lang;
using Android.App;
using Android.Content;
using Android.OS;
using android.util;
using Environment = System.Environment;
using Thread = System.Threading.Thread;

using OperatingSystem = System.OperatingSystem;
using System.Diagnostics.Contracts;

namespace com.biz.brarivan.android.deferred
{

	public sealed class MyAndroidApp : DefaultFoodApp
    {
        private readonly Context _nsobject;
        private readonly Type targetActivity;


        /// <summary>
        /// Starts null; showAlert and getDisplayMetrics return early while it is null.
        /// </summary>
        public static Activity STATIC_CURRENT_ACTIVITY = null;

        public MyAndroidApp(Context nsobject, Type targetActivity) : base(":BrarivanFoodCloudApp", true)
        {
            this._nsobject = nsobject;
            this.targetActivity = targetActivity;
            try
            {
                // Exceptions from onCreate are logged under tag "main" and not rethrown, so
                // construction still completes.
                this.onCreate();
            }
            catch(Exception e)
            {
                Log.e("main", "unhandled exception", e);
            }
        }

        protected sealed override IDeferredPlatformHandler DeferredPlatformHandlerOverride
        {
            get
            {
                // Builds a new handler each time the property is read.
                return new DeferredPlatformHandler(this, this._nsobject, this.targetActivity);
            }
        }

        private static void initializeEnvironmentInfo()
        {
            try
            {
                MyAndroidApp.initializeEnvironmentInfo0();
            }
            catch
            {
            }
        }

        private static void initializeEnvironmentInfo0()
        {
            // Writes the same system properties as DeferredPlatformHandlerFactory, with the same
            // literal fallbacks for null Build fields.
            OperatingSystem windowsInfo = Environment.OSVersion;

            string versionstring = windowsInfo.Version.ToString();
            string platform = windowsInfo.Platform.ToString();
            string servicePack = windowsInfo.ServicePack;
            string machineName = Environment.MachineName;
            string sCLRvers = Environment.Version.ToString();
            string OSbit = (Environment.Is64BitOperatingSystem ? "64" : "n/a");


            SystemX.setProperty("os.version", windowsInfo.VersionString);
            SystemX.setProperty("os.name", Android.OS.Build.Product != null ? Android.OS.Build.Product : "Android.OS.Build.Product");
            SystemX.setProperty("os.arch", OSbit);
            SystemX.setProperty("java.vm.version", Android.OS.Build.VERSION.Codename != null ? Android.OS.Build.VERSION.Codename : "Android.OS.Build.VERSION.Codename");
            SystemX.setProperty("java.version", sCLRvers);
            SystemX.setProperty("java.vendor", machineName + " " + (Android.OS.Build.Manufacturer != null ? Android.OS.Build.Manufacturer : " Android.OS.Build.Manufacturer"));
            SystemX.setProperty("java.vendor.url", (Android.OS.Build.Model != null ? Android.OS.Build.Model : "Android.OS.Build.Model") + " " + (Android.OS.Build.Brand != null ? Android.OS.Build.Brand : "Android.OS.Build.Brand"));


        }

        private static void initializePackageInfo(Context ctx)
        {
            try
            {
                MyAndroidApp.initializePackageInfo0(ctx);
            }
            catch
            {
            }
        }

        public static void initializeEnvironment(Context ctx)
        {
            try
            {
                initializeEnvironmentInfo();
                MyAndroidApp.initializePackageInfo(ctx);
                DefaultConnectivityManager.setDeferredConnectivity(new DeferredConnectivity(ctx));
                DefaultResources.setDeferredResources(new DeferredResources(ctx), null);
                // DeferredProgress finds the page creator registered below at call time, so the
                // order only matters once progress is shown.
                DefaultProgressManager.setDeferredProgress(new DeferredProgress());
                DefaultAlertManager.setDeferredAlert(new DeferredAlert(ctx));
                DefaultPageCreationManager.setDeferredPageCreator(new DeferredPageCreator());

            }
            catch
            {
            }
        }

        private static void initializePackageInfo0(Context ctx)
        {
            string name = ctx.PackageName;
            string verName = ctx.PackageManager.GetPackageInfo(name, 0).VersionName;
            // Holds the application label, so the identifier is the package name, a dot and the
            // label.
            string verCode = ctx.ApplicationInfo.LoadLabel(ctx.PackageManager);

            if (name != null && verCode != null)
            {
                DefaultPackageManager.setBundleIdentifier(name.ToString() + "." + verCode.ToString());
            }

            System.Version cverName;
            if (verName != null && System.Version.TryParse(verName.ToString(), out cverName))
            {
                DefaultPackageManager.setBundleVersion(cverName);
            }


        }

        //  ---------------------------------
        //  Platform(s)
        //  ---------------------------------

        public override object getSQLiteIPlatform()
        {
            return new SQLitePlatformAndroid();
        }


        public override FoodAppDistributionChannel getMSDistributionChannel()
        {
            return FoodAppDistributionChannel.AppStore;
        }

        public override int getCurrentProcessID()
        {
            // Always -1; no process id is reported.
            return -1;
        }

        public override int getCurrentThreadID()
        {
            // The id of the current managed thread, not the Java thread id.
            return Environment.CurrentManagedThreadId;
        }



        public static bool isUIThread()
        {
            // True only when the current Java thread is the one running the main looper.
            return Looper.MainLooper.Thread == Java.Lang.Thread.CurrentThread();
        }


        private sealed class DeferredAlert : Java.Lang.Object, IDeferredAlert, IDialogInterfaceOnDismissListener, IDialogInterfaceOnCancelListener
        {
            private readonly Android.Content.Context _nsobject;

            /// <summary>
            /// Set before the dialog shows and cleared by dismiss or cancel, so a showAlert while a
            /// dialog is open is dropped.
            /// </summary>
            private bool ishowing = false;

            public DeferredAlert(Android.Content.Context nsobject) : base()
            {
                this._nsobject = nsobject;
            }

            public void showAlert(string title, String msg)
            {

                // Off the UI thread the alert is dropped, not posted.
                if (!isUIThread())
                    return;

                Activity activity = MyAndroidApp.STATIC_CURRENT_ACTIVITY;
                if (activity == null)
                    return;

                if (ishowing)
                    return;




                ishowing = true;

                AlertDialog alert = new AlertDialog.Builder(activity).SetMessage(title).Create();
                // This object listens for both events so the showing flag is cleared however the
                // dialog closes.
                alert.SetOnDismissListener(this);
                alert.SetOnCancelListener(this);
                alert.Show();
            }

            public void OnDismiss(IDialogInterface dialog)
            {
                // Dialog callbacks run on the UI thread, the same thread that sets the flag.
                ishowing = false;
            }

            public void OnCancel(IDialogInterface dialog)
            {
                ishowing = false;
            }
        }





    }

}
