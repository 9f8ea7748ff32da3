/// <summary>
/// Header buttons: one step back, or straight to the lobby.
/// </summary>
public static class NavigateFromHeader
{
	public static void NavigateBack()
	{
		LPUnidux.Router.NavigateBack();
	}

	public static void NavigateToLobby()
	{
		LPUnidux.Router.NavigateToLobby();
	}
}
