/// <summary>
/// Sends the player from the treasure game back to the lobby.
/// </summary>
public static class NavigateFromTreasureGame
{
	public static void NavigateToLobby()
	{
		LPUnidux.Router.NavigateToLobby();
	}
}
