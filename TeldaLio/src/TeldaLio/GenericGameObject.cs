using System.Collections;
using UnityEngine;

namespace TeldaLio
{
	/// <summary>
	/// The SDK's own object in the scene: it hosts coroutines for plain classes and runs the
	/// foreground queue every frame.
	/// </summary>
	public class GenericGameObject : MonoBehaviour
	{
		public static GenericGameObject _Instance;

		public static void Initiate()
		{
			if (_Instance == null)
			{
				new GameObject("GenericGameObject").AddComponent<GenericGameObject>();
			}
		}

		private void Awake()
		{
			_Instance = this;
		}

		public Coroutine StartCoRoutine(IEnumerator routine)
		{
			return StartCoroutine(routine);
		}

		public void StopCoRoutine(Coroutine routine)
		{
			StopCoroutine(routine);
		}

		private void Update()
		{
			ThreadingUtils.RunForegroundQueue();
		}
	}
}
