/*
 * Drives the disconnection screen through store actions and reads back which banners are active.
 * Show dispatches one Action per notice, each ACTIVE or INACTIVE, then runs a frame so the view
 * refreshes. Banners returns activeSelf for the five banners in the same order in which Show takes
 * its flags. The second test checks that the exit button clears every notice display and returns
 * to the mode screen. It also checks that mode and setup are reset and that the analytics source
 * screen is recorded.
 */
using System.Linq;
using Xunit;
using Display = ActiveDisplayState.DisplayStatus;

public class DisconnectionScreenTests : SceneTest
{
	private static void Show(bool disconnection, bool timeout, bool creatorLeft, bool tableFull, bool noInternet)
	{
		Dispatch(new DisconnectionDisplay.Action { Status = disconnection ? Display.ACTIVE : Display.INACTIVE });
		Dispatch(new SessionTimedOutDisplay.Action { Status = timeout ? Display.ACTIVE : Display.INACTIVE });
		Dispatch(new PrivateTableCreatorLeftDisplay.Action { Status = creatorLeft ? Display.ACTIVE : Display.INACTIVE });
		Dispatch(new PrivateTableFullDisplay.Action { Status = tableFull ? Display.ACTIVE : Display.INACTIVE });
		Dispatch(new NoInternetConnectionDisplay.Action { Status = noInternet ? Display.ACTIVE : Display.INACTIVE });
		Frame();
	}

	private bool[] Banners()
	{
		var view = Scene.DisconnectionView;
		// This order must match Show's parameters so that the expected arrays line up.
		return new[] { view._DisconnectionBanner, view._SessionTimeoutBanner, view._PvtCreatorLeftBanner, view._PvtTableFullBanner, view._NoInternetConnectionBanner }
			.Select(b => b.activeSelf).ToArray();
	}

	[Fact]
	public void EachNoticeShowsOnlyItsBannerAndNoInternetWins()
	{
		Build();
		for (int notice = 0; notice < 5; notice++)
		{
			// For notice 2, on is {false, false, true, false, false}: only that flag is set, so
			// only that banner may show.
			var on = Enumerable.Range(0, 5).Select(i => i == notice).ToArray();
			Show(on[0], on[1], on[2], on[3], on[4]);
			Assert.True(Scene.Disconnection.activeSelf);
			Assert.Equal(on, Banners());
		}
		// With all five notices active, only the no-internet banner is expected to show.
		Show(true, true, true, true, true);
		Assert.Equal(new[] { false, false, false, false, true }, Banners());
		Show(false, false, false, false, false);
		Assert.False(Scene.Disconnection.activeSelf);
	}

	[Fact]
	public void ReturnHomeHidesEveryNoticeAndLeavesTheGameForTheLobby()
	{
		Build();
		Dispatch(new SetGameMode.Action { CurrentMode = ModesState.Modes.CLASSIC });
		Dispatch(new SetPlayerSetupType.Action { PlayerSetupType = PlayerSetTypeState.PlayerSetupType.TWO_PLAYER });
		Router.NavigateToLobby();
		Router.Navigate(SceneNavigationManager.Scenes.ClassicGame);
		// WrongCodeDisplay is set directly so the test can check that the exit also clears a
		// notice Show does not cover.
		Dispatch(new WrongCodeDisplay.Action { Status = Display.ACTIVE });
		Show(false, true, false, false, true);
		Tap(Scene.DisconnectionView._ExitToLobbyButton);
		var display = State.ActiveDisplay;
		Assert.All(new[] { display.DisconnectionDisplayStatus, display.SessionTimeOutDisplayStatus, display.WrongCodeDisplayStatus, display.PrivateTableCreatorLeftDisplayStatus,
			display.PrivateTableFullDisplayStatus, display.NoInternetConnectionDisplayStatus, display.ClassicGameDisplayStatus }, s => Assert.Equal(Display.INACTIVE, s));
		Assert.Equal(Display.ACTIVE, display.ModeDisplayStatus);
		Assert.False(Scene.Disconnection.activeSelf);
		Assert.Equal(ModesState.Modes.NONE, State.Mode.CurrentMode);
		Assert.Equal(PlayerSetTypeState.PlayerSetupType.NONE, State.PlayerSetupType.CurrentPlayerSetupType);
		Assert.Equal(AnalyticsConstant.Values.SOURCE_GAME_DISCONNECTED, AnalyticsState.getInstance()._sourceScreen);
	}
}
