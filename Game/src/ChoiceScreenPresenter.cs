/*
 * Drives the game-mode choice screen: it orders four choice buttons from a persisted experiment
 * value, wires each button to dispatch actions to LPStore, and shows or hides the screen and its
 * popups as store state changes. A top-level click records the choice, opens that choice's popup
 * and reveals its player-count or private-table options. An option click records the player setup
 * type and then navigates onward, for local and vs-computer play only after a resume prompt when a
 * saved game exists. Awake runs the setup in a fixed order, and every Rx subscription goes into
 * one CompositeDisposable that Dispose releases when the object is destroyed.
 */
using System;
using System.IO;
using System.Collections.Generic;
using static LPUnidux;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UniRx;
using Zenject;
using TMPro;

/// <summary>
/// Presenter on the choice screen's GameObject; its view references come from the injected
/// ChoiceScreenViewModel, and all of its work starts in Awake.
/// </summary>
public class ChoiceScreenPresenter : MonoBehaviour, IDisposable
{
    /// <summary>
    /// Length of a private room code, used both as the input field's character limit and as the
    /// exact length at which the join button is enabled.
    /// </summary>
    public const int PRIVATE_CODE_LENGTH = 5;

    /// <summary>
    /// Injected holder of every button, popup, text and input this presenter reads or toggles.
    /// </summary>
    [Inject]
    private ChoiceScreenViewModel _ChoiceScreen;

    /// <summary>
    /// Set in the Inspector; when false, the local three-player option stays hidden even while the
    /// other local options are shown.
    /// </summary>
    [SerializeField]
    private bool _EnableThreePlayer;

    /// <summary>
    /// Injected by the "ChoiceCanvasScalar" id; Awake sets its width/height match from the screen's
    /// aspect ratio.
    /// </summary>
    [Inject(Id = "ChoiceCanvasScalar")]
    private CanvasScaler _scalar;
    
    /// <summary>
    /// Source texture for the mode badge in classic mode; each mode change builds a new sprite from
    /// a texture like this one.
    /// </summary>
    public Texture2D ClassicLudoImage;
    /// <summary>
    /// Used for both CRICKET and TREASURE modes by the mode subscription in Awake.
    /// </summary>
    public Texture2D CricketLudoImage;
    public Texture2D QuickLudoImage;

    /// <summary>
    /// Created in SetupChoiceButtonHandlers and holds both the button click subscriptions and the
    /// store subscriptions from Awake; it stays null until that method has run.
    /// </summary>
    private CompositeDisposable _OnClickDisposables;
    /// <summary>
    /// Reference order of the four choice keys; ShowComaChoiceOrder uses only its count, to check
    /// that an experiment ordering has exactly four entries.
    /// </summary>
    public static List<string> defaultChoiceOrder = new List<string>()
    {
        "online", "computer", "local", "private"
    };


    /// <summary>
    /// Reads the persisted experiment bucket (0 when none is stored), writes a label for that
    /// bucket back to the store, and returns the matching button order. Bucket 0 puts local first,
    /// 1 private, 2 online, and any other value, such as 3 or -1, falls to the vs-computer-first
    /// order. Each list holds all four keys exactly once.
    /// </summary>
    public List<string> GetComaValues()
    {
        // The default of 0 means a device with no stored bucket always gets the local-first order.
        int choice = TeldaLio.PersistentDB.getInstance().Get<int>(HardCodedExperiments.CHOICE, 0);
        if (choice == 0)
        {
            // Recording the label on every call keeps the stored label in step with the bucket
            // that was actually applied.
            TeldaLio.PersistentDB.getInstance().Set<string>(HardCodedExperiments.CHOICE_AMPLITUDE, "A_Local_First");
            return new List<string>() { "local", "private", "online", "computer" };
        }
        else if (choice == 1)
        {
            TeldaLio.PersistentDB.getInstance().Set<string>(HardCodedExperiments.CHOICE_AMPLITUDE, "B_Private_First");
            return new List<string>() { "private", "online", "computer", "local" };
        }
        else if (choice == 2)
        {
            TeldaLio.PersistentDB.getInstance().Set<string>(HardCodedExperiments.CHOICE_AMPLITUDE, "C_Online_First");
            return new List<string>() { "online", "computer", "local", "private" };
        }
        else
        {
            TeldaLio.PersistentDB.getInstance().Set<string>(HardCodedExperiments.CHOICE_AMPLITUDE, "D_VsComputer_First");
            return new List<string>() { "computer", "local", "private", "online" };
        }

    }

    /// <summary>
    /// Reorders the four choice buttons in their parent so the on-screen layout follows the
    /// experiment order from GetComaValues.
    /// </summary>
    public void ShowComaChoiceOrder()
    {
        // Maps each order key to its button; each key returned by GetComaValues must be one of
        // these four, or the indexer throws KeyNotFoundException.
        Dictionary<string, Button> buttonMap = new Dictionary<string, Button>()
        {
            { "online", _ChoiceScreen._OnlineMultiplayerChoiceButton },
            { "computer", _ChoiceScreen._VsComputerChoiceButton },
            { "private", _ChoiceScreen._PrivateTableChoiceButton },
            { "local", _ChoiceScreen._LocalMultiplayerChoiceButton }
        };
        List<string> comaValues = GetComaValues();
        // Reordering happens only when the list has exactly as many entries as defaultChoiceOrder;
        // otherwise the buttons keep their scene order.
        if (comaValues.Count == defaultChoiceOrder.Count)
        {
            for (int i = 0; i < comaValues.Count; i++)
            {
                // Assigning sibling indices 0 to 3 in list order leaves the four buttons first
                // among their siblings in that order. For bucket 1, "private" moves to index 0,
                // then "online" to 1, "computer" to 2 and "local" to 3; moving one button never
                // disturbs the buttons already placed at lower indices.
                buttonMap[comaValues[i]].transform.SetSiblingIndex(i);
            }
        }
    }

    /// <summary>
    /// Sets up scaling, texts, button order, click handlers and the code input, then subscribes to
    /// store changes. SetupChoiceButtonHandlers must run before the subscriptions below, because it
    /// creates the _OnClickDisposables they are added to.
    /// </summary>
    public void Awake()
    {
        float screenWidth = Screen.width;
        float screenHeight = Screen.height;
        // Width over height, so portrait screens give values below 1. A 1080x1920 screen gives
        // 0.5625, and a 1536x2048 screen gives 0.75.
        float aspectratio = screenWidth / screenHeight;
        // At 0.57 or wider the scaler matches height (1.0); a 1536x2048 screen lands here. Exactly
        // 0.57 takes this branch, so the second branch handles only ratios below 0.57.
        if (aspectratio >= 0.57f)
        {
            _scalar.matchWidthOrHeight = 1.0f;
            Debug.Log("=====================Scalar matching ===================" + _scalar.matchWidthOrHeight.ToString());
        }
        else if (aspectratio <= 0.57f)
        {
            // Narrower screens, such as 1080x1920 at 0.5625, match width (0.0), which sizes the UI
            // by screen width.
            _scalar.matchWidthOrHeight = 0.0f;
            Debug.Log("=====================Scalar matching ===================" + _scalar.matchWidthOrHeight.ToString());
        }

        // Localize runs before the handlers are wired, so the screen already shows translated text
        // once input is possible.
        Localize();
        ShowComaChoiceOrder();
        SetupChoiceButtonHandlers();
        SetupPrivateCodeInput();

        // Reacts only when the active-display slice reports a change, and reads the status from
        // LPStore.State rather than from the emitted value.
        LPStore.Subject
        .Where(state => state.ActiveDisplay.IsStateChanged).Subscribe(state =>
        {
            if (LPStore.State.ActiveDisplay.ChoiceDisplayStatus == ActiveDisplayState.DisplayStatus.ACTIVE)
            {
                gameObject.SetActive(true);
            }
            else if (LPStore.State.ActiveDisplay.ChoiceDisplayStatus == ActiveDisplayState.DisplayStatus.INACTIVE)
            {
                // Going inactive hides the screen and resets it: all four choice buttons return to
                // full alpha, and every player-count button, private-table button and the code
                // input are hidden, including the three-player buttons, so a later ACTIVE status
                // starts from a blank selection.
                gameObject.SetActive(false);
                HighlightAllChoices();
                _ChoiceScreen._LocalMultiplayer2P.gameObject.SetActive(false);
                _ChoiceScreen._LocalMultiplayer3P.gameObject.SetActive(false);
                _ChoiceScreen._LocalMultiplayer4P.gameObject.SetActive(false);
                _ChoiceScreen._VsComputer2P.gameObject.SetActive(false);
                _ChoiceScreen._VsComputer3P.gameObject.SetActive(false);
                _ChoiceScreen._VsComputer4P.gameObject.SetActive(false);
                _ChoiceScreen._CreatePrivateTableButton.gameObject.SetActive(false);
                _ChoiceScreen._JoinPrivateTableButton.gameObject.SetActive(false);
                _ChoiceScreen._EnterPrivateTableCodeInput.gameObject.SetActive(false);
                _ChoiceScreen._OnlineMultiplayer2P.gameObject.SetActive(false);
                _ChoiceScreen._OnlineMultiplayer4P.gameObject.SetActive(false);
            }
        }).AddTo(_OnClickDisposables);

        // Mirrors each popup status from the store onto its popup object; a status that is neither
        // ACTIVE nor INACTIVE leaves that popup as it was.
        LPStore.Subject
        .Where(state => state.ChoicePopup.IsStateChanged)
        .Subscribe(state =>
        {
            if (LPStore.State.ChoicePopup.LocalChoicePopupStatus == ChoicePopupState.ChoicePopupStatus.ACTIVE)
            {
                _ChoiceScreen._LocalMultiplayerChoicePopup.gameObject.SetActive(true);
            }
            else if (LPStore.State.ChoicePopup.LocalChoicePopupStatus == ChoicePopupState.ChoicePopupStatus.INACTIVE)
            {
                _ChoiceScreen._LocalMultiplayerChoicePopup.gameObject.SetActive(false);
            }

            if (LPStore.State.ChoicePopup.VsComputerChoicePopupStatus == ChoicePopupState.ChoicePopupStatus.ACTIVE)
            {
                _ChoiceScreen._VsComputerChoicePopup.gameObject.SetActive(true);
            }
            else if (LPStore.State.ChoicePopup.VsComputerChoicePopupStatus == ChoicePopupState.ChoicePopupStatus.INACTIVE)
            {
                _ChoiceScreen._VsComputerChoicePopup.gameObject.SetActive(false);
            }

            if (LPStore.State.ChoicePopup.OnlineChoicePopupStatus == ChoicePopupState.ChoicePopupStatus.ACTIVE)
            {
                _ChoiceScreen._OnlineMultiplayerChoicePopup.gameObject.SetActive(true);
            }
            else if (LPStore.State.ChoicePopup.OnlineChoicePopupStatus == ChoicePopupState.ChoicePopupStatus.INACTIVE)
            {
                _ChoiceScreen._OnlineMultiplayerChoicePopup.gameObject.SetActive(false);
            }

            if (LPStore.State.ChoicePopup.PrivateChoicePopupStatus == ChoicePopupState.ChoicePopupStatus.ACTIVE)
            {
                _ChoiceScreen._PrivateTableChoicePopup.gameObject.SetActive(true);
            }
            else if (LPStore.State.ChoicePopup.PrivateChoicePopupStatus == ChoicePopupState.ChoicePopupStatus.INACTIVE)
            {
                _ChoiceScreen._PrivateTableChoicePopup.gameObject.SetActive(false);
            }

            if (LPStore.State.ChoicePopup.PrivateEnterCodePopupStatus == ChoicePopupState.ChoicePopupStatus.ACTIVE)
            {
                _ChoiceScreen._EnterCodePopup.gameObject.SetActive(true);
            }
            else if (LPStore.State.ChoicePopup.PrivateEnterCodePopupStatus == ChoicePopupState.ChoicePopupStatus.INACTIVE)
            {
                _ChoiceScreen._EnterCodePopup.gameObject.SetActive(false);
            }


            if (LPStore.State.ChoicePopup.ResumePopupStatus == ChoicePopupState.ChoicePopupStatus.ACTIVE)
            {
                _ChoiceScreen._ResumePopup.gameObject.SetActive(true);
            }
            else if (LPStore.State.ChoicePopup.ResumePopupStatus == ChoicePopupState.ChoicePopupStatus.INACTIVE)
            {
                _ChoiceScreen._ResumePopup.gameObject.SetActive(false);
            }

            // The shared background tint is shown while at least one of the six popups is ACTIVE
            // and hidden otherwise, so it is recomputed from all of them on every popup change.
            if (LPStore.State.ChoicePopup.PrivateEnterCodePopupStatus == ChoicePopupState.ChoicePopupStatus.ACTIVE ||
                LPStore.State.ChoicePopup.PrivateChoicePopupStatus == ChoicePopupState.ChoicePopupStatus.ACTIVE ||
                LPStore.State.ChoicePopup.OnlineChoicePopupStatus == ChoicePopupState.ChoicePopupStatus.ACTIVE ||
                LPStore.State.ChoicePopup.VsComputerChoicePopupStatus == ChoicePopupState.ChoicePopupStatus.ACTIVE ||
                LPStore.State.ChoicePopup.LocalChoicePopupStatus == ChoicePopupState.ChoicePopupStatus.ACTIVE ||
                LPStore.State.ChoicePopup.ResumePopupStatus == ChoicePopupState.ChoicePopupStatus.ACTIVE)
            {
                _ChoiceScreen._PopupTint.gameObject.SetActive(true);
            }
            else
            {
                _ChoiceScreen._PopupTint.gameObject.SetActive(false);
            }
        }).AddTo(_OnClickDisposables);

        // Sets the mode badge from the current mode each time the mode slice changes; a mode not
        // listed here leaves the previous sprite in place.
        LPStore.Subject
            .Where(state => state.Mode.IsStateChanged)
            .Subscribe(state =>
            {
                if (LPStore.State.Mode.CurrentMode == ModesState.Modes.CLASSIC)
                {
                    // Sprite.Create uses the whole texture as the rect with a centered pivot (0.5,
                    // 0.5), and a new Sprite object is made on every mode change.
                    _ChoiceScreen._ModeType.sprite = Sprite.Create(ClassicLudoImage, new Rect(0.0f, 0.0f, ClassicLudoImage.width, ClassicLudoImage.height), new Vector2(0.5f, 0.5f));
                }
                else if (LPStore.State.Mode.CurrentMode == ModesState.Modes.CRICKET)
                {
                    _ChoiceScreen._ModeType.sprite = Sprite.Create(CricketLudoImage, new Rect(0.0f, 0.0f, CricketLudoImage.width, CricketLudoImage.height), new Vector2(0.5f, 0.5f));
                }
                else if (LPStore.State.Mode.CurrentMode == ModesState.Modes.QUICK)
                {
                    _ChoiceScreen._ModeType.sprite = Sprite.Create(QuickLudoImage, new Rect(0.0f, 0.0f, QuickLudoImage.width, QuickLudoImage.height), new Vector2(0.5f, 0.5f));
                }
                else if (LPStore.State.Mode.CurrentMode == ModesState.Modes.TREASURE)
                {
                    // TREASURE mode shows the cricket texture, because no separate texture field
                    // exists for it.
                    _ChoiceScreen._ModeType.sprite = Sprite.Create(CricketLudoImage, new Rect(0.0f, 0.0f, CricketLudoImage.width, CricketLudoImage.height), new Vector2(0.5f, 0.5f));
                }
            }).AddTo(_OnClickDisposables);

        LPStore.Subject
            .Where(state => state.Choice.IsStateChanged).Subscribe(state =>
        {
            // The code input appears only when the join button has been clicked once and the
            // current choice is the private table; nothing in this subscription hides the input
            // again.
            if ((LPStore.State.Choice.JoinStatus ==
                    ChoiceState.PrivateJoinButtonStatus.JOIN_CLICKED_ONCE) && 
                LPStore.State.Choice.CurrentChoice == ChoiceState.Choices.PRIVATE_TABLE)
            {
                _ChoiceScreen._EnterPrivateTableCodeInput.gameObject.SetActive(true);
            }
        }).AddTo(_OnClickDisposables);
    }

    /// <summary>
    /// Writes the translated string for each key into its text element. The popup headers use
    /// upper-case keys such as "COMPUTER", which are separate keys from the button labels such as
    /// "Computer".
    /// </summary>
    void Localize()
    {
        _ChoiceScreen._OnlineText.text = LocalizationManager.Translate("Online");
        _ChoiceScreen._VsCompText.text = LocalizationManager.Translate("Computer");
        _ChoiceScreen._PrivateText.text = LocalizationManager.Translate("Private");
        _ChoiceScreen._LocalText.text = LocalizationManager.Translate("Local");

        _ChoiceScreen._VsCompHeader.text = LocalizationManager.Translate("COMPUTER");
        _ChoiceScreen._VsCompSubHeader.text = LocalizationManager.Translate("Select number of players");
        // Player counts also go through translation, so digits like "2" and "4" are looked up as
        // keys.
        _ChoiceScreen._VsComp2pText.text = LocalizationManager.Translate("2");
        _ChoiceScreen._VsComp2pPlayersText.text = LocalizationManager.Translate("PLAYERS");
        _ChoiceScreen._VsComp4PText.text = LocalizationManager.Translate("4");
        _ChoiceScreen._VsComp4pPlayersText.text = LocalizationManager.Translate("PLAYERS");

        _ChoiceScreen._OnlineHeader.text = LocalizationManager.Translate("ONLINE");
        _ChoiceScreen._OnlineSubHeader.text = LocalizationManager.Translate("Select number of players");
        _ChoiceScreen._Online2pText.text = LocalizationManager.Translate("2");
        _ChoiceScreen._Online2pPlayersText.text = LocalizationManager.Translate("PLAYERS");
        _ChoiceScreen._Online4pText.text = LocalizationManager.Translate("4");
        _ChoiceScreen._Online4pPlayersText.text = LocalizationManager.Translate("PLAYERS");

        _ChoiceScreen._LocalHeader.text = LocalizationManager.Translate("LOCAL");
        _ChoiceScreen._LocalSubHeader.text = LocalizationManager.Translate("Select number of players");
        _ChoiceScreen._Local2pText.text = LocalizationManager.Translate("2");
        _ChoiceScreen._Local2pPlayersText.text = LocalizationManager.Translate("PLAYERS");
        _ChoiceScreen._Local4pText.text = LocalizationManager.Translate("4");
        _ChoiceScreen._Local4pPlayersText.text = LocalizationManager.Translate("PLAYERS");

        _ChoiceScreen._PrivateHeader.text = LocalizationManager.Translate("PRIVATE");
        _ChoiceScreen._PrivateSubHeader.text = LocalizationManager.Translate("Select Join or Create");
        _ChoiceScreen._PrivateJoinText.text = LocalizationManager.Translate("JOIN");
        _ChoiceScreen._PrivateCreateText.text = LocalizationManager.Translate("CREATE");
        _ChoiceScreen._PrivateJoinCodeButtonText.text = LocalizationManager.Translate("JOIN");

        _ChoiceScreen._ResumeHeader.text = LocalizationManager.Translate("RESUME");
        _ChoiceScreen._ResumeSubHeader.text = LocalizationManager.Translate("Do you want to resume?");
        _ChoiceScreen._ResumeYesText.text = LocalizationManager.Translate("YES");
        _ChoiceScreen._ResumeNoText.text = LocalizationManager.Translate("NO");
    }

    /// <summary>
    /// Creates the disposable container, resets the option area, and subscribes to every button
    /// click. A choice click opens a popup and reveals that choice's options. An option click
    /// dispatches a player setup type and then either navigates or asks about resuming.
    /// </summary>
    private void SetupChoiceButtonHandlers()
    {
        // Must come first, since every subscription below and the store subscriptions in Awake are
        // added to this container.
        _OnClickDisposables = new CompositeDisposable();

        // Starts with every option hidden and the join status set to unclicked, so no stale option
        // group is visible before a choice is made.
        HideAllPST();
        HighlightAllChoices();
        _ChoiceScreen._LocalMultiplayerChoiceButton
            .OnClickAsObservable()
            .Subscribe(_ =>
            {
                // Local play clears the resume flag up front, as vs-computer play does; the online
                // and private handlers leave it untouched.
                AnalyticsState.getInstance()._didResume = false;
                SetGameChoice.Action action = new SetGameChoice.Action();
                action.SelectedChoice = ChoiceState.Choices.LOCAL_MULTIPLAYER;
                // The action is dispatched before the log line, so the logged CurrentChoice
                // reflects the reducer's result.
                LPStore.Dispatch(action);

                Debug.Log("Selected choice " + LPStore.State.Choice.CurrentChoice.ToString());
                ChoicePopup.ShowLocal(true);
                AnalyticsState.getInstance()._CurrentChoice = ChoiceState.Choices.LOCAL_MULTIPLAYER;
                AnalyticsState.getInstance().NextAnalyticEvent(eAnalyticsEvent.CHOICE_SELECTED);
                // Replaces whatever option group was showing with the local player-count buttons.
                LocalMultiplayerSelected();
            }).AddTo(_OnClickDisposables);

        // Two EventTrigger components are added to the vs-computer button, one for pointer-down
        // and one for pointer-up, and each only writes a log line. They are not part of
        // _OnClickDisposables, so Dispose does not remove them.
        EventTrigger trigger = _ChoiceScreen._VsComputerChoiceButton.gameObject.AddComponent<EventTrigger>();
        EventTrigger.Entry mouseDownEntry = new EventTrigger.Entry();
        mouseDownEntry.eventID = EventTriggerType.PointerDown;
        mouseDownEntry.callback.AddListener((e) => { Debug.Log("Button Down========================");  });
        trigger.triggers.Add(mouseDownEntry);

        EventTrigger trigger2 = _ChoiceScreen._VsComputerChoiceButton.gameObject.AddComponent<EventTrigger>();
        EventTrigger.Entry mouseUpEntry = new EventTrigger.Entry();
        mouseUpEntry.eventID = EventTriggerType.PointerUp;
        mouseUpEntry.callback.AddListener((e) => { Debug.Log("Button Released========================"); });
        trigger2.triggers.Add(mouseUpEntry);

        // Online selection shows only the 2P and 4P online buttons; the online path has no
        // three-player option.
        _ChoiceScreen._OnlineMultiplayerChoiceButton
            .OnClickAsObservable()
            .Subscribe(_ =>
            {
                SetGameChoice.Action action = new SetGameChoice.Action();
                action.SelectedChoice = ChoiceState.Choices.ONLINE_MULTIPLAYER;
                LPStore.Dispatch(action);

                Debug.Log("Selected choice " + LPStore.State.Choice.CurrentChoice.ToString());
                ChoicePopup.ShowOnline(true);
                AnalyticsState.getInstance()._CurrentChoice = ChoiceState.Choices.ONLINE_MULTIPLAYER;
                AnalyticsState.getInstance().NextAnalyticEvent(eAnalyticsEvent.CHOICE_SELECTED);
                OnlineMultiplayerSelected();
            }).AddTo(_OnClickDisposables);

        // Private selection shows Create and Join, and TogglePrivateTablePST keeps the code input
        // hidden until Join is used.
        _ChoiceScreen._PrivateTableChoiceButton
            .OnClickAsObservable()
            .Subscribe(_ =>
            {
                SetGameChoice.Action action = new SetGameChoice.Action();
                action.SelectedChoice = ChoiceState.Choices.PRIVATE_TABLE;
                LPStore.Dispatch(action);

                Debug.Log("Selected choice " + LPStore.State.Choice.CurrentChoice.ToString());
                ChoicePopup.ShowPrivate(true);
                AnalyticsState.getInstance()._CurrentChoice = ChoiceState.Choices.PRIVATE_TABLE;
                AnalyticsState.getInstance().NextAnalyticEvent(eAnalyticsEvent.CHOICE_SELECTED);
                PrivateTableSelected();
            }).AddTo(_OnClickDisposables);

        _ChoiceScreen._VsComputerChoiceButton
            .OnClickAsObservable()
            .Subscribe(_ =>
            {
                AnalyticsState.getInstance()._didResume = false;
                SetGameChoice.Action action = new SetGameChoice.Action();
                action.SelectedChoice = ChoiceState.Choices.VS_COMPUTER;
                LPStore.Dispatch(action);
                Debug.Log("Selected choice " + LPStore.State.Choice.CurrentChoice.ToString());
                ChoicePopup.ShowVsComputer(true);
                AnalyticsState.getInstance()._CurrentChoice = ChoiceState.Choices.VS_COMPUTER;
                AnalyticsState.getInstance().NextAnalyticEvent(eAnalyticsEvent.CHOICE_SELECTED);
                VsComputerSelected();
            }).AddTo(_OnClickDisposables);

        // Each popup close button hides the tint at once and plays the popup's exit animation. No
        // popup status is dispatched here, and GetComponent returns null if the popup lacks a
        // PopupTransitionAnim.
        _ChoiceScreen._VsComputerPopupClose
            .OnClickAsObservable()
            .Subscribe(_ => 
            {
                _ChoiceScreen._PopupTint.gameObject.SetActive(false);
                EE.PopupTransitionAnim anim = _ChoiceScreen._VsComputerChoicePopup.gameObject.GetComponent<EE.PopupTransitionAnim>();
                anim.UIExitTransition();
            }).AddTo(_OnClickDisposables);

        _ChoiceScreen._LocalPopupClose
            .OnClickAsObservable()
            .Subscribe(_ =>
            {
                _ChoiceScreen._PopupTint.gameObject.SetActive(false);
                EE.PopupTransitionAnim anim = _ChoiceScreen._LocalMultiplayerChoicePopup.gameObject.GetComponent<EE.PopupTransitionAnim>();
                anim.UIExitTransition();
            }).AddTo(_OnClickDisposables);

        _ChoiceScreen._PrivatePopupClose
            .OnClickAsObservable()
            .Subscribe(_ =>
            {
                _ChoiceScreen._PopupTint.gameObject.SetActive(false);
                EE.PopupTransitionAnim anim = _ChoiceScreen._PrivateTableChoicePopup.gameObject.GetComponent<EE.PopupTransitionAnim>();
                anim.UIExitTransition();
            }).AddTo(_OnClickDisposables);

        _ChoiceScreen._OnlinePopupClose
            .OnClickAsObservable()
            .Subscribe(_ =>
            {
                _ChoiceScreen._PopupTint.gameObject.SetActive(false);
                EE.PopupTransitionAnim anim = _ChoiceScreen._OnlineMultiplayerChoicePopup.gameObject.GetComponent<EE.PopupTransitionAnim>();
                anim.UIExitTransition();
            }).AddTo(_OnClickDisposables);
        
        // Closing the code popup closes every popup and resets the join status to unclicked, which
        // lets the Join button open the code popup again.
        _ChoiceScreen._EnterCodeClose
            .OnClickAsObservable()
            .Subscribe(_ =>
            {
                ChoicePopupBulkControl.CloseAll();
                JoinButtonStatusActions.DispatchUnclickedJoinButtonStatus();
            }).AddTo(_OnClickDisposables);

        // Dismissing the resume popup only hides it; the player stays on the choice screen and no
        // navigation happens.
        _ChoiceScreen._ResumePopupClose
            .OnClickAsObservable()
            .Subscribe(_ => 
            {
                ChoicePopup.ShowResume(false);
            }).AddTo(_OnClickDisposables);

        // The player setup type is dispatched before ShowGameResumePopup, so that value is already
        // in the store whether the resume popup opens or the screen navigates onward at once.
        _ChoiceScreen._VsComputer2P
            .OnClickAsObservable()
            .Subscribe(_ =>
            {
                SetPlayerSetupType.Action action = new SetPlayerSetupType.Action();
                action.PlayerSetupType = PlayerSetTypeState.PlayerSetupType.TWO_PLAYER;
                LPStore.Dispatch(action);
                Debug.Log("Selected pst " + LPStore.State.PlayerSetupType.CurrentPlayerSetupType.ToString());

                ShowGameResumePopup();
                AnalyticsState.getInstance()._CurrentChoiceDetail = PlayerSetTypeState.PlayerSetupType.TWO_PLAYER;
                AnalyticsState.getInstance().NextAnalyticEvent(eAnalyticsEvent.CHOICE_DETAIL_SELECTED);
                AnalyticsState.getInstance().NextAnalyticEvent(eAnalyticsEvent.GAME_INITIATED);
                // Hiding the options last also resets the join status through HideAllPST.
                HideAllPST();
            }).AddTo(_OnClickDisposables);

        _ChoiceScreen._VsComputer3P
            .OnClickAsObservable()
            .Subscribe(_ =>
            {
                SetPlayerSetupType.Action action = new SetPlayerSetupType.Action();
                action.PlayerSetupType = PlayerSetTypeState.PlayerSetupType.THREE_PLAYER;
                LPStore.Dispatch(action);
                Debug.Log("Selected pst " + LPStore.State.PlayerSetupType.CurrentPlayerSetupType.ToString());

                ShowGameResumePopup();
                AnalyticsState.getInstance()._CurrentChoiceDetail = PlayerSetTypeState.PlayerSetupType.THREE_PLAYER;
                AnalyticsState.getInstance().NextAnalyticEvent(eAnalyticsEvent.CHOICE_DETAIL_SELECTED);
                AnalyticsState.getInstance().NextAnalyticEvent(eAnalyticsEvent.GAME_INITIATED);
                HideAllPST();
            }).AddTo(_OnClickDisposables);

        _ChoiceScreen._VsComputer4P
            .OnClickAsObservable()
            .Subscribe(_ =>
            {
                SetPlayerSetupType.Action action = new SetPlayerSetupType.Action();
                action.PlayerSetupType = PlayerSetTypeState.PlayerSetupType.FOUR_PLAYER;
                LPStore.Dispatch(action);
                Debug.Log("Selected pst " + LPStore.State.PlayerSetupType.CurrentPlayerSetupType.ToString());

                ShowGameResumePopup();
                AnalyticsState.getInstance()._CurrentChoiceDetail = PlayerSetTypeState.PlayerSetupType.FOUR_PLAYER;
                AnalyticsState.getInstance().NextAnalyticEvent(eAnalyticsEvent.CHOICE_DETAIL_SELECTED);
                AnalyticsState.getInstance().NextAnalyticEvent(eAnalyticsEvent.GAME_INITIATED);
                HideAllPST();
            }).AddTo(_OnClickDisposables);

        // Yes marks the saved game for resumption, sets the analytics resume flag, and then leaves
        // the screen.
        _ChoiceScreen._ResumeYesButton
            .OnClickAsObservable()
            .Subscribe(_ =>
            {
                GameResume.SetShouldResume(true);
                AnalyticsState.getInstance()._didResume = true;
                NavigateFromChoice.NavigateToNextScreen();
                HideAllPST();
            }).AddTo(_OnClickDisposables);

        _ChoiceScreen._ResumeNoButton
            .OnClickAsObservable()
            .Subscribe(_ =>
            {
                // No discards the saved game state before navigating, so a later resume check
                // finds no saved file.
                GameResume.SetShouldResume(false);
                GameResumeUtils.RemoveSavedGameState();
                AnalyticsState.getInstance()._didResume = false;
                NavigateFromChoice.NavigateToNextScreen();
                HideAllPST();
            }).AddTo(_OnClickDisposables);

        // Online play navigates directly after setting the player count, with no resume-popup
        // check.
        _ChoiceScreen._OnlineMultiplayer2P
            .OnClickAsObservable()
            .Subscribe(_ =>
            {
                SetPlayerSetupType.Action action = new SetPlayerSetupType.Action();
                action.PlayerSetupType = PlayerSetTypeState.PlayerSetupType.TWO_PLAYER;
                LPStore.Dispatch(action);
                Debug.Log("Selected pst " + LPStore.State.PlayerSetupType.CurrentPlayerSetupType.ToString());
                NavigateFromChoice.NavigateToNextScreen();
                AnalyticsState.getInstance()._CurrentChoiceDetail = PlayerSetTypeState.PlayerSetupType.TWO_PLAYER;
                AnalyticsState.getInstance().NextAnalyticEvent(eAnalyticsEvent.CHOICE_DETAIL_SELECTED);
                AnalyticsState.getInstance().NextAnalyticEvent(eAnalyticsEvent.GAME_INITIATED);
                HideAllPST();
            }).AddTo(_OnClickDisposables);

        _ChoiceScreen._OnlineMultiplayer4P
            .OnClickAsObservable()
            .Subscribe(_ =>
            {
                SetPlayerSetupType.Action action = new SetPlayerSetupType.Action();
                action.PlayerSetupType = PlayerSetTypeState.PlayerSetupType.FOUR_PLAYER;
                LPStore.Dispatch(action);
                Debug.Log("Selected pst " + LPStore.State.PlayerSetupType.CurrentPlayerSetupType.ToString());
                NavigateFromChoice.NavigateToNextScreen();
                AnalyticsState.getInstance()._CurrentChoiceDetail = PlayerSetTypeState.PlayerSetupType.FOUR_PLAYER;
                AnalyticsState.getInstance().NextAnalyticEvent(eAnalyticsEvent.CHOICE_DETAIL_SELECTED);
                AnalyticsState.getInstance().NextAnalyticEvent(eAnalyticsEvent.GAME_INITIATED);
                HideAllPST();
            }).AddTo(_OnClickDisposables);

        _ChoiceScreen._LocalMultiplayer2P
            .OnClickAsObservable()
            .Subscribe(_ =>
            {
                SetPlayerSetupType.Action action = new SetPlayerSetupType.Action();
                action.PlayerSetupType = PlayerSetTypeState.PlayerSetupType.TWO_PLAYER;
                LPStore.Dispatch(action);
                Debug.Log("Selected pst " + LPStore.State.PlayerSetupType.CurrentPlayerSetupType.ToString());
                ShowGameResumePopup();
                AnalyticsState.getInstance()._CurrentChoiceDetail = PlayerSetTypeState.PlayerSetupType.TWO_PLAYER;
                AnalyticsState.getInstance().NextAnalyticEvent(eAnalyticsEvent.CHOICE_DETAIL_SELECTED);
                AnalyticsState.getInstance().NextAnalyticEvent(eAnalyticsEvent.GAME_INITIATED);
                HideAllPST();
            }).AddTo(_OnClickDisposables);

        _ChoiceScreen._LocalMultiplayer3P
            .OnClickAsObservable()
            .Subscribe(_ =>
            {
                SetPlayerSetupType.Action action = new SetPlayerSetupType.Action();
                action.PlayerSetupType = PlayerSetTypeState.PlayerSetupType.THREE_PLAYER;
                LPStore.Dispatch(action);
                Debug.Log("Selected pst " + LPStore.State.PlayerSetupType.CurrentPlayerSetupType.ToString());
                ShowGameResumePopup();
                AnalyticsState.getInstance()._CurrentChoiceDetail = PlayerSetTypeState.PlayerSetupType.THREE_PLAYER;
                AnalyticsState.getInstance().NextAnalyticEvent(eAnalyticsEvent.CHOICE_DETAIL_SELECTED);
                AnalyticsState.getInstance().NextAnalyticEvent(eAnalyticsEvent.GAME_INITIATED);
                HideAllPST();
            }).AddTo(_OnClickDisposables);

        _ChoiceScreen._LocalMultiplayer4P
            .OnClickAsObservable()
            .Subscribe(_ =>
            {
                SetPlayerSetupType.Action action = new SetPlayerSetupType.Action();
                action.PlayerSetupType = PlayerSetTypeState.PlayerSetupType.FOUR_PLAYER;
                LPStore.Dispatch(action);
                Debug.Log("Selected pst " + LPStore.State.PlayerSetupType.CurrentPlayerSetupType.ToString());
                ShowGameResumePopup();
                AnalyticsState.getInstance()._CurrentChoiceDetail = PlayerSetTypeState.PlayerSetupType.FOUR_PLAYER;
                AnalyticsState.getInstance().NextAnalyticEvent(eAnalyticsEvent.CHOICE_DETAIL_SELECTED);
                AnalyticsState.getInstance().NextAnalyticEvent(eAnalyticsEvent.GAME_INITIATED);
                HideAllPST();
            }).AddTo(_OnClickDisposables);

        // Create dispatches CREATE_PRIVATE and navigates at once; no room code is set here.
        _ChoiceScreen._CreatePrivateTableButton
            .OnClickAsObservable()
            .Subscribe(_ =>
            {
                SetPlayerSetupType.Action action = new SetPlayerSetupType.Action();
                action.PlayerSetupType = PlayerSetTypeState.PlayerSetupType.CREATE_PRIVATE;
                LPStore.Dispatch(action);
                NavigateFromChoice.NavigateToNextScreen();
                AnalyticsState.getInstance()._CurrentChoiceDetail = PlayerSetTypeState.PlayerSetupType.CREATE_PRIVATE;
                AnalyticsState.getInstance().NextAnalyticEvent(eAnalyticsEvent.CHOICE_DETAIL_SELECTED);
                AnalyticsState.getInstance().NextAnalyticEvent(eAnalyticsEvent.GAME_INITIATED);

                HideAllPST();
            }).AddTo(_OnClickDisposables);
        
        // The code popup opens only from the JOIN_UNCLICKED status. Repeated clicks are
        // ignored until the status is reset, either by HideAllPST, by closing the code popup or
        // after a join.
        _ChoiceScreen._JoinPrivateTableButton
            .OnClickAsObservable()
            .Subscribe(_ =>
            {
                Debug.Log("join on click state:" + LPStore.State.Choice.JoinStatus);
                if (LPStore.State.Choice.JoinStatus == 
                    ChoiceState.PrivateJoinButtonStatus.JOIN_UNCLICKED)
                {
                    // Clears any earlier code before opening the popup. EnableOrDisableJoinButton,
                    // which listens to text changes, then disables the join button again.
                    _ChoiceScreen._EnterPrivateTableCodeInput.text = string.Empty;
                    JoinButtonStatusActions.DispatchClickedOnceJoinButtonStatus();
                    ChoicePopup.ShowPrivateEnterCode(true);
                }
            }).AddTo(_OnClickDisposables);
        
        // Joins only when the field is not empty. The button itself is enabled only at exactly
        // PRIVATE_CODE_LENGTH characters, by the value-changed listener.
        _ChoiceScreen._JoinCodeButton
            .OnClickAsObservable()
            .Subscribe(_ =>
            {
                string roomCode = _ChoiceScreen._EnterPrivateTableCodeInput.text;
                if (!roomCode.Equals(string.Empty))
                {
                    // The JOIN_PRIVATE setup type and the room code are dispatched as two actions,
                    // both before navigation starts.
                    SetPlayerSetupType.Action action = new SetPlayerSetupType.Action();
                    action.PlayerSetupType = PlayerSetTypeState.PlayerSetupType.JOIN_PRIVATE;
                    LPStore.Dispatch(action);

                    Debug.Log("Input field code set" + roomCode);
                    SetRoomCode.Action roomAction = new SetRoomCode.Action();
                    roomAction.RoomCode = roomCode;
                    LPStore.Dispatch(roomAction);
                    NavigateFromChoice.NavigateToNextScreen();
                    AnalyticsState.getInstance()._CurrentChoiceDetail = PlayerSetTypeState.PlayerSetupType.JOIN_PRIVATE;
                    AnalyticsState.getInstance().NextAnalyticEvent(eAnalyticsEvent.CHOICE_DETAIL_SELECTED);
                    AnalyticsState.getInstance().NextAnalyticEvent(eAnalyticsEvent.GAME_INITIATED);
                    HideAllPST();
                    // HideAllPST has already dispatched the unclicked status; this call dispatches
                    // it again after the join.
                    JoinButtonStatusActions.DispatchUnclickedJoinButtonStatus();
                }
            }).AddTo(_OnClickDisposables);
    }

    /// <summary>
    /// Enables the join button only when the code has exactly PRIVATE_CODE_LENGTH characters and
    /// dims it to half alpha otherwise. For example, "AB12" (4) gives a disabled button at alpha
    /// 0.5, and "AB12C" (5) gives an enabled button at alpha 1.0.
    /// </summary>
    private void EnableOrDisableJoinButton(string code)
    {
        // Color is a struct, so this is a copy; the change takes effect only when it is assigned
        // back at the end.
        Color originalColor = _ChoiceScreen._JoinCodeButton.image.color;
        if (code.Length != PRIVATE_CODE_LENGTH)
        {
            // Disabling the Button component blocks clicks; the alpha change below is the only
            // visual sign of it.
            _ChoiceScreen._JoinCodeButton.enabled = false;
            originalColor.a = 0.5f;
        }
        else
        {
            originalColor.a = 1.0f;
            _ChoiceScreen._JoinCodeButton.enabled = true;
        }
        _ChoiceScreen._JoinCodeButton.image.color = originalColor;
    }

    /// <summary>
    /// Shows or hides the vs-computer 2P and 4P buttons; the 3P button is not touched here.
    /// </summary>
    private void ToggleVsComputerPST(bool show)
    {
        _ChoiceScreen._VsComputer4P.gameObject.SetActive(show);
        _ChoiceScreen._VsComputer2P.gameObject.SetActive(show);
    }


    private void ToggleOnlineMultiplayerPST(bool show)
    {
        _ChoiceScreen._OnlineMultiplayer2P.gameObject.SetActive(show);
        _ChoiceScreen._OnlineMultiplayer4P.gameObject.SetActive(show);
    }

    /// <summary>
    /// Shows or hides Create and Join together; the code input is hidden in both cases, because it
    /// is revealed only by the join flow.
    /// </summary>
    private void TogglePrivateTablePST(bool show)
    {
        _ChoiceScreen._CreatePrivateTableButton.gameObject.SetActive(show);
        _ChoiceScreen._EnterPrivateTableCodeInput.gameObject.SetActive(false);
        _ChoiceScreen._JoinPrivateTableButton.gameObject.SetActive(show);
    }

    /// <summary>
    /// The 2P and 4P buttons follow show, while 3P follows show only when _EnableThreePlayer is
    /// true and is otherwise always hidden.
    /// </summary>
    private void ToggleLocalMultiplayerPST(bool show)
    {
        _ChoiceScreen._LocalMultiplayer2P.gameObject.SetActive(show);
        if (!_EnableThreePlayer)
        {
            _ChoiceScreen._LocalMultiplayer3P.gameObject.SetActive(false);
        }
        else
        {
            _ChoiceScreen._LocalMultiplayer3P.gameObject.SetActive(show);
        }

        _ChoiceScreen._LocalMultiplayer4P.gameObject.SetActive(show);
    }

    /// <summary>
    /// Restores full alpha on all four choice buttons while keeping their RGB. Each Color is
    /// copied, changed and assigned back, because Color is a struct.
    /// </summary>
    private void HighlightAllChoices()
    {
        Color tmpColor = _ChoiceScreen._LocalMultiplayerChoiceButton.image.color;
        tmpColor.a = 1.0f;
        _ChoiceScreen._LocalMultiplayerChoiceButton.image.color = tmpColor;

        Color tmpColor2 = _ChoiceScreen._VsComputerChoiceButton.image.color;
        tmpColor2.a = 1.0f;
        _ChoiceScreen._VsComputerChoiceButton.image.color = tmpColor2;

        Color tmpColor3 = _ChoiceScreen._OnlineMultiplayerChoiceButton.image.color;
        tmpColor3.a = 1.0f;
        _ChoiceScreen._OnlineMultiplayerChoiceButton.image.color = tmpColor3;

        Color tmpColor4 = _ChoiceScreen._PrivateTableChoiceButton.image.color;
        tmpColor4.a = 1.0f;
        _ChoiceScreen._PrivateTableChoiceButton.image.color = tmpColor4;
    }

    /// <summary>
    /// Hooks code validation to the input and sets the starting state: the join button disabled and
    /// input capped at PRIVATE_CODE_LENGTH characters.
    /// </summary>
    private void SetupPrivateCodeInput()
    {
        // on code input change handler
        _ChoiceScreen._EnterPrivateTableCodeInput.onValueChanged
            .AddListener((code) =>
            {
                // Runs on every text change, including changes made in code, so the button state
                // always follows the current length.
                EnableOrDisableJoinButton(code);
            });

        // Disabled until a value change makes the code exactly five characters long.
        _ChoiceScreen._JoinCodeButton.enabled = false;
        // With this limit the code can never be longer than five characters, so only shorter input
        // reaches the disabled branch.
        _ChoiceScreen._EnterPrivateTableCodeInput.characterLimit = PRIVATE_CODE_LENGTH;
    }

    /// <summary>
    /// Resets the options area: the join status goes back to unclicked, and every option group is
    /// hidden through its Toggle method, including the code input.
    /// </summary>
    private void HideAllPST()
    {
        JoinButtonStatusActions.DispatchUnclickedJoinButtonStatus();
        ToggleVsComputerPST(false);
        ToggleLocalMultiplayerPST(false);
        ToggleOnlineMultiplayerPST(false);
        TogglePrivateTablePST(false);
    }

    /// <summary>
    /// Each *Selected method hides all groups before showing its own, so at most one group of
    /// player-count or private-table options is visible.
    /// </summary>
    private void VsComputerSelected()
    {
        HideAllPST();
        ToggleVsComputerPST(true);
    }

    private void LocalMultiplayerSelected()
    {
        HideAllPST();
        ToggleLocalMultiplayerPST(true);
    }

    private void OnlineMultiplayerSelected()
    {
        HideAllPST();
        ToggleOnlineMultiplayerPST(true);
    }

    private void PrivateTableSelected()
    {
        HideAllPST();
        TogglePrivateTablePST(true);
    }

    /// <summary>
    /// Opens the resume popup when a saved game file exists; otherwise it makes sure the popup is
    /// hidden and navigates onward directly. For example, a first-time player with no saved file
    /// goes straight to the next screen after choosing 2P.
    /// </summary>
    private void ShowGameResumePopup()
    {
        string gameStateFilePath = GameResumeUtils.GetGameStateFilePath();
        if (File.Exists(gameStateFilePath))
        {
            ChoicePopup.ShowResume(true);
        }
        else
        {
            ChoicePopup.ShowResume(false);
            NavigateFromChoice.NavigateToNextScreen();
        }
    }

    /// <summary>
    /// Disposing the container ends every click subscription and store subscription added to it;
    /// the EventTrigger entries and the input's value-changed listener are not in it.
    /// </summary>
    public void Dispose()
    {
        _OnClickDisposables.Dispose(); 
    }

    /// <summary>
    /// Releases the subscriptions when the screen is destroyed, so the store no longer reaches it.
    /// </summary>
    private void OnDestroy()
    {
        Dispose();
    }
}
