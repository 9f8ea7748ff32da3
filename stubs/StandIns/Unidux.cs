// Stand-in for Unidux, Unity's Redux-style state store: a store that runs the reducers that take
// an action and, once a frame, publishes the state when one of its elements changed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Reflection;
using UnityEngine;

namespace Unidux
{
	public interface IStoreObject
	{
	}

	public interface IStoreAccessor
	{
		IStoreObject StoreObject { get; }
	}

	public interface IReducer
	{
		bool IsReduceable(object action);
		object ReduceAny(object state, object action);
	}

	public abstract class ReducerBase<TState, TAction> : IReducer
	{
		public abstract TState Reduce(TState state, TAction action);

		public bool IsReduceable(object action)
		{
			return action is TAction;
		}

		public object ReduceAny(object state, object action)
		{
			return Reduce((TState)state, (TAction)action);
		}
	}

	[Serializable]
	public class StateElement
	{
		public bool IsStateChanged { get; private set; }

		public void SetStateChanged(bool changed = true)
		{
			IsStateChanged = changed;
		}
	}

	public class Store<TState> : IStoreObject where TState : class
	{
		/// <summary>The state's element fields, looked up once for the state type.</summary>
		private static readonly FieldInfo[] ElementFields = typeof(TState).GetFields(BindingFlags.Instance | BindingFlags.Public)
			.Where(f => typeof(StateElement).IsAssignableFrom(f.FieldType)).ToArray();

		private readonly IReducer[] _reducers;
		private readonly Subject<TState> _subject = new Subject<TState>();

		public Store(TState state, params IReducer[] reducers)
		{
			State = state;
			_reducers = reducers;
		}

		public TState State { get; private set; }
		public IObservable<TState> Subject { get { return _subject; } }

		public object Dispatch<TAction>(TAction action)
		{
			foreach (var reducer in _reducers.Where(r => r.IsReduceable(action)))
			{
				State = (TState)reducer.ReduceAny(State, action);
			}
			return action;
		}

		public void Update()
		{
			var elements = Elements().ToList();
			if (!elements.Any(e => e.IsStateChanged))
			{
				return;
			}
			_subject.OnNext(State);
			foreach (var element in elements)
			{
				element.SetStateChanged(false);
			}
		}

		private IEnumerable<StateElement> Elements()
		{
			return ElementFields.Select(f => f.GetValue(State)).OfType<StateElement>();
		}
	}

	public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
	{
		private static T _instance;

		/// <summary>The existing one, else a new object with T.</summary>
		public static T Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
				return _instance;
			}
		}
	}
}
