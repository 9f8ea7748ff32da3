using System.Collections;
using UnityEngine;

namespace EE
{
	/// <summary>
	/// Plays a popup's exit and then deactivates the popup.
	/// </summary>
	public class PopupTransitionAnim : MonoBehaviour
	{
		public float exitDuration = 0.25f;

		private Coroutine _exit;

		public void UIExitTransition()
		{
			// A new exit replaces one still playing (or one cut short when the popup was hidden).
			if (_exit != null)
			{
				StopCoroutine(_exit);
				_exit = null;
			}
			if (!gameObject.activeInHierarchy)
			{
				// An inactive object runs no coroutine; there is nothing to play.
				gameObject.SetActive(false);
				return;
			}
			_exit = StartCoroutine(PlayExit());
		}

		private IEnumerator PlayExit()
		{
			float elapsed = 0f;
			while (elapsed < exitDuration)
			{
				elapsed += Time.deltaTime;
				yield return null;
			}
			_exit = null;
			gameObject.SetActive(false);
		}
	}
}
