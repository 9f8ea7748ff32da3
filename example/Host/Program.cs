using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the game's scene, runs its frames and reads commands from standard
/// input, printing what the screen shows after each one.
///   tap FIELD                        taps a button of a screen's view model
///   type FIELD TEXT                  types into an input field
///   dispatch REDUCER FIELD=VALUE...  dispatches an action (stands in for the lobby, board and
///                                    network screens that this code does not have)
///   wait SECONDS                     lets the game run
/// Usage: Host BASE_URL DATA_FOLDER (the engine's console goes to standard error).
/// </summary>
public static class Program
{
	private const BindingFlags Declared = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
	private static GameScene _scene;

	public static int Main(string[] args)
	{
		if (args.Length != 2)
		{
			Console.Error.WriteLine("usage: Host BASE_URL DATA_FOLDER");
			return 2;
		}
		System.IO.Directory.CreateDirectory(args[1]);
		Application.persistentDataPath = System.IO.Path.GetFullPath(args[1]);
		_scene = new GameScene(args[0]);
		Run(0.5f);
		Print();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				continue;
			}
			Console.WriteLine("> " + line);
			string problem = Command(words);
			if (problem != null)
			{
				Console.WriteLine(problem);
			}
			Print();
		}
		return 0;
	}

	private static string Command(string[] words)
	{
		switch (words[0])
		{
			case "tap":
				var button = Field(words.ElementAtOrDefault(1)) as Button;
				if (button == null)
				{
					return "no button named " + words.ElementAtOrDefault(1);
				}
				if (!button.gameObject.activeInHierarchy || !button.enabled)
				{
					return words[1] + " is " + (button.enabled ? "hidden" : "disabled") + ": nothing happens";
				}
				button.Click();
				break;
			case "type":
				var input = Field(words.ElementAtOrDefault(1)) as TMP_InputField;
				if (input == null || !input.gameObject.activeInHierarchy)
				{
					return "no visible input named " + words.ElementAtOrDefault(1);
				}
				input.text = string.Join(" ", words.Skip(2));
				break;
			case "dispatch":
				var type = typeof(GameBoot).Assembly.GetType(words.ElementAtOrDefault(1) + "+Action");
				if (type == null)
				{
					return "no reducer named " + words.ElementAtOrDefault(1);
				}
				object action = Activator.CreateInstance(type);
				foreach (var pair in words.Skip(2).Select(w => w.Split('=', 2)))
				{
					var field = type.GetField(pair[0]);
					if (field == null || pair.Length < 2)
					{
						return "no field " + pair[0] + " in " + words[1];
					}
					field.SetValue(action, field.FieldType.IsEnum ? Enum.Parse(field.FieldType, pair[1]) : Convert.ChangeType(pair[1], field.FieldType, CultureInfo.InvariantCulture));
				}
				LPUnidux.Dispatch(action);
				break;
			case "wait":
				Run(float.Parse(words.ElementAtOrDefault(1) ?? "1", CultureInfo.InvariantCulture));
				return null;
			default:
				return "commands: tap FIELD, type FIELD TEXT, dispatch REDUCER FIELD=VALUE..., wait SECONDS";
		}
		Run(0.5f);
		return null;
	}

	/// <summary>Runs frames in real time, so that the network has time to answer.</summary>
	private static void Run(float seconds)
	{
		for (int frames = (int)(seconds * 60); frames > 0; frames--)
		{
			FrameLoop.RunFrame();
			Thread.Sleep(16);
		}
	}

	private static object Field(string name)
	{
		return ViewModels().Select(v => v.GetType().GetField(name ?? "", Declared)?.GetValue(v)).FirstOrDefault(v => v != null);
	}

	private static MonoBehaviour[] ViewModels()
	{
		return new MonoBehaviour[] { _scene.ChoiceView, _scene.DisconnectionView, _scene.SummaryView, _scene.HeaderView };
	}

	/// <summary>The object's place in its screen: its sibling indices from the top.</summary>
	private static string Path(Transform transform)
	{
		return transform.parent == null ? "" : Path(transform.parent) + (char)('A' + transform.GetSiblingIndex()) + " ";
	}

	private static void Print()
	{
		var display = LPUnidux.LPStore.State.ActiveDisplay;
		var shown = typeof(ActiveDisplayState).GetFields().Where(f => Equals(f.GetValue(display), ActiveDisplayState.DisplayStatus.ACTIVE)).Select(f => f.Name.Replace("DisplayStatus", ""));
		Console.WriteLine("shown: " + string.Join(", ", shown));
		foreach (var view in ViewModels().Where(v => v.gameObject.activeInHierarchy))
		{
			Console.WriteLine(view.gameObject.name);
			var parts = view.GetType().GetFields(Declared).Select(f => (f.Name, Value: f.GetValue(view), Transform: (f.GetValue(view) as GameObject ?? ((Component)f.GetValue(view)).gameObject).transform))
				.Where(p => p.Transform.gameObject.activeInHierarchy && !(p.Value is Image) && !(p.Value is TextMeshProUGUI))
				.OrderBy(p => Path(p.Transform), StringComparer.Ordinal);
			foreach (var part in parts)
			{
				string indent = new string(' ', Path(part.Transform).Length / 2);
				var button = part.Value as Button;
				var input = part.Value as TMP_InputField;
				Console.WriteLine(indent + (button != null ? "[" + part.Name + "]" + (button.enabled ? "" : " (disabled)") : part.Name + (input != null ? ": [" + input.text + "]" : "")));
			}
		}
		Console.WriteLine();
	}
}
