/// <summary>
/// Shared steps of the screens' presenters.
/// </summary>
public static class PresenterUtils
{
	/// <summary>
	/// Clears every choice made on the way to a game: mode, rule, player setup, play choice, the
	/// private table's codes, count and join status, and the resume flag.
	/// </summary>
	public static void ResetGame()
	{
		LPUnidux.Dispatch(new SetGameMode.Action { CurrentMode = ModesState.Modes.NONE });
		LPUnidux.Dispatch(new SetGameRule.Action { CurrentRule = ModesState.Modes.NONE });
		LPUnidux.Dispatch(new SetPlayerSetupType.Action { PlayerSetupType = PlayerSetTypeState.PlayerSetupType.NONE });
		LPUnidux.Dispatch(new SetGameChoice.Action { SelectedChoice = ChoiceState.Choices.NONE });
		LPUnidux.Dispatch(new SetRoomCode.Action { RoomCode = string.Empty });
		LPUnidux.Dispatch(new SetCreatedRoomCode.Action { CreatedRoomCode = string.Empty });
		LPUnidux.Dispatch(new SetJoinedPlayersCount.Action { JoinedPeopleCount = 0 });
		LPUnidux.Dispatch(new SetJoinButtonStatus.Action { JoinStatus = ChoiceState.PrivateJoinButtonStatus.JOIN_UNCLICKED });
		GameResume.SetShouldResume(false);
	}
}
