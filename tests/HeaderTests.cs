/*
 * Checks the header back button in a classic game reached through the lobby and choice screens.
 * Once a player setup is chosen it returns to the mode screen, and otherwise to the choice screen.
 * In both cases the game display, the header and the online popup close, and the mode resets.
 */
using Xunit;
using Display = ActiveDisplayState.DisplayStatus;

public class HeaderTests : SceneTest
{
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void BackGoesToTheLobbyOnceASetupIsChosenElseOneScreenBack(bool setupChosen)
	{
		Build();
		Router.NavigateToLobby();
		Router.Navigate(SceneNavigationManager.Scenes.Choice);
		Router.Navigate(SceneNavigationManager.Scenes.ClassicGame);
		Dispatch(new SetGameMode.Action { CurrentMode = ModesState.Modes.CLASSIC });
		if (setupChosen)
		{
			Dispatch(new SetPlayerSetupType.Action { PlayerSetupType = PlayerSetTypeState.PlayerSetupType.FOUR_PLAYER });
		}
		Dispatch(new ToggleHeaderDisplay.Action { Status = Display.ACTIVE });
		// The online popup is opened so the test can check that back closes it too.
		ChoicePopup.ShowOnline(true);
		Frame();
		Tap(Scene.HeaderView._BackButton);
		Assert.Equal(setupChosen ? Display.ACTIVE : Display.INACTIVE, State.ActiveDisplay.ModeDisplayStatus);
		Assert.Equal(setupChosen ? Display.INACTIVE : Display.ACTIVE, State.ActiveDisplay.ChoiceDisplayStatus);
		Assert.Equal(Display.INACTIVE, State.ActiveDisplay.ClassicGameDisplayStatus);
		Assert.False(Scene.Header.activeSelf);
		Assert.False(Scene.ChoiceView._OnlineMultiplayerChoicePopup.activeSelf);
		Assert.Equal(ModesState.Modes.NONE, State.Mode.CurrentMode);
	}
}
