/*
 * Checks the vendor web pages the app shows in its web view: account recovery, registration,
 * supplier and customer-number set-up, service booking and the vendor's apps page. Loaded waits
 * for the web page and returns the document the Android renderer loaded, which the tests query
 * with CSS selectors. Tests log in through the login page, undo most of their changes to
 * Device.Server.Data and end with Done, so the next test starts at the dashboard logged out.
 */
using System.Linq;
using AndroidHost;
using calletia.forms;
using calletia.ios;
using Xamarin.Forms;
using Xunit;

namespace calletia.Tests
{
	/// <summary>The vendor web app's pages in the app's web view (jobs 5, 6, 8, 9, 14).</summary>
	public class WebPageTests
	{
		/// <summary>The page the shown web view has loaded.</summary>
		static AngleSharp.Dom.IDocument Loaded
		{
			get
			{
				// The page can take a while to switch, so Until is given the condition first. The
				// IsType check then fails the test if the condition still does not hold.
				Device.Until(() => Device.Page is HomeSellyorderPage);
				Assert.IsType<HomeSellyorderPage>(Device.Page);
				var view = Device.Find<NativeWebView>("xWebView");
				var renderer = (Xamarin.Forms.Platform.Android.WebViewRenderer)Xamarin.Forms.Platform.Android.Platform.GetRenderer(view);
				return renderer.Control.Document;
			}
		}

		static void OpenLogin()
		{
			Device.Home();
			Device.LogOut();
			Device.Do("tap Shopping lists");
			Assert.IsType<LoginPage>(Device.Page);
		}

		static void LogIn(string usr, string pwd)
		{
			OpenLogin();
			// The module asked for opens after the login, once the suppliers' customer numbers are in.
			Device.Do("type etUsername " + usr, "type etPassword " + pwd, "wait 1000");
			Device.Home();
		}

		static void Done()
		{
			Device.Home();
			Device.LogOut();
		}

		[Fact]
		public void RecoverAccountOpensTheServersPageWhichLooksTheUserUp()
		{
			OpenLogin();
			Device.Do("tap recoverAccountButton", "wait 1500");

			Assert.IsType<HomeSellyorderPage>(Device.Page);
			Assert.Equal("https://m.orders.example/webapp/common/reg/RecoverAccountPage.faces?ctx=1", ((UrlWebViewSource)Device.Find<NativeWebView>("xWebView").Source).Url);
			Device.Do("type usr nobody", "tap Send reset link", "wait 300");
			// An unknown user name gets a page whose title says no account was found. A known one
			// gets a title naming the user the link went to.
			Assert.Contains("No account", Loaded.Title);
			Device.Do("type usr anna", "tap Send reset link", "wait 300");
			Assert.Contains("sent to Anna Baker", Loaded.Title);
			Done();
		}

		[Fact]
		public void RegisteringANewAccountLogsTheNewUserIn()
		{
			OpenLogin();
			Device.Do("tap registerAccountButton", "wait 1500");
			Device.Do("type usr anna", "type pwd secret77", "type first Ann", "type last Other", "tap Register", "wait 300");
			Assert.Contains("taken", Loaded.Title);
			// A name already in use is refused on the page, and nobody is logged in.
			Assert.Null(Device.App.UserCredentials);

			Device.Do("type usr maria", "type pwd secret77", "type first Maria", "type last Lopez", "tap Register", "wait 1000");
			Assert.Single(TextHost.Dialogs());
			Device.Do("tap Continue", "wait 1000");

			Assert.IsType<DashBoard>(Device.Page);
			Assert.Equal("maria", Device.App.UserCredentials.usr);
			Assert.Equal("Lopez", Device.App.UserCredentials.PerLast);
			// A freshly registered user starts without suppliers.
			Assert.Empty(Device.App.PresentationModel.ELLSearchModel.List);
			Done();
		}

		[Fact]
		public void TheSupplierPageNeedsALoginShowsTheUsersSuppliersAndAChangeReachesTheAppOnLeaving()
		{
			Device.Home();
			Device.LogOut();
			Device.Do("tap Settings", "tap Add ELL", "wait 1500");
			// Without a login the supplier page does not open, and the settings page stays.
			Assert.IsType<GlobalSettingsPage>(Device.Page);

			LogIn("lea", "welcome1");
			string session = Device.App.ServletWriter.sessionId;
			Device.Do("tap Catalogue", "wait 1500");
			Assert.Contains("/settings/ELL.faces", Loaded.Url);
			Assert.Contains("u=lea&p=welcome1", Loaded.Url);
			// The element id holds colons, which must be escaped in the CSS selector. No list
			// items means the user has no suppliers yet.
			Assert.Empty(Loaded.QuerySelectorAll("#subview1\\:ell\\:editellfrm li"));

			Device.Do("type newLif Coldwater Fish Trade", "tap Add supplier", "wait 1500");
			Assert.Contains("Coldwater Fish Trade", Loaded.QuerySelector("#subview1\\:ell\\:editellfrm ul").TextContent);
			Device.Do("back", "wait 1000");

			// Leaving the page brings a new session, and the app's supplier list now holds the
			// added supplier. The catalogue therefore opens instead of the set-up page.
			Assert.NotEqual(session, Device.App.ServletWriter.sessionId);
			Assert.Contains(Device.App.PresentationModel.ELLSearchModel.List, lif => lif.name == "Coldwater Fish Trade");
			Device.Home();
			Device.Do("tap Catalogue", "wait 1500");
			Device.Until(() => Device.Page is WST4WGRPage);
			Assert.IsType<WST4WGRPage>(Device.Page);
			// Undoes the server-side addition, so this user again has no suppliers for the other
			// tests.
			Device.Server.Data.FindUser("lea").ELL.Remove(2);
			Done();
		}

		[Fact]
		public void AUserWithoutSuppliersWhoLogsInForTheShoppingListsLandsOnTheSupplierSetUp()
		{
			OpenLogin();
			Device.Do("type etUsername lea", "type etPassword welcome1", "wait 1000");
			Assert.Contains("/settings/ELL.faces", Loaded.Url);
			Done();
		}

		[Fact]
		public void TheSupplierPageShowsTheUsersSuppliersFromTheServer()
		{
			LogIn("anna", "anna2026");
			Device.Do("tap Settings", "tap Add ELL", "wait 1500");
			var suppliers = Loaded.QuerySelector("#subview1\\:ell\\:editellfrm ul").TextContent;
			Assert.Contains("Meadowbrook Produce", suppliers);
			Assert.Contains("Oakridge Dairy", suppliers);
			Assert.DoesNotContain("Millstone Bakery Supply", suppliers);
			Assert.Equal(2, Loaded.Images.Count(i => i.Source.EndsWith("/status-ok.png")));
			Done();
		}

		[Fact]
		public void ANewCustomerNumberWaitsForTheSupplierOnThePageAndInTheApp()
		{
			LogIn("anna", "anna2026");
			Device.Do("tap Settings", "tap Add LKD", "wait 1500");
			// One customer number already waits for its supplier; adding CW-9 makes a second
			// warning mark.
			Assert.Single(Loaded.Images, i => i.Source.EndsWith("/status-warnung.png"));
			Device.Do("type lkdNr CW-9", "tap Add number at Coldwater Fish Trade", "wait 1500");
			Assert.Equal(2, Loaded.Images.Count(i => i.Source.EndsWith("/status-warnung.png")));
			Device.Do("back", "wait 1000");

			var anna = Device.Server.Data.FindUser("anna");
			var added = Device.Server.Data.LKD.Single(k => k.nr == "CW-9");
			Assert.Contains(added.id, anna.LKD);
			// The number is stored on the server and linked to the user. While it waits, the app's
			// lookup for the session does not return it.
			Assert.DoesNotContain(com.biz.brarivan.cloud.ws.WebService.lkds(Device.App.ServletWriter.sessionId, new[] { "2" }), k => k.nr == "CW-9");
			anna.LKD.Remove(added.id);
			Done();
		}

		[Fact]
		public void AServiceNotBookedLeadsToTheBookingPageWhereItIsBooked()
		{
			LogIn("tom", "grill2026");
			Device.Do("tap Reports", "wait 1500");

			Assert.Contains("service=REPORTS", Loaded.Url);
			Assert.Contains("not booked", Loaded.Title);
			Device.Do("tap Book REPORTS", "wait 1500");
			Assert.Contains("is booked", Loaded.Title);
			Device.Home();
			Device.Do("tap Reports", "wait 1500");
			Device.Until(() => Device.Page is BrarivanReportPage);
			Assert.IsType<BrarivanReportPage>(Device.Page);
			// Removes the booking again, so the service stays unbooked for the other tests.
			Device.Server.Data.FindUser("tom").services.Remove("REPORTS");
			Done();
		}

		[Fact]
		public void TheVendorAppsPageOpensAndItsLinksStayOnItsHost()
		{
			Device.Home();
			Device.Do("tap More apps", "wait 1500");

			Assert.IsType<HomeSellyorderPage>(Device.Page);
			Assert.Equal("Apps", Loaded.Title);
			Device.Do("tap All apps", "wait 1500");
			Assert.Equal("https://www.vendor.example/sellyapps.htm", ((UrlWebViewSource)Device.Find<NativeWebView>("xWebView").Source).Url);
			Assert.Equal("All apps", Loaded.Title);
			Done();
		}
	}
}
