using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// The game summary: the winner's and up to three other players' slots.
/// </summary>
public class SummaryScreenViewModel : MonoBehaviour
{
	public Button _GameSummaryRematchButton;
	public Button _GameSummaryExitButton;
	public Button _GameSummaryExitButtonPvt;

	// Each slot: picture, coloured border and score dot.
	public Image _Winner;
	public Image _WinnerBorder;
	public Image _WinnerScoreDot;
	public Image _Second;
	public Image _SecondBorder;
	public Image _SecondScoreDot;
	public Image _Third;
	public Image _ThirdBorder;
	public Image _ThirdScoreDot;
	public Image _Fourth;
	public Image _FourthBorder;
	public Image _FourthScoreDot;

	// Each slot: name and score.
	public TextMeshProUGUI _WinnerName;
	public TextMeshProUGUI _WinnerScore;
	public TextMeshProUGUI _SecondName;
	public TextMeshProUGUI _SecondScore;
	public TextMeshProUGUI _ThirdName;
	public TextMeshProUGUI _ThirdScore;
	public TextMeshProUGUI _FourthName;
	public TextMeshProUGUI _FourthScore;

	// Button texts.
	public TextMeshProUGUI _RematchButtonText;
	public TextMeshProUGUI _ExitButtonText;
	public TextMeshProUGUI _PvtExitButtonText;

	// Backgrounds.
	public Image _ClassicBG;
	public Image _CricketBG;
}
