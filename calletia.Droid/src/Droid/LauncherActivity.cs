using Android.App;
using Android.Content;
using Android.OS;

namespace calletia.Droid
{
	/// <summary>
	/// The activity Android launches: it starts MainActivity (the food app was created by MainApplication).
	/// </summary>
	[Activity(Label = "calletia", MainLauncher = true)]
	public class LauncherActivity : Activity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			StartActivity(new Intent(this, typeof(MainActivity)));
			Finish();
		}
	}
}
