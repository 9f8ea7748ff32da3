using System.Collections.Generic;

/// <summary>
/// Keeps the history of the full screens (lobby, rule, choice, the three games and the summary)
/// and shows or hides them through their display reducers. The last entry is the current screen.
/// </summary>
public class SceneNavigationManager
{
	public enum Scenes { Mode, Rule, Choice, ClassicGame, CricketGame, TreasureGame, GameSummary }

	private static SceneNavigationManager _instance;

	private readonly List<Scenes> _history = new List<Scenes>();

	public static SceneNavigationManager getInstance()
	{
		if (_instance == null)
		{
			_instance = new SceneNavigationManager();
		}
		return _instance;
	}

	/// <summary>
	/// Hides the current screen, if any, and shows the next one, which becomes the current.
	/// </summary>
	public void Navigate(Scenes next)
	{
		if (_history.Count > 0)
		{
			SetDisplay(_history[_history.Count - 1], ActiveDisplayState.DisplayStatus.INACTIVE);
		}
		SetDisplay(next, ActiveDisplayState.DisplayStatus.ACTIVE);
		_history.Add(next);
	}

	/// <summary>
	/// Returns to the screen before the current one. Does nothing when there is none.
	/// </summary>
	public void NavigateBack()
	{
		if (_history.Count < 2)
		{
			return;
		}
		SetDisplay(_history[_history.Count - 1], ActiveDisplayState.DisplayStatus.INACTIVE);
		_history.RemoveAt(_history.Count - 1);
		SetDisplay(_history[_history.Count - 1], ActiveDisplayState.DisplayStatus.ACTIVE);
	}

	/// <summary>
	/// Hides every screen in the history and leaves the lobby as the only, shown, screen.
	/// </summary>
	public void NavigateToLobby()
	{
		foreach (Scenes screen in _history)
		{
			SetDisplay(screen, ActiveDisplayState.DisplayStatus.INACTIVE);
		}
		_history.Clear();
		SetDisplay(Scenes.Mode, ActiveDisplayState.DisplayStatus.ACTIVE);
		_history.Add(Scenes.Mode);
	}

	/// <summary>
	/// Goes to the game screen of the given mode. A mode without a game screen does not move.
	/// </summary>
	public void NavigateToGame(ModesState.Modes mode)
	{
		Scenes game;
		if (TryGetGameScene(mode, out game))
		{
			Navigate(game);
		}
	}

	/// <summary>
	/// CLASSIC and QUICK play on the classic board; CRICKET and TREASURE have their own screens.
	/// </summary>
	public static bool TryGetGameScene(ModesState.Modes mode, out Scenes game)
	{
		switch (mode)
		{
			case ModesState.Modes.CLASSIC:
			case ModesState.Modes.QUICK:
				game = Scenes.ClassicGame;
				return true;
			case ModesState.Modes.CRICKET:
				game = Scenes.CricketGame;
				return true;
			case ModesState.Modes.TREASURE:
				game = Scenes.TreasureGame;
				return true;
			default:
				game = Scenes.Mode;
				return false;
		}
	}

	private static void SetDisplay(Scenes screen, ActiveDisplayState.DisplayStatus status)
	{
		switch (screen)
		{
			case Scenes.Mode:
				LPUnidux.Dispatch(new ToggleModeDisplay.Action { Status = status });
				break;
			case Scenes.Rule:
				LPUnidux.Dispatch(new ToggleRuleDisplay.Action { Status = status });
				break;
			case Scenes.Choice:
				LPUnidux.Dispatch(new ToggleChoiceDisplay.Action { Status = status });
				break;
			case Scenes.ClassicGame:
				LPUnidux.Dispatch(new ToggleClassicGameDisplay.Action { Status = status });
				break;
			case Scenes.CricketGame:
				LPUnidux.Dispatch(new ToggleCricketGameDisplay.Action { Status = status });
				break;
			case Scenes.TreasureGame:
				LPUnidux.Dispatch(new ToggleTreasureGameDisplay.Action { Status = status });
				break;
			case Scenes.GameSummary:
				LPUnidux.Dispatch(new ToggleGameSummaryDisplay.Action { Status = status });
				break;
		}
	}
}
