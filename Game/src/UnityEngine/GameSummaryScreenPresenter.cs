/*
 * Drives the end-of-game summary screen. At start it fits the canvas scaler to the screen shape,
 * sets the button labels, and adds the button handlers and a store subscription to one shared
 * disposable. The store subscription shows or hides the whole screen when the active-display state
 * changes, and picks which exit buttons fit the current table choice. SetResultData fills the
 * winner slot and up to three loser slots from player profiles, using the store's player setup and
 * mode to choose which slots and scores appear. SetBG chooses the background by mode, and Dispose
 * or OnDestroy release every subscription at once.
 */
using System;
using System.Linq;
using UniRx;
using UnityEngine.UI;
using static LPUnidux;
using TMPro;
using Zenject;
namespace UnityEngine {
  public class GameSummaryScreenPresenter : MonoBehaviour, IDisposable {
    /// <summary>
    /// Holds the store subscription and all three button subscriptions. It is created in Start, so
    /// it is null until Start runs.
    /// </summary>
    private CompositeDisposable _OnClickDisposables;
	[Inject]
	private SummaryScreenViewModel _ViewModel;
	[Inject(Id = "SummaryCanvasScalar")]
	private CanvasScaler _scalar;

	void Start()
	{
			//scalar matching
			float width = Screen.width;
			float height = Screen.height;
			// Width over height, so portrait screens give values below 1. For example, 1080x1920
			// gives 0.5625 and 1080x1800 gives 0.6.
			float aspectRatio = width / height;

			// At exactly 0.57 this first branch wins, so the scaler matches height (1). The
			// else-if then only catches narrower screens, such as 0.5625, which match width (0).
			if (aspectRatio >= 0.57f)
			{
				this._scalar.matchWidthOrHeight = 1;
				Debug.Log("=====================Scalar matching ==================="+this._scalar.matchWidthOrHeight.ToString());
			}
			else if (aspectRatio <= 0.57f)
			{
				this._scalar.matchWidthOrHeight = 0;
				Debug.Log("=====================Scalar matching ===================" + this._scalar.matchWidthOrHeight.ToString());
			}

			// Must be created before SetupButtonHandlers and the store subscription run, because
			// both add their subscriptions to it.
			_OnClickDisposables = new CompositeDisposable();
	  Localize();
	  SetupButtonHandlers();
      // Reacts only to emissions where the active display changed, and reads the store's current
      // state rather than the emitted one.
      LPUnidux.LPStore.Subject.
        Where((state) => state.ActiveDisplay.IsStateChanged).
        Subscribe((_) => {
          // A status other than ACTIVE or INACTIVE leaves the screen's visibility as it is.
          if (LPUnidux.LPStore.State.ActiveDisplay.GameSummaryDisplayStatus == ActiveDisplayState.DisplayStatus.ACTIVE) {
            gameObject.SetActive(true);
          } else if (LPUnidux.LPStore.State.ActiveDisplay.GameSummaryDisplayStatus == ActiveDisplayState.DisplayStatus.INACTIVE) {
            gameObject.SetActive(false);
          }


					// Runs on every display change, even while the screen is hidden. A private
					// table gets only the private exit button; any other choice gets the normal
					// exit and rematch buttons instead.
					if (LPUnidux.LPStore.State.Choice.CurrentChoice == ChoiceState.Choices.PRIVATE_TABLE)
					{
						_ViewModel._GameSummaryExitButtonPvt.gameObject.SetActive(true);
						_ViewModel._GameSummaryExitButton.gameObject.SetActive(false);
						_ViewModel._GameSummaryRematchButton.gameObject.SetActive(false);
					}
					else
					{
						_ViewModel._GameSummaryExitButtonPvt.gameObject.SetActive(false);
						_ViewModel._GameSummaryExitButton.gameObject.SetActive(true);
						_ViewModel._GameSummaryRematchButton.gameObject.SetActive(true);
					}
        }).
        AddTo(_OnClickDisposables);
    }

	/// <summary>
	/// Both exit buttons share the same translated label.
	/// </summary>
	void Localize()
	{
		this._ViewModel._PvtExitButtonText.text = LocalizationManager.Translate("HOME");
		this._ViewModel._ExitButtonText.text = LocalizationManager.Translate("HOME");
		this._ViewModel._RematchButtonText.text = LocalizationManager.Translate("REMATCH");
	}

    private void SetupButtonHandlers() {
	  // Clears the resume flag and records the rematch event before navigating to the rematch.
	  _ViewModel._GameSummaryRematchButton.OnClickAsObservable().Subscribe((_) => {
		AnalyticsState.getInstance()._didResume = false;
		AnalyticsState.getInstance().NextAnalyticEvent(eAnalyticsEvent.GAME_COMPLETION_REMATCH);
        NavigateFromMode.NavigateToRematch();
      }).AddTo(_OnClickDisposables);

	  _ViewModel._GameSummaryExitButton.OnClickAsObservable().Subscribe((_) => {
		  // Only QUICK, CLASSIC, CRICKET and TREASURE hide a game scene and navigate here. Any
		  // other mode skips straight to the analytics and ResetGame below.
		  if(LPUnidux.LPStore.State.Mode.CurrentMode == ModesState.Modes.QUICK || LPUnidux.LPStore.State.Mode.CurrentMode == ModesState.Modes.CLASSIC)
        {
          GameDisplayActions.DispatchHideClassicGameSceneAction();
          NavigateFromGame.NavigateToLobby();
		  
		}
		else if (LPUnidux.LPStore.State.Mode.CurrentMode == ModesState.Modes.CRICKET)
        {
          CricketGameDisplayActions.DispatchHideCricketGameSceneAction();
          NavigateFromCricketGame.NavigateToLobby();
        }
		else if (LPUnidux.LPStore.State.Mode.CurrentMode == ModesState.Modes.TREASURE)
		  {
		    TreasureGameDisplayActions.DispatchHideTreasureGameSceneAction();
		    NavigateFromTreasureGame.NavigateToLobby();
		  }

	    // Runs for every mode, after any scene hide and navigation above, so the analytics event
	    // and the game reset happen even when no branch matched.
	    AnalyticsState.getInstance()._sourceScreen = AnalyticsConstant.Values.SOURCE_REMATCH;
		AnalyticsState.getInstance().NextAnalyticEvent(eAnalyticsEvent.GAME_COMPLETION_HOME);
		PresenterUtils.ResetGame();
      }).AddTo(_OnClickDisposables);

		// Navigates to the lobby from the in-game header first. Then, for QUICK, CLASSIC or
		// CRICKET only, it also hides that game scene and navigates to the lobby from the game.
		// The analytics and reset follow in every case.
		_ViewModel._GameSummaryExitButtonPvt.OnClickAsObservable().Subscribe((_) =>
		{
			NavigateFromInGameHeader.NavigateToLobby();
			if (LPUnidux.LPStore.State.Mode.CurrentMode == ModesState.Modes.QUICK || LPUnidux.LPStore.State.Mode.CurrentMode == ModesState.Modes.CLASSIC)
			{
				GameDisplayActions.DispatchHideClassicGameSceneAction();
				NavigateFromGame.NavigateToLobby();
			}
			else if (LPUnidux.LPStore.State.Mode.CurrentMode == ModesState.Modes.CRICKET)
			{
				CricketGameDisplayActions.DispatchHideCricketGameSceneAction();
				NavigateFromCricketGame.NavigateToLobby();
			}

			AnalyticsState.getInstance()._sourceScreen = AnalyticsConstant.Values.SOURCE_REMATCH;
			AnalyticsState.getInstance().NextAnalyticEvent(eAnalyticsEvent.GAME_COMPLETION_HOME);
			PresenterUtils.ResetGame();
		}).AddTo(_OnClickDisposables);
	 }

	/// <summary>
	/// Shows or hides every element of the four result slots at once. SetResultData calls it with
	/// true so each slot starts visible and is then trimmed for the player count.
	/// </summary>
	private void ResetGameSummary(bool show)
	{
		_ViewModel._Winner.gameObject.SetActive(show);
		_ViewModel._WinnerName.gameObject.SetActive(show);
		_ViewModel._WinnerScore.gameObject.SetActive(show);
		_ViewModel._WinnerScoreDot.gameObject.SetActive(show);

		_ViewModel._Second.gameObject.SetActive(show);
		_ViewModel._SecondBorder.gameObject.SetActive(show);
		_ViewModel._SecondName.gameObject.SetActive(show);
		_ViewModel._SecondScore.gameObject.SetActive(show);
		_ViewModel._SecondScoreDot.gameObject.SetActive(show);

		_ViewModel._Third.gameObject.SetActive(show);
		_ViewModel._ThirdBorder.gameObject.SetActive(show);
		_ViewModel._ThirdName.gameObject.SetActive(show);
		_ViewModel._ThirdScore.gameObject.SetActive(show);
		_ViewModel._ThirdScoreDot.gameObject.SetActive(show);

		_ViewModel._Fourth.gameObject.SetActive(show);
		_ViewModel._FourthBorder.gameObject.SetActive(show);
		_ViewModel._FourthName.gameObject.SetActive(show);
		_ViewModel._FourthScore.gameObject.SetActive(show);
		_ViewModel._FourthScoreDot.gameObject.SetActive(show);
	}

    /// <summary>
    /// losers needs at least one profile for two players, two for three, and three for four; with
    /// fewer, the array indexing throws. A player setup outside these three leaves all slots shown
    /// after the reset, holding whatever text and sprites they had before.
    /// </summary>
    public void SetResultData(EE.PlayerProfile winner, EE.PlayerProfile[] losers) {
      GameResumeUtils.RemoveSavedGameState();
	  // Every slot is switched on here and then trimmed below.
	  ResetGameSummary(true);
	  _ViewModel._WinnerName.text = winner.name;
	  _ViewModel._WinnerBorder.color = winner.playerColor;
	  // Only cricket shows a score and score dot for the winner; every other mode hides both.
	  if(LPUnidux.LPStore.State.Mode.CurrentMode == ModesState.Modes.CRICKET)
        {
			_ViewModel._WinnerScore.text = winner.playerScore;
			// Each sprite covers the whole texture, from (0, 0) to its width and height, with its
			// pivot at the centre (0.5, 0.5).
			_ViewModel._WinnerScoreDot.sprite = Sprite.Create(winner.profileScoreDot, new Rect(0.0f, 0.0f, winner.profileScoreDot.width, winner.profileScoreDot.height), new Vector2(0.5f, 0.5f));
		}
		else
        {
			_ViewModel._WinnerScore.gameObject.SetActive(false);
			_ViewModel._WinnerScoreDot.gameObject.SetActive(false);
		}
	  _ViewModel._Winner.sprite = Sprite.Create(winner.profileImage, new Rect(0.0f, 0.0f, winner.profileImage.width, winner.profileImage.height), new Vector2(0.5f, 0.5f));

	  // Two players: the second and fourth slots are hidden, and the single loser, losers[0], goes
	  // in the third slot.
	  if(LPUnidux.LPStore.State.PlayerSetupType.CurrentPlayerSetupType == PlayerSetTypeState.PlayerSetupType.TWO_PLAYER)
        {
			_ViewModel._Second.gameObject.SetActive(false);
			_ViewModel._SecondName.gameObject.SetActive(false);
			_ViewModel._SecondScore.gameObject.SetActive(false);
			_ViewModel._SecondBorder.gameObject.SetActive(false);
			_ViewModel._SecondScoreDot.gameObject.SetActive(false);

			_ViewModel._Fourth.gameObject.SetActive(false);
			_ViewModel._FourthName.gameObject.SetActive(false);
			_ViewModel._FourthScore.gameObject.SetActive(false);
			_ViewModel._FourthBorder.gameObject.SetActive(false);
			_ViewModel._FourthScoreDot.gameObject.SetActive(false);

			_ViewModel._ThirdName.text = losers[0].name;
			if(LPUnidux.LPStore.State.Mode.CurrentMode == ModesState.Modes.CRICKET)
            {
				_ViewModel._ThirdScore.gameObject.SetActive(true);
				_ViewModel._ThirdScoreDot.gameObject.SetActive(true);
				_ViewModel._ThirdScore.text = losers[0].playerScore;
			}
			else
            {
				_ViewModel._ThirdScore.gameObject.SetActive(false);
				_ViewModel._ThirdScoreDot.gameObject.SetActive(false);
			}
			_ViewModel._Third.sprite = Sprite.Create(losers[0].profileImage, new Rect(0.0f, 0.0f, losers[0].profileImage.width, losers[0].profileImage.height), new Vector2(0.5f, 0.5f));
			// The dot sprite is assigned even outside cricket, where the dot was just hidden.
			_ViewModel._ThirdScoreDot.sprite = Sprite.Create(losers[0].profileScoreDot, new Rect(0.0f, 0.0f, losers[0].profileScoreDot.width, losers[0].profileScoreDot.height), new Vector2(0.5f, 0.5f));
			_ViewModel._ThirdBorder.color = losers[0].playerColor;
		}
      	else if(LPUnidux.LPStore.State.PlayerSetupType.CurrentPlayerSetupType == PlayerSetTypeState.PlayerSetupType.THREE_PLAYER)
        {
			_ViewModel._Third.gameObject.SetActive(false);
			_ViewModel._ThirdName.gameObject.SetActive(false);
			_ViewModel._ThirdScore.gameObject.SetActive(false);
			_ViewModel._ThirdBorder.gameObject.SetActive(false);
			_ViewModel._ThirdScoreDot.gameObject.SetActive(false);
			if(LPUnidux.LPStore.State.Mode.CurrentMode == ModesState.Modes.CRICKET)
            {
				_ViewModel._SecondScore.gameObject.SetActive(true);
				_ViewModel._SecondScoreDot.gameObject.SetActive(true);
				_ViewModel._FourthScore.gameObject.SetActive(true);
				_ViewModel._FourthScoreDot.gameObject.SetActive(true);
				_ViewModel._SecondScore.text = losers[0].playerScore;
				_ViewModel._FourthScore.text = losers[1].playerScore;
			}
			else
            {
				_ViewModel._SecondScore.gameObject.SetActive(false);
				_ViewModel._FourthScore.gameObject.SetActive(false);
				_ViewModel._SecondScoreDot.gameObject.SetActive(false);
				_ViewModel._FourthScoreDot.gameObject.SetActive(false);
			}
			_ViewModel._Second.sprite = Sprite.Create(losers[0].profileImage, new Rect(0.0f, 0.0f, losers[0].profileImage.width, losers[0].profileImage.height), new Vector2(0.5f, 0.5f));
			_ViewModel._SecondName.text = losers[0].name;
			_ViewModel._Fourth.sprite = Sprite.Create(losers[1].profileImage, new Rect(0.0f, 0.0f, losers[1].profileImage.width, losers[1].profileImage.height), new Vector2(0.5f, 0.5f));
			_ViewModel._FourthName.text = losers[1].name;
			_ViewModel._SecondBorder.color = losers[0].playerColor;
			_ViewModel._FourthBorder.color = losers[1].playerColor;
			_ViewModel._SecondScoreDot.sprite = Sprite.Create(losers[0].profileScoreDot, new Rect(0.0f, 0.0f, losers[0].profileScoreDot.width, losers[0].profileScoreDot.height), new Vector2(0.5f, 0.5f));
			_ViewModel._FourthScoreDot.sprite = Sprite.Create(losers[1].profileScoreDot, new Rect(0.0f, 0.0f, losers[1].profileScoreDot.width, losers[1].profileScoreDot.height), new Vector2(0.5f, 0.5f));
		}
		else if (LPUnidux.LPStore.State.PlayerSetupType.CurrentPlayerSetupType == PlayerSetTypeState.PlayerSetupType.FOUR_PLAYER)
        {
			_ViewModel._Second.gameObject.SetActive(true);
			_ViewModel._SecondName.gameObject.SetActive(true);
			_ViewModel._SecondScoreDot.gameObject.SetActive(true);
			_ViewModel._Fourth.gameObject.SetActive(true);
			_ViewModel._FourthName.gameObject.SetActive(true);
			_ViewModel._FourthScoreDot.gameObject.SetActive(true);

			  _ViewModel._SecondName.text = losers[0].name;
			_ViewModel._Second.sprite = Sprite.Create(losers[0].profileImage, new Rect(0.0f, 0.0f, losers[0].profileImage.width, losers[0].profileImage.height), new Vector2(0.5f, 0.5f));
			_ViewModel._SecondScoreDot.sprite = Sprite.Create(losers[0].profileScoreDot, new Rect(0.0f, 0.0f, losers[0].profileScoreDot.width, losers[0].profileScoreDot.height), new Vector2(0.5f, 0.5f));

			_ViewModel._ThirdScoreDot.sprite = Sprite.Create(losers[1].profileScoreDot, new Rect(0.0f, 0.0f, losers[1].profileScoreDot.width, losers[1].profileScoreDot.height), new Vector2(0.5f, 0.5f));
			_ViewModel._ThirdName.text = losers[1].name;
			_ViewModel._Third.sprite = Sprite.Create(losers[1].profileImage, new Rect(0.0f, 0.0f, losers[1].profileImage.width, losers[1].profileImage.height), new Vector2(0.5f, 0.5f));

			_ViewModel._FourthName.text = losers[2].name;
			_ViewModel._SecondBorder.color = losers[0].playerColor;
			_ViewModel._ThirdBorder.color = losers[1].playerColor;
			_ViewModel._FourthBorder.color = losers[2].playerColor;

			// Loser scores and dots appear only in cricket. In other modes all three scores and
			// dots are hidden, though their sprites are still set.
			if(LPUnidux.LPStore.State.Mode.CurrentMode == ModesState.Modes.CRICKET)
            {
				_ViewModel._SecondScore.gameObject.SetActive(true);
				_ViewModel._ThirdScore.gameObject.SetActive(true);
				_ViewModel._FourthScore.gameObject.SetActive(true);

				_ViewModel._SecondScoreDot.gameObject.SetActive(true);
				_ViewModel._ThirdScoreDot.gameObject.SetActive(true);
				_ViewModel._FourthScoreDot.gameObject.SetActive(true);

				_ViewModel._SecondScore.text = losers[0].playerScore;
				_ViewModel._ThirdScore.text = losers[1].playerScore;
				_ViewModel._FourthScore.text = losers[2].playerScore;
			}
			else
            {
				_ViewModel._SecondScore.gameObject.SetActive(false);
				_ViewModel._ThirdScore.gameObject.SetActive(false);
				_ViewModel._FourthScore.gameObject.SetActive(false);

				_ViewModel._SecondScoreDot.gameObject.SetActive(false);
				_ViewModel._ThirdScoreDot.gameObject.SetActive(false);
				_ViewModel._FourthScoreDot.gameObject.SetActive(false);
			}
			_ViewModel._Fourth.sprite = Sprite.Create(losers[2].profileImage, new Rect(0.0f, 0.0f, losers[2].profileImage.width, losers[2].profileImage.height), new Vector2(0.5f, 0.5f));
			_ViewModel._FourthScoreDot.sprite = Sprite.Create(losers[2].profileScoreDot, new Rect(0.0f, 0.0f, losers[2].profileScoreDot.width, losers[2].profileScoreDot.height), new Vector2(0.5f, 0.5f));
		}
    }

    /// <summary>
    /// Enables exactly one of the two background components and disables the other. The mode is
    /// read from the store at call time.
    /// </summary>
    public void SetBG()
    {
		  // Only QUICK and CLASSIC use the classic background. Every other mode, including NONE,
		  // gets the cricket one.
		  if(LPUnidux.LPStore.State.Mode.CurrentMode == ModesState.Modes.QUICK || LPUnidux.LPStore.State.Mode.CurrentMode == ModesState.Modes.CLASSIC)
		  {
			  _ViewModel._ClassicBG.enabled = true;
			  _ViewModel._CricketBG.enabled = false;
		  }
	    else
        {
			  _ViewModel._ClassicBG.enabled = false;
			  _ViewModel._CricketBG.enabled = true;
		  }
	  }

	  public void Dispose()
	  {
		  // Drops the store subscription and every button handler together, since all of them
		  // share this one container.
		  _OnClickDisposables.Dispose();
	  }

	  /// <summary>
	  /// Releases the subscriptions when the screen is destroyed, so the store no longer reaches
	  /// it. Start may not have run yet.
	  /// </summary>
	  private void OnDestroy()
	  {
		  _OnClickDisposables?.Dispose();
	  }
  }
}
