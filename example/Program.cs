// The example host: does what Unity's player does for the game. It loads the splash scene, then
// reads one command a line until the input ends or the game quits:
//   wait SECONDS | press KEY | hold KEY | release KEY | click Type.method | show
// `--offline` starts it with the ads SDK switched off.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public static class Program
{
	public static void Main (string[] args)
	{
		a.a.App.offline = args.Contains ("--offline");
		Scenes.Register ();
		Host.Load (0);
		string line;
		while (!Host.HasQuit && (line = Console.ReadLine ()) != null) {
			var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			try {
				Run (words [0], words.Length > 1 ? words [1] : "");
			} catch (TargetInvocationException e) {
				Debug.LogException (e);
			} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException) {
				Console.WriteLine ("unknown command: " + line);
			}
		}
	}

	static void Run (string command, string argument)
	{
		switch (command) {
		case "wait":
			Host.Run (float.Parse (argument, CultureInfo.InvariantCulture));
			break;
		case "press":
			Host.Press (Enum.Parse<KeyCode> (argument));
			break;
		case "hold":
			Host.Hold (Enum.Parse<KeyCode> (argument));
			break;
		case "release":
			Host.Release (Enum.Parse<KeyCode> (argument));
			break;
		case "click":
			Click (argument);
			break;
		case "show":
			Show ();
			break;
		default:
			throw new ArgumentException (command);
		}
	}

	/// <summary>A UI button: calls the public method of the active component of that type.</summary>
	public static void Click (string target)
	{
		var parts = target.Split ('.');
		var type = typeof(GameManager).Assembly.GetType (parts [0]) ?? throw new ArgumentException (target);
		var component = Object.FindObjectsOfType (type).FirstOrDefault ();
		if (component == null)
			Console.WriteLine ("no active " + parts [0]);
		else
			(type.GetMethod (parts [1]) ?? throw new ArgumentException (target)).Invoke (component, null);
	}

	static void Show ()
	{
		var scene = SceneManager.GetActiveScene ();
		Console.WriteLine ($"scene {scene.buildIndex} {scene.name}, time scale {Time.timeScale}");
		foreach (GameObject o in Object.FindObjectsOfType (typeof(GameObject)))
			Console.WriteLine ($"  {o.name} {o.transform.position}");
	}
}
