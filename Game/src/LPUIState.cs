using Unidux;
using System;

/// <summary>
/// The whole UI state held by the store: one element per concern, each flagged when a reducer
/// changes it.
/// </summary>
[Serializable]
public class LPUIState
{
	public ModesState Mode = new ModesState();

	public ChoiceState Choice = new ChoiceState();

	public PlayerSetTypeState PlayerSetupType = new PlayerSetTypeState();

	public ActiveDisplayState ActiveDisplay = new ActiveDisplayState();

	public ChoicePopupState ChoicePopup = new ChoicePopupState();

	public QATestingState QATesting = new QATestingState();

	public NetworkState Network = new NetworkState();

	public SoundState Sound = new SoundState();

	public GameResumeState GameResume = new GameResumeState();
}

[Serializable]
public class NetworkState : StateElement
{
	public bool IsGameLoading;
}

[Serializable]
public class SoundState : StateElement
{
	public bool IsSoundOn;
}

[Serializable]
public class GameResumeState : StateElement
{
	public bool ShouldResume;
}
