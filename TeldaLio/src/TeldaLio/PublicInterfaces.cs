/*
 * Public enums and contracts shared across TeldaLio: log levels and status values, the lifecycle
 * callbacks of a navigable screen, and the configuration whose base URL prefixes the /ping and
 * /dbGodsView/upload requests. It also holds analytics settings and output, and a listener mapping
 * record.
 */
using System;
using System.Collections.Generic;
using TeldaLio;
using UnityEngine;

namespace TeldaLio
{
	public enum MMLOGLEVEL { INFO, DEBUG, WARNING, ERROR }
	public enum CoMaSyncStatus { Failure, Success, InProgress}
	public enum CoMaAssetDownloadStatus { Failure, Success, InProgress, NotStarted}

	public interface INavigable{
		string EndPoint();
		bool HistoryEnabled();
		bool IsFullscreenAndOpaque();
		void OnCreate(Dictionary<string, object> context);
		void OnResume(Dictionary<string, object> context);
		void OnDestroy(Dictionary<string, object> context);
		void OnPause(bool safeToHide, Dictionary<string, object> context);
		bool OnBackPressed(Dictionary<string, object> context);
	}
	public interface IStaticConfiguration
	{
		string getBaseUrl();

		string getPNEnv();
	}
	public interface IAnalyticsConfig
	{
		string getAmplitudeApiKey();
		bool isLogging();
		string getMMIDPropertyKey();
	}
	public interface IAnalyticsOutput
	{
		void LogEvent(string eventName, Dictionary<string, object> eventParameters);
		void SetUserProperty(string property, string value);
		void SetUserProperty(string property, int value);
		void SetUserProperty(string property, string[] value);
		void AppendToUserProperty(string property, string value);
		void SetUserPropertyOnce(string property, string value);
	}

	/// <summary>
	/// Plain record tying a listener's key, numeric id and tag to a Type value; as a struct it is
	/// copied on assignment.
	/// </summary>
	public struct ListenerMappingInfo
    {
        public string key;
        public long id;
        public string tag;
        public Type T;
    }
}
