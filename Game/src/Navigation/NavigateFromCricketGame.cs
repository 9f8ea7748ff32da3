/// <summary>
/// Sends the player from the cricket game back to the lobby.
/// </summary>
public static class NavigateFromCricketGame
{
	public static void NavigateToLobby()
	{
		LPUnidux.Router.NavigateToLobby();
	}
}
