/// <summary>
/// Opens (true) or closes (false) one popup of the choice screen.
/// </summary>
public static class ChoicePopup
{
	// A choice popup's X only plays its exit and leaves its status ACTIVE, so opening one choice's
	// popup first closes the four choice popups; the code and resume popups stay over them.
	private static void CloseChoicesWhenOpening(bool show)
	{
		// Recursion stops after one level. Each nested Show call passes false, so its own
		// CloseChoicesWhenOpening does nothing. Tracing ShowOnline(true): four INACTIVE dispatches
		// go out, Online's included, then one ACTIVE for Online, five in all.
		if (show)
		{
			ShowLocal(false);
			ShowOnline(false);
			ShowPrivate(false);
			ShowVsComputer(false);
		}
	}

	public static void ShowLocal(bool show)
	{
		// Closing runs before the action below is built and dispatched. In the other order, the
		// nested ShowLocal(false) would close the popup that was just opened.
		CloseChoicesWhenOpening(show);
		LocalPopupDisplay.Action action = new LocalPopupDisplay.Action();
		// true maps to ACTIVE and false to INACTIVE. LocalPopupDisplay's reducer writes the status
		// into LocalChoicePopupStatus.
		action.Status = show ? ChoicePopupState.ChoicePopupStatus.ACTIVE : ChoicePopupState.ChoicePopupStatus.INACTIVE;
		LPUnidux.Dispatch(action);
	}

	public static void ShowOnline(bool show)
	{
		CloseChoicesWhenOpening(show);
		OnlinePopupDisplay.Action action = new OnlinePopupDisplay.Action();
		action.Status = show ? ChoicePopupState.ChoicePopupStatus.ACTIVE : ChoicePopupState.ChoicePopupStatus.INACTIVE;
		LPUnidux.Dispatch(action);
	}

	public static void ShowPrivate(bool show)
	{
		CloseChoicesWhenOpening(show);
		PrivatePopupDisplay.Action action = new PrivatePopupDisplay.Action();
		action.Status = show ? ChoicePopupState.ChoicePopupStatus.ACTIVE : ChoicePopupState.ChoicePopupStatus.INACTIVE;
		LPUnidux.Dispatch(action);
	}

	public static void ShowVsComputer(bool show)
	{
		CloseChoicesWhenOpening(show);
		VsComputerPopupDisplay.Action action = new VsComputerPopupDisplay.Action();
		action.Status = show ? ChoicePopupState.ChoicePopupStatus.ACTIVE : ChoicePopupState.ChoicePopupStatus.INACTIVE;
		LPUnidux.Dispatch(action);
	}

	public static void ShowPrivateEnterCode(bool show)
	{
		// Opening or closing the code popup dispatches one action and leaves the four choice
		// popups' statuses as they are.
		PrivateEnterCodePopupDisplay.Action action = new PrivateEnterCodePopupDisplay.Action();
		action.Status = show ? ChoicePopupState.ChoicePopupStatus.ACTIVE : ChoicePopupState.ChoicePopupStatus.INACTIVE;
		LPUnidux.Dispatch(action);
	}

	public static void ShowResume(bool show)
	{
		ResumePopupDisplay.Action action = new ResumePopupDisplay.Action();
		action.Status = show ? ChoicePopupState.ChoicePopupStatus.ACTIVE : ChoicePopupState.ChoicePopupStatus.INACTIVE;
		LPUnidux.Dispatch(action);
	}
}

public static class ChoicePopupBulkControl
{
	/// <summary>
	/// Every call passes false, so no cascade of extra closes runs. Exactly six actions are
	/// dispatched, one per popup, even for popups that are already closed.
	/// </summary>
	public static void CloseAll()
	{
		ChoicePopup.ShowLocal(false);
		ChoicePopup.ShowOnline(false);
		ChoicePopup.ShowPrivate(false);
		ChoicePopup.ShowVsComputer(false);
		ChoicePopup.ShowPrivateEnterCode(false);
		ChoicePopup.ShowResume(false);
	}
}

public static class JoinButtonStatusActions
{
	/// <summary>
	/// Dispatches JOIN_CLICKED_ONCE through SetJoinButtonStatus. The method below sets
	/// JOIN_UNCLICKED, which is also the value PresenterUtils.ResetGame restores.
	/// </summary>
	public static void DispatchClickedOnceJoinButtonStatus()
	{
		SetJoinButtonStatus.Action action = new SetJoinButtonStatus.Action();
		action.JoinStatus = ChoiceState.PrivateJoinButtonStatus.JOIN_CLICKED_ONCE;
		LPUnidux.Dispatch(action);
	}

	public static void DispatchUnclickedJoinButtonStatus()
	{
		SetJoinButtonStatus.Action action = new SetJoinButtonStatus.Action();
		action.JoinStatus = ChoiceState.PrivateJoinButtonStatus.JOIN_UNCLICKED;
		LPUnidux.Dispatch(action);
	}
}
