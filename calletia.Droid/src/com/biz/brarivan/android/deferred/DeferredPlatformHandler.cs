/*
 * Gives an Android app its platform services: cache and database paths, named SharedPreferences,
 * status-bar notifications, a lazily created scanner, and thread dispatch. Work handed to
 * executeThread or RunOnUIThread before startThreadsNow is only queued. The first startThreadsNow
 * call clears the notStartedYet gate, sends queued async jobs to a cached thread pool and posts
 * queued UI jobs to a main-looper Handler. Notification entries are buffered under a lock and
 * shown later when the notifier runs as a Runnable. DeferredPreferences writes back only the keys
 * in its change log, and DeferredConnectivity reduces the active network to WiFi, WWAN or
 * NotReachable.
 */
using System;
using System.IO;
using Android.OS;
using Android.Util;
using Java.Util.Concurrent;
using System.Threading.Tasks;
using Android.Content;
using com.biz.brarivan.j2pcl.util;
using Android.Net;
using com.biz.brarivan.j2pcl.lang;
using com.biz.brarivan.webservices;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.app;
using com.biz.brarivan.cloud.lists;

namespace com.biz.brarivan.android.deferred
{
    public sealed class DeferredPlatformHandler : global::android.util.IDeferredPlatformHandler
	{
		readonly FoodApp _foodapp;
		readonly Context _nsobject;
		readonly Handler _uiHandler;
		readonly IExecutorService _threadpool;
		readonly Type targetActivity;

		public const int DEFERREDPLATTFORM_SCAN_CAMERA_ACCESS_PERMISSION = 16;

		public DeferredPlatformHandler (FoodApp foodapp, Context nsobject, Type targetActivity)
		{
			_foodapp = foodapp;
			_nsobject = nsobject;
			this.targetActivity = targetActivity;
			// Bound to the main looper, so anything posted through it runs on the UI thread
			// whichever thread posts it.
			_uiHandler = new Handler (Looper.MainLooper);
			// A cached pool starts threads on demand and reuses idle ones, so there is no fixed
			// limit on how many jobs run at once.
			_threadpool = Executors.NewCachedThreadPool ();
		}

		public string CacheDir {
			get {
				var docsdir = _nsobject.CacheDir; 
				// Creates the cache directory first if it is missing, so callers can write into
				// the returned path straight away.
				if (!docsdir.Exists ()) {
					docsdir.Mkdirs ();
				}
				return docsdir.Path;
			}
		}

		public string getDBFile (string dbname)
		{
			// Database files go in the MyDocuments folder rather than the cache, e.g. dbname
			// "app.db" gives "<MyDocuments>/app.db".
			string docsPath = System.Environment.GetFolderPath (System.Environment.SpecialFolder.MyDocuments);
			string dbPath = Path.Combine (docsPath, dbname);

			return dbPath;
		}

		public void startJNLP(global::android.content.Intent intent, string host, string uri, string jnlpname)
		{
			
		}

		public global::android.util.IDeferredPreferences getNamedSettings (string name)
		{
			// Each call wraps a fresh private-mode SharedPreferences file for that name.
			return new DeferredPreferences(_nsobject.GetSharedPreferences(name, FileCreationMode.Private));
		}

		/// <summary>
		/// Acts both as the notification sink and as the Runnable that displays what the sink has
		/// buffered.
		/// </summary>
		class DeferredNotification : global::android.util.IDeferredNotification, Runnable
		{
			readonly FoodApp _foodapp;
			readonly Context _nsobject;
			readonly Type targetActivity;

			public DeferredNotification(FoodApp foodapp, Context nsobject, Type targetActivity) {
				_foodapp = foodapp;
				_nsobject = nsobject;
				this.targetActivity = targetActivity;

				updateList = new J2CVector<Updates4Report>();
			}

			public void run()
			{
				try
				{
					// Locks the same list that handleUpdates4Report adds to, so an entry added
					// during display is neither lost between the loop and Clear nor iterated while
					// it changes.
					lock (updateList)
					{
						foreach (var abean in updateList)
						{
							sendNotificationGUI(abean);
						}
						updateList.Clear();
					}
				}
				catch (Exception er) {
					_foodapp.handleException(er);
				}
			}

			void sendNotificationGUI(Updates4Report abean)
			{
				try
				{
					if (abean == null) return;
					// Entries whose update and watched counts are both zero or negative produce no
					// notification.
					if (abean.updcount <= 0 && abean.watchedcount <= 0) return;
					
					var nmgr = (Android.App.NotificationManager) _nsobject.GetSystemService(Android.Content.Context.NotificationService);

					// Creates an explicit intent for an Activity in your app

					var resultIntent = new Intent(_nsobject, targetActivity);
					// The stack builder object will contain an artificial back stack for the
					// started Activity.
					// This ensures that navigating backward from the Activity leads out of
					// your application to the Home screen.
					resultIntent.AddFlags(ActivityFlags.ClearTop);

					// Adds an integer extra of 1 under this key to the intent that starts the
					// target activity.
					resultIntent.PutExtra("activity.notification.start.subactivity", 1);

					Android.Support.V4.App.TaskStackBuilder stackBuilder = Android.Support.V4.App.TaskStackBuilder.Create(_nsobject);
					stackBuilder.AddParentStack(Java.Lang.Class.FromType(targetActivity));
					stackBuilder.AddNextIntent(resultIntent);
					// Request code 0 with UpdateCurrent makes each new notification reuse the same
					// pending intent, with its extras replaced.
					Android.App.PendingIntent resultPendingIntent = stackBuilder.GetPendingIntent(
						0,
						(int) Android.App.PendingIntentFlags.UpdateCurrent
					);

					// Icons are looked up by drawable name at runtime, and an unknown name yields
					// identifier 0. SetDefaults(-1) turns on all default sound, vibration and
					// light only when alert is set.
					var mBuilder =
						new Android.Support.V4.App.NotificationCompat.Builder(_nsobject)
							.SetSmallIcon(_nsobject.Resources.GetIdentifier(abean.smallicon, "drawable",  _nsobject.PackageName))
							.SetLargeIcon(Android.Graphics.BitmapFactory.DecodeResource(_nsobject.Resources,  _nsobject.Resources.GetIdentifier(abean.largeicon, "drawable", _nsobject.PackageName)))
							.SetStyle(new Android.Support.V4.App.NotificationCompat.BigTextStyle()
								.BigText(abean.msg))
							.SetContentTitle(abean.title)
							.SetContentText(abean.msg)
							.SetWhen(abean.stmp)
							.SetContentInfo(abean.updcount.ToString())
							.SetDefaults(abean.alert? -1: 0)
						    .SetTicker(abean.title)//show this text on Statusbar
							.SetAutoCancel(true);
					
					mBuilder.SetContentIntent(resultPendingIntent);
					// alarmmode is the notification id, so a later entry with the same alarmmode
					// replaces the earlier notification instead of adding one.
					nmgr.Notify(abean.alarmmode, mBuilder.Build()); //value is ID, must be unique

				}
				catch (Exception er) {
					_foodapp.handleException(er);
				}
			}

			public void ShowToast ()
			{
			}

			class Updates4Report
			{
				public string title { get; set; }
				public string msg { get; set; }
				public int updcount { get; set; }
				public int watchedcount { get; set; }
				public long stmp { get; set; }
				public bool alert { get; set; }
				public int alarmmode { get; set; }
				public string smallicon { get; set; }
				public string largeicon { get; set; }
			}

			readonly J2CList<Updates4Report> updateList;

			#region IDeferredNotification implementation

			public void handleUpdates4Report(string title, string msg, int updcount, int watchedcount, long stmp, bool alert, int alarmmode, string smallimg, string largeimg)
			{
				lock (updateList)
				{
					//add to next check (because system might by checked runtime)
					updateList.add(new Updates4Report() { title = title, msg = msg, updcount = updcount, watchedcount = watchedcount,  stmp=stmp, alert=alert, alarmmode = alarmmode, smallicon = smallimg, largeicon=largeimg});
				}
				// Entries are only buffered here; they reach the status bar when invokeLater calls
				// run.
				_foodapp.invokeLater(this);
			}

			public void handleUpdates4Report(ABOSearchModel resultmodel)
			{
				
			}

			#endregion

		}
			
		public global::android.util.IDeferredNotification getToastNotification (string atxt, int duration, string param)
		{
			// Each call returns a new notifier with its own empty buffer; the text, duration and
			// param arguments are not used.
			return new DeferredNotification (_foodapp, _nsobject, targetActivity);
		}

		public global::android.util.IDeferredNotification getTileNotification ()
        {
			// Also returns a new, independent notifier on each call.
			return new DeferredNotification (_foodapp, _nsobject, targetActivity);
		}

		public Task writeErrorToFile (string appName, string msg)
		{
			return null;
		}

		DeferredScanner _deferredScanner;

		public global::android.util.IDeferredScanner getScanner()
		{
			// Created on first use and shared until resetScanner discards it.
			if (_deferredScanner == null) _deferredScanner = new DeferredScanner(_nsobject);

			return _deferredScanner;
		}

		public void resetScanner()
		{
			// Stops the current scanner before dropping it, so the next getScanner call builds a
			// fresh one.
			if (_deferredScanner != null) _deferredScanner.IsScanning = false;
			_deferredScanner = null;
		}

		/// <summary>
		/// Shared gate for executeThread, RunOnUIThread and startThreadsNow: while true, work is
		/// queued instead of run.
		/// </summary>
		bool notStartedYet = true;

		readonly J2CList<com.biz.brarivan.j2pcl.lang.Runnable> startQueueAsync = new J2CVector<com.biz.brarivan.j2pcl.lang.Runnable>();
		readonly J2CList<com.biz.brarivan.j2pcl.lang.Runnable> startQueueGUI = new J2CVector<com.biz.brarivan.j2pcl.lang.Runnable>();
		#region IDeferredDeferredPlatformHandler implementation

		public void startThreadsNow()
		{
			// Only the first call starts anything; later calls return here.
			if (!notStartedYet)
			{
				return;
			}
			notStartedYet = false;
			foreach (var aj in startQueueAsync)
			{
				executeThread(aj);
			}
			// Queued UI runnables are posted in the order they were queued, after the async jobs
			// have been handed to the pool.
			RunOnUIThread(startQueueGUI.ToArray());
		}

		#region IRunnable implementation

		sealed class RunnableDelegate : Java.Lang.Object, Java.Lang.IRunnable
		{
			readonly com.biz.brarivan.j2pcl.lang.Runnable _run;
			public RunnableDelegate(com.biz.brarivan.j2pcl.lang.Runnable arun)
			{
				_run = arun;
			}

			#region IRunnable implementation

			/// <summary>
			/// Catches and logs any exception from the wrapped runnable, so it does not escape onto
			/// the pool thread.
			/// </summary>
			public void Run()
			{
				try
				{
					_run.run();
				}
				catch (Exception erxm)
				{
					global::android.util.Log.e("RunnableDelegate", "unhandled exception", erxm);
				}
			}

			#endregion

		}
		#endregion

		/// <summary>
		/// Execute the specified run in a thread.
		/// </summary>
		/// <param name="runnable">Run.</param>
		public void executeThread(com.biz.brarivan.j2pcl.lang.Runnable runnable)
		{
			try
			{
				// Before startThreadsNow, jobs wait in startQueueAsync; after it, each goes
				// straight to the pool.
				if (notStartedYet)
				{
					startQueueAsync.add(runnable);
				}
				else
				{
					_threadpool.Execute(new RunnableDelegate(runnable));
				}
			}
			catch (Exception erxm)
			{
				global::android.util.Log.e("executeThread", "unhandled exception", erxm);
			}
		}

		// Runs on UI thread
		public void RunOnUIThread(com.biz.brarivan.j2pcl.lang.Runnable[] runnables)
		{
			try
			{
				if (notStartedYet)
				{
					foreach (var a in runnables)
					{
						startQueueGUI.add(a);
					}
				}
				else
				{
					foreach (var atask in runnables)
					{
						// Posts each runnable separately, so an exception in one is logged and
						// does not stop the others.
						_uiHandler.Post(() =>
						{
							try
							{
								atask.run();
							}
							catch (Exception erxm)
							{
								global::android.util.Log.e("_uiHandler.Post", "unhandled exception", erxm);
							}
						});
					}
				}
			}
			catch (Exception erxm)
			{
				global::android.util.Log.e("RunOnUIThread", "unhandled exception", erxm);
			}
		}

		#endregion
	}
	/// <summary>
	/// SharedPreferences
	/// </summary>
	public sealed partial class DeferredPreferences: global::android.util.IDeferredPreferences
	{
		readonly Android.Content.ISharedPreferences prefs;

		readonly PrefDictionary _values;

		public System.Collections.Generic.IDictionary<string, object> Values {
			get
			{
				return _values;
			}
		}

		/// <summary>
		/// Replays the change log: for added or replaced keys it writes the current value as
		/// string, long, bool or int. Null values, other types and keys that are no longer present
		/// are skipped. For example, Values["n"] = 5 (int) fails the long check and is written with
		/// PutInt.
		/// </summary>
		public void commit()
		{
			J2CVector<PrefDictionary.PrefDictionaryChangedEventArgs> log = _values.getChangeLog();

			var edit = prefs.Edit();

			foreach (var change in log)
			{
				switch(change.CollectionChange)
				{
					case PrefDictionary.CollectionChange.ItemReplace:

						if (_values.ContainsKey(change.Key))
						{
							var value = _values[change.Key];

							if (value != null)
							{
								if (value is string)
								{
									edit.PutString (change.Key, (string) value);
								}
								else   if (value is long || value is long?)
								{
									edit.PutLong (change.Key, (long) value);
								}
								else   if (value is bool || value is bool? || value is bool)
								{
									edit.PutBoolean (change.Key, (bool) value);
								}
								else   if (value is int || value is int?)
								{
									edit.PutInt (change.Key, (int) value);
								}
							}
						}
						break;

					case PrefDictionary.CollectionChange.ItemRemove:
						// Removed keys are deleted from the stored preferences whatever their
						// earlier type.
						edit.Remove (change.Key);
						break;

					case PrefDictionary.CollectionChange.ItemAdd:

						if (_values.ContainsKey(change.Key))
						{
							var value = _values[change.Key];

							if (value != null)
							{
								if (value is string)
								{
									edit.PutString (change.Key, (string) value);
								}
								else   if (value is long? || value is long)
								{
									edit.PutLong (change.Key, (long) value);
								}
								else   if (value is bool || value is bool? || value is bool)
								{
									edit.PutBoolean (change.Key, (bool) value);
								}
								else   if (value is int || value is int?)
								{
									edit.PutInt (change.Key, (int) value);
								}
							}
						}
						break;
				}
			}

			// Apply saves the edit in memory at once and writes it to disk in the background;
			// clearing the log afterwards means the next commit writes only newer changes.
			edit.Apply ();
			log.Clear ();
		}

	}

	public sealed class DeferredConnectivity: global::android.util.IDeferredConnectivity
	{
		readonly Context _nsobject;

		public DeferredConnectivity(Context nsobject)
		{
			_nsobject = nsobject;
		}

		public global::android.net.NetworkInfo ActiveNetworkInfo
		{
			get
			{
				// ActiveNetworkInfo is null when no network is active, and that case falls through
				// to NotReachable.
				var isOnline = ((ConnectivityManager) _nsobject.GetSystemService(Context.ConnectivityService)).ActiveNetworkInfo;

				if (isOnline != null) {
					if (isOnline.IsConnected) {
						var aType = isOnline.Type;
						// Wi-Fi maps to WiFi; any other connected type, such as mobile data, maps
						// to WWAN.
						if (aType == ConnectivityType.Wifi) {//prefer Wifi
							return new DefaultNetworkInfo(NetworkStatus.WiFi);
						} else {
							return new DefaultNetworkInfo(NetworkStatus.WWAN);
						}
					}
				}
				return new DefaultNetworkInfo(NetworkStatus.NotReachable);
			}
		}
	}

}
