using System;
using System.Collections.Concurrent;
using System.Threading;

namespace TeldaLio
{
	/// <summary>
	/// Background work on the thread pool, and a foreground queue that the main thread drains
	/// once per frame (GenericGameObject.Update).
	/// </summary>
	public class ThreadingUtils
	{
		public class ThreadedTask
		{
			private readonly Action _action;

			public ThreadedTask(Action action)
			{
				_action = action;
			}

			public void Run()
			{
				_action();
			}
		}

		private static readonly ConcurrentQueue<ThreadedTask> _foregroundQueue = new ConcurrentQueue<ThreadedTask>();

		public static void RunOnBackgroundQueue(ThreadedTask task)
		{
			ThreadPool.QueueUserWorkItem(_ => RunLogged(task, "A background task failed"));
		}

		public static void RunOnForegroundQueue(ThreadedTask task)
		{
			_foregroundQueue.Enqueue(task);
		}

		/// <summary>
		/// Runs the tasks queued so far; tasks they queue run on the next call. A task that
		/// throws is logged and the rest still run.
		/// </summary>
		public static void RunForegroundQueue()
		{
			int count = _foregroundQueue.Count;
			for (int i = 0; i < count && _foregroundQueue.TryDequeue(out ThreadedTask task); i++)
			{
				RunLogged(task, "A foreground task failed");
			}
		}

		private static void RunLogged(ThreadedTask task, string failureMessage)
		{
			try
			{
				task.Run();
			}
			catch (Exception e)
			{
				MMLogger.Error(failureMessage, e);
			}
		}
	}
}
