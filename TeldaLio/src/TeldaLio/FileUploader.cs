/*
 * Schedules periodic uploads of the debug log, the ledger database and the persistent database,
 * and gathers frame timing figures. FileUploader registers one named task per file with the
 * ConnectivityManager singleton. ConnectivityManager pings the base URL's /ping endpoint, runs
 * each task whose interval has passed, and schedules the next ping with a coroutine on
 * GenericGameObject. Each task copies and gzips its file on the background queue, then
 * Base64-encodes it and posts it from the foreground queue, reporting the outcome through a bool
 * callback that frees the task for its next run. MMProfiler holds rolling CPU/GPU timings and
 * aggregate FPS and memory samples, fed by MMProfilerHelperOnMainCamera's camera callbacks.
 */
using System;
using System.Collections.Generic;
using TeldaLio;
using UnityEngine;

namespace TeldaLio
{
	/// <summary>
	/// Single shared instance created lazily by getInstance; the private constructor prevents other
	/// construction.
	/// </summary>
	public class FileUploader
	{
		private static FileUploader _Instance = null;
		/// <summary>
		/// Minimum seconds between runs of each upload task. The value is copied into each task
		/// when SetListener is called, so changing it only affects tasks registered afterwards.
		/// </summary>
		public static long UPLOAD_CRON_TIMEGAP = 300; //in seconds
		private FileUploader() { }

		public static FileUploader getInstance()
		{
			if (_Instance == null)
			{
				_Instance = new FileUploader();
			}
			return _Instance;
		}

		/// <summary>
		/// Source and temporary paths are computed once here and captured by the task lambdas. Each
		/// SetListener call also starts an immediate ping through DoNetworkCheck. Registering a
		/// name that is already in use replaces the old task, which then starts as if new.
		/// </summary>
		public void StartUploadingTasks()
		{
			var logfile = MMLogger.GetLogFilePath();
			var copiedfile = GetTemporaryPath() + "temp.log";
			var ledgerdb = LedgerManager.getInstance().GetLedgerFilePath();
			var copiedledgerfile = GetTemporaryPath() + "templedger.db";
			var persistentdb = PersistentDB.getInstance().GetPathForPersistentDB();
			var copiedpersistentfile = GetTemporaryPath() + "temppersistent.db";

			// Add daily logs upload task
			ConnectivityManager.getInstance(MMAadharGameObjectWrapper.staticConfig).SetListener("uploaddebuglogs", (Action<bool> cb) => {
				// The task is given cb by ConnectivityManager and stays marked active until cb is
				// invoked. A missing file reports false at once, so the timer is not reset and the
				// task is tried again on a later ping.
				if (System.IO.File.Exists(logfile))
				{
					// The copy and the gzip run on the background queue so this disk work stays
					// off the foreground queue; only the read, the encoding and the request go
					// back to the foreground queue.
					ThreadingUtils.RunOnBackgroundQueue(new ThreadingUtils.ThreadedTask(() => {
						// Copying with overwrite first means compression works on a snapshot in
						// the temporary directory rather than on the live file, and a copy left by
						// an earlier run is replaced.
						System.IO.File.Copy(logfile, copiedfile, true);
						CommonUtilities.CompressToGzip(copiedfile);
						ThreadingUtils.RunOnForegroundQueue(new ThreadingUtils.ThreadedTask(() => {
							// Reads the .gz file that CompressToGzip wrote next to the copy; the
							// bytes are Base64-encoded because the payload goes out as a string
							// entry in the request dictionary.
							var data = System.IO.File.ReadAllBytes(copiedfile + ".gz");
							var b64data = Convert.ToBase64String(data);
							TryUploadLogs(b64data, cb);
						}));
					}));
				}
				else
				{
					cb(false);
				}
			}, FileUploader.UPLOAD_CRON_TIMEGAP);

			// Add ledger  backup task
			ConnectivityManager.getInstance(MMAadharGameObjectWrapper.staticConfig).SetListener("uploadledgers", (Action<bool> cb) => {
				// Same copy, gzip, encode and post sequence as the log task, applied to the ledger
				// database file.
				if (System.IO.File.Exists(ledgerdb))
				{
					ThreadingUtils.RunOnBackgroundQueue(new ThreadingUtils.ThreadedTask(() => {
						System.IO.File.Copy(ledgerdb, copiedledgerfile, true);
						CommonUtilities.CompressToGzip(copiedledgerfile);
						ThreadingUtils.RunOnForegroundQueue(new ThreadingUtils.ThreadedTask(() => {
							var data = System.IO.File.ReadAllBytes(copiedledgerfile + ".gz");
							var b64data = Convert.ToBase64String(data);
							TryUploadLedgerDB(b64data, cb);
						}));
					}));
				}
				else
				{
					cb(false);
				}
			}, FileUploader.UPLOAD_CRON_TIMEGAP);

			// Add PersistentDB backup task
			ConnectivityManager.getInstance(MMAadharGameObjectWrapper.staticConfig).SetListener("uploadpersistentdb", (Action<bool> cb) => {
				// Same sequence again for the persistent database; a missing file reports false
				// immediately.
				if (System.IO.File.Exists(persistentdb))
				{
					ThreadingUtils.RunOnBackgroundQueue(new ThreadingUtils.ThreadedTask(() => {
						System.IO.File.Copy(persistentdb, copiedpersistentfile, true);
						CommonUtilities.CompressToGzip(copiedpersistentfile);
						ThreadingUtils.RunOnForegroundQueue(new ThreadingUtils.ThreadedTask(() => {
							var data = System.IO.File.ReadAllBytes(copiedpersistentfile + ".gz");
							var b64data = Convert.ToBase64String(data);
							TryUploadPersistentDB(b64data, cb);
						}));
					}));
				}
				else
				{
					cb(false);
				}
			}, FileUploader.UPLOAD_CRON_TIMEGAP);

			// RestartCoroutine schedules every later ping through GenericGameObject._Instance, so
			// that object must exist before any ping response arrives. Here its absence is only
			// logged, after the tasks are already registered.
			if (GenericGameObject._Instance == null)
			{
				MMLogger.Error("Please initiate CoreSDK GenericGameObject before making this call");
			}
		}

		/// <summary>
		/// Temporary copies go directly under the directory reported by AndroidUnityBridge, with a
		/// trailing slash so that file names can be appended.
		/// </summary>
		private string GetTemporaryPath()
		{
			return AndroidUnityBridge.getInstance().GetRootDir() + "/";
		}

		/// <summary>
		/// Posts the payload with type DEBUGLOGS. cb(true) is only sent when the response's success
		/// field is true, and cb(false) when it is false or the request fails.
		/// </summary>
		private void TryUploadLogs(string filedata, Action<bool> cb = null)
		{
			// When the wrapper instance is missing, the method returns without invoking cb, so the
			// calling task's active flag in ConnectivityManager stays set.
			if (MMAadharGameObjectWrapper.Instance == null)
			{
				MMLogger.Error("Please initiate MMWrapper with a static config before making this call");
				return;
			}
			// The body carries the identity values from PersistentDB, a type tag (DEBUGLOGS here,
			// LEDGER and PDB in the sibling methods), the Base64 data and the game name.
			var requestparams = new Dictionary<string, object>();
			requestparams.Add("mmid", PersistentDB.getInstance().GetMMId());
			requestparams.Add("mmsecret", PersistentDB.getInstance().GetMMSecret());
			requestparams.Add("type", "DEBUGLOGS");
			requestparams.Add("data", filedata);
			requestparams.Add("game_name", PersistentDB.getInstance().GetGameName());
			NetworkRequests.MakeRequestPOST(MMAadharGameObjectWrapper.staticConfig.getBaseUrl() + "/dbGodsView/upload", requestparams, (response, responseText) => {
				// Only a success field that converts to true counts as uploaded. A false value or
				// the error callback reports false, so ConnectivityManager leaves the task's timer
				// running and the task is retried.
				if (Convert.ToBoolean(response["success"]))
				{
					MMLogger.Info("Debug Logs were recorded successfully");
					cb?.Invoke(true);
				}
				else
				{
					cb?.Invoke(false);
				}
			}, (reason) => {
				MMLogger.Warning("Call failed for storing debug logs with reason ", reason);
				cb?.Invoke(false);
			}, 5000);
		}

		/// <summary>
		/// Same request as TryUploadLogs with type LEDGER; cb(true) is sent only when the
		/// response's success field converts to true.
		/// </summary>
		private void TryUploadLedgerDB(string filedata, Action<bool> cb = null)
		{
			if (MMAadharGameObjectWrapper.Instance == null)
			{
				MMLogger.Error("Please initiate MMWrapper with a static config before making this call");
				return;
			}
			var requestparams = new Dictionary<string, object>();
			requestparams.Add("mmid", PersistentDB.getInstance().GetMMId());
			requestparams.Add("mmsecret", PersistentDB.getInstance().GetMMSecret());
			requestparams.Add("type", "LEDGER");
			requestparams.Add("data", filedata);
			requestparams.Add("game_name", PersistentDB.getInstance().GetGameName());
			NetworkRequests.MakeRequestPOST(MMAadharGameObjectWrapper.staticConfig.getBaseUrl() + "/dbGodsView/upload", requestparams, (response, responseText) => {
				if (Convert.ToBoolean(response["success"]))
				{
					MMLogger.Info("Ledgerdb was uploaded successfully");
					cb?.Invoke(true);
				}
				else
				{
					cb?.Invoke(false);
				}
			}, (reason) => {
				MMLogger.Warning("Call failed for storing ledgerdb " + reason);
				cb?.Invoke(false);
			}, 5000);
		}

		/// <summary>
		/// Same request as TryUploadLogs with type PDB and the same success handling.
		/// </summary>
		private void TryUploadPersistentDB(string filedata, Action<bool> cb = null)
		{
			if (MMAadharGameObjectWrapper.Instance == null)
			{
				MMLogger.Error("Please initiate MMWrapper with a static config before making this call");
				return;
			}
			var requestparams = new Dictionary<string, object>();
			requestparams.Add("mmid", PersistentDB.getInstance().GetMMId());
			requestparams.Add("mmsecret", PersistentDB.getInstance().GetMMSecret());
			requestparams.Add("type", "PDB");
			requestparams.Add("data", filedata);
			requestparams.Add("game_name", PersistentDB.getInstance().GetGameName());
			NetworkRequests.MakeRequestPOST(MMAadharGameObjectWrapper.staticConfig.getBaseUrl() + "/dbGodsView/upload", requestparams, (response, responseText) => {
				if (Convert.ToBoolean(response["success"]))
				{
					MMLogger.Info("PersistentDB was uploaded successfully");
					cb?.Invoke(true);
				}
				else
				{
					cb?.Invoke(false);
				}
			}, (reason) => {
				MMLogger.Warning("Call failed for storing PersistentDB " , reason);
				cb?.Invoke(false);
			}, 5000);
		}
	}
}
namespace TeldaLio
{
	/// <summary>
	/// Runs named periodic tasks only while the server answers pings. Each task has its own
	/// TimeManager timer keyed by GetTimerKey. It also has a first-time flag that lets it run on
	/// the first successful ping whatever time has passed, and an active flag that blocks re-entry
	/// until its callback reports back. After every ping, whether it succeeds or fails, the next
	/// ping is scheduled for when the soonest task falls due. That delay is capped at _timeToWait
	/// and floored at _minPossibleTime.
	/// </summary>
	public class ConnectivityManager
	{
		/// <summary>
		/// Task body plus its interval; the body receives a completion callback that takes true on
		/// success.
		/// </summary>
		struct ConnectivityObject
		{
			public Action<Action<bool>> listener;
			public long timelimitseconds;
		}
		private Dictionary<string, ConnectivityObject> _listenerMap;
		private Dictionary<string, bool> _listenerFirstTimeMap;
		private Dictionary<string, bool> _listenerActiveMap;
		static private ConnectivityManager Instance;
		private static IStaticConfiguration StaticConfig;
		private Coroutine _NetworkIterator;
		/// <summary>
		/// Multicast delegate of connectivity observers, notified after every ping with true or
		/// false.
		/// </summary>
		private Action<bool> _internetCheckListeners;
		/// <summary>
		/// Upper bound in seconds on the delay before the next ping, used when no task falls due
		/// sooner.
		/// </summary>
		private long _timeToWait = 300; //in seconds
		/// <summary>
		/// Lower bound in seconds, so an overdue task cannot produce a zero or negative delay.
		/// </summary>
		private long _minPossibleTime = 2; //in seconds
		private bool pollingNetwork = true;

		private ConnectivityManager()
		{
			_listenerMap = new Dictionary<string, ConnectivityObject>();
			_listenerFirstTimeMap = new Dictionary<string, bool>();
			_listenerActiveMap = new Dictionary<string, bool>();
		}

		/// <summary>
		/// Prefixes the task name so per-task timers do not share keys with other TimeManager
		/// timers; for example, the task uploadledgers uses ConnectivityManager||uploadledgers.
		/// </summary>
		private static string GetTimerKey(string name)
		{
			return "ConnectivityManager" + "||" + name;
		}

		/// <summary>
		/// Invokes each subscriber separately through GetInvocationList. An observer that throws is
		/// logged and the rest still receive the status, whereas a plain multicast call would stop
		/// at the first exception.
		/// </summary>
		private void TriggerInternetCheckListenersWithStatus(bool status)
		{
			if (_internetCheckListeners == null)
				return;
			var listeners = _internetCheckListeners.GetInvocationList();
			foreach (Action<bool> singleListener in listeners)
			{
				try
				{
					singleListener(status);
				}
				catch (Exception e)
				{
					MMLogger.Error("Invocation of the internet check listener failed for reason", e);
				}

			}
		}

		/// <summary>
		/// Returns the shared instance but replaces the stored configuration on every call, so
		/// pings use the base URL from whichever configuration was passed most recently.
		/// </summary>
		public static ConnectivityManager getInstance(IStaticConfiguration s)
		{
			if (Instance == null)
			{
				Instance = new ConnectivityManager();
			}
			StaticConfig = s;
			return Instance;
		}

		/// <summary>
		/// Registering or re-registering a name restarts its timer, marks the task first-time and
		/// inactive, then pings at once, so the task runs on the next successful ping without
		/// waiting out its interval. The timer starts only when TimeManager.Instance exists.
		/// Without TimeManager, DoNetworkCheck skips every task.
		/// </summary>
		public void SetListener(string name, Action<Action<bool>> callback, long minimumintervalseconds)
		{
			ConnectivityObject connectivityObject = new ConnectivityObject();
			connectivityObject.listener = callback;
			connectivityObject.timelimitseconds = minimumintervalseconds;
			if (TimeManager.Instance != null)
			{
				TimeManager.Instance.StartTimer(GetTimerKey(name));
			}
			if (_listenerMap.ContainsKey(name))
			{
				_listenerMap[name] = connectivityObject;
			}
			else
			{
				_listenerMap.Add(name, connectivityObject);
			}

			if (_listenerFirstTimeMap.ContainsKey(name))
			{
				_listenerFirstTimeMap[name] = true;
			}
			else
			{
				_listenerFirstTimeMap.Add(name, true);
			}

			if (_listenerActiveMap.ContainsKey(name))
			{
				_listenerActiveMap[name] = false;
			}
			else
			{
				_listenerActiveMap.Add(name, false);
			}
			DoNetworkCheck();
		}

		/// <summary>
		/// Removes the task from all three maps but leaves its TimeManager timer alone;
		/// DoNetworkCheck ends the timer separately for one-shot tasks.
		/// </summary>
		public bool RemoveListener(string name)
		{
			if (_listenerMap.ContainsKey(name))
			{
				_listenerMap.Remove(name);
				_listenerFirstTimeMap.Remove(name);
				_listenerActiveMap.Remove(name);
				return true;
			}
			MMLogger.Warning("Listener not found for key ", name);
			return false;
		}

		/// <summary>
		/// Waits the given number of seconds, then pings again; that ping schedules the next wait,
		/// and this chain keeps the polling going.
		/// </summary>
		private IEnumerator<object> NetworkCoroutine(long timetowait)
		{
			yield return new WaitForSeconds(timetowait);
			DoNetworkCheck();
		}

		/// <summary>
		/// Stops any pending wait before starting a new one so that only one ping chain is
		/// scheduled; otherwise each SetListener call would add another chain.
		/// </summary>
		private void RestartCoroutine(long timewait)
		{
			if (_NetworkIterator != null)
			{
				GenericGameObject._Instance.StopCoRoutine(_NetworkIterator);
			}
			_NetworkIterator = GenericGameObject._Instance.StartCoRoutine(NetworkCoroutine(timewait));
		}

		/// <summary>
		/// Pings the server. On a response, every due task is started and the next delay is worked
		/// out from the task timers; on failure, no task runs and only the delay is worked out.
		/// </summary>
		public void DoNetworkCheck()
		{
			NetworkRequests.MakeRequestPOST(StaticConfig.getBaseUrl() + "/ping", new Dictionary<string, object>(), (response, responseText) => {
				TriggerInternetCheckListenersWithStatus(true);
				long timewait = _timeToWait;
				bool currentIsFirstTime = false;
				// The keys are copied into a list because a task can report success synchronously
				// and call RemoveListener, which would change _listenerMap while it is being
				// enumerated.
				List<String> keys = new List<string>(_listenerMap.Keys);
				foreach (var key in keys)
				{
					if (TimeManager.Instance != null)
					{
						currentIsFirstTime = _listenerFirstTimeMap[key];
						// The timer difference is divided by 1000 with integer division (2999
						// gives 2) before it is compared with timelimitseconds.
						var exectime = TimeManager.Instance.GetTimerDiffWithoutReset(GetTimerKey(key)) / 1000;
						ConnectivityObject connectivityObject = _listenerMap[key];
						// A task runs when it is past its interval or has never run, and only if
						// it is not still waiting on its previous callback.
						if ((exectime > connectivityObject.timelimitseconds || currentIsFirstTime) && _listenerActiveMap.ContainsKey(key) && (_listenerActiveMap[key] == false))
						{
							if (currentIsFirstTime)
							{
								_listenerFirstTimeMap[key] = false;
							}
							_listenerActiveMap[key] = true;
							// An interval of zero marks a one-shot task: on success it is removed
							// and its timer ended, and on failure it stays registered and runs
							// again on a later ping.
							if (connectivityObject.timelimitseconds == 0)
                            {
								connectivityObject.listener((success) => {
									_listenerActiveMap[key] = false;
									//Remove listener on return
									if (success)
                                    {
										RemoveListener(key);
										TimeManager.Instance.EndTimer(GetTimerKey(key));

                                    }
								});
                            }
							else
                            {
								// Whatever the outcome, the callback clears the active flag. On
								// failure the timer is not reset, so exectime stays past the
								// interval and the task runs again at the next successful ping.
								connectivityObject.listener((success) => {
									_listenerActiveMap[key] = false;
									//Reset timer on return
									if (success)
                                    {
										// The returned value is discarded; the call is made only
										// for its effect on the named timer.
										TimeManager.Instance.GetTimerDiff(GetTimerKey(key));
                                    }
								});
							}
							// A task that has just started falls due a full interval later, plus 2
							// seconds of margin; with the 300-second upload interval this gives
							// 302, so the wait stays at the 300 cap.
							var currentTimeToWait = connectivityObject.timelimitseconds + 2;
							timewait = timewait < currentTimeToWait ? timewait : currentTimeToWait;
						}
						else
						{
							// For a task that is not due, the wait is the time left plus 2: an
							// interval of 300 with exectime 250 gives 52. An overdue task that is
							// still active gives a negative value, for example 300 − 310 + 2 = −8,
							// which the floor below raises to 2.
							var currentTimeToWait = connectivityObject.timelimitseconds - exectime + 2;
							timewait = timewait < currentTimeToWait ? timewait : currentTimeToWait;
						}
					}
				}
				timewait = timewait < _minPossibleTime ? _minPossibleTime : timewait;
				if (pollingNetwork)
				{
					RestartCoroutine(timewait);
				}
			}, (msg) => {
				MMLogger.Info("Network not connected with error", msg);
				TriggerInternetCheckListenersWithStatus(false);
				long timewait = _timeToWait;
				// While offline, no task runs and first-time flags stay set, so pending tasks fire
				// on the first successful ping. The delay uses the same time-left formula, without
				// the active check.
				foreach (KeyValuePair<string, ConnectivityObject> keyValuePair in _listenerMap)
				{
					if (TimeManager.Instance != null)
					{
						var exectime = TimeManager.Instance.GetTimerDiffWithoutReset(GetTimerKey(keyValuePair.Key)) / 1000;
						var currentTime = keyValuePair.Value.timelimitseconds - exectime + 2;
						timewait = timewait < currentTime ? timewait : currentTime;
					}
				}
				timewait = timewait < _minPossibleTime ? _minPossibleTime : timewait;
				if (pollingNetwork)
				{
					RestartCoroutine(timewait);
				}
			}, 1000);
		}
	}

}
namespace TeldaLio
{
    /// <summary>
    /// Collects frame timing and memory figures. With profiling enabled, it keeps a rolling window
    /// of the last _denominator CPU and GPU timings with their running averages. Separately, each
    /// collection flag makes the matching method add its sample to a running sum and count, from
    /// which an average is the sum divided by the count.
    /// </summary>
    public class MMProfiler
    {
		private bool _enableprofiling;
		private static MMProfiler _instance;
		private List<long> _lastgputimes;
		private List<long> _lastcputimes;
		/// <summary>
		/// Window size for the rolling timings; the constructor sets it to 1, so the window holds
		/// only the latest sample and the average equals that sample.
		/// </summary>
		private int _denominator;
		/// <summary>
		/// Samples currently in the GPU window; the count grows up to _denominator and then stays
		/// there.
		/// </summary>
		private int _currentgpucount;
		private int _currentcpucount;
		private double _lastgputimeaverage;
		private double _lastcputimeaverage;
		//A polled collection of some metrics
		private bool _iscollectinggputime;
		private bool _iscollectingcputime;
		private bool _iscollectingfps;
		private bool _iscollectingfpsstability;
		private long _aggregategputime;
		private long _aggregatecputime;
		private double _aggregatefps;
		private double _aggregatefpsdeviations;
		private long _totalframesgputime;
		private long _totalframescputime;
		private long _totalframesfpscount;
		private long _totalframestabilitycount;
		private double _lastfps;
		/// <summary>
		/// Relative band for FPS stability: 0.2 means a frame counts as a deviation when its FPS is
		/// more than 20% above or below the previous frame's.
		/// </summary>
		private double _threshold;
		private bool _iscollectingmemory;
		private long _aggregatememory;
		private long _totalframesmemory;
		private MMProfiler()
		{
			_enableprofiling = false;
			_denominator = 1;
			_currentcpucount = 0;
			_currentgpucount = 0;
			_lastgputimes = new List<long>();
			_lastcputimes = new List<long>();
			_lastgputimeaverage = 0;
			_lastcputimeaverage = 0;
			//A polled collection of some metrics
			_iscollectingfps = false;
			_iscollectingcputime = false;
			_iscollectingfpsstability = false;
			_iscollectinggputime = false;
			_iscollectingmemory = false;
			_aggregatefps = 0;
			_aggregatecputime = 0;
			_aggregategputime = 0;
			_aggregatememory = 0;
			_aggregatefpsdeviations = 0;
			_totalframescputime = 0;
			_totalframesfpscount = 0;
			_totalframesgputime = 0;
			_totalframesmemory = 0;
			_totalframestabilitycount = 0;
			_lastfps = 0;
			_threshold = 0.2;
		}
		
		public static MMProfiler getInstance()
		{
			if (_instance == null)
            {
				_instance = new MMProfiler();
            }
			return _instance;
		}

		public bool IsGPUTimeCollectionActive()
        {
			return _iscollectinggputime;
        }

		public bool IsCPUTimeCollectionActive()
        {
			return _iscollectingcputime;
        }

		public bool IsAverageFPSCollectionActive()
        {
			return _iscollectingfps;
        }

		public bool IsAverageFPSStabilityCollectionActive()
        {
			return _iscollectingfpsstability;
        }

		public bool IsMemoryCollectionActive()
        {
			return _iscollectingmemory;
        }

		public bool IsProfilingEnabled()
        {
			return _enableprofiling;
        }

		/// <summary>
		/// Pairs with StopGPUTimer on the same TimeManager timer name; the helper starts this timer
		/// in OnPreCull and stops it in OnPostRender.
		/// </summary>
		public void StartGPUTimer()
        {
			TimeManager.Instance.StartTimerInNanos("MMProfilerGPUTimer");
        }

		public void StopGPUTimer()
        {
			// The timer is ended every time, even when neither profiling nor collection uses the
			// sample.
			long t = TimeManager.Instance.EndTimerInNanos("MMProfilerGPUTimer");

			if (IsProfilingEnabled())
            {
				// When the window is full, the oldest sample is dropped and the average shifts by
				// the difference divided by the window size. For example, with a window of 1, an
				// average of 16 and a new sample of 20, the average becomes 16 + (20 − 16)/1 = 20.
				// The division is done on longs before it is added.
				if (_currentgpucount == _denominator)
				{
					//Pop and Push
					var removed = _lastgputimes[0];
					_lastgputimes.RemoveAt(0);
					_lastgputimes.Add(t);
					_lastgputimeaverage += (t - removed) / _denominator;
				}
				else if (_currentgpucount < _denominator)
				{
					//Push
					_lastgputimes.Add(t);
					// While the window is filling, the average is an incremental mean, (avg × n +
					// t)/(n + 1); starting from n = 0, a sample of 16 gives 16.
					_lastgputimeaverage = ((_lastgputimeaverage * _currentgpucount) + t) / (_currentgpucount + 1);
					_currentgpucount++;
				}
				else
				{
					//Something is wrong
					MMLogger.Warning("gpu count shouldn't have exceeded denominator ..something is wrong");
				}
			}
			// Separate from the rolling window, the sum and the frame count grow for as long as
			// GPU collection is on.
			if (IsGPUTimeCollectionActive())
            {
				_aggregategputime += t;
				_totalframesgputime++;
			}
		}
		//Fire it as early as possible in the onupdate
		public void StartCPUTimer()
        {
			TimeManager.Instance.StartTimerInNanos("MMProfilerCPUTimer");
		}
		//Fire it as early as possible in the _Main_Camera.OnPreCull
		public void StopCPUTimer()
        {
			// Same rolling-window and aggregate logic as StopGPUTimer, applied to CPU samples.
			long t = TimeManager.Instance.EndTimerInNanos("MMProfilerCPUTimer");
			if (IsProfilingEnabled())
            {
				if (_currentcpucount == _denominator)
				{
					//Pop and Push
					var removed = _lastcputimes[0];
					_lastcputimes.RemoveAt(0);
					_lastcputimes.Add(t);
					_lastcputimeaverage += (t - removed) / _denominator;
				}
				else if (_currentcpucount < _denominator)
				{
					//Push
					_lastcputimes.Add(t);
					_lastcputimeaverage = ((_lastcputimeaverage * _currentcpucount) + t) / (_currentcpucount + 1);
					_currentcpucount++;
				}
				else
				{
					//Something is wrong
					MMLogger.Warning("cpu count shouldn't have exceeded denominator ..something is wrong");
				}
			}
			if (IsCPUTimeCollectionActive())
            {
				_aggregatecputime += t;
				_totalframescputime++;
			}
		}

		//Fire it as early in the update as possible
		public void RecordFPS()
		{
			float f = Time.deltaTime;
			// A deltaTime of zero or less is skipped, so 1/f never divides by zero and _lastfps
			// keeps its previous value.
			if (f > 0)
			{
				// Rounded to two decimals: a deltaTime of 0.016 gives 62.5.
				double fps = Math.Round(1 / f, 2);
				if (IsAverageFPSCollectionActive())
				{
					_totalframesfpscount++;
					_aggregatefps += fps;
				}
				// A previous FPS is required, so the first recorded frame only sets _lastfps. With
				// _lastfps at 60 and a threshold of 0.2, the band is 48 to 72; a frame at 75 adds
				// one deviation, and every compared frame adds one to the count.
				if (IsAverageFPSStabilityCollectionActive() && _lastfps > 0 )
				{
					double maxthreshold = _lastfps * (1 + _threshold);
					double minthreshold = _lastfps * (1 - _threshold);
					if (fps > maxthreshold || fps < minthreshold)
					{
						_aggregatefpsdeviations++;
					}
					_totalframestabilitycount++;
				}
				// Updated on every frame with a positive deltaTime, even when collection is off,
				// so stability always compares neighbouring frames.
				_lastfps = fps;
			}
		}
		//fire it in the first camera onupdate
		public void RecordRam()
        {
			if (IsMemoryCollectionActive())
            {
				// GC.GetTotalMemory(false) reports the managed heap size in bytes without forcing
				// a collection, so native engine memory is not included.
				_aggregatememory += GC.GetTotalMemory(false);
				_totalframesmemory++;
			}
		}
	}

    /// <summary>
    /// Drives MMProfiler from Unity callbacks: Update starts the CPU timer, OnPreCull ends it and
    /// starts the GPU timer, and OnPostRender ends that. CPU time therefore spans Update to
    /// culling, and GPU time spans culling to the end of rendering. In the built-in render
    /// pipeline, OnPreCull and OnPostRender reach only components on a camera.
    /// </summary>
    public class MMProfilerHelperOnMainCamera : MonoBehaviour
    {

        private void Awake()
        {
        }

        void Update()
        {
            if (MMProfiler.getInstance().IsProfilingEnabled() || MMProfiler.getInstance().IsCPUTimeCollectionActive())
            {
                MMProfiler.getInstance().StartCPUTimer();
            }
            if (MMProfiler.getInstance().IsAverageFPSCollectionActive() || MMProfiler.getInstance().IsAverageFPSStabilityCollectionActive())
            {
                MMProfiler.getInstance().RecordFPS();
            }
            if (MMProfiler.getInstance().IsMemoryCollectionActive())
            {
                MMProfiler.getInstance().RecordRam();
            }
        }
        void OnPreCull()
        {
            // Any of the three flags triggers this branch, because the GPU timer that OnPostRender
            // stops has to be started here even when only GPU collection is on.
            if (MMProfiler.getInstance().IsProfilingEnabled() || MMProfiler.getInstance().IsGPUTimeCollectionActive() || MMProfiler.getInstance().IsCPUTimeCollectionActive())
            {
                MMProfiler.getInstance().StopCPUTimer();
                MMProfiler.getInstance().StartGPUTimer();
            }
        }
        void OnPostRender()
        {
            if (MMProfiler.getInstance().IsProfilingEnabled() || MMProfiler.getInstance().IsGPUTimeCollectionActive())
            {
                MMProfiler.getInstance().StopGPUTimer();
            }
        }
    }
}
