using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

namespace TeldaLio
{
	/// <summary>
	/// Appends one line per call, tagged with its MMLOGLEVEL, to the debug log in the root folder,
	/// and writes the same line to Debug.Log. Safe to call from any thread.
	/// </summary>
	public static class MMLogger
	{
		private static readonly object _lock = new object();

		/// <summary>
		/// Makes sure the root folder exists, then logs one INFO line.
		/// </summary>
		public static void Initiate()
		{
			Directory.CreateDirectory(AndroidUnityBridge.getInstance().GetRootDir());
			Info("MMLogger initiated, writing to", GetLogFilePath());
		}

		public static string GetLogFilePath()
		{
			return AndroidUnityBridge.getInstance().GetRootDir() + "/debug.log";
		}

		public static void Info(string message, params object[] details)
		{
			Log(MMLOGLEVEL.INFO, message, details);
		}

		public static void Warning(string message, params object[] details)
		{
			Log(MMLOGLEVEL.WARNING, message, details);
		}

		public static void Error(string message, params object[] details)
		{
			Log(MMLOGLEVEL.ERROR, message, details);
		}

		private static void Log(MMLOGLEVEL level, string message, object[] details)
		{
			var line = new StringBuilder();
			line.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture));
			line.Append(" [").Append(level).Append("] ").Append(message);
			if (details != null)
			{
				foreach (var detail in details)
				{
					line.Append(' ').Append(detail);
				}
			}
			// Multi-line details (stack traces) are folded so that each call stays one line.
			string text = line.ToString().Replace("\r\n", "\n").Replace('\n', '|');
			lock (_lock)
			{
				try
				{
					File.AppendAllText(GetLogFilePath(), text + "\n");
				}
				catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
				{
					Debug.Log("MMLogger could not write to " + GetLogFilePath() + ": " + e.Message);
				}
				Debug.Log(text);
			}
		}
	}
}
