using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The host, doing the engine's part: starts the game at the splash, runs frames at 60 a second,
/// takes typed taps, tilt and keys, and prints the screen after each command.
/// </summary>
public static class Game
{
	static readonly string[] shownTags = { "Player", "TrafficCars", "SpecialTraffic", "HealthCoin" };

	static void Main()
	{
		Start("playerprefs.txt", 5);
		Console.Write(Screen());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			try
			{
				Command(line);
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("cannot read: " + line);
				continue;
			}
			Console.Write(Screen());
		}
	}

	/// <summary>
	/// A fresh run: PlayerPrefs from the file, Random seeded once, the scene built and its first frame.
	/// </summary>
	public static void Start(string prefsPath, int scene)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset(prefsPath);
		UnityEngine.Random.InitState(1);
		Scenes.Register();
		Engine.Load(scene);
		Engine.Frame();
	}

	/// <summary>
	/// wait S, tilt X Y Z, hold KEY, release KEY, press KEY, or a tap on the button of that handler;
	/// all but wait end with one frame.
	/// </summary>
	public static void Command(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		switch (words[0])
		{
			case "wait":
				for (int i = (int)Math.Round(float.Parse(words[1]) * 60); i > 0 && !Engine.quit; i--)
				{
					Engine.Frame();
				}
				return;
			case "tilt":
				Input.acceleration = new Vector3(float.Parse(words[1]), float.Parse(words[2]), float.Parse(words[3]));
				break;
			case "hold":
				Input.held.Add(Enum.Parse<KeyCode>(words[1], true));
				break;
			case "release":
				Input.held.Remove(Enum.Parse<KeyCode>(words[1], true));
				break;
			case "press":
				Input.pressed.Add(Enum.Parse<KeyCode>(words[1], true));
				break;
			default:
				if (!Scenes.buttons.TryGetValue(words[0], out var button))
				{
					Console.WriteLine("unknown command: " + words[0]);
					return;
				}
				if (button.sprite == null || button.sprite.enabled)
				{
					var target = button.target();
					target.GetType().GetMethod(words[0]).Invoke(target, null);
				}
				break;
		}
		Engine.Frame();
	}

	/// <summary>
	/// The scene number, the panels shown, each shown label, text and bar, the active cameras, and
	/// the cars and coins up to 300 ahead of the main camera.
	/// </summary>
	public static string Screen()
	{
		var screen = new StringBuilder("scene " + Application.loadedLevel + "\n");
		screen.AppendLine("panels:" + string.Concat(Object.FindObjectsOfType<UIPanel>().Where(Shown).Select(p => " " + p.gameObject.name)));
		foreach (var widget in Object.FindObjectsOfType<Behaviour>().Where(Shown))
		{
			var value = widget switch
			{
				UILabel label => label.text,
				UISprite sprite => sprite.spriteName ?? sprite.fillAmount.ToString("0.00"),
				UnityEngine.UI.Text text => text.text,
				UnityEngine.UI.Image image => image.fillAmount.ToString("0.00"),
				_ => null
			};
			if (value != null || widget is UILabel || widget is UnityEngine.UI.Text)
			{
				var rising = widget.GetComponent<TweenPosition>() == null ? "" : " at " + widget.transform.localPosition.x + " " + widget.transform.localPosition.y.ToString("0");
				screen.AppendLine(widget.gameObject.name + ": " + value + rising);
			}
		}
		screen.AppendLine("cameras:" + string.Concat(Object.FindObjectsOfType<Camera>().Select(c => " " + c.gameObject.name)));
		foreach (var t in Object.FindObjectsOfType<Transform>())
		{
			if (shownTags.Contains(t.gameObject.tag) && t.position.z >= Scenes.eye.position.z && t.position.z <= Scenes.eye.position.z + 300)
			{
				screen.AppendLine(t.gameObject.tag + " " + t.gameObject.name + " x " + t.position.x.ToString("0.##") + " z " + t.position.z.ToString("0.#"));
			}
		}
		return screen.ToString();
	}

	/// <summary>
	/// Enabled, on an active object, and under no panel that is off or has no alpha.
	/// </summary>
	static bool Shown(Behaviour widget)
	{
		for (var t = widget.transform; t != null; t = t.parent)
		{
			var panel = t.GetComponent<UIPanel>();
			if (panel != null && (!panel.enabled || panel.alpha <= 0f))
			{
				return false;
			}
		}
		return widget.enabled;
	}
}
