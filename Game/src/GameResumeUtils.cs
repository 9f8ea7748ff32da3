using System.IO;
using UnityEngine;

/// <summary>
/// The saved game lives in one file in the app's persistent data folder.
/// </summary>
public static class GameResumeUtils
{
	private const string GAME_STATE_FILE_NAME = "gamestate.dat";

	public static string GetGameStateFilePath()
	{
		return Path.Combine(Application.persistentDataPath, GAME_STATE_FILE_NAME);
	}

	public static void RemoveSavedGameState()
	{
		string path = GetGameStateFilePath();
		if (File.Exists(path))
		{
			File.Delete(path);
		}
	}
}
