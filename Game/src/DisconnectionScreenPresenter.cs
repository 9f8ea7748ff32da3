/*
 * Shows one full-screen pop-up for five connection or table problems, driven by the store's
 * display state. Start fills the labels, wires the return button, picks the canvas scaler's match
 * axis from the screen's aspect ratio, then subscribes to store changes. Each change either hides
 * the pop-up, when all five statuses are inactive, or shows it with exactly one banner. The return
 * button hides every pop-up and leaves the current mode for the lobby. Both subscriptions share
 * one CompositeDisposable that OnDestroy disposes.
 */
using UnityEngine;
using UniRx;
using UnityEngine.UI;
using Zenject;
using System;
using TMPro;
using static ActiveDisplayState;
using static LPUnidux;

public class DisconnectionScreenPresenter : MonoBehaviour
{
    /// <summary>
    /// Supplies the five banners, their header and sub-text labels, and the return button with its
    /// label.
    /// </summary>
    [Inject] private DisconnectionScreenViewModel _ViewModel;

    /// <summary>
    /// Holds both the button and the store subscription; it stays null until Start runs, hence the
    /// null check in OnDestroy.
    /// </summary>
    private CompositeDisposable _OnClickDisposables;
    /// <summary>
    /// Injected by id, so the container binding must use this exact id.
    /// </summary>
    [Inject(Id = "DisconnectCanvasScalar")]
    private CanvasScaler _scalar;

    #region monobehaviour methods
    private void Start()
    {
        // Must exist before SetupButtonHandlers and the store subscription, since both add
        // themselves to it.
        _OnClickDisposables = new CompositeDisposable();
        Localize();
        SetupButtonHandlers();

        float width = (Screen.width); // calc game width according to screen resolution
        float height = (Screen.height); // calc game height according to screen resolution
        float ratio = width / height;
        // A ratio at or above 0.57 matches height (1), anything below matches width (0); exactly
        // 0.57 takes the first branch. Example: 1080x1920 gives 0.5625, so width; 1080x1800 gives
        // 0.6, so height.
        if (ratio >= 0.57f)
        {
            _scalar.matchWidthOrHeight = 1;
            Debug.Log("=====================Scalar matching ==================="+_scalar.matchWidthOrHeight);
        }
        else if (ratio <= 0.57f)
        {
            _scalar.matchWidthOrHeight = 0;
            Debug.Log("=====================Scalar matching ==================="+_scalar.matchWidthOrHeight);
        }
        // Only states flagged as changed pass the filter; the handler then reads LPStore.State
        // rather than the emitted state.
        LPStore.Subject
          .Where(state => state.ActiveDisplay.IsStateChanged)
          .Subscribe((state) =>
          {
              // Only these five statuses are checked, so another active display does not keep this
              // pop-up open.
              if (LPStore.State.ActiveDisplay.DisconnectionDisplayStatus == DisplayStatus.INACTIVE
                  && LPStore.State.ActiveDisplay.SessionTimeOutDisplayStatus == DisplayStatus.INACTIVE
                  && LPStore.State.ActiveDisplay.PrivateTableCreatorLeftDisplayStatus == DisplayStatus.INACTIVE
                  && LPStore.State.ActiveDisplay.PrivateTableFullDisplayStatus == DisplayStatus.INACTIVE
                  && LPStore.State.ActiveDisplay.NoInternetConnectionDisplayStatus == DisplayStatus.INACTIVE)
              {
                  // The subscription is tied to the disposable, not to the GameObject, so it keeps
                  // running while the object is inactive and can turn it back on.
                  this.gameObject.SetActive(false);
              }

              // The five blocks are not exclusive; if several statuses are active, the last
              // matching block wins. No internet therefore outranks the rest, and disconnection
              // ranks lowest.
              if (LPStore.State.ActiveDisplay.DisconnectionDisplayStatus == DisplayStatus.ACTIVE)
              {
                  _ViewModel._DisconnectionBanner.gameObject.SetActive(true);
                  _ViewModel._PvtCreatorLeftBanner.gameObject.SetActive(false);
                  _ViewModel._PvtTableFullBanner.gameObject.SetActive(false);
                  _ViewModel._SessionTimeoutBanner.gameObject.SetActive(false);
                  _ViewModel._NoInternetConnectionBanner.gameObject.SetActive(false);
                  this.gameObject.SetActive(true);
              }

              if (LPStore.State.ActiveDisplay.SessionTimeOutDisplayStatus == DisplayStatus.ACTIVE)
              {
                  _ViewModel._DisconnectionBanner.gameObject.SetActive(false);
                  _ViewModel._PvtCreatorLeftBanner.gameObject.SetActive(false);
                  _ViewModel._PvtTableFullBanner.gameObject.SetActive(false);
                  _ViewModel._SessionTimeoutBanner.gameObject.SetActive(true);
                  _ViewModel._NoInternetConnectionBanner.gameObject.SetActive(false);
                  this.gameObject.SetActive(true);
              }

              if (LPStore.State.ActiveDisplay.PrivateTableCreatorLeftDisplayStatus == DisplayStatus.ACTIVE)
              {
                  _ViewModel._DisconnectionBanner.gameObject.SetActive(false);
                  _ViewModel._PvtCreatorLeftBanner.gameObject.SetActive(true);
                  _ViewModel._PvtTableFullBanner.gameObject.SetActive(false);
                  _ViewModel._SessionTimeoutBanner.gameObject.SetActive(false);
                  _ViewModel._NoInternetConnectionBanner.gameObject.SetActive(false);
                  this.gameObject.SetActive(true);
              }

              if (LPStore.State.ActiveDisplay.PrivateTableFullDisplayStatus == DisplayStatus.ACTIVE)
              {
                  _ViewModel._DisconnectionBanner.gameObject.SetActive(false);
                  _ViewModel._PvtCreatorLeftBanner.gameObject.SetActive(false);
                  _ViewModel._PvtTableFullBanner.gameObject.SetActive(true);
                  _ViewModel._SessionTimeoutBanner.gameObject.SetActive(false);
                  _ViewModel._NoInternetConnectionBanner.gameObject.SetActive(false);
                  this.gameObject.SetActive(true);
              }

              if (LPStore.State.ActiveDisplay.NoInternetConnectionDisplayStatus == DisplayStatus.ACTIVE)
              {
                  _ViewModel._DisconnectionBanner.gameObject.SetActive(false);
                  _ViewModel._PvtCreatorLeftBanner.gameObject.SetActive(false);
                  _ViewModel._PvtTableFullBanner.gameObject.SetActive(false);
                  _ViewModel._SessionTimeoutBanner.gameObject.SetActive(false);
                  _ViewModel._NoInternetConnectionBanner.gameObject.SetActive(true);
                  this.gameObject.SetActive(true);
              }
          })
          .AddTo(_OnClickDisposables);
    }

    /// <summary>
    /// Ends the button and store subscriptions, so the store no longer reaches a destroyed pop-up.
    /// Start may not have run yet.
    /// </summary>
    private void OnDestroy()
    {
        _OnClickDisposables?.Dispose();
    }
    #endregion

    #region private methods

    /// <summary>
    /// Subscribes the return button; one click hides every pop-up, clears game loading, records the
    /// analytics source and leaves the current mode for the lobby.
    /// </summary>
    private void SetupButtonHandlers()
    {
        _ViewModel._ExitToLobbyButton
          .OnClickAsObservable()
          .Subscribe((_) =>
          {

              // The header navigation runs first, before any hide action or mode-specific
              // navigation.
              NavigateFromInGameHeader.NavigateToLobby();
              DisconnectionDisplayActions.DispatchHideDisconnectionAction();
              SessionTimedOutDisplayActions.DispatchHideAction();
              // Also hides the wrong-code display, which this presenter never shows, so no pop-up
              // is left behind after leaving.
              WrongCodeDisplayActions.DispatchHideWrongCodeAction();
              PrivateTableCreatorLeftDisplayActions.DispatchHideAction();
              PrivateTableFullDisplayActions.DispatchHideAction();
              NoInternetConnectionDisplayActions.DispatchHideAction();
              GameNetworkActions.DispatchGameLoadingAction(false);
              AnalyticsState.getInstance()._sourceScreen = AnalyticsConstant.Values.SOURCE_GAME_DISCONNECTED;
              // Classic and quick share one scene; a mode outside these four skips the scene hide
              // and mode navigation but still gets the reset below.
              if (LPStore.State.Mode.CurrentMode == ModesState.Modes.CLASSIC || LPStore.State.Mode.CurrentMode == ModesState.Modes.QUICK)
              {
                  GameDisplayActions.DispatchHideClassicGameSceneAction();
                  NavigateFromGame.NavigateToLobby();
              }

              else if (LPStore.State.Mode.CurrentMode == ModesState.Modes.CRICKET)
              {
                  CricketGameDisplayActions.DispatchHideCricketGameSceneAction();
                  NavigateFromCricketGame.NavigateToLobby();
              }

              else if (LPStore.State.Mode.CurrentMode == ModesState.Modes.TREASURE)
              {
                  TreasureGameDisplayActions.DispatchHideTreasureGameSceneAction();
                  NavigateFromTreasureGame.NavigateToLobby();
              }
              // Runs for every mode, after the mode-specific hide and navigation.
              PresenterUtils.ResetGame();
          })
          .AddTo(_OnClickDisposables);
    }

    /// <summary>
    /// Sets every label once in Start, so translations are not refreshed while the pop-up lives.
    /// </summary>
    private void Localize()
    {
        // The English phrases are the lookup keys; both private-table banners share the same
        // header key.
        _ViewModel._ButtonText.text = LocalizationManager.Translate("RETURN HOME");
        _ViewModel._DisconnectionHeader.text = LocalizationManager.Translate("DISCONNECTED");
        _ViewModel._PvtCreatorLeftHeader.text = LocalizationManager.Translate("SORRY");
        _ViewModel._PvtCreatorLeftSubText.text = LocalizationManager.Translate("Host has Left");
        _ViewModel._PvtTableFullHeader.text = LocalizationManager.Translate("SORRY");
        _ViewModel._PvtTableFullSubText.text = LocalizationManager.Translate("Table is full");
        _ViewModel._SessionTimeoutHeader.text = LocalizationManager.Translate("SESSION TIMEOUT");
        _ViewModel._NoInternetConnectionHeader.text = LocalizationManager.Translate("NO INTERNET CONNECTION");
    }
    #endregion
    #region public methods
    #endregion
}
