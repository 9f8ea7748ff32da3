/// <summary>
/// Marks the game as loading (true) or loaded (false).
/// </summary>
public static class GameNetworkActions
{
	public static void DispatchGameLoadingAction(bool isGameLoading)
	{
		SetNetworkStates.Action action = new SetNetworkStates.Action();
		action.IsGameLoading = isGameLoading;
		LPUnidux.Dispatch(action);
	}
}
