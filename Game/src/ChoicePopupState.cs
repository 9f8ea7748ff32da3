using Unidux;
using System;

/// <summary>
/// Which popups of the choice screen are open. Every one starts closed.
/// </summary>
[Serializable]
public class ChoicePopupState : StateElement
{
	public enum ChoicePopupStatus { ACTIVE, INACTIVE }

	public ChoicePopupStatus LocalChoicePopupStatus = ChoicePopupStatus.INACTIVE;

	public ChoicePopupStatus VsComputerChoicePopupStatus = ChoicePopupStatus.INACTIVE;

	public ChoicePopupStatus OnlineChoicePopupStatus = ChoicePopupStatus.INACTIVE;

	public ChoicePopupStatus PrivateChoicePopupStatus = ChoicePopupStatus.INACTIVE;

	public ChoicePopupStatus PrivateEnterCodePopupStatus = ChoicePopupStatus.INACTIVE;

	public ChoicePopupStatus ResumePopupStatus = ChoicePopupStatus.INACTIVE;
}
