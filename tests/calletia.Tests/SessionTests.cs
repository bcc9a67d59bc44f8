/*
 * Checks login, refused logins, lockout, logout and a session the server ended, all through the
 * login page. It compares what the app shows with the server's view, which it gets by calling
 * WebService directly.
 */
using System.Collections.Generic;
using System.Linq;
using AndroidHost;
using calletia.forms;
using com.biz.brarivan.cloud.ws;
using Xamarin.Forms;
using Xunit;

namespace calletia.Tests
{
	public class SessionTests
	{
		/// <summary>
		/// Logging out first makes the tap on a module that needs a session land on the login page.
		/// </summary>
		static void OpenShoppingListsLoggedOut()
		{
			Device.Home();
			Device.LogOut();
			Device.Do("tap Shopping lists");
		}

		[Fact]
		public void AModuleThatNeedsASessionAsksForALoginAndOpensAfterAGoodOne()
		{
			OpenShoppingListsLoggedOut();
			Assert.IsType<LoginPage>(Device.Page);

			// No button is tapped: typing the password and waiting is enough for the login to go
			// through.
			Device.Do("type etUsername Anna", "type etPassword anna2026", "wait 300");

			Assert.IsType<EKP4EKLPage>(Device.Page);
			// The name was typed with a capital letter but is stored in lower case.
			Assert.Equal("anna", Device.App.UserCredentials.usr);
			Assert.Equal("Baker", Device.App.UserCredentials.PerLast);
			Assert.True(WebService.sessionValid(Device.App.ServletWriter.sessionId));
		}

		[Fact]
		public void AShortUserNameIsIgnoredAndAWrongPasswordIsRefusedWithAnAlert()
		{
			OpenShoppingListsLoggedOut();
			// With a two-letter user name the tapped button does nothing: no dialog appears and no
			// credentials are set.
			Device.Do("type etUsername an", "type etPassword anna2026", "tap loginButton");
			Assert.IsType<LoginPage>(Device.Page);
			Assert.Empty(TextHost.Dialogs());
			Assert.Null(Device.App.UserCredentials);

			Device.Do("type etUsername anna", "type etPassword nope", "wait 300");
			Assert.IsType<LoginPage>(Device.Page);
			Assert.Single(TextHost.Dialogs());
			Assert.True(Device.Find<Button>("loginButton").IsEnabled);
			Device.Do("back");
			Assert.Empty(TextHost.Dialogs());
		}

		[Fact]
		public void RepeatedWrongPasswordsLockTheUserOutEvenWithTheRightOne()
		{
			OpenShoppingListsLoggedOut();
			// Each round fails once and closes the alert with back, so after MaxLoginTrials rounds
			// the server's limit is reached.
			for (int i = 0; i < Device.Server.MaxLoginTrials; i++)
				Device.Do("type etUsername tom", "type etPassword wrong", "wait 300", "back");

			Assert.True(Device.Find<View>("xTimeoutPanel").IsVisible);
			Assert.False(Device.Find<Entry>("etPassword").IsEnabled);
			// Even the right password is now refused, by the server itself.
			Assert.True(WebService.login("tom", "grill2026").TrialsExceeded);
			Device.Do("back");
		}

		static List<string> Menu() => All(Device.Page).OfType<ListView>().SelectMany(TextHost.Rows).ToList();

		/// <summary>
		/// Yields an element before its logical children, depth first.
		/// </summary>
		static IEnumerable<Element> All(Element e) => new[] { e }.Concat(((IElementController)e).LogicalChildren.SelectMany(All));

		[Fact]
		public void LogOutEndsTheSessionForgetsTheUserAndTheStatisticsAndDropsTheModulesThatNeedALogin()
		{
			Device.LogIn();
			Device.Home();
			Device.Do("wait 500");
			// The session id is kept before logging out, so the old session can be asked about
			// afterwards.
			string session = Device.App.ServletWriter.sessionId;
			Assert.Contains("Baskets", Menu());
			Assert.Null(TextHost.Find("No prices watched"));

			Device.Do("tap Log out", "wait 1200");

			Assert.False(WebService.sessionValid(session));
			Assert.Null(Device.App.UserCredentials);
			Assert.IsType<DashBoard>(Device.Page);
			Assert.NotNull(TextHost.Find("No prices watched"));
			Assert.DoesNotContain("Baskets", Menu());
			Device.Do("tap Shopping lists");
			Assert.IsType<LoginPage>(Device.Page);
			Device.Home();
		}

		[Fact]
		public void ASessionTheServerEndedAsksForALoginAfterWhichTheModuleAskedForMeetsItsGates()
		{
			OpenShoppingListsLoggedOut();
			Device.Do("type etUsername tom", "type etPassword grill2026", "wait 300");
			Device.Home();
			Assert.True(Device.App.canAutoLogin());

			// WithShortSessions runs the steps with a short session lifetime, so the wait outlasts
			// the session and Reports asks for a login again.
			Device.WithShortSessions(() => Device.Do("wait 600", "tap Reports"));
			Assert.IsType<LoginPage>(Device.Page);

			Device.Do("type etUsername tom", "type etPassword grill2026", "wait 1000");
			Assert.IsType<HomeSellyorderPage>(Device.Page);
			Assert.Contains("service=REPORTS", ((UrlWebViewSource)Device.Find<NativeWebView>("xWebView").Source).Url);
			Device.Home();
		}
	}
}
