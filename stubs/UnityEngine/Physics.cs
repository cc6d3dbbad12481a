// Stand-in for Unity's 2D physics: bodies with velocity, gravity and forces, axis-aligned box
// colliders, trigger and collision messages, and OverlapCircle. Boxes ignore rotation and scale.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f;
		internal Vector2 force;
		/// <summary>
		/// There is no mass: Step adds the force to velocity as an acceleration, as Unity does for
		/// a mass of 1.
		/// </summary>
		public void AddForce (Vector2 force) => this.force += force;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1f, 1f);
		public Vector2 offset;
		internal Vector2 center => (Vector2)transform.position + offset;
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public static class Physics2D
	{
		const float step = 0.02f, gravity = 9.81f, friction = 0.4f, touching = 0.01f;
		static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)> ();

		public static Collider2D OverlapCircle (Vector2 point, float radius, int layerMask) => Colliders ().FirstOrDefault (c =>
			(layerMask & 1 << c.gameObject.layer) != 0 && Distance (Mathf.Abs (point.x - c.center.x) - c.size.x / 2, Mathf.Abs (point.y - c.center.y) - c.size.y / 2) <= radius);

		static float Distance (float dx, float dy) => (float)System.Math.Sqrt (Mathf.Max (dx, 0f) * Mathf.Max (dx, 0f) + Mathf.Max (dy, 0f) * Mathf.Max (dy, 0f));

		static List<BoxCollider2D> Colliders () => Host.objects.Where (o => o.activeInHierarchy)
			.SelectMany (o => o.components.OfType<BoxCollider2D> ()).Where (c => c.enabled).ToList ();

		static Rigidbody2D Body (Collider2D c) => c.GetComponent<Rigidbody2D> ();

		internal static void Step ()
		{
			var colliders = Colliders ();
			foreach (var body in Host.objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<Rigidbody2D> ()).Where (b => b != null).ToList ()) {
				body.velocity += (body.force + new Vector2 (0f, -gravity * body.gravityScale)) * step;
				body.force = Vector2.zero;
				body.transform.position += (Vector3)(body.velocity * step);
				var own = body.GetComponent<BoxCollider2D> ();
				if (own != null && own.enabled && !own.isTrigger)
					foreach (var c in colliders.Where (c => !c.isTrigger && Body (c) == null))
						PushOut (body, own, c);
			}
			var now = new HashSet<(BoxCollider2D, BoxCollider2D)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if ((Body (colliders [i]) != null || Body (colliders [j]) != null) && Overlap (colliders [i], colliders [j], out _, out _, touching))
						now.Add ((colliders [i], colliders [j]));
			foreach (var (a, b) in now) {
				// OnTriggerStay2D and OnTriggerExit2D are never sent, unlike Unity.
				bool trigger = a.isTrigger || b.isTrigger, stays = contacts.Contains ((a, b));
				if (trigger && !stays) {
					Host.Send (a.gameObject, "OnTriggerEnter2D", b);
					Host.Send (b.gameObject, "OnTriggerEnter2D", a);
				} else if (!trigger) {
					string message = stays ? "OnCollisionStay2D" : "OnCollisionEnter2D";
					Host.Send (a.gameObject, message, new Collision2D { gameObject = b.gameObject });
					Host.Send (b.gameObject, message, new Collision2D { gameObject = a.gameObject });
				}
			}
			foreach (var (a, b) in contacts.Where (p => !now.Contains (p) && !p.Item1.isTrigger && !p.Item2.isTrigger)) {
				Host.Send (a.gameObject, "OnCollisionExit2D", new Collision2D { gameObject = b.gameObject });
				Host.Send (b.gameObject, "OnCollisionExit2D", new Collision2D { gameObject = a.gameObject });
			}
			contacts = now;
		}

		static bool Overlap (BoxCollider2D a, BoxCollider2D b, out float x, out float y, float margin = 0f)
		{
			x = (a.size.x + b.size.x) / 2 - Mathf.Abs (a.center.x - b.center.x);
			y = (a.size.y + b.size.y) / 2 - Mathf.Abs (a.center.y - b.center.y);
			return x > -margin && y > -margin;
		}

		/// <summary>Moves the body out of a static collider along the shallower axis and stops it on that axis.</summary>
		static void PushOut (Rigidbody2D body, BoxCollider2D own, BoxCollider2D other)
		{
			if (!Overlap (own, other, out float x, out float y) || x <= 0f || y <= 0f)
				return;
			var v = body.velocity;
			if (x < y) {
				float side = own.center.x < other.center.x ? -1f : 1f;
				body.transform.position += new Vector3 (side * x, 0f, 0f);
				if (v.x * side < 0f)
					v.x = 0f;
			} else {
				float side = own.center.y < other.center.y ? -1f : 1f;
				body.transform.position += new Vector3 (0f, side * y, 0f);
				if (v.y * side < 0f)
					v.y = 0f;
				if (side > 0f) {
					float slow = friction * gravity * body.gravityScale * step;
					v.x -= Mathf.Clamp (v.x, -slow, slow);
				}
			}
			body.velocity = v;
		}
	}
}
