using UnityEngine;

namespace TeldaLio
{
	/// <summary>
	/// The app's view of its platform: its root folder is Application.persistentDataPath.
	/// </summary>
	public class AndroidUnityBridge
	{
		private static AndroidUnityBridge _Instance;

		private AndroidUnityBridge() { }

		public static AndroidUnityBridge getInstance()
		{
			if (_Instance == null)
			{
				_Instance = new AndroidUnityBridge();
			}
			return _Instance;
		}

		public string GetRootDir()
		{
			return Application.persistentDataPath;
		}
	}
}
