/*
 * Tests the game summary presenter and its view. SetResultData fills the winner and loser slots
 * from PlayerProfile values, deletes the saved game-state file, and shows scores only in cricket.
 * SetBG picks the background from the mode. The chosen game choice decides which exit buttons
 * appear when the router navigates to the summary. Rematch and home taps are checked against the
 * store's display flags, its mode and the analytics source.
 */
using System.IO;
using System.Linq;
using EE;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Display = ActiveDisplayState.DisplayStatus;
using Modes = ModesState.Modes;
using Setup = PlayerSetTypeState.PlayerSetupType;

public class GameSummaryScreenTests : SceneTest
{
	/// <summary>
	/// The score sets both the displayed score text and the red channel of the colour, so each
	/// loser has a distinct border colour to compare.
	/// </summary>
	private static PlayerProfile Player(string name, int score)
	{
		return new PlayerProfile { name = name, playerScore = score.ToString(), playerColor = new Color(0.1f * score, 0, 0, 1),
			profileImage = new Texture2D(4, 4), profileScoreDot = new Texture2D(2, 2) };
	}

	/// <summary>
	/// The three ints are the index into losers shown in the second, third and fourth slot, or -1
	/// for a slot that must stay hidden. For example, two players show only loser 0, in the third
	/// slot, while three players use the second and fourth slots.
	/// </summary>
	[Theory]
	[InlineData(Setup.TWO_PLAYER, Modes.CRICKET, -1, 0, -1)]
	[InlineData(Setup.THREE_PLAYER, Modes.CLASSIC, 0, -1, 1)]
	[InlineData(Setup.FOUR_PLAYER, Modes.CRICKET, 0, 1, 2)]
	[InlineData(Setup.FOUR_PLAYER, Modes.QUICK, 0, 1, 2)]
	public void ResultDataFillsTheSlotsOfTheSetupWithScoresOnlyInCricket(Setup setup, Modes mode, int second, int third, int fourth)
	{
		// The file written here must be gone once SetResultData has run.
		File.WriteAllText(GameResumeUtils.GetGameStateFilePath(), "saved");
		Build();
		Dispatch(new SetGameMode.Action { CurrentMode = mode });
		Dispatch(new SetPlayerSetupType.Action { PlayerSetupType = setup });
		var losers = new[] { Player("b", 2), Player("c", 3), Player("d", 4) };
		Scene.Summary.GetComponent<GameSummaryScreenPresenter>().SetResultData(Player("a", 9), losers);

		var view = Scene.SummaryView;
		bool cricket = mode == Modes.CRICKET;
		Assert.False(File.Exists(GameResumeUtils.GetGameStateFilePath()));
		Assert.Equal("a", view._WinnerName.text);
		Assert.Equal(cricket, view._WinnerScore.gameObject.activeSelf);
		var slots = new (int Loser, Image Picture, TextMeshProUGUI Name, TextMeshProUGUI Score, Image Border)[] {
			(second, view._Second, view._SecondName, view._SecondScore, view._SecondBorder),
			(third, view._Third, view._ThirdName, view._ThirdScore, view._ThirdBorder),
			(fourth, view._Fourth, view._FourthName, view._FourthScore, view._FourthBorder) };
		foreach (var slot in slots)
		{
			Assert.Equal(slot.Loser >= 0, slot.Picture.gameObject.activeSelf);
			if (slot.Loser >= 0)
			{
				var loser = losers[slot.Loser];
				Assert.Equal(loser.name, slot.Name.text);
				// Assert.Same checks that the slot's sprite wraps the very texture passed in.
				Assert.Same(loser.profileImage, slot.Picture.sprite.texture);
				Assert.Equal(loser.playerColor, slot.Border.color);
				Assert.Equal(cricket, slot.Score.gameObject.activeSelf);
				// Outside cricket the score text is expected to be empty, not just hidden.
				Assert.Equal(cricket ? loser.playerScore : "", slot.Score.text);
			}
		}
	}

	[Theory]
	[InlineData(Modes.CLASSIC, true)]
	[InlineData(Modes.QUICK, true)]
	[InlineData(Modes.CRICKET, false)]
	public void ClassicAndQuickHaveTheClassicBackground(Modes mode, bool classic)
	{
		Build();
		Dispatch(new SetGameMode.Action { CurrentMode = mode });
		Scene.Summary.GetComponent<GameSummaryScreenPresenter>().SetBG();
		Assert.Equal(classic, Scene.SummaryView._ClassicBG.enabled);
		Assert.Equal(!classic, Scene.SummaryView._CricketBG.enabled);
	}

	[Fact]
	public void PrivateTableShowsOnlyThePrivateExit()
	{
		Build();
		var view = Scene.SummaryView;
		Dispatch(new SetGameChoice.Action { SelectedChoice = ChoiceState.Choices.PRIVATE_TABLE });
		Router.Navigate(SceneNavigationManager.Scenes.GameSummary);
		Frame();
		// At a private table only the private exit shows. After switching to local multiplayer and
		// toggling the header, the normal exit and the rematch button show instead.
		Assert.Equal(new[] { true, false, false }, new[] { view._GameSummaryExitButtonPvt, view._GameSummaryExitButton, view._GameSummaryRematchButton }.Select(b => b.gameObject.activeSelf));
		Dispatch(new SetGameChoice.Action { SelectedChoice = ChoiceState.Choices.LOCAL_MULTIPLAYER });
		Dispatch(new ToggleHeaderDisplay.Action { Status = Display.INACTIVE });
		Frame();
		Assert.Equal(new[] { false, true, true }, new[] { view._GameSummaryExitButtonPvt, view._GameSummaryExitButton, view._GameSummaryRematchButton }.Select(b => b.gameObject.activeSelf));
	}

	[Fact]
	public void RematchOpensTheModesGameScreenAgain()
	{
		Build();
		Dispatch(new SetGameMode.Action { CurrentMode = Modes.TREASURE });
		Router.NavigateToLobby();
		Router.Navigate(SceneNavigationManager.Scenes.TreasureGame);
		Router.Navigate(SceneNavigationManager.Scenes.GameSummary);
		Frame();
		// A rematch from a treasure game must reactivate the treasure game display and hide the
		// summary.
		Tap(Scene.SummaryView._GameSummaryRematchButton);
		Assert.Equal(Display.ACTIVE, State.ActiveDisplay.TreasureGameDisplayStatus);
		Assert.False(Scene.Summary.activeSelf);
	}

	[Fact]
	public void HomeReturnsToTheLobbyAndResets()
	{
		Build();
		Dispatch(new SetGameMode.Action { CurrentMode = Modes.CLASSIC });
		Router.NavigateToLobby();
		Router.Navigate(SceneNavigationManager.Scenes.ClassicGame);
		Router.Navigate(SceneNavigationManager.Scenes.GameSummary);
		Frame();
		Tap(Scene.SummaryView._GameSummaryExitButton);
		Assert.Equal(Display.INACTIVE, State.ActiveDisplay.ClassicGameDisplayStatus);
		Assert.Equal(Display.ACTIVE, State.ActiveDisplay.ModeDisplayStatus);
		Assert.False(Scene.Summary.activeSelf);
		Assert.Equal(Modes.NONE, State.Mode.CurrentMode);
		// Going home from the summary records SOURCE_REMATCH as the analytics source.
		Assert.Equal(AnalyticsConstant.Values.SOURCE_REMATCH, AnalyticsState.getInstance()._sourceScreen);
	}
}
