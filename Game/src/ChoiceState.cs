/*
 * Serializable state element for the game-choice screen. It holds the selected play option (NONE
 * until one is picked), entered and created room codes, the joined player count, and the private
 * game's start and join-button progress.
 */
using Unidux;
using UnityEngine;
using System;

[Serializable]
public class ChoiceState : StateElement
{
	public enum PrivateGameStartedStatus {STARTED,NOT_STARTED};

	public enum Choices {LOCAL_MULTIPLAYER, PRIVATE_TABLE, ONLINE_MULTIPLAYER, VS_COMPUTER, NONE};

	public enum PrivateJoinButtonStatus {JOIN_UNCLICKED, JOIN_CLICKED_ONCE, JOIN_CLICKED_TWICE}

	public Choices CurrentChoice = Choices.NONE;

	public int JoinedPeopleCount;

    public bool DisplayFirst = true;

	public string RoomCode = string.Empty;

	public string CreatedRoomCode = string.Empty;

	public PrivateGameStartedStatus PrivateStatus = PrivateGameStartedStatus.NOT_STARTED;

	/// <summary>
	/// The join button moves through unclicked, clicked once and clicked twice.
	/// </summary>
	public PrivateJoinButtonStatus JoinStatus =	PrivateJoinButtonStatus.JOIN_UNCLICKED;
}
