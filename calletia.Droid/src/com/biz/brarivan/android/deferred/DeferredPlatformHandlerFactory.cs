/*
 * Sets up process-wide platform services when constructed, then hands out platform handlers bound
 * to the stored context and activity type. The constructor first writes system properties from
 * runtime and device build values, then registers the package identifier and version, then
 * installs connectivity and resource providers into their shared managers. The two info steps
 * swallow every exception, so a failure there leaves those values unset without stopping
 * construction. The two registration calls have no guard, so an exception from them propagates out
 * of the constructor.
 */
using System;
using SQLite.Net.Platform.XamarinAndroid;
using com.biz.brarivan.cloud.app;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.system;
using com.biz.brarivan.j2pcl.lang;
using Android.Content;
using Android.OS;
using Environment = System.Environment;
using Thread = System.Threading.Thread;

using OperatingSystem = System.OperatingSystem;
using Android.Text;
using Android.Widget;
using android.content;
using android.util;

namespace com.biz.brarivan.android.deferred
{

	public sealed class DeferredPlatformHandlerFactory : IDeferredPlatformHandlerFactory
    {
        /// <summary>
        /// Kept for the handlers created later by instance, which receive this context rather than
        /// the one passed to instance.
        /// </summary>
        private readonly Android.Content.Context _ctx;
        private readonly Type targetActivity;

        public DeferredPlatformHandlerFactory(Android.Content.Context ctx, Type targetActivity)
        {
            this._ctx = ctx;
            this.targetActivity = targetActivity;

            // These static steps run on every construction, so a second factory overwrites the
            // registrations made by the first.
            DeferredPlatformHandlerFactory.initializeEnvironmentInfo();
            DeferredPlatformHandlerFactory.initializePackageInfo(ctx);
            DefaultConnectivityManager.setDeferredConnectivity(new DeferredConnectivity(ctx));
            DefaultResources.setDeferredResources(new DeferredResources(ctx), null);

        }

        public IDeferredPlatformHandler instance(global::android.content.Context foodapp)
        {
            // Casting through object lets the compiler accept the conversion; at run time it
            // throws InvalidCastException unless the argument really is a FoodApp.
            return new DeferredPlatformHandler((FoodApp)(object)foodapp, _ctx, targetActivity);
        }

		/// <summary>
		/// Creates a new SQLite platform object on each call.
		/// </summary>
		public static object getSQLLitePlatform()
		{
			return new SQLitePlatformAndroid();
		}

        private static void initializeEnvironmentInfo()
        {
            try
            {
                DeferredPlatformHandlerFactory.initializeEnvironmentInfo0();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Property keys use Java system property names; when a Build field is null the value falls
        /// back to literal text, e.g. a null Build.Product gives os.name
        /// "Android.OS.Build.Product". os.arch is "64" or "n/a", and java.vendor joins the machine
        /// name and manufacturer with a space.
        /// </summary>
        private static void initializeEnvironmentInfo0()
        {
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

        private static void initializePackageInfo(Android.Content.Context ctx)
        {
            try
            {
                DeferredPlatformHandlerFactory.initializePackageInfo0(ctx);
            }
            catch
            {
            }
        }

        private static void initializePackageInfo0(Android.Content.Context ctx)
        {
            string name = ctx.PackageName;
            // Flags 0 asks only for the basic package information, which includes VersionName.
            string verName = ctx.PackageManager.GetPackageInfo(name, 0).VersionName;
            // Despite its name this holds the application label, so package "a.b" with label
            // "Menu" gives identifier "a.b.Menu".
            string verCode = ctx.ApplicationInfo.LoadLabel(ctx.PackageManager);
            if (name != null && verCode != null)
            {
                DefaultPackageManager.setBundleIdentifier(name.ToString() + "." + verCode.ToString());
            }

            System.Version cverName;
            // System.Version needs at least major.minor, so "1.2.3" is stored while "3" or
            // "1.2-beta" fail to parse and leave the bundle version unset.
            if (verName != null && System.Version.TryParse(verName.ToString(), out cverName))
            {
                DefaultPackageManager.setBundleVersion(cverName);
            }
        }
	}
}
