// The start of the program: Android's part only. The vendor's server stand-in starts on a free loopback port and
// the app's server setting points at it; the device stand-in launches the app's launcher activity (which creates
// the food app and starts MainActivity); then the device's screen and touch are read and written as lines on
// standard input and output (see README: screen, tap, type, pick, scan, back, wait, quit).
using var server = calletia.server.StandInServer.Start();
com.biz.brarivan.cloud.connections.ServerHttp.BaseAddress = server.BaseAddress.ToString();
AndroidHost.AndroidDevice.Launch(typeof(calletia.Droid.LauncherActivity));
AndroidHost.TextHost.Run(System.Console.In, System.Console.Out);
