using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Starts the example's game as its host does and reads what it printed.</summary>
static class Play
{
	static StringWriter output;

	public static void Start (bool offline = false)
	{
		Console.SetOut (output = new StringWriter ());
		Host.Reset ();
		a.a.App.offline = offline;
		Scenes.Register ();
		Host.Load (0);
	}

	/// <summary>Plays into Level1 from the menu, then loads the level of that build index.</summary>
	public static void Level (int buildIndex = 2)
	{
		Start ();
		Host.Run (1f);
		Program.Click ("MenuDemoControl.Play");
		Host.Run (0.04f);
		if (buildIndex != 2) {
			Application.LoadLevel (buildIndex);
			Host.Run (0.04f);
		}
		Assert.Equal (buildIndex, Scene);
	}

	public static int Scene => SceneManager.GetActiveScene ().buildIndex;

	public static int Count (string printed) => output.ToString ().Split ('\n').Count (line => line.Trim () == printed);

	/// <summary>Puts an object there, with the camera over it as if it had walked there.</summary>
	public static Transform At (string name, float x, float y = 0.5f)
	{
		var t = GameObject.Find (name).transform;
		t.position = new Vector3 (x, y, 0f);
		Camera.main.transform.position = new Vector3 (x, 0f, -10f);
		return t;
	}

	public static T One<T> () where T : UnityEngine.Object => (T)UnityEngine.Object.FindObjectsOfType (typeof(T)).FirstOrDefault ();
}
