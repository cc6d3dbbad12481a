// Stand-in for the rest of Unity's player API that the game calls: time, keys, prefs, scenes,
// screen, camera, sprites and audio (sound prints the clip's name), UI.Image.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		internal static bool fixedStep;
		public static float unscaledDeltaTime => Host.frame;
		public static float deltaTime => fixedStep ? Host.frame : Host.frame * timeScale;
	}

	public enum KeyCode { Space, Escape, UpArrow, LeftArrow, RightArrow }

	public static class Input
	{
		public static bool GetKey (KeyCode key) => Host.held.Contains (key);
		public static bool GetKeyDown (KeyCode key) => Host.down.Contains (key);
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
		/// <summary>
		/// Prints the inner exception when there is one, instead of logging the given exception
		/// itself as Unity does.
		/// </summary>
		public static void LogException (Exception exception) => Console.WriteLine ((exception.InnerException ?? exception).ToString ());
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int> ();
		public static int GetInt (string key) => values.TryGetValue (key, out int v) ? v : 0;
		public static void SetInt (string key, int value) => values [key] = value;
	}

	public static class Application
	{
		public static int loadedLevel => Host.scene;
		public static void LoadLevel (int index) => Host.next = index;
		public static void LoadLevel (string name) => Host.next = Host.scenes.First (s => s.Value.name == name).Key;
		public static void OpenURL (string url) => Console.WriteLine ("open url: " + url);

		public static void Quit ()
		{
			Console.WriteLine ("quit");
			Host.HasQuit = true;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Always 1280 by 720 in this stub, whereas Unity reports the real screen or window size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public static Camera main => Host.objects.FirstOrDefault (o => o.tag == "MainCamera" && o.activeInHierarchy)?.GetComponent<Camera> ();
		float height => 2f * orthographicSize;
		float width => height * Screen.width / Screen.height;

		public Vector3 WorldToViewportPoint (Vector3 p)
		{
			var c = transform.position;
			return new Vector3 ((p.x - c.x) / width + 0.5f, (p.y - c.y) / height + 0.5f, p.z - c.z);
		}

		public Vector3 ViewportToWorldPoint (Vector3 v)
		{
			var c = transform.position;
			return new Vector3 (c.x + (v.x - 0.5f) * width, c.y + (v.y - 0.5f) * height, c.z + v.z);
		}
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class AudioClip : Object
	{
		/// <summary>
		/// Keeps only the name and ignores length, channels, frequency and stream, while Unity
		/// builds a clip with those settings.
		/// </summary>
		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream) => new AudioClip { name = name };
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip) => Console.WriteLine ("sound: " + clip.name);
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
		public string name;
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene () => new Scene { buildIndex = Host.scene, name = Host.scenes [Host.scene].name };
		public static void LoadScene (int sceneBuildIndex) => Host.next = sceneBuildIndex;
	}
}
