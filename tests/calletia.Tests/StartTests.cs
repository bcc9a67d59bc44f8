/*
 * Checks that the app starts at the dashboard, what its module menu offers, opening a module and
 * going back, and home and resume around the session lifetime. It also checks which links can
 * start the app.
 */
using System.IO;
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

			// The current page is read from the Forms application as well as through Device, and
			// the Android activity must be MainActivity.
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
			// Collects the rows of every ListView below the page by walking its logical tree.
			var lists = Device.Page.LogicalChildren.SelectMany(All).OfType<ListView>().ToList();
			var rows = lists.SelectMany(TextHost.Rows).ToList();

			Assert.Contains("Shopping lists", TextHost.Tabs());
			Assert.Contains("Log out", TextHost.Tabs());
			Assert.Contains("Settings", rows);
			// While logged out, the tabs keep Shopping lists, but modules that need a login, such
			// as Baskets, are left out of the menu rows.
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
		public void HomeAndResumeKeepTheLoginWithinTheSessionLifetimeAndPastItLeadBackToTheDashboardLoggedOut()
		{
			Device.LogIn();
			Device.Do("home", "resume");
			Assert.IsType<EKP4EKLPage>(Device.Page);
			Assert.Equal("anna", Device.App.UserCredentials.usr);

			// With short sessions, the wait spent in the background ends the session, so resume
			// lands on the dashboard logged out.
			Device.WithShortSessions(() => Device.Do("home", "wait 600", "resume"));

			Assert.True(Activity.Current.IsResumed);
			Assert.IsType<DashBoard>(Device.Page);
			Assert.Null(Device.App.UserCredentials);
			Device.Do("tap Shopping lists");
			Assert.IsType<LoginPage>(Device.Page);
			Device.Home();
		}

		[Fact]
		public void ALinkStartsTheActivityWhoseFilterMatchesItAtTheDashboardAndAnotherIsRefused()
		{
			// Program runs the script against a start by the given link. 'screen' prints the page
			// as lines starting with '==', which a refused link never reaches.
			Assert.Contains("== DashBoard", Device.Program("screen\nquit\n", null, "calletia://anything"));
			string refused = Device.Program("screen\nquit\n", null, "mailto:x");
			Assert.Contains("no app opens mailto:x", refused);
			Assert.DoesNotContain("==", refused);
		}

		static System.Collections.Generic.IEnumerable<Element> All(Element e)
		{
			yield return e;
			foreach (var c in ((IElementController)e).LogicalChildren)
				foreach (var d in All(c)) yield return d;
		}
	}
}
