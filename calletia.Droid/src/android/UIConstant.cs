/*
 * Holds static colour values and a shared small-image converter for the Android side. Its static
 * constructor runs before first use of the class and writes the assembly versions of the barcode
 * scanner and SQLite modules into SharedResources. If reading either version throws, that entry
 * becomes an empty Version instead of failing type initialisation.
 */
using System;
using Xamarin.Forms;
using Android.Graphics;

using calletia.forms;
using calletia.shared;
using com.biz.brarivan.android;
using calletia.Droid;
using Android.Webkit;
using System.Reflection;
using ZXing.Mobile;
using SQLite.Net;

namespace calletia.android {
	public static class UIConstant
	{
		public static bool dummyInit = false;

		public static uint color_tint = 0;
		public static uint primary = 0;
		public static uint primaryDark = 0;

		public static AndroidSmallImageServletConverter _AndroidSmallImageServletConverter = new AndroidSmallImageServletConverter();
		
		static UIConstant()
		{
            try
            {
                SharedResources.scanModuleVersion = new AssemblyName(typeof(MobileBarcodeScanner).Assembly.FullName).Version;
            }
            catch (Exception)
            {
                SharedResources.scanModuleVersion = new Version();
            }

            try
            {
                SharedResources.dbModuleVersion = new AssemblyName(typeof(SQLiteConnection).Assembly.FullName).Version;
            }
            catch (Exception)
            {
                SharedResources.dbModuleVersion = new Version();
            }
            
		}
	}

    
}
