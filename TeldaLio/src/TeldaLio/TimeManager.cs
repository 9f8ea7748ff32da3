using System.Collections.Generic;
using System.Diagnostics;

namespace TeldaLio
{
	/// <summary>
	/// Named timers on the monotonic Stopwatch clock. Reading a timer that was never started
	/// logs a warning and gives 0.
	/// </summary>
	public class TimeManager
	{
		public static readonly TimeManager Instance = new TimeManager();

		private readonly Dictionary<string, long> _starts = new Dictionary<string, long>();
		private readonly object _lock = new object();

		private TimeManager() { }

		public void StartTimer(string key)
		{
			lock (_lock)
			{
				_starts[key] = Stopwatch.GetTimestamp();
			}
		}

		/// <summary>
		/// Milliseconds since the timer started; the timer keeps running.
		/// </summary>
		public long GetTimerDiffWithoutReset(string key)
		{
			lock (_lock)
			{
				return ToMillis(Elapsed(key, false, false));
			}
		}

		/// <summary>
		/// Milliseconds since the timer started, and starts it again from now.
		/// </summary>
		public long GetTimerDiff(string key)
		{
			lock (_lock)
			{
				return ToMillis(Elapsed(key, true, false));
			}
		}

		/// <summary>
		/// Milliseconds since the timer started, and forgets the timer.
		/// </summary>
		public long EndTimer(string key)
		{
			lock (_lock)
			{
				return ToMillis(Elapsed(key, false, true));
			}
		}

		public void StartTimerInNanos(string key)
		{
			StartTimer(key);
		}

		/// <summary>
		/// Nanoseconds since the timer started, and forgets the timer.
		/// </summary>
		public long EndTimerInNanos(string key)
		{
			lock (_lock)
			{
				return (long)(Elapsed(key, false, true) * (1_000_000_000.0 / Stopwatch.Frequency));
			}
		}

		private long Elapsed(string key, bool restart, bool forget)
		{
			long now = Stopwatch.GetTimestamp();
			if (!_starts.TryGetValue(key, out long start))
			{
				MMLogger.Warning("Timer was never started:", key);
				return 0;
			}
			if (restart)
			{
				_starts[key] = now;
			}
			if (forget)
			{
				_starts.Remove(key);
			}
			return now - start;
		}

		private static long ToMillis(long ticks)
		{
			return (long)(ticks * (1000.0 / Stopwatch.Frequency));
		}
	}
}
