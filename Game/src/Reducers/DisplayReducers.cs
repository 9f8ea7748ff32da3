/*
 * Pairs an Action carrying one DisplayStatus with a Reducer that copies it into one field of
 * state.ActiveDisplay, flags that element as changed and returns the same state object.
 * SceneNavigationManager's SetDisplay dispatches the seven full-screen actions, GameBoot shows the
 * header, and the helper classes hide notices and games. A navigation step dispatches two of these
 * in order: it hides the current screen, then shows the next.
 */
using Unidux;

// Each reducer sets the status of one screen or notice.

public static class ToggleRuleDisplay
{
	public class Action
	{
		/// <summary>
		/// An Action created without setting Status carries ACTIVE, the enum's first member, so a
		/// bare new ToggleRuleDisplay.Action() shows the screen.
		/// </summary>
		public ActiveDisplayState.DisplayStatus Status;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			// There is no comparison with the old value, so dispatching the status already held
			// still sets it and flags the change.
			state.ActiveDisplay.RuleDisplayStatus = action.Status;
			// Marks only ActiveDisplay as changed; the other elements of LPUIState are not flagged
			// by this reducer.
			state.ActiveDisplay.SetStateChanged();
			// The state is changed in place and the same instance is returned, as each reducer in
			// this file does.
			return state;
		}
	}
}

public static class ToggleModeDisplay
{
	public class Action
	{
		public ActiveDisplayState.DisplayStatus Status;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			// Tracing Navigate(Choice) from the lobby: this reducer runs first with INACTIVE, then
			// ToggleChoiceDisplay's reducer runs with ACTIVE.
			state.ActiveDisplay.ModeDisplayStatus = action.Status;
			state.ActiveDisplay.SetStateChanged();
			return state;
		}
	}
}

public static class ToggleChoiceDisplay
{
	public class Action
	{
		public ActiveDisplayState.DisplayStatus Status;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			// NavigateBack from Choice runs this with INACTIVE before the previous screen's
			// reducer runs with ACTIVE.
			state.ActiveDisplay.ChoiceDisplayStatus = action.Status;
			state.ActiveDisplay.SetStateChanged();
			return state;
		}
	}
}

public static class ToggleClassicGameDisplay
{
	public class Action
	{
		public ActiveDisplayState.DisplayStatus Status;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			// Both CLASSIC and QUICK modes land here, since TryGetGameScene maps each of them to
			// Scenes.ClassicGame.
			state.ActiveDisplay.ClassicGameDisplayStatus = action.Status;
			state.ActiveDisplay.SetStateChanged();
			return state;
		}
	}
}

public static class ToggleCricketGameDisplay
{
	public class Action
	{
		public ActiveDisplayState.DisplayStatus Status;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			// Written by SetDisplay for Scenes.CricketGame and by CricketGameDisplayActions, which
			// sends INACTIVE without touching the navigation history.
			state.ActiveDisplay.CricketGameDisplayStatus = action.Status;
			state.ActiveDisplay.SetStateChanged();
			return state;
		}
	}
}

public static class ToggleTreasureGameDisplay
{
	public class Action
	{
		public ActiveDisplayState.DisplayStatus Status;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			state.ActiveDisplay.TreasureGameDisplayStatus = action.Status;
			state.ActiveDisplay.SetStateChanged();
			return state;
		}
	}
}

public static class ToggleGameSummaryDisplay
{
	public class Action
	{
		public ActiveDisplayState.DisplayStatus Status;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			// Scenes.GameSummary maps here. NavigateToLobby sets it INACTIVE if the summary is
			// anywhere in the history, not just when it is current.
			state.ActiveDisplay.GameSummaryDisplayStatus = action.Status;
			state.ActiveDisplay.SetStateChanged();
			return state;
		}
	}
}

public static class ToggleHeaderDisplay
{
	public class Action
	{
		public ActiveDisplayState.DisplayStatus Status;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			// The header is not a Scenes entry: GameBoot shows it and HeaderDisplayActions hides
			// it, so screen changes leave it as it is.
			state.ActiveDisplay.HeaderDisplayStatus = action.Status;
			state.ActiveDisplay.SetStateChanged();
			return state;
		}
	}
}

public static class ToggleInGameHeaderDisplay
{
	public class Action
	{
		public ActiveDisplayState.DisplayStatus Status;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			// The in-game header is not a Scenes entry either, so SetDisplay never dispatches this
			// action.
			state.ActiveDisplay.InGameHeaderDisplayStatus = action.Status;
			state.ActiveDisplay.SetStateChanged();
			return state;
		}
	}
}

public static class ToggleInGameHeaderOptionsDisplay
{
	public class Action
	{
		public ActiveDisplayState.DisplayStatus Status;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			state.ActiveDisplay.InGameHeaderOptionsDisplayStatus = action.Status;
			state.ActiveDisplay.SetStateChanged();
			return state;
		}
	}
}

public static class ToggleInGameAreYouSurePanelDisplay
{
	public class Action
	{
		public ActiveDisplayState.DisplayStatus Status;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			state.ActiveDisplay.InGameAreYouSurePanelDisplayStatus = action.Status;
			state.ActiveDisplay.SetStateChanged();
			return state;
		}
	}
}

public static class ShowProgress
{
	public class Action
	{
		public ActiveDisplayState.DisplayStatus Status;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			// ShowProgress also hides: an action carrying INACTIVE clears ProgressDisplayStatus
			// despite the class name.
			state.ActiveDisplay.ProgressDisplayStatus = action.Status;
			state.ActiveDisplay.SetStateChanged();
			return state;
		}
	}
}

public static class DisconnectionDisplay
{
	public class Action
	{
		public ActiveDisplayState.DisplayStatus Status;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			state.ActiveDisplay.DisconnectionDisplayStatus = action.Status;
			state.ActiveDisplay.SetStateChanged();
			return state;
		}
	}
}

public static class SessionTimedOutDisplay
{
	public class Action
	{
		public ActiveDisplayState.DisplayStatus Status;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			// The field written is SessionTimeOutDisplayStatus, which is spelled differently from
			// the class name SessionTimedOutDisplay.
			state.ActiveDisplay.SessionTimeOutDisplayStatus = action.Status;
			state.ActiveDisplay.SetStateChanged();
			return state;
		}
	}
}

public static class WrongCodeDisplay
{
	public class Action
	{
		public ActiveDisplayState.DisplayStatus Status;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			state.ActiveDisplay.WrongCodeDisplayStatus = action.Status;
			state.ActiveDisplay.SetStateChanged();
			return state;
		}
	}
}

public static class PrivateTableFullDisplay
{
	public class Action
	{
		public ActiveDisplayState.DisplayStatus Status;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			state.ActiveDisplay.PrivateTableFullDisplayStatus = action.Status;
			state.ActiveDisplay.SetStateChanged();
			return state;
		}
	}
}

public static class PrivateTableCreatorLeftDisplay
{
	public class Action
	{
		public ActiveDisplayState.DisplayStatus Status;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			state.ActiveDisplay.PrivateTableCreatorLeftDisplayStatus = action.Status;
			state.ActiveDisplay.SetStateChanged();
			return state;
		}
	}
}

public static class NoInternetConnectionDisplay
{
	public class Action
	{
		public ActiveDisplayState.DisplayStatus Status;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			// Last of the notice reducers. NoInternetConnectionDisplayActions dispatches this
			// action with INACTIVE.
			state.ActiveDisplay.NoInternetConnectionDisplayStatus = action.Status;
			state.ActiveDisplay.SetStateChanged();
			return state;
		}
	}
}
