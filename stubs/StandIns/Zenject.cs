// Stand-in for Zenject, Unity's dependency injection library: the container that the game's
// installer binds into, which fills [Inject] fields (private ones too) by type and Id, and the
// scene context that runs it over a scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Zenject
{
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class InjectAttribute : Attribute
	{
		public object Id { get; set; }
	}

	public class DiContainer
	{
		public class Binding
		{
			internal Type Type;
			internal object Id;
			internal object Instance;

			public Binding WithId(object id)
			{
				Id = id;
				return this;
			}
		}

		private readonly List<Binding> _bindings = new List<Binding>();

		public Binding BindInstance<T>(T instance)
		{
			var binding = new Binding { Type = typeof(T), Instance = instance };
			_bindings.Add(binding);
			return binding;
		}

		public void Inject(object target)
		{
			var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			for (var type = target.GetType(); type != null; type = type.BaseType)
			{
				foreach (var field in type.GetFields(flags | BindingFlags.DeclaredOnly))
				{
					var inject = field.GetCustomAttribute<InjectAttribute>();
					if (inject == null)
					{
						continue;
					}
					var binding = _bindings.FirstOrDefault(b => field.FieldType.IsAssignableFrom(b.Type) && Equals(b.Id, inject.Id));
					if (binding == null)
					{
						throw new InvalidOperationException("Unable to resolve " + field.FieldType.Name + (inject.Id == null ? "" : " with Id " + inject.Id) + " for " + type.Name);
					}
					field.SetValue(target, binding.Instance);
				}
			}
		}
	}

	public abstract class MonoInstaller : MonoBehaviour
	{
		public DiContainer Container;

		public abstract void InstallBindings();
	}

	public static class SceneContext
	{
		/// <summary>
		/// Runs the installers found under the roots, injects every behaviour under them, then
		/// activates the roots, so each behaviour wakes with its fields filled.
		/// </summary>
		public static DiContainer Run(params GameObject[] roots)
		{
			var container = new DiContainer();
			var behaviours = roots.SelectMany(Behaviours).ToList();
			foreach (var installer in behaviours.OfType<MonoInstaller>())
			{
				installer.Container = container;
				installer.InstallBindings();
			}
			foreach (var behaviour in behaviours)
			{
				container.Inject(behaviour);
			}
			foreach (var root in roots)
			{
				root.SetActive(true);
			}
			return container;
		}

		private static IEnumerable<MonoBehaviour> Behaviours(GameObject gameObject)
		{
			var mine = gameObject.Components.OfType<MonoBehaviour>();
			var children = Enumerable.Range(0, gameObject.transform.childCount).SelectMany(i => Behaviours(gameObject.transform.GetChild(i).gameObject));
			return mine.Concat(children).ToList();
		}
	}
}
