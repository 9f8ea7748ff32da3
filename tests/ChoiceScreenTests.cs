/*
 * Drives the choice screen through the scene test base, tapping its buttons and then checking the
 * view's objects and the store's state. Each test calls Build after any setup that must exist
 * beforehand, such as the stored experiment value or a saved game file. Whether a popup shows is
 * read from its object's activeSelf. Timed exits are checked by moving the frame loop's clock
 * forward with FrameLoop.Run.
 */
using System.IO;
using System.Linq;
using TeldaLio;
using Xunit;
using Choices = ChoiceState.Choices;
using Display = ActiveDisplayState.DisplayStatus;
using Popup = ChoicePopupState.ChoicePopupStatus;

public class ChoiceScreenTests : SceneTest
{
	/// <summary>
	/// The stored choice value picks both the order of the four buttons and the variant name stored
	/// for analytics. For example, 1 should order them private, online, computer, local, and store
	/// B_Private_First.
	/// </summary>
	[Theory]
	[InlineData(0, "local private online computer", "A_Local_First")]
	[InlineData(1, "private online computer local", "B_Private_First")]
	[InlineData(2, "online computer local private", "C_Online_First")]
	[InlineData(5, "computer local private online", "D_VsComputer_First")]
	public void ChoiceButtonsFollowTheStoredExperiment(int choice, string order, string variant)
	{
		// The value is stored before Build, and the order is checked right after building with no
		// frame run.
		PersistentDB.getInstance().Set<int>(HardCodedExperiments.CHOICE, choice);
		Build();
		var view = Scene.ChoiceView;
		var buttons = new[] { ("local", view._LocalMultiplayerChoiceButton), ("private", view._PrivateTableChoiceButton),
			("online", view._OnlineMultiplayerChoiceButton), ("computer", view._VsComputerChoiceButton) };
		Assert.Equal(order, string.Join(" ", buttons.OrderBy(b => b.Item2.transform.GetSiblingIndex()).Select(b => b.Item1)));
		Assert.Equal(variant, PersistentDB.getInstance().Get<string>(HardCodedExperiments.CHOICE_AMPLITUDE, ""));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void LocalTwoPlayerOpensTheGameOrFirstAsksToResumeASavedOne(bool savedGame)
	{
		if (savedGame)
		{
			// Only the file's existence matters here: it later makes the resume popup show, and
			// answering No must remove the file.
			File.WriteAllText(GameResumeUtils.GetGameStateFilePath(), "saved");
		}
		Build();
		// The cricket mode set here is the game whose display must be ACTIVE at the end of the
		// test.
		Dispatch(new SetGameMode.Action { CurrentMode = ModesState.Modes.CRICKET });
		Router.NavigateToLobby();
		Router.Navigate(SceneNavigationManager.Scenes.Choice);
		Frame();
		var view = Scene.ChoiceView;
		Tap(view._LocalMultiplayerChoiceButton);
		Assert.True(view._LocalMultiplayerChoicePopup.activeSelf);
		Tap(view._LocalMultiplayer2P);
		Assert.Equal(PlayerSetTypeState.PlayerSetupType.TWO_PLAYER, State.PlayerSetupType.CurrentPlayerSetupType);
		// With a save, the resume popup comes first and the choice screen stays active until No is
		// tapped. After No the game opens, as in the case without a save.
		if (savedGame)
		{
			Assert.True(view._ResumePopup.activeSelf);
			Assert.True(Scene.Choice.activeSelf);
			Tap(view._ResumeNoButton);
			Assert.False(File.Exists(GameResumeUtils.GetGameStateFilePath()));
		}
		Assert.Equal(Display.ACTIVE, State.ActiveDisplay.CricketGameDisplayStatus);
		Assert.False(Scene.Choice.activeSelf);
	}

	[Fact]
	public void JoiningAPrivateTableTakesExactlyFiveCharacters()
	{
		Build();
		var view = Scene.ChoiceView;
		Tap(view._PrivateTableChoiceButton);
		Tap(view._JoinPrivateTableButton);
		Assert.True(view._EnterCodePopup.activeSelf);
		Assert.True(view._EnterPrivateTableCodeInput.gameObject.activeSelf);
		view._EnterPrivateTableCodeInput.text = "AB12";
		// Button.Click returns false only for a disabled button or one not active in its
		// hierarchy, so a four-character code must leave Join unusable.
		Assert.False(view._JoinCodeButton.Click());
		view._EnterPrivateTableCodeInput.text = "AB12CD";
		Assert.Equal("AB12C", view._EnterPrivateTableCodeInput.text);
		Tap(view._JoinCodeButton);
		Assert.Equal(PlayerSetTypeState.PlayerSetupType.JOIN_PRIVATE, State.PlayerSetupType.CurrentPlayerSetupType);
		Assert.Equal("AB12C", State.Choice.RoomCode);
	}

	[Fact]
	public void ClosingTheCodePopupClosesEveryPopupAndTheTint()
	{
		Build();
		var view = Scene.ChoiceView;
		Tap(view._PrivateTableChoiceButton);
		Assert.True(view._PopupTint.activeSelf);
		Tap(view._JoinPrivateTableButton);
		// The first Join tap sets JOIN_CLICKED_ONCE, and closing must reset it. The second round
		// then checks that the code popup opens again after the reset.
		Assert.Equal(ChoiceState.PrivateJoinButtonStatus.JOIN_CLICKED_ONCE, State.Choice.JoinStatus);
		Tap(view._EnterCodeClose);
		Assert.False(view._PopupTint.activeSelf);
		Assert.False(view._EnterCodePopup.activeSelf);
		Assert.False(view._PrivateTableChoicePopup.activeSelf);
		Assert.Equal(Popup.INACTIVE, State.ChoicePopup.PrivateChoicePopupStatus);
		Assert.Equal(ChoiceState.PrivateJoinButtonStatus.JOIN_UNCLICKED, State.Choice.JoinStatus);
		Tap(view._PrivateTableChoiceButton);
		Tap(view._JoinPrivateTableButton);
		Assert.True(view._EnterCodePopup.activeSelf);
	}

	[Fact]
	public void ClosingAChoicePopupHidesTheTintAtOnceAndThePopupAfterItsExitUntilItIsChosenAgain()
	{
		Build();
		var view = Scene.ChoiceView;
		Tap(view._LocalMultiplayerChoiceButton);
		Tap(view._LocalPopupClose);
		Assert.False(view._PopupTint.activeSelf);
		Assert.True(view._LocalMultiplayerChoicePopup.activeSelf);
		// Runs frames of 1/60 s for half a second of the loop's clock, so the popup's exit must
		// end within that time.
		UnityEngine.FrameLoop.Run(0.5f);
		Assert.False(view._LocalMultiplayerChoicePopup.activeSelf);
		// Another choice shows its popup alone; the closed one stays closed.
		Tap(view._OnlineMultiplayerChoiceButton);
		Assert.True(view._OnlineMultiplayerChoicePopup.activeSelf);
		Assert.False(view._LocalMultiplayerChoicePopup.activeSelf);
		Tap(view._OnlinePopupClose);
		UnityEngine.FrameLoop.Run(0.5f);
		// Choosing the same option again reopens its popup together with the tint.
		Tap(view._OnlineMultiplayerChoiceButton);
		Assert.True(view._OnlineMultiplayerChoicePopup.activeSelf);
		Assert.True(view._PopupTint.activeSelf);
	}
}
