using System.Linq;
using Android.App;
using AndroidHost;
using calletia.forms;
using com.biz.brarivan.android;
using Xamarin.Forms;
using Xunit;

namespace calletia.Tests
{
	public class StartTests
	{
		[Fact]
		public void TheLauncherStartsTheAppAtTheDashboard()
		{
			Device.Start();
			Device.Home();

			Assert.IsType<DashBoard>(((CalleTiaApp)Xamarin.Forms.Application.Current).CurrentPage);
			Assert.Equal("Dashboard", Device.Page.Title);
			Assert.IsType<calletia.Droid.MainActivity>(Activity.Current);
		}

		[Fact]
		public void TheModuleMenuOffersTheRegisteredModulesAndHidesThoseThatNeedALogin()
		{
			Device.Home();
			Device.LogOut();
			Device.Do("tap Settings", "back");
			var lists = Device.Page.LogicalChildren.SelectMany(All).OfType<ListView>().ToList();
			var rows = lists.SelectMany(TextHost.Rows).ToList();

			Assert.Contains("Shopping lists", TextHost.Tabs());
			Assert.Contains("Log out", TextHost.Tabs());
			Assert.Contains("Settings", rows);
			Assert.DoesNotContain("Baskets", rows);
		}

		[Fact]
		public void AModuleOpensFromTheMenuAndBackReturnsToTheDashboard()
		{
			Device.Home();
			Device.Do("tap Settings");
			Assert.IsType<GlobalSettingsPage>(Device.Page);

			Device.Do("back");
			Assert.IsType<DashBoard>(Device.Page);
		}

		[Fact]
		public void AResumeAfterTheSessionEndedClearsTheCredentialsAndReturnsToTheDashboard()
		{
			Device.Home();
			Device.Do("tap Settings");
			var app = DefaultXamarinActivity.getFoodApp();
			app.UserCredentials = new com.biz.brarivan.toolkit.lang.UserCredentials { usr = "anna", pwd = "anna2026" };
			app.SwitchToStartRecommended = true;

			Activity.Current.PerformPause();
			Activity.Current.PerformResume();
			Device.Do("wait 200");

			Assert.Null(app.UserCredentials);
			Assert.IsType<DashBoard>(Device.Page);
			app.SwitchToStartRecommended = false;
		}

		static System.Collections.Generic.IEnumerable<Element> All(Element e)
		{
			yield return e;
			foreach (var c in ((IElementController)e).LogicalChildren)
				foreach (var d in All(c)) yield return d;
		}
	}
}
