/*
 * Controls the header bar. At start it fits the canvas scaler to the screen shape, then adds the
 * back-button handler and a store subscription to one shared disposable that Dispose or OnDestroy
 * releases. The store subscription shows or hides the header when the active-display state
 * changes.
 */
using System;
using System.Linq;
using UniRx;
using UnityEngine.UI;
using ProtoBuf;
using static LPUnidux;
using EE;
using Zenject;

namespace UnityEngine
{
	public class HeaderPresenter : MonoBehaviour, IDisposable
	{
		private CompositeDisposable _OnClickDisposables;
		[Inject]
		private HeaderScreenViewModel _ViewModel;
		[Inject(Id = "HeaderScalar")]
		private CanvasScaler _scalar;

		void Start()
		{
			//scalar matching
			float width = Screen.width;
			float height = Screen.height;
			float aspectRatio = width / height;

			// Uses the same 0.57 threshold as the summary screen: at or above it the scaler
			// matches height (1), and below it matches width (0).
			if (aspectRatio >= 0.57f)
			{
				this._scalar.matchWidthOrHeight = 1;
				Debug.Log("=====================Scalar matching ==================="+ this._scalar.matchWidthOrHeight.ToString());
			}
			else if (aspectRatio <= 0.57f)
			{
				this._scalar.matchWidthOrHeight = 0;
				Debug.Log("=====================Scalar matching ===================" + this._scalar.matchWidthOrHeight.ToString());
			}

			// Must exist before HeaderButtonHandlers and the store subscription add to it.
			_OnClickDisposables = new CompositeDisposable();
			HeaderButtonHandlers();
			LPStore.Subject.
			Where((state) => state.ActiveDisplay.IsStateChanged).
			Subscribe((state) => {
				if (LPUnidux.LPStore.State.ActiveDisplay.HeaderDisplayStatus == ActiveDisplayState.DisplayStatus.ACTIVE) {
					gameObject.SetActive(true);
				} else if (LPUnidux.LPStore.State.ActiveDisplay.HeaderDisplayStatus == ActiveDisplayState.DisplayStatus.INACTIVE) {
					gameObject.SetActive(false);
				}
			}).AddTo(_OnClickDisposables);
		}

		public void Dispose()
		{
			_OnClickDisposables.Dispose();
		}

		/// <summary>
		/// Releases the subscriptions when the header is destroyed, so the store no longer reaches
		/// it. Start may not have run yet.
		/// </summary>
		private void OnDestroy()
		{
			_OnClickDisposables?.Dispose();
		}

		private void HeaderButtonHandlers()
		{

			this._ViewModel._BackButton.OnClickAsObservable().Subscribe((_) => {
				// With both a mode and a player setup chosen, back goes to the lobby. Otherwise it
				// goes back one step, and the header is hidden after navigating rather than
				// before.
				if (LPUnidux.LPStore.State.Mode.CurrentMode != ModesState.Modes.NONE && LPUnidux.LPStore.State.PlayerSetupType.CurrentPlayerSetupType != PlayerSetTypeState.PlayerSetupType.NONE)
				{
					HeaderDisplayActions.DispatchHideHeaderSceneAction();
					NavigateFromHeader.NavigateToLobby();
					PresenterUtils.ResetGame();
				}
				else
				{
					NavigateFromHeader.NavigateBack();
					HeaderDisplayActions.DispatchHideHeaderSceneAction();
					PresenterUtils.ResetGame();
				}
				// Runs on both branches and closes every choice popup.
				ChoicePopupBulkControl.CloseAll();
			}).AddTo(_OnClickDisposables);
		}
	}
}
