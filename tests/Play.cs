using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example from a scene, with fresh engine statics and a PlayerPrefs file of the test's
/// own, and keeps what the game printed.
/// </summary>
public abstract class Play : IDisposable
{
	readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
	readonly TextWriter console = Console.Out;
	readonly StringWriter printed = new StringWriter();

	protected Play()
	{
		Console.SetOut(printed);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
	}

	protected string Printed => printed.ToString();

	/// <summary>
	/// Starts at scene with PlayerPrefs lines such as "POINTS=100".
	/// </summary>
	protected void Start(int scene, params string[] saved)
	{
		File.WriteAllLines(prefs, saved);
		Game.Start(prefs, scene);
	}

	/// <summary>
	/// Starts the forest track with car (1 to 5) chosen, as the menu leaves it.
	/// </summary>
	protected General Track(int car, params string[] saved)
	{
		MainMenu.selectedcar = car;
		Start(2, saved);
		return Find<General>();
	}

	/// <summary>
	/// Runs the commands and returns the screen after them.
	/// </summary>
	protected static string Run(params string[] commands)
	{
		foreach (var command in commands)
		{
			Game.Command(command);
		}
		return Game.Screen();
	}

	protected static T Find<T>() where T : Component
	{
		return Object.FindObjectsOfType<T>().Single();
	}

	protected static GameObject Spawn(GameObject template, float x, float z)
	{
		return (GameObject)Object.Instantiate(template, new Vector3(x, 0, z), Quaternion.identity);
	}

	/// <summary>
	/// The scene's objects with tag.
	/// </summary>
	protected static GameObject[] Tagged(string tag)
	{
		return Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(g => g.tag == tag).ToArray();
	}
}
