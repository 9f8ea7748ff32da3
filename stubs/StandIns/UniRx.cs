// Stand-in for UniRx, Unity's reactive extensions library: the few operators the game's code
// calls, handed on to System.Reactive. Subscribe is System.Reactive's own (namespace System).
using System;
using System.Reactive;
using System.Reactive.Linq;
using UnityEngine.UI;

namespace UniRx
{
	public sealed class CompositeDisposable : IDisposable
	{
		private readonly System.Reactive.Disposables.CompositeDisposable _inner = new System.Reactive.Disposables.CompositeDisposable();

		public void Add(IDisposable item)
		{
			_inner.Add(item);
		}

		public void Dispose()
		{
			_inner.Dispose();
		}
	}

	/// <summary>Only named by a field of the game's store accessor.</summary>
	public sealed class ReplaySubject<T>
	{
	}

	public static class DisposableExtensions
	{
		public static T AddTo<T>(this T disposable, CompositeDisposable container) where T : IDisposable
		{
			container.Add(disposable);
			return disposable;
		}
	}

	public static class ObservableExtensions
	{
		public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate)
		{
			return Observable.Where(source, predicate);
		}
	}

	public static class UnityUIComponentExtensions
	{
		public static IObservable<Unit> OnClickAsObservable(this Button button)
		{
			return Observable.Create<Unit>(observer =>
			{
				UnityEngine.Events.UnityAction listener = () => observer.OnNext(Unit.Default);
				button.onClick.AddListener(listener);
				return () => button.onClick.RemoveListener(listener);
			});
		}
	}
}
