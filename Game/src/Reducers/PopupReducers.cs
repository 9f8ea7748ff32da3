/*
 * Same shape as the display reducers, but each one writes one field of state.ChoicePopup. The
 * ChoicePopup helpers dispatch them, so opening a choice popup runs four reducers with INACTIVE,
 * then this popup's reducer with ACTIVE.
 */
using Unidux;

// Each reducer sets the status of one popup of the choice screen.

public static class LocalPopupDisplay
{
	public class Action
	{
		/// <summary>
		/// Status defaults to ACTIVE, the enum's first member, when the dispatching code leaves it
		/// unset.
		/// </summary>
		public ChoicePopupState.ChoicePopupStatus Status;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			// Opening Local runs this reducer twice: first INACTIVE from CloseChoicesWhenOpening,
			// then ACTIVE. The last write wins.
			state.ChoicePopup.LocalChoicePopupStatus = action.Status;
			state.ChoicePopup.SetStateChanged();
			return state;
		}
	}
}

public static class VsComputerPopupDisplay
{
	public class Action
	{
		public ChoicePopupState.ChoicePopupStatus Status;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			state.ChoicePopup.VsComputerChoicePopupStatus = action.Status;
			state.ChoicePopup.SetStateChanged();
			return state;
		}
	}
}

public static class OnlinePopupDisplay
{
	public class Action
	{
		public ChoicePopupState.ChoicePopupStatus Status;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			state.ChoicePopup.OnlineChoicePopupStatus = action.Status;
			state.ChoicePopup.SetStateChanged();
			return state;
		}
	}
}

public static class PrivatePopupDisplay
{
	public class Action
	{
		public ChoicePopupState.ChoicePopupStatus Status;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			state.ChoicePopup.PrivateChoicePopupStatus = action.Status;
			state.ChoicePopup.SetStateChanged();
			return state;
		}
	}
}

public static class PrivateEnterCodePopupDisplay
{
	public class Action
	{
		public ChoicePopupState.ChoicePopupStatus Status;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			// CloseAll reaches this reducer and the resume reducer too, but opening a choice popup
			// does not.
			state.ChoicePopup.PrivateEnterCodePopupStatus = action.Status;
			state.ChoicePopup.SetStateChanged();
			return state;
		}
	}
}

public static class ResumePopupDisplay
{
	public class Action
	{
		public ChoicePopupState.ChoicePopupStatus Status;
	}

	public class Reducer : ReducerBase<LPUIState, Action>
	{
		public override LPUIState Reduce(LPUIState state, Action action)
		{
			state.ChoicePopup.ResumePopupStatus = action.Status;
			// The flag is set on every dispatch, so CloseAll's six actions flag ChoicePopup six
			// times even when nothing was open.
			state.ChoicePopup.SetStateChanged();
			return state;
		}
	}
}
