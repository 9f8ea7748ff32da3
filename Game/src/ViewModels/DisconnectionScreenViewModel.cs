using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// The notice shown when a game is interrupted, one banner per cause.
/// </summary>
public class DisconnectionScreenViewModel : MonoBehaviour
{
	public Button _ExitToLobbyButton;

	// Banners.
	public GameObject _DisconnectionBanner;
	public GameObject _SessionTimeoutBanner;
	public GameObject _PvtCreatorLeftBanner;
	public GameObject _PvtTableFullBanner;
	public GameObject _NoInternetConnectionBanner;

	// Texts.
	public TextMeshProUGUI _ButtonText;
	public TextMeshProUGUI _DisconnectionHeader;
	public TextMeshProUGUI _SessionTimeoutHeader;
	public TextMeshProUGUI _PvtCreatorLeftHeader;
	public TextMeshProUGUI _PvtCreatorLeftSubText;
	public TextMeshProUGUI _PvtTableFullHeader;
	public TextMeshProUGUI _PvtTableFullSubText;
	public TextMeshProUGUI _NoInternetConnectionHeader;
}
