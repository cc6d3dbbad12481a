// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Transform,
// MonoBehaviour and coroutines): only what the game's scripts call, doing what Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// Like Unity, a destroyed object equals null.
		public static bool operator == (Object a, Object b) => Alive (a) ? ReferenceEquals (a, b) : !Alive (b);
		public static bool operator != (Object a, Object b) => !(a == b);
		public static implicit operator bool (Object o) => Alive (o);
		static bool Alive (Object o) => !(o is null) && !o.destroyed;
		public override bool Equals (object o) => base.Equals (o);
		public override int GetHashCode () => base.GetHashCode ();

		/// <summary>
		/// A component passed here becomes a null target, which Kill skips, so the component stays;
		/// Unity removes it.
		/// </summary>
		public static void Destroy (Object obj, float t = 0f) => Host.doomed.Add ((obj as GameObject, Host.now + t));
		public static void DontDestroyOnLoad (Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

		public static Object[] FindObjectsOfType (Type type) => Host.objects.Where (o => o.activeInHierarchy)
			.SelectMany (o => o.components.Prepend<Object> (o)).Where (type.IsInstanceOfType).ToArray ();

		/// <summary>
		/// The copy is always switched on, and a component passed as original throws. Unity keeps
		/// the original's active state and, for a component, copies its game object.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var map = new Dictionary<Object, Object> ();
			var copy = Copy (original as GameObject, map);
			foreach (var c in map.Values.OfType<Component> ())
				for (var t = c.GetType (); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue (c) is Object o && map.TryGetValue (o, out var mapped))
							f.SetValue (c, mapped);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.SetActive (true);
			return copy as T;
		}

		static GameObject Copy (GameObject original, Dictionary<Object, Object> map)
		{
			var copy = new GameObject (original.name + "(Clone)") { tag = original.tag, layer = original.layer };
			copy.SetActive (false);
			map [original] = copy;
			map [original.transform] = copy.transform;
			foreach (var c in original.components.Skip (1)) {
				// A shallow copy, so array and list fields stay shared with the original, while
				// Unity duplicates serialized ones.
				var clone = (Component)c.MemberwiseClone ();
				if (clone is MonoBehaviour m) {
					m.awake = m.started = false;
					m.routines = new List<Routine> ();
				}
				map [c] = copy.Add (clone);
			}
			foreach (var child in original.transform.children) {
				var childCopy = Copy (child.gameObject, map);
				childCopy.transform.parent = copy.transform;
				childCopy.transform.localPosition = child.localPosition;
				childCopy.SetActive (child.gameObject.activeSelf);
			}
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool kept;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			Add (new Transform ());
			Host.objects.Add (this);
		}

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Transform transform => destroyed ? throw new Exception ("MissingReferenceException: " + name + " has been destroyed") : (Transform)components [0];
		public GameObject gameObject => this;

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy)
				Host.Activate (this);
		}

		public T AddComponent<T> () where T : Component, new() => (T)Add (new T ());

		internal Component Add (Component c)
		{
			c.gameObject = this;
			components.Add (c);
			if (activeInHierarchy && !Host.loading)
				Host.Wake (c);
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public static GameObject Find (string name) => Host.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	/// <summary>Rotation is kept for reading only; moving ignores it.</summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 position {
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Transform parent {
			get => parentTransform;
			set {
				var p = position;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = p;
			}
		}

		public void Translate (Vector3 translation) => position += translation;

		/// <summary>
		/// Only axis.z counts, so turns stay in the xy plane; Unity rotates about any axis.
		/// </summary>
		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			float a = angle * axis.z * Mathf.Deg2Rad;
			var d = position - point;
			position = point + new Vector3 (d.x * Mathf.Cos (a) - d.y * Mathf.Sin (a), d.x * Mathf.Sin (a) + d.y * Mathf.Cos (a), d.z);
			rotation.eulerAngles.z = ((rotation.eulerAngles.z + angle * axis.z) % 360f + 360f) % 360f;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;
		internal List<Routine> routines = new List<Routine> ();

		public void StartCoroutine (IEnumerator routine)
		{
			var r = new Routine { enumerator = routine };
			if (r.Next ())
				routines.Add (r);
		}

		public void StopCoroutine (IEnumerator routine) => routines.RemoveAll (r => r.enumerator == routine);

		internal void Tick ()
		{
			foreach (var r in routines.ToArray ()) {
				try {
					if (routines.Contains (r) && r.Ready () && !r.Next ())
						routines.Remove (r);
				} catch (Exception e) {
					routines.Remove (r);
					Debug.LogException (e);
				}
			}
		}
	}

	internal class Routine
	{
		internal IEnumerator enumerator;
		double due;

		internal bool Ready () => enumerator.Current is WaitUntil w ? w.predicate () : Host.now >= due - 1e-6;

		internal bool Next ()
		{
			if (!enumerator.MoveNext ())
				return false;
			// A yielded nested IEnumerator is not run here, and the routine just resumes next
			// frame, while Unity waits for the nested one to end.
			due = enumerator.Current is WaitForSeconds w ? Host.now + w.seconds : Host.now;
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public class WaitUntil
	{
		internal readonly Func<bool> predicate;
		public WaitUntil (Func<bool> predicate) => this.predicate = predicate;
	}
}
