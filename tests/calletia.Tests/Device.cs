using System;
using System.IO;
using System.Linq;
using AndroidHost;
using Xamarin.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace calletia.Tests
{
	/// <summary>
	/// The program as the example starts it, once per test run: the server stand-in on a free port, the
	/// launcher activity on the device stand-in; tests then act as the user does, through the text host.
	/// </summary>
	public static class Device
	{
		static calletia.server.StandInServer server;

		public static calletia.server.StandInServer Server
		{
			get { Start(); return server; }
		}

		public static void Start()
		{
			if (server != null) return;
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "calletia-tests-" + Guid.NewGuid().ToString("N")));
			server = calletia.server.StandInServer.Start();
			com.biz.brarivan.cloud.connections.ServerHttp.BaseAddress = server.BaseAddress.ToString();
			AndroidDevice.Launch(typeof(calletia.Droid.LauncherActivity));
		}

		/// <summary>Runs host commands as the user types them, letting the UI thread settle after each.</summary>
		public static void Do(params string[] commands)
		{
			Start();
			foreach (var command in commands)
			{
				TextHost.Refresh();
				TextHost.Execute(command);
				UiThread.Settle();
				TextHost.Refresh();
				UiThread.Settle();
			}
		}

		/// <summary>Lets the device run until the condition holds (at most ten seconds), as a user waits for a slow page.</summary>
		public static void Until(Func<bool> done)
		{
			for (int i = 0; i < 100 && !done(); i++) Do("wait 100");
		}

		public static Page Page
		{
			get { Start(); return TextHost.CurrentPage; }
		}

		public static com.biz.brarivan.android.FoodApp App => com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp();

		/// <summary>Logs the user out through the dashboard's Log out tab, so the next module asks for a login.</summary>
		public static void LogOut()
		{
			Home();
			if (App.UserCredentials != null) Do("tap Log out", "wait 1200");
		}

		/// <summary>Runs the steps while the server ends sessions idle for more than 300 ms (its session lifetime shortened), as after the device lay unused.</summary>
		public static void WithShortSessions(Action steps)
		{
			var lifetime = Server.SessionTimeout;
			Server.SessionTimeout = TimeSpan.FromMilliseconds(300);
			try { steps(); }
			finally { Server.SessionTimeout = lifetime; }
		}

		/// <summary>Starts the program afresh in a process of its own (as after the device restarted), on the given data folder (null: a new one), with the lines as its input; what it printed.</summary>
		public static string Program(string input, string dataHome, params string[] args)
		{
			var start = new System.Diagnostics.ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
			start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "example.dll"));
			foreach (var arg in args) start.ArgumentList.Add(arg);
			start.Environment["XDG_DATA_HOME"] = dataHome ?? Path.Combine(Path.GetTempPath(), "calletia-run-" + Guid.NewGuid().ToString("N"));
			using (var program = System.Diagnostics.Process.Start(start))
			{
				try { program.StandardInput.Write(input); program.StandardInput.Close(); } catch (IOException) { }
				string output = program.StandardOutput.ReadToEnd();
				program.WaitForExit();
				return output;
			}
		}

		/// <summary>Logs anna in afresh as a user does: a module that needs a session asks for the login.</summary>
		public static void LogIn()
		{
			Home();
			LogOut();
			Do("tap Shopping lists", "type etUsername anna", "type etPassword anna2026", "wait 300");
		}

		/// <summary>Picks the group's row in the filter pane's group list.</summary>
		public static void Group(string name)
		{
			Do("pick xWGRList " + Find<calletia.forms.NativeListView2WGR>("xWGRList").Items.ToList().FindIndex(g => g.name == name), "wait 100");
		}

		/// <summary>The named element of the current page (an x:Name or a field name).</summary>
		public static T Find<T>(string name) where T : Element => (T)TextHost.Find(name);

		/// <summary>Back to the dashboard, as the back key does; an open filter pane is closed first (unless kept), so the next list opens with it closed.</summary>
		public static void Home(bool keepPane = false)
		{
			if (!keepPane && !(Page is calletia.forms.DashBoard) && calletia.shared.SharedResources.SELLYARTICLEDETAILS_NAVIGATION_PANE_OPEN) Do("tap Filter");
			for (int i = 0; i < 5 && !(Page is calletia.forms.DashBoard); i++) Do("back");
		}
	}
}
