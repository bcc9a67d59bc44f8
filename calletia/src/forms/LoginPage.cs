/*
 * Shows a login form and passes the entered credentials to the shared app object's login call. The
 * constructor wires the entry and button handlers and reads an intent flag for exceeded login
 * trials. ViewDidLoad runs once, fills in the saved username and, when that flag is set, locks the
 * form behind a 30-second countdown. The progress timer started after a login and the countdown
 * timer both check the shared disposedYet flag on each tick and stop once Dispose has set it.
 * Account recovery and registration start an activity looked up by its enum name.
 */
namespace calletia.forms
{
	using System;

	using android.content;
	using android.net;
	using android.text;
	using android.view;
	using android.widget;
	using com.biz.brarivan.android;
	using com.biz.brarivan.cloud.model;
	using com.biz.brarivan.j2pcl.io;
	using com.biz.brarivan.app.common;
	using calletia.ios;
	using Dir = calletia.ios.CalleTiaActivity.AType;
	using calletia.shared;


	using AppState = com.biz.brarivan.cloud.model.FoodAppPresentationModel;
	using ServletTask = com.biz.brarivan.android.DefaultXamarinActivity;

	using Xamarin.Forms;

	using Bar = calletia.forms.NavigationBarPane;






	public partial class LoginPage : ContentPage, ICalleTiaPage, android.util.IBrarivanPage, IDisposable
	{

		private bool didLoadYet = false;
		private bool disposedYet = false;


		public LoginPage(Intent intent)
		{
			// Setting the binding context before InitializeComponent lets bindings declared in the
			// markup resolve against this page.
			this.BindingContext = this;

			this.InitializeComponent();

			// The middle column is at most 320 wide. A 500-wide page gives 320, which exceeds 250,
			// so the first branch runs. An 800-wide page gives 320, under 400, so it gets a shadow
			// and 40 top padding.
			double width = Math.Min(320, Application.Current.MainPage.Bounds.Width);
			this.xGridMain.ColumnDefinitions[1].Width = new GridLength(width);
			if (width > Application.Current.MainPage.Bounds.Width / 2.0)
			{
				// don't want to expand login for such narrow screens
				this.xLoginBoxFrame.HasShadow = false;
				this.xGridMain.Padding = new Thickness(0, 0, 0, 0);
			}
			else
			{
				this.xLoginBoxFrame.HasShadow = true;
				this.xGridMain.Padding = new Thickness(0, 40, 0, 0);
			}


			// Pressing return in the username field moves focus to the password field, and
			// pressing return in the password field submits.
			this.etUsername.Completed += (sender, e) =>
			{
				this.etPassword.Focus();
			};

			this.etPassword.Completed += (sender, e) =>
			{
				this.doLogin();
			};

			this.loginButton.Clicked += delegate
			{
				this.doLogin();
			};


			this.recoverAccountButton.Clicked += delegate
			{
				this.doRecoverAccount();
			};

			this.registerAccountButton.Clicked += delegate
			{
				this.doRegisterAccountButton();
			};




			this.Title = ServletTask.getFoodApp().Resources.getString("title_activity_login");


			// Check for max. trials
			this.loginsexceeded = intent.getBooleanExtra("activity.login2.login.trials.exceeded", false);
			// The intent flag only sets the panel here; OnViewDidLoad locks the inputs and starts
			// the countdown.
			if (this.loginsexceeded)
			{
				this.xTimeoutPanel.IsVisible = true;
			} else {
				this.xTimeoutPanel.IsVisible = false;
			}



			// The first row sizes to its content, so the added bar takes only the height it needs.
			if (BrarivanDevice.ContentFragmentHandler_CustomNavigationBar_Enabled)
			{
				this.xCalleTiaPageMainContentGrid.RowDefinitions[0].Height = GridLength.Auto;
				this.xCalleTiaPageMainContentGrid.Children.Add(new Bar(this, false, intent));
			}
		}

		public IDisplayActionSheetHandler DisplayActionSheetHandler { get; set; }

		public void reloadContent()
		{
			if (disposedYet) return;
			try
			{
			}
			catch (Exception e)
			{
				ServletTask.getFoodApp().handleException(e);
			}
		}

		public void OnResetToolbar()
		{
			if (disposedYet) return;
			try
			{
			}
			catch (Exception e)
			{
				ServletTask.getFoodApp().handleException(e);
			}
		}




		private void doLogin()
		{
			try
			{
				// A disabled button means a login is already running or the countdown is active,
				// so repeated returns or taps do nothing.
				if (!this.loginButton.IsEnabled)
				{
					return;
				}
				// Both fields need at least three characters after trimming. The username is sent
				// trimmed and lower-cased, so " Ann " becomes "ann", while the password is sent as
				// typed.
				if (TextUtils.isEmpty(this.etUsername.Text) || this.etUsername.Text.Trim().Length < 3)
				{
					return;
				}
				if (TextUtils.isEmpty(this.etPassword.Text) || this.etPassword.Text.Trim().Length < 3)
				{
					return;
				}
				this.loginButton.IsEnabled = false;
				this.etUsername.Unfocus();
				this.etPassword.Unfocus();

				toggleProgressAfterLoginAction();

				ServletTask.getFoodApp().doLogin(this.etUsername.Text.Trim().ToLower(), this.etPassword.Text, true);
			}
			catch (Exception e)
			{
				ServletTask.getFoodApp().handleException(e);
			}
		}

		private void toggleProgressAfterLoginAction()
		{
			// The timer ticks once a second; after 30 ticks it switches the progress indicator
			// off, and returning false ends the timer.
			int waitForCompletion = 30;
			ServletTask.currentInstance().delayNextDataProgressOff(5000);
			ServletTask.getFoodApp().toggleProgress(true);

			Device.StartTimer(TimeSpan.FromSeconds(1), () =>
			{
					if (this.disposedYet)
						return false;

				if (--waitForCompletion <= 0)
				{
					ServletTask.getFoodApp().toggleProgress(false);
					return false;
				}
				return true;
			});

		}



		private void doRecoverAccount()
		{
			try
			{
				// A null lookup does nothing; otherwise the found activity's start task runs with
				// the current server transaction.
				CalleTiaActivity activity = (CalleTiaActivity)ServletTask.currentInstance().getActivity(Dir.RECOVER_ACCOUNT.ToString());
				if (activity != null) {
					activity.executeStartTask(ServletTask.getFoodApp(), ServletTask.currentInstance().getPrepareServerTransaction(), true, null, null);
				}
			}
			catch (Exception e)
			{
				ServletTask.getFoodApp().handleException(e);
			}
		}

		private void doRegisterAccountButton()
		{
			try
			{
				CalleTiaActivity activity = (CalleTiaActivity)ServletTask.currentInstance().getActivity(Dir.REGISTER_ACCOUNT.ToString());
				if (activity != null) {
					activity.executeStartTask(ServletTask.getFoodApp(), ServletTask.currentInstance().getPrepareServerTransaction(), true, null, null);
				}
			}
			catch (Exception e)
			{
				ServletTask.getFoodApp().handleException(e);
			}
		}









		public bool ShouldCancelBackButton()
		{
			// This page never cancels the back button.
			if (this.disposedYet) return false;

			return false;
		}


		public void ViewDidLoad()
		{
			// The flag makes repeated calls a no-op, so the saved username and the countdown are
			// applied only once.
			if (this.didLoadYet) return;
			this.didLoadYet = true;

			try
			{
				this.OnViewDidLoad();
			}
			catch (Exception e)
			{
				ServletTask.getFoodApp().handleException(e);
			}
		}

		private readonly bool loginsexceeded;
		private int loginExceededTicks = 0;
		private void OnViewDidLoad()
		{
			// set previously saved username
			String lastLoginUsr = ServletTask.getFoodApp().LoginUsr;
			if (!TextUtils.isEmpty(lastLoginUsr))
			{
				this.etUsername.Text = lastLoginUsr;
			}
			else
			{
				this.etUsername.Text = "";
			}


			if (this.loginsexceeded)
			{
				this.etUsername.IsEnabled = false;
				this.etPassword.IsEnabled = false;
				this.loginButton.IsEnabled = false;
				// The label starts at 30 and each one-second tick lowers it, so the form reopens
				// after about 30 seconds.
				this.loginExceededTicks = 30;

				this.tbTimeoutCounter.Text = ConvertX.ToString(this.loginExceededTicks);


				Device.StartTimer(TimeSpan.FromSeconds(1), () =>
				{
						if (this.disposedYet) return false;

					return this.loginTrialsExceededCountdown();
				});
			}
		}

		private bool loginTrialsExceededCountdown()
		{
			// On the tick that reaches zero, the inputs are re-enabled, the panel is hidden and
			// the writer's session id and brarivanExecute are cleared. Returning false then stops
			// the timer; any earlier tick shows the remaining count.
			--this.loginExceededTicks;
			if (this.loginExceededTicks <= 0)
			{
				this.etUsername.IsEnabled = true;
				this.etPassword.IsEnabled = true;
				this.loginButton.IsEnabled = true;
				this.xTimeoutPanel.IsVisible = false;

				ServletTask.getFoodApp().ServletWriter.sessionId = null;
				ServletTask.getFoodApp().ServletWriter.brarivanExecute = null;

				return false;
			}
			this.tbTimeoutCounter.Text = ConvertX.ToString(this.loginExceededTicks);
			return true;
		}



		public void Dispose()
		{
			if (this.disposedYet) return;
			// Setting the flag before OnDisposing makes Dispose idempotent and stops the running
			// timers at their next tick.
			this.disposedYet = true;

			try
			{
				this.OnDisposing();
			}
			catch (Exception e)
			{
				ServletTask.getFoodApp().handleException(e);
			}
		}

		private void OnDisposing()
		{
			// Detaching the content releases the page's view tree; a later pass finds it null and
			// returns.
			if (this.Content == null) return;
			this.Content = null;
		}


		public void ViewWillDisappear()
		{
		}

		public void OnSubIntentStarted(ICalleTiaPage subPage, Intent subIntent)
		{
			try
			{
			}
			catch (Exception e)
			{
				ServletTask.getFoodApp().handleException(e);
			}
		}

	}
}
