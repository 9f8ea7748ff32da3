/// <summary>
/// The in-game header's way out of a game to the lobby.
/// </summary>
public static class NavigateFromInGameHeader
{
	public static void NavigateToLobby()
	{
		LPUnidux.Router.NavigateToLobby();
	}
}
