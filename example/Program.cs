// The start of the program: does Android's part (launches the launcher activity) and runs the text host.
// The Android stand-in that it launches through is not in the build yet; until then it only says so.
System.Console.Error.WriteLine("calletia: the Android host stand-in (stubs/android) is not in the build yet.");
return 1;
