/// <summary>
/// Sends the player from a game screen back to the lobby.
/// </summary>
public static class NavigateFromGame
{
	public static void NavigateToLobby()
	{
		LPUnidux.Router.NavigateToLobby();
	}
}
