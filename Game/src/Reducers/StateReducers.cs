/*
 * Defines one Unidux reducer per LPUIState setting. Each is a static class holding an Action with
 * a single public field and a Reducer that copies that field into one sub-state of LPUIState. Each
 * Reduce changes the state it is given in place and returns that same object, so no copy of
 * LPUIState is made. The host's dispatch command finds an Action by the static class name plus
 * "+Action" and fills its fields by name from FIELD=VALUE words before passing it to
 * LPUnidux.Dispatch, so renaming a class or a field changes those commands.
 */
using Unidux;

// Each reducer writes its action's one value into a state element and flags that element.

public static class SetGameMode
{
	public class Action
	{
		/// <summary>
		/// The host sets an enum field like this one with Enum.Parse on the member name, so
		/// dispatch SetGameMode CurrentMode=NAME must use a declared member name.
		/// </summary>
		public ModesState.Modes CurrentMode;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			state.Mode.CurrentMode = action.CurrentMode;
			state.Mode.SetStateChanged();
			return state;
		}
	}
}

public static class SetPlayerSetupType
{
	public class Action
	{
		public PlayerSetTypeState.PlayerSetupType PlayerSetupType;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			state.PlayerSetupType.CurrentPlayerSetupType = action.PlayerSetupType;
			state.PlayerSetupType.SetStateChanged();
			return state;
		}
	}
}

public static class SetGameChoice
{
	public class Action
	{
		public ChoiceState.Choices SelectedChoice;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			state.Choice.CurrentChoice = action.SelectedChoice;
			state.Choice.SetStateChanged();
			return state;
		}
	}
}

public static class SetNetworkStates
{
	public class Action
	{
		/// <summary>
		/// The host converts the text with Convert.ChangeType, so "true" and "False" both parse and
		/// any other word makes the conversion throw.
		/// </summary>
		public bool IsGameLoading;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			state.Network.IsGameLoading = action.IsGameLoading;
			state.Network.SetStateChanged();
			return state;
		}
	}
}

public static class SetGameRule
{
	public class Action
	{
		/// <summary>
		/// CurrentRule uses the same ModesState.Modes enum as CurrentMode, and both reducers flag
		/// the same Mode element.
		/// </summary>
		public ModesState.Modes CurrentRule;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			state.Mode.CurrentRule = action.CurrentRule;
			state.Mode.SetStateChanged();
			return state;
		}
	}
}

public static class SetRoomCode
{
	public class Action
	{
		/// <summary>
		/// The string is stored as given; nothing here checks its length or form, so an empty code
		/// is kept too.
		/// </summary>
		public string RoomCode;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			// RoomCode, CreatedRoomCode, JoinStatus and JoinedPeopleCount all live in Choice. Each
			// reducer writes only its own field and flags the whole Choice element.
			state.Choice.RoomCode = action.RoomCode;
			state.Choice.SetStateChanged();
			return state;
		}
	}
}

public static class ToggleModeClickThreshold
{
	public class Action
	{
		public ModesState.ModeClickStatus ThresholdStatus;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			state.Mode.ThresholdStatus = action.ThresholdStatus;
			state.Mode.SetStateChanged();
			return state;
		}
	}
}

public static class QATestingSessionId
{
	public class Action
	{
		public string SessionId;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			state.QATesting.SessionId = action.SessionId;
			state.QATesting.SetStateChanged();
			return state;
		}
	}
}

public static class SetJoinButtonStatus
{
	public class Action
	{
		public ChoiceState.PrivateJoinButtonStatus JoinStatus;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			state.Choice.JoinStatus = action.JoinStatus;
			state.Choice.SetStateChanged();
			return state;
		}
	}
}

public static class SetCreatedRoomCode
{
	public class Action
	{
		public string CreatedRoomCode;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			state.Choice.CreatedRoomCode = action.CreatedRoomCode;
			state.Choice.SetStateChanged();
			return state;
		}
	}
}

public static class ToggleGameSound
{
	public class Action
	{
		public bool IsSoundOn;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			state.Sound.IsSoundOn = action.IsSoundOn;
			state.Sound.SetStateChanged();
			return state;
		}
	}
}

public static class SetJoinedPlayersCount
{
	public class Action
	{
		/// <summary>
		/// Parsed by the host in the invariant culture; no range is enforced here, so a negative
		/// count is stored as given.
		/// </summary>
		public int JoinedPeopleCount;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			state.Choice.JoinedPeopleCount = action.JoinedPeopleCount;
			state.Choice.SetStateChanged();
			return state;
		}
	}
}

public static class SetShouldGameResume
{
	public class Action
	{
		public bool ShouldResume;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			// Like the others, the value is written before the element is flagged, so the flag is
			// set on a state already holding the new value.
			state.GameResume.ShouldResume = action.ShouldResume;
			state.GameResume.SetStateChanged();
			return state;
		}
	}
}
