// Stand-in for the Unity player's loop (scene loading, lifecycle messages, frames, fixed steps,
// end-of-frame destruction), with this stand-in's own host API, which is not Unity's: register
// scenes, reset, load, run frames for a time, press, hold and release keys.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal const float frame = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)> ();
		internal static readonly List<(GameObject target, double at)> doomed = new List<(GameObject, double)> ();
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode> (), down = new HashSet<KeyCode> ();
		internal static List<Action> later = new List<Action> ();
		internal static int scene = -1, next = -1;
		internal static bool loading;
		internal static double now, fixedTime;

		public static bool HasQuit { get; internal set; }

		public static void Scene (int buildIndex, string name, Action build) => scenes [buildIndex] = (name, build);

		/// <summary>Destroys every object and clears time, keys, prefs and the Java side's records.</summary>
		public static void Reset ()
		{
			foreach (var o in objects.ToArray ())
				Kill (o);
			doomed.Clear ();
			held.Clear ();
			down.Clear ();
			later.Clear ();
			PlayerPrefs.values.Clear ();
			a.a.AdConfig.Clear ();
			Time.timeScale = 1f;
			now = fixedTime = 0;
			scene = next = -1;
			HasQuit = false;
		}

		public static void Load (int buildIndex)
		{
			foreach (var o in objects.Where (o => !o.kept && o.transform.parent == null).ToArray ())
				Kill (o);
			scene = buildIndex;
			int first = objects.Count;
			loading = true;
			scenes [buildIndex].build ();
			loading = false;
			foreach (var o in objects.Skip (first).Where (o => o.transform.parent == null).ToArray ())
				if (o.activeSelf)
					Activate (o);
		}

		public static void Run (float seconds)
		{
			for (int n = (int)Math.Round (seconds / frame); n > 0 && !HasQuit; n--)
				Frame ();
		}

		public static void Hold (KeyCode key)
		{
			if (held.Add (key))
				down.Add (key);
		}

		public static void Release (KeyCode key) => held.Remove (key);

		/// <summary>Holds the key for one frame.</summary>
		public static void Press (KeyCode key)
		{
			Hold (key);
			Frame ();
			Release (key);
		}

		static void Frame ()
		{
			var calls = later;
			later = new List<Action> ();
			calls.ForEach (call => call ());
			// Every frame advances a fixed 0.02 seconds of scaled time, unlike Unity, whose frame
			// time follows the real clock.
			now += 0.02 * Time.timeScale;
			fixedTime += 0.02 * Time.timeScale;
			for (; fixedTime > 0.02 - 1e-6; fixedTime -= 0.02) {
				Time.fixedStep = true;
				Each ("FixedUpdate");
				Physics2D.Step ();
				Time.fixedStep = false;
			}
			Each ("Update");
			foreach (var m in Behaviours ())
				m.Tick ();
			down.Clear ();
			foreach (var d in doomed.Where (d => d.at <= now + 1e-6).ToArray ()) {
				doomed.Remove (d);
				Kill (d.target);
			}
			if (next >= 0) {
				int index = next;
				next = -1;
				Load (index);
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours () => objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (m => m.enabled).ToArray ();

		static void Each (string message)
		{
			foreach (var m in Behaviours ())
				if (m.gameObject.activeInHierarchy && m.enabled) {
					if (!m.started) {
						m.started = true;
						Call (m, "Start");
					}
					Call (m, message);
				}
		}

		internal static void Activate (GameObject o)
		{
			foreach (var c in o.components.ToArray ())
				Wake (c);
			foreach (var child in o.transform.children.ToArray ())
				if (child.gameObject.activeSelf)
					Activate (child.gameObject);
		}

		internal static void Wake (Component c)
		{
			if (!(c is MonoBehaviour m))
				return;
			if (!m.awake) {
				m.awake = true;
				Call (m, "Awake");
			}
			if (m.enabled)
				Call (m, "OnEnable");
		}

		internal static void Send (GameObject o, string message, object argument)
		{
			if (o.activeInHierarchy)
				foreach (var m in o.components.OfType<MonoBehaviour> ().Where (m => m.enabled).ToArray ())
					Call (m, message, argument);
		}

		static void Call (MonoBehaviour m, string message, params object[] arguments)
		{
			var method = m.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				method?.Invoke (m, method.GetParameters ().Length == 0 ? null : arguments);
			} catch (TargetInvocationException e) {
				Debug.LogException (e);
			}
		}

		/// <summary>
		/// No OnDisable or OnDestroy is sent here, while Unity sends both to each script of a
		/// destroyed object.
		/// </summary>
		static void Kill (GameObject o)
		{
			if (o == null)
				return;
			foreach (var child in o.transform.children.ToArray ())
				Kill (child.gameObject);
			o.destroyed = true;
			o.components.ForEach (c => c.destroyed = true);
			objects.Remove (o);
		}
	}
}
