// Each helper hides one screen or notice.

public static class HeaderDisplayActions
{
	/// <summary>
	/// Sets HeaderDisplayStatus to INACTIVE through ToggleHeaderDisplay's reducer. GameBoot
	/// dispatches the same action with ACTIVE when it wakes.
	/// </summary>
	public static void DispatchHideHeaderSceneAction()
	{
		ToggleHeaderDisplay.Action action = new ToggleHeaderDisplay.Action();
		action.Status = ActiveDisplayState.DisplayStatus.INACTIVE;
		LPUnidux.Dispatch(action);
	}
}

public static class DisconnectionDisplayActions
{
	public static void DispatchHideDisconnectionAction()
	{
		// Only INACTIVE is dispatched here. Each notice helper below follows this pattern, with
		// one action type per notice and one field of ActiveDisplayState each.
		DisconnectionDisplay.Action action = new DisconnectionDisplay.Action();
		action.Status = ActiveDisplayState.DisplayStatus.INACTIVE;
		LPUnidux.Dispatch(action);
	}
}

public static class SessionTimedOutDisplayActions
{
	public static void DispatchHideAction()
	{
		// SessionTimedOutDisplay's reducer takes this action and flags ActiveDisplay as changed.
		SessionTimedOutDisplay.Action action = new SessionTimedOutDisplay.Action();
		action.Status = ActiveDisplayState.DisplayStatus.INACTIVE;
		LPUnidux.Dispatch(action);
	}
}

public static class WrongCodeDisplayActions
{
	public static void DispatchHideWrongCodeAction()
	{
		WrongCodeDisplay.Action action = new WrongCodeDisplay.Action();
		action.Status = ActiveDisplayState.DisplayStatus.INACTIVE;
		LPUnidux.Dispatch(action);
	}
}

public static class PrivateTableCreatorLeftDisplayActions
{
	public static void DispatchHideAction()
	{
		PrivateTableCreatorLeftDisplay.Action action = new PrivateTableCreatorLeftDisplay.Action();
		action.Status = ActiveDisplayState.DisplayStatus.INACTIVE;
		LPUnidux.Dispatch(action);
	}
}

public static class PrivateTableFullDisplayActions
{
	public static void DispatchHideAction()
	{
		// PrivateTableFullDisplay's reducer writes PrivateTableFullDisplayStatus and flags
		// ActiveDisplay as changed.
		PrivateTableFullDisplay.Action action = new PrivateTableFullDisplay.Action();
		action.Status = ActiveDisplayState.DisplayStatus.INACTIVE;
		LPUnidux.Dispatch(action);
	}
}

public static class NoInternetConnectionDisplayActions
{
	public static void DispatchHideAction()
	{
		NoInternetConnectionDisplay.Action action = new NoInternetConnectionDisplay.Action();
		action.Status = ActiveDisplayState.DisplayStatus.INACTIVE;
		LPUnidux.Dispatch(action);
	}
}

public static class GameDisplayActions
{
	/// <summary>
	/// Hides the classic board directly, without going through SceneNavigationManager, so its
	/// history still ends with ClassicGame. A later Navigate hides that entry again, which just
	/// re-sends INACTIVE.
	/// </summary>
	public static void DispatchHideClassicGameSceneAction()
	{
		ToggleClassicGameDisplay.Action action = new ToggleClassicGameDisplay.Action();
		action.Status = ActiveDisplayState.DisplayStatus.INACTIVE;
		LPUnidux.Dispatch(action);
	}
}

public static class CricketGameDisplayActions
{
	/// <summary>
	/// Like the classic helper, this leaves the navigation history untouched; only
	/// CricketGameDisplayStatus changes.
	/// </summary>
	public static void DispatchHideCricketGameSceneAction()
	{
		ToggleCricketGameDisplay.Action action = new ToggleCricketGameDisplay.Action();
		action.Status = ActiveDisplayState.DisplayStatus.INACTIVE;
		LPUnidux.Dispatch(action);
	}
}

public static class TreasureGameDisplayActions
{
	/// <summary>
	/// TreasureGameDisplayStatus becomes INACTIVE whatever the current mode is. Nothing here shows
	/// another screen in its place.
	/// </summary>
	public static void DispatchHideTreasureGameSceneAction()
	{
		ToggleTreasureGameDisplay.Action action = new ToggleTreasureGameDisplay.Action();
		action.Status = ActiveDisplayState.DisplayStatus.INACTIVE;
		LPUnidux.Dispatch(action);
	}
}
