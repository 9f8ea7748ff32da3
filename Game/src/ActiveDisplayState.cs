/*
 * Holds one show-or-hide flag for each full screen, header, panel and notice. Each display reducer
 * writes one field and flags the element as changed, so the UI reads visibility from here.
 */
using Unidux;
using System;

/// <summary>
/// Which screens and notices are shown. Every one starts hidden.
/// </summary>
[Serializable]
public class ActiveDisplayState : StateElement
{
	/// <summary>
	/// ACTIVE is the first member, so default(DisplayStatus) is ACTIVE. A field added without the
	/// INACTIVE initialiser would start shown.
	/// </summary>
	public enum DisplayStatus { ACTIVE, INACTIVE }

	/// <summary>
	/// The lobby. Scenes.Mode maps here, and NavigateToLobby ends with it ACTIVE.
	/// </summary>
	public DisplayStatus ModeDisplayStatus = DisplayStatus.INACTIVE;

	public DisplayStatus RuleDisplayStatus = DisplayStatus.INACTIVE;

	public DisplayStatus ChoiceDisplayStatus = DisplayStatus.INACTIVE;

	public DisplayStatus ClassicGameDisplayStatus = DisplayStatus.INACTIVE;

	public DisplayStatus CricketGameDisplayStatus = DisplayStatus.INACTIVE;

	public DisplayStatus TreasureGameDisplayStatus = DisplayStatus.INACTIVE;

	public DisplayStatus GameSummaryDisplayStatus = DisplayStatus.INACTIVE;

	public DisplayStatus HeaderDisplayStatus = DisplayStatus.INACTIVE;

	public DisplayStatus InGameHeaderDisplayStatus = DisplayStatus.INACTIVE;

	public DisplayStatus InGameHeaderOptionsDisplayStatus = DisplayStatus.INACTIVE;

	public DisplayStatus InGameAreYouSurePanelDisplayStatus = DisplayStatus.INACTIVE;

	/// <summary>
	/// Written by the ShowProgress reducer, whose class name differs from this field's name.
	/// </summary>
	public DisplayStatus ProgressDisplayStatus = DisplayStatus.INACTIVE;

	public DisplayStatus DisconnectionDisplayStatus = DisplayStatus.INACTIVE;

	public DisplayStatus SessionTimeOutDisplayStatus = DisplayStatus.INACTIVE;

	public DisplayStatus WrongCodeDisplayStatus = DisplayStatus.INACTIVE;

	public DisplayStatus PrivateTableFullDisplayStatus = DisplayStatus.INACTIVE;

	public DisplayStatus PrivateTableCreatorLeftDisplayStatus = DisplayStatus.INACTIVE;

	public DisplayStatus NoInternetConnectionDisplayStatus = DisplayStatus.INACTIVE;
}
