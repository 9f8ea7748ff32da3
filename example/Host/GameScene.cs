using System;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

/// <summary>
/// The game's scene as the engine would load it: a root object per screen with its canvas
/// scaler, view model and presenter, an exit animation on each choice popup, the installer
/// that hands the view models and scalers to the presenters, and the game's boot.
/// </summary>
public class GameScene
{
	public readonly GameObject Choice = Screen<ChoiceScreenViewModel, ChoiceScreenPresenter>("ChoiceScreen");
	public readonly GameObject Disconnection = Screen<DisconnectionScreenViewModel, DisconnectionScreenPresenter>("DisconnectionScreen");
	public readonly GameObject Summary = Screen<SummaryScreenViewModel, GameSummaryScreenPresenter>("GameSummaryScreen");
	public readonly GameObject Header = Screen<HeaderScreenViewModel, HeaderPresenter>("HeaderScreen");
	public readonly GameObject Context = SceneLoader.Create("SceneContext");

	public ChoiceScreenViewModel ChoiceView { get { return Choice.GetComponent<ChoiceScreenViewModel>(); } }
	public DisconnectionScreenViewModel DisconnectionView { get { return Disconnection.GetComponent<DisconnectionScreenViewModel>(); } }
	public SummaryScreenViewModel SummaryView { get { return Summary.GetComponent<SummaryScreenViewModel>(); } }
	public HeaderScreenViewModel HeaderView { get { return Header.GetComponent<HeaderScreenViewModel>(); } }

	/// <summary>Builds the scene, runs the installer and the injection, and wakes it.</summary>
	public GameScene(string baseUrl)
	{
		// The popups, their tint and the code input are saved hidden in the scene.
		foreach (var popup in new[] { ChoiceView._LocalMultiplayerChoicePopup, ChoiceView._VsComputerChoicePopup, ChoiceView._OnlineMultiplayerChoicePopup,
			ChoiceView._PrivateTableChoicePopup, ChoiceView._EnterCodePopup, ChoiceView._ResumePopup })
		{
			popup.AddComponent<EE.PopupTransitionAnim>();
			popup.SetActive(false);
		}
		ChoiceView._PopupTint.SetActive(false);
		ChoiceView._EnterPrivateTableCodeInput.gameObject.SetActive(false);
		var view = ChoiceView;
		Nest(view._LocalMultiplayerChoicePopup, view._LocalMultiplayer2P, view._LocalMultiplayer3P, view._LocalMultiplayer4P, view._LocalPopupClose);
		Nest(view._VsComputerChoicePopup, view._VsComputer2P, view._VsComputer3P, view._VsComputer4P, view._VsComputerPopupClose);
		Nest(view._OnlineMultiplayerChoicePopup, view._OnlineMultiplayer2P, view._OnlineMultiplayer4P, view._OnlinePopupClose);
		Nest(view._PrivateTableChoicePopup, view._CreatePrivateTableButton, view._JoinPrivateTableButton, view._PrivatePopupClose);
		Nest(view._EnterCodePopup, view._EnterPrivateTableCodeInput, view._JoinCodeButton, view._EnterCodeClose);
		Nest(view._ResumePopup, view._ResumeYesButton, view._ResumeNoButton, view._ResumePopupClose);
		var installer = Context.AddComponent<GameInstaller>();
		installer.ChoiceScreenViewModel = ChoiceView;
		installer.DisconnectionScreenViewModel = DisconnectionView;
		installer.SummaryScreenViewModel = SummaryView;
		installer.HeaderScreenViewModel = HeaderView;
		installer.ChoiceCanvasScalar = Choice.GetComponent<CanvasScaler>();
		installer.DisconnectCanvasScalar = Disconnection.GetComponent<CanvasScaler>();
		installer.SummaryCanvasScalar = Summary.GetComponent<CanvasScaler>();
		installer.HeaderScalar = Header.GetComponent<CanvasScaler>();
		Context.AddComponent<GameBoot>()._BaseUrl = baseUrl;
		SceneContext.Run(Context, Choice, Disconnection, Summary, Header);
	}

	/// <summary>Puts a popup's buttons and input inside it, so that they show only with it.</summary>
	private static void Nest(GameObject popup, params Component[] parts)
	{
		foreach (var part in parts)
		{
			part.transform.SetParent(popup.transform);
		}
	}

	private static GameObject Screen<TViewModel, TPresenter>(string name)
	{
		return SceneLoader.Create(name, typeof(CanvasScaler), typeof(TViewModel), typeof(TPresenter));
	}
}
