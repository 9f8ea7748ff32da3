/// <summary>
/// Leaves the choice screen for the game screen of the current mode.
/// </summary>
public static class NavigateFromChoice
{
	public static void NavigateToNextScreen()
	{
		LPUnidux.Router.NavigateToGame(LPUnidux.LPStore.State.Mode.CurrentMode);
	}
}
