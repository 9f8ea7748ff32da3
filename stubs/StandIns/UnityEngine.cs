// Stand-in for the Unity engine (UnityEngine): the host engine is not rebuilt. Game objects and
// components, a frame loop that the host calls, and a loader that builds a screen as a scene file
// would hold it. Only the members that the game's code calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>As in the engine, a destroyed object compares equal to null.</summary>
		public static bool operator ==(Object x, Object y)
		{
			bool xNull = ReferenceEquals(x, null) || x.destroyed;
			bool yNull = ReferenceEquals(y, null) || y.destroyed;
			return xNull || yNull ? xNull && yNull : ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && destroyed;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public class GameObject : Object
	{
		private readonly List<Component> _components = new List<Component>();
		private bool _activeSelf = true;
		internal bool _woken;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			_components.Add(transform);
		}

		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return _activeSelf; } }
		public bool activeInHierarchy
		{
			get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			_activeSelf = value;
			if (activeInHierarchy)
			{
				FrameLoop.Wake(this);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			_components.Add(component);
			FrameLoop.Register(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return _components.OfType<T>().FirstOrDefault();
		}

		internal IEnumerable<Component> Components { get { return _components; } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		private readonly List<Transform> _children = new List<Transform>();

		public Transform parent { get; private set; }
		public int childCount { get { return _children.Count; } }

		public void SetParent(Transform newParent)
		{
			parent?._children.Remove(this);
			parent = newParent;
			newParent?._children.Add(this);
			if (gameObject.activeInHierarchy)
			{
				FrameLoop.Wake(gameObject);
			}
		}

		public Transform GetChild(int index)
		{
			return _children[index];
		}

		public int GetSiblingIndex()
		{
			return parent == null ? 0 : parent._children.IndexOf(this);
		}

		public void SetSiblingIndex(int index)
		{
			if (parent == null)
			{
				return;
			}
			parent._children.Remove(this);
			parent._children.Insert(Math.Min(Math.Max(index, 0), parent._children.Count), this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public sealed class Coroutine
	{
		internal readonly MonoBehaviour Owner;
		internal readonly Stack<IEnumerator> Frames = new Stack<IEnumerator>();
		internal float WaitUntil;
		internal int LastFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Owner = owner;
			Frames.Push(routine);
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool _awoken;
		internal bool _started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine(this, routine);
			// As in the engine, a coroutine runs at once up to its first yield.
			if (FrameLoop.Step(coroutine))
			{
				FrameLoop.Coroutines.Add(coroutine);
			}
			return coroutine;
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null)
			{
				FrameLoop.Coroutines.Remove(routine);
			}
		}
	}

	public class WaitForSeconds
	{
		internal readonly float Seconds;

		public WaitForSeconds(float seconds)
		{
			Seconds = seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		internal static int frameCount;
	}

	public static class Screen
	{
		public static int width { get; set; } = 1080;
		public static int height { get; set; } = 1920;
	}

	public static class Debug
	{
		/// <summary>The engine's console goes to standard error, apart from what the screen shows.</summary>
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class Application
	{
		/// <summary>Set by the host; the engine gives each app its own folder.</summary>
		public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "persistent-data");
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public class Texture2D : Object
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public int width { get; }
		public int height { get; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			if (texture == null)
			{
				throw new ArgumentNullException(nameof(texture));
			}
			return new Sprite { texture = texture, name = texture.name };
		}
	}

	/// <summary>
	/// The engine's frame loop, driven by the host: Awake when a component is added to an active
	/// object or its object is first activated; in each frame Start for every behaviour not yet
	/// started, then Update on active enabled behaviours, then the coroutines, on the loop's clock.
	/// </summary>
	public static class FrameLoop
	{
		private static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
		private static readonly Dictionary<(Type, string), MethodInfo> Messages = new Dictionary<(Type, string), MethodInfo>();

		public static void RunFrame(float deltaTime = 1f / 60f)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.frameCount++;
			foreach (var behaviour in Behaviours.ToList())
			{
				if (!behaviour._started && behaviour._awoken && IsLive(behaviour))
				{
					behaviour._started = true;
					Send(behaviour, "Start");
				}
			}
			foreach (var behaviour in Behaviours.ToList())
			{
				if (behaviour._started && IsLive(behaviour))
				{
					Send(behaviour, "Update");
				}
			}
			foreach (var coroutine in Coroutines.ToList())
			{
				// A coroutine that yielded in this frame resumes in a later one.
				if (!Coroutines.Contains(coroutine) || coroutine.LastFrame == Time.frameCount || Time.time < coroutine.WaitUntil)
				{
					continue;
				}
				if (!coroutine.Owner.gameObject.activeInHierarchy || !Step(coroutine))
				{
					Coroutines.Remove(coroutine);
				}
			}
		}

		/// <summary>Runs frames of 1/60 s until the loop's clock has moved on by the given seconds.</summary>
		public static void Run(float seconds)
		{
			float end = Time.time + seconds;
			while (Time.time < end)
			{
				RunFrame();
			}
		}

		/// <summary>
		/// Destroys every behaviour and its object, as when the host unloads the scene; OnDestroy
		/// goes to each behaviour that woke.
		/// </summary>
		public static void Reset()
		{
			foreach (var behaviour in Behaviours)
			{
				if (behaviour._awoken)
				{
					Send(behaviour, "OnDestroy");
				}
				behaviour.destroyed = true;
				behaviour.gameObject.destroyed = true;
			}
			Behaviours.Clear();
			Coroutines.Clear();
		}

		internal static void Register(Component component)
		{
			if (component is MonoBehaviour behaviour)
			{
				Behaviours.Add(behaviour);
				if (component.gameObject.activeInHierarchy)
				{
					Awake(behaviour);
				}
			}
		}

		internal static void Wake(GameObject gameObject)
		{
			foreach (var behaviour in gameObject.Components.OfType<MonoBehaviour>().ToList())
			{
				Awake(behaviour);
			}
			for (int i = 0; i < gameObject.transform.childCount; i++)
			{
				var child = gameObject.transform.GetChild(i).gameObject;
				if (child.activeSelf)
				{
					Wake(child);
				}
			}
		}

		/// <summary>Runs a coroutine to its next yield; false when it has ended.</summary>
		internal static bool Step(Coroutine coroutine)
		{
			while (coroutine.Frames.Count > 0)
			{
				var frame = coroutine.Frames.Peek();
				if (!frame.MoveNext())
				{
					coroutine.Frames.Pop();
					continue;
				}
				if (frame.Current is IEnumerator nested)
				{
					coroutine.Frames.Push(nested);
					continue;
				}
				var wait = frame.Current as WaitForSeconds;
				coroutine.WaitUntil = wait == null ? 0f : Time.time + wait.Seconds;
				coroutine.LastFrame = Time.frameCount;
				return true;
			}
			return false;
		}

		private static void Awake(MonoBehaviour behaviour)
		{
			if (behaviour._awoken)
			{
				return;
			}
			behaviour._awoken = true;
			Send(behaviour, "Awake");
		}

		private static bool IsLive(MonoBehaviour behaviour)
		{
			return behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		private static void Send(MonoBehaviour behaviour, string message)
		{
			var method = Message(behaviour.GetType(), message);
			if (method == null)
			{
				return;
			}
			try
			{
				method.Invoke(behaviour, null);
			}
			catch (TargetInvocationException e)
			{
				// As in the engine, an exception in one behaviour is logged and the frame goes on.
				Debug.Log(e.InnerException);
			}
		}

		/// <summary>The behaviour type's own method for a message, looked up once per type.</summary>
		private static MethodInfo Message(Type behaviourType, string message)
		{
			if (Messages.TryGetValue((behaviourType, message), out var found))
			{
				return found;
			}
			MethodInfo method = null;
			for (var type = behaviourType; method == null && type != null && type != typeof(MonoBehaviour); type = type.BaseType)
			{
				method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			}
			Messages[(behaviourType, message)] = method;
			return method;
		}
	}

	/// <summary>
	/// The scene's part, as a scene or prefab file would hold it: a root object with its
	/// components, whose unset object and component fields each hold a new child object of that
	/// type, and whose textures are blank placeholders (the art is not part of this code).
	/// </summary>
	public static class SceneLoader
	{
		public static GameObject Create(string name, params Type[] components)
		{
			var root = new GameObject(name);
			root.SetActive(false);
			foreach (var type in components)
			{
				Fill(root.AddComponent(type));
			}
			return root;
		}

		private static void Fill(Component component)
		{
			var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			foreach (var field in component.GetType().GetFields(flags))
			{
				if ((!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null) || field.GetValue(component) != null)
				{
					continue;
				}
				if (field.FieldType == typeof(Texture2D))
				{
					field.SetValue(component, new Texture2D(1, 1) { name = field.Name });
					continue;
				}
				if (field.FieldType != typeof(GameObject) && !typeof(Component).IsAssignableFrom(field.FieldType))
				{
					continue;
				}
				var child = new GameObject(field.Name);
				child.transform.SetParent(component.transform);
				if (field.FieldType == typeof(GameObject))
				{
					field.SetValue(component, child);
				}
				else if (field.FieldType == typeof(Transform))
				{
					field.SetValue(component, child.transform);
				}
				else
				{
					field.SetValue(component, child.AddComponent(field.FieldType));
				}
			}
		}
	}
}
