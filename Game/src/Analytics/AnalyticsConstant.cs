public static class AnalyticsConstant
{
	/// <summary>
	/// Values of AnalyticsState._sourceScreen.
	/// </summary>
	public static class Values
	{
		public const string SOURCE_REMATCH = "rematch";
		public const string SOURCE_GAME_DISCONNECTED = "game_disconnected";
	}
}
