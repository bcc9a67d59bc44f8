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
		public void HomeAndResumeKeepTheLoginWithinTheSessionLifetimeAndPastItLeadBackToTheDashboardLoggedOut()
		{
			Device.LogIn();
			Device.Do("home", "resume");
			Assert.IsType<EKP4EKLPage>(Device.Page);
			Assert.Equal("anna", Device.App.UserCredentials.usr);

			var lifetime = Device.Server.SessionTimeout;
			Device.Server.SessionTimeout = System.TimeSpan.FromMilliseconds(300);
			try { Device.Do("home", "wait 600", "resume"); }
			finally { Device.Server.SessionTimeout = lifetime; }

			Assert.True(Activity.Current.IsResumed);
			Assert.IsType<DashBoard>(Device.Page);
			Assert.Null(Device.App.UserCredentials);
			Device.Do("tap Shopping lists");
			Assert.IsType<LoginPage>(Device.Page);
			Device.Home();
		}

		/// <summary>Starts the program afresh with a link as its argument, as Android does for a link while the app isn't running; what it printed.</summary>
		static string OpenLink(string link)
		{
			var start = new System.Diagnostics.ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
			start.ArgumentList.Add(Path.Combine(System.AppContext.BaseDirectory, "example.dll"));
			start.ArgumentList.Add(link);
			start.Environment["XDG_DATA_HOME"] = Path.Combine(Path.GetTempPath(), "calletia-link-" + System.Guid.NewGuid().ToString("N"));
			using (var program = System.Diagnostics.Process.Start(start))
			{
				try { program.StandardInput.Write("screen\nquit\n"); program.StandardInput.Close(); } catch (IOException) { }
				string output = program.StandardOutput.ReadToEnd();
				program.WaitForExit();
				return output;
			}
		}

		[Fact]
		public void ALinkStartsTheActivityWhoseFilterMatchesItAtTheDashboardAndAnotherIsRefused()
		{
			Assert.Contains("== DashBoard", OpenLink("calletia://anything"));
			string refused = OpenLink("mailto:x");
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
