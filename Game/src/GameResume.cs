/// <summary>
/// Tells the next game screen whether to load the saved game.
/// </summary>
public static class GameResume
{
	public static void SetShouldResume(bool shouldResume)
	{
		LPUnidux.Dispatch(new SetShouldGameResume.Action { ShouldResume = shouldResume });
	}
}
