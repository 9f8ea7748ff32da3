/*
 * Singleton MonoBehaviour that owns a single Unidux store of LPUIState for the UI. The state,
 * store and router are each created lazily on first access. Callers send actions through the
 * static Dispatch, and this component's Update drives the store every frame.
 */
using UnityEngine;
using UniRx;
using Unidux;

public class LPUnidux : SingletonMonoBehaviour<LPUnidux>, IStoreAccessor {

    private LPUIState _state = null;
    private Store<LPUIState> _store = null;
    private SceneNavigationManager _router = null;

    ReplaySubject<LPUIState> _subject;        

    public static LPUIState LPState {
        // Creates the state object the first time it is read, so the store and direct readers
        // share the same instance.
        get { return Instance._state ?? (Instance._state = new LPUIState()); }
    }

    public static IReducer[] Reducers {
        get {
            // A new reducer array is built on every read, but the store takes it only when LPStore
            // is first created, so this list matters only at that moment.
            return new IReducer[]{
                new SetGameMode.Reducer(),
				new SetPlayerSetupType.Reducer(),                  
				new SetGameChoice.Reducer(),
                new SetNetworkStates.Reducer(),
                new SetGameRule.Reducer(),
				new SetRoomCode.Reducer(),
				new ToggleRuleDisplay.Reducer(),
				new ToggleModeDisplay.Reducer(),
				new ToggleChoiceDisplay.Reducer(),
				new ToggleClassicGameDisplay.Reducer(),
				new ToggleCricketGameDisplay.Reducer(),
				new ToggleGameSummaryDisplay.Reducer(),
				new ToggleHeaderDisplay.Reducer(),
				new ToggleInGameHeaderDisplay.Reducer(),
				new ToggleInGameHeaderOptionsDisplay.Reducer(),
				new ToggleInGameAreYouSurePanelDisplay.Reducer(),
				new ToggleModeClickThreshold.Reducer(),
				new QATestingSessionId.Reducer(),
				new SetJoinButtonStatus.Reducer(),
				new SetCreatedRoomCode.Reducer(),
				new ToggleGameSound.Reducer(),
                new SetJoinedPlayersCount.Reducer(),
                new DisconnectionDisplay.Reducer(),
                new SessionTimedOutDisplay.Reducer(),
                new ShowProgress.Reducer(),
                new WrongCodeDisplay.Reducer(),
				new LocalPopupDisplay.Reducer(),
				new VsComputerPopupDisplay.Reducer(),
				new OnlinePopupDisplay.Reducer(),
				new PrivatePopupDisplay.Reducer(),
				new PrivateEnterCodePopupDisplay.Reducer(),
				new PrivateTableFullDisplay.Reducer(),
				new PrivateTableCreatorLeftDisplay.Reducer(),
				new ToggleTreasureGameDisplay.Reducer(),
				new SetShouldGameResume.Reducer(),
				new ResumePopupDisplay.Reducer(),
                new NoInternetConnectionDisplay.Reducer()
				
            };
        }
    }

    public static Store<LPUIState> LPStore {
        // Built on first use from the shared LPState and the reducer list, then reused for every
        // later call.
        get { return Instance._store ?? (Instance._store = new Store<LPUIState>(LPState, Reducers)); }

    }

	public static object Dispatch<TAction>(TAction action)
	{
		// Goes through LPStore, so the first dispatch also creates the store if nothing has
		// touched it yet.
		return LPStore.Dispatch(action);
	}

	public static SceneNavigationManager Router {
		get {
			// Fetches the navigation manager once and caches it on the singleton.
			if (Instance._router == null) Instance._router = SceneNavigationManager.getInstance();
			return Instance._router;
		}
	}

    private void Update()
    {
        // Runs the store's per-frame update while this component is active.
        LPStore.Update();
    } 

    public IStoreObject StoreObject { get { return LPStore; } }
}
