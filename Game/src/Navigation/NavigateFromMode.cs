/// <summary>
/// Starts the current mode's game screen again.
/// </summary>
public static class NavigateFromMode
{
	public static void NavigateToRematch()
	{
		LPUnidux.Router.NavigateToGame(LPUnidux.LPStore.State.Mode.CurrentMode);
	}
}
