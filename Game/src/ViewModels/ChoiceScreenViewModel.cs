/*
 * Holds the Unity references the choice screen's presenter reads: entry buttons, each popup's
 * player-count or private-table buttons, the popups with their closers, the code input and the
 * texts. GameScene nests each popup's buttons and input under that popup, and hides the popups,
 * the tint and the input at start. Those controls can therefore be reached only while their popup
 * shows. The host's tap and type commands look fields up by these public names, checking this view
 * model before the other three, so renaming a field changes the command.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// The choice screen's parts, as its presenter reads them.
/// </summary>
public class ChoiceScreenViewModel : MonoBehaviour
{
	// The four play choices.
	public Button _LocalMultiplayerChoiceButton;
	public Button _VsComputerChoiceButton;
	public Button _OnlineMultiplayerChoiceButton;
	public Button _PrivateTableChoiceButton;

	// Player counts and private-table options.
	public Button _LocalMultiplayer2P;
	/// <summary>
	/// Only the local and computer choices have a 3P button; the online popup offers 2P and 4P
	/// only.
	/// </summary>
	public Button _LocalMultiplayer3P;
	public Button _LocalMultiplayer4P;
	public Button _VsComputer2P;
	public Button _VsComputer3P;
	public Button _VsComputer4P;
	public Button _OnlineMultiplayer2P;
	public Button _OnlineMultiplayer4P;
	public Button _CreatePrivateTableButton;
	public Button _JoinPrivateTableButton;
	/// <summary>
	/// Nested with the code input inside _EnterCodePopup, so the host reports it as hidden until
	/// that popup is active.
	/// </summary>
	public Button _JoinCodeButton;

	// Popup closers and the resume answers.
	public Button _LocalPopupClose;
	public Button _VsComputerPopupClose;
	public Button _OnlinePopupClose;
	public Button _PrivatePopupClose;
	public Button _EnterCodeClose;
	public Button _ResumePopupClose;
	public Button _ResumeYesButton;
	public Button _ResumeNoButton;

	// The private table's code.
	public TMP_InputField _EnterPrivateTableCodeInput;

	// Popups and the tint behind them.
	public GameObject _LocalMultiplayerChoicePopup;
	/// <summary>
	/// GameScene gives each popup a PopupTransitionAnim and deactivates it at start.
	/// </summary>
	public GameObject _VsComputerChoicePopup;
	public GameObject _OnlineMultiplayerChoicePopup;
	public GameObject _PrivateTableChoicePopup;
	public GameObject _EnterCodePopup;
	public GameObject _ResumePopup;
	/// <summary>
	/// Not nested in any popup; it is hidden on its own at start.
	/// </summary>
	public GameObject _PopupTint;

	// The current mode's picture.
	public Image _ModeType;

	// Texts.
	public TextMeshProUGUI _OnlineText;
	/// <summary>
	/// The host's printout skips texts and images, so none of these fields ever appear in it.
	/// </summary>
	public TextMeshProUGUI _VsCompText;
	public TextMeshProUGUI _PrivateText;
	public TextMeshProUGUI _LocalText;
	public TextMeshProUGUI _VsCompHeader;
	public TextMeshProUGUI _VsCompSubHeader;
	public TextMeshProUGUI _VsComp2pText;
	public TextMeshProUGUI _VsComp2pPlayersText;
	public TextMeshProUGUI _VsComp4PText;
	public TextMeshProUGUI _VsComp4pPlayersText;
	public TextMeshProUGUI _OnlineHeader;
	public TextMeshProUGUI _OnlineSubHeader;
	public TextMeshProUGUI _Online2pText;
	public TextMeshProUGUI _Online2pPlayersText;
	public TextMeshProUGUI _Online4pText;
	public TextMeshProUGUI _Online4pPlayersText;
	public TextMeshProUGUI _LocalHeader;
	public TextMeshProUGUI _LocalSubHeader;
	public TextMeshProUGUI _Local2pText;
	public TextMeshProUGUI _Local2pPlayersText;
	public TextMeshProUGUI _Local4pText;
	public TextMeshProUGUI _Local4pPlayersText;
	public TextMeshProUGUI _PrivateHeader;
	public TextMeshProUGUI _PrivateSubHeader;
	public TextMeshProUGUI _PrivateJoinText;
	public TextMeshProUGUI _PrivateCreateText;
	public TextMeshProUGUI _PrivateJoinCodeButtonText;
	public TextMeshProUGUI _ResumeHeader;
	public TextMeshProUGUI _ResumeSubHeader;
	public TextMeshProUGUI _ResumeYesText;
	public TextMeshProUGUI _ResumeNoText;
}
