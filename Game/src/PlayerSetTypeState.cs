/*
 * Serializable state element recording the chosen player setup, which stays NONE until a setup is
 * picked.
 */
using Unidux;
using UnityEngine;
using System;

[Serializable]
public class PlayerSetTypeState : StateElement
{
	public enum PlayerSetupType {TWO_PLAYER, THREE_PLAYER, FOUR_PLAYER, CREATE_PRIVATE, JOIN_PRIVATE, NONE};

	public PlayerSetupType CurrentPlayerSetupType = PlayerSetupType.NONE;

}
