using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The header above the screens.
/// </summary>
public class HeaderScreenViewModel : MonoBehaviour
{
	public Button _BackButton;
}
