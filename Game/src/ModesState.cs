/*
 * Serializable state element holding the selected mode and rule (both NONE until set), a
 * display-first flag and the mode-click threshold status.
 */
using Unidux;
using UnityEngine;
using System;

[Serializable]
public class ModesState : StateElement
{
	public enum Modes { CLASSIC, CRICKET, TREASURE, QUICK, COMING_SOON, NONE }

    public enum ModeClickStatus {THRESHOLD_ACTIVE, THRESHOLD_INACTIVE }

    public bool DisplayFirst;

	public Modes CurrentMode = Modes.NONE;

    public Modes CurrentRule = Modes.NONE;

    public ModeClickStatus ThresholdStatus = ModeClickStatus.THRESHOLD_INACTIVE;
}
