using Android.App;
using Android.Content;
using Android.OS;
using com.biz.brarivan.android.deferred;

namespace calletia.Droid
{
	/// <summary>
	/// The activity Android launches: it sets up the platform environment, creates the food app with
	/// MainActivity as its target and starts MainActivity.
	/// </summary>
	[Activity(Label = "calletia", MainLauncher = true)]
	public class LauncherActivity : Activity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			MyAndroidApp.initializeEnvironment(ApplicationContext);
			new MyAndroidApp(ApplicationContext, typeof(MainActivity));
			StartActivity(new Intent(this, typeof(MainActivity)));
			Finish();
		}
	}
}
