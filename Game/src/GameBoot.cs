using UnityEngine;
using TeldaLio;

/// <summary>
/// The game's start: the static configuration of the core SDK, from the base URL set on this
/// object in the scene. On waking it initiates the SDK, starts the periodic uploads and opens the
/// choice screen with the header.
/// </summary>
public class GameBoot : MonoBehaviour, IStaticConfiguration
{
	public string _BaseUrl;

	public string _PNEnv;

	public string getBaseUrl()
	{
		return _BaseUrl;
	}

	public string getPNEnv()
	{
		return _PNEnv;
	}

	private void Awake()
	{
		GenericGameObject.Initiate();
		MMAadharGameObjectWrapper.Initiate(this);
		PersistentDB.getInstance().Initiate();
		MMLogger.Initiate();
		FileUploader.getInstance().StartUploadingTasks();

		// This code has no lobby screen: the game opens on the choice screen.
		LPUnidux.Router.Navigate(SceneNavigationManager.Scenes.Choice);
		LPUnidux.Dispatch(new ToggleHeaderDisplay.Action { Status = ActiveDisplayState.DisplayStatus.ACTIVE });
	}
}
