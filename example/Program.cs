// The start of the program: Android's part only. The vendor's server stand-in starts on a free loopback port and
// the app's server setting points at it; the device stand-in creates the app's application (which creates the food
// app) and launches the app's launcher activity (which starts MainActivity), or, given a link as argument, starts the
// activity whose intent filter matches it; then the device's screen and touch are read and written as lines on
// standard input and output (see README: screen, tap, type, pick, scan, back, home, resume, wait, quit).
using var server = calletia.server.StandInServer.Start();
com.biz.brarivan.cloud.connections.ServerHttp.BaseAddress = server.BaseAddress.ToString();
if (args.Length == 0) AndroidHost.AndroidDevice.Launch(typeof(calletia.Droid.LauncherActivity));
else if (AndroidHost.AndroidDevice.Open(typeof(calletia.Droid.LauncherActivity).Assembly, args[0]) == null) return 1;
AndroidHost.TextHost.Run(System.Console.In, System.Console.Out);
return 0;
