using System;
using Android.App;
using Android.Runtime;
using com.biz.brarivan.android.deferred;

namespace calletia.Droid
{
	/// <summary>
	/// The application Android creates before any activity (also when a link starts MainActivity directly):
	/// it sets up the platform environment and creates the food app with MainActivity as its target.
	/// </summary>
	[Application]
	public class MainApplication : Application
	{
		public MainApplication(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
		{
		}

		public override void OnCreate()
		{
			base.OnCreate();
			MyAndroidApp.initializeEnvironment(this);
			new MyAndroidApp(this, typeof(MainActivity));
		}
	}
}
