// Stand-in of the engine (Unity): 2D bodies and contacts. Bodies move by force with mass and linear
// drag, without gravity; pairs that start, go on or stop overlapping get their messages. There is no
// collision response and no rotation.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1f, drag;
		/// <summary>
		/// Kinematic bodies are only moved by code.
		/// </summary>
		public bool isKinematic;
		internal Vector2 force;

		public void AddForce (Vector2 f) { force = force + f; }
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
	}

	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;

		internal float scale { get { return Mathf.Abs(transform.lossyScale.x); } }
		internal Vector2 centre { get { return (Vector2)transform.position + offset * scale; } }

		internal Rigidbody2D body
		{
			get {
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody2D>() != null) return t.GetComponent<Rigidbody2D>();
				return null;
			}
		}

		/// <summary>
		/// Half the box's size, or the circle's radius in x and y.
		/// </summary>
		internal abstract Vector2 half { get; }

		internal bool Overlaps (Collider2D other)
		{
			Vector2 d = other.centre - centre;
			if (this is CircleCollider2D && other is CircleCollider2D)
				return Vector2.Distance(centre, other.centre) <= half.x + other.half.x;
			if (this is CircleCollider2D || other is CircleCollider2D) {
				Collider2D box = this is CircleCollider2D ? other : this, circle = this is CircleCollider2D ? this : other;
				Vector2 near = new Vector2(Mathf.Clamp(circle.centre.x, box.centre.x - box.half.x, box.centre.x + box.half.x),
					Mathf.Clamp(circle.centre.y, box.centre.y - box.half.y, box.centre.y + box.half.y));
				return Vector2.Distance(near, circle.centre) <= circle.half.x;
			}
			return Mathf.Abs(d.x) <= half.x + other.half.x && Mathf.Abs(d.y) <= half.y + other.half.y;
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override Vector2 half { get { return new Vector2(radius * scale, radius * scale); } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);
		internal override Vector2 half { get { return size * (scale / 2f); } }
	}

	public static class Physics2D
	{
		static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		public static void IgnoreCollision (Collider2D a, Collider2D b)
		{
			ignored.Add((a, b));
			ignored.Add((b, a));
			touching.Remove((a, b));
			touching.Remove((b, a));
		}

		internal static void Reset ()
		{
			ignored.Clear();
			touching.Clear();
		}

		/// <summary>
		/// Moves the bodies, then sends enter messages for the pairs that started to overlap, stay
		/// messages for those that still overlap and exit messages for those that parted. A pair
		/// needs a body on at least one side.
		/// </summary>
		internal static void Step (float dt)
		{
			List<Collider2D> colliders = new List<Collider2D>();
			foreach (GameObject o in Host.objects.ToArray()) {
				if (!o.activeInHierarchy) continue;
				Rigidbody2D rb = o.GetComponent<Rigidbody2D>();
				if (rb != null && !rb.isKinematic) {
					rb.velocity = (rb.velocity + rb.force * (dt / rb.mass)) * (1f / (1f + dt * rb.drag));
					o.transform.position = o.transform.position + (Vector3)(rb.velocity * dt);
				}
				if (rb != null) rb.force = Vector2.zero;
				foreach (Component c in o.components)
					if (c is Collider2D && ((Collider2D)c).enabled && !c.destroyed) colliders.Add((Collider2D)c);
			}
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					Rigidbody2D bodyA = a.body, bodyB = b.body;
					if ((bodyA == null && bodyB == null) || bodyA == bodyB || ignored.Contains((a, b)) || !a.gameObject.activeInHierarchy
						|| !b.gameObject.activeInHierarchy || !a.Overlaps(b)) continue;
					now.Add((a, b));
					Notify(a, b, touching.Contains((a, b)) ? "Stay" : "Enter");
				}
			}
			foreach ((Collider2D a, Collider2D b) in new List<(Collider2D, Collider2D)>(touching))
				if (!now.Contains((a, b)) && colliders.Contains(a) && colliders.Contains(b) && !ignored.Contains((a, b))) Notify(a, b, "Exit");
			touching = now;
		}

		static void Notify (Collider2D a, Collider2D b, string when)
		{
			bool trigger = a.isTrigger || b.isTrigger;
			Tell(a, b, trigger ? "OnTrigger" + when + "2D" : "OnCollision" + when + "2D", trigger);
			Tell(b, a, trigger ? "OnTrigger" + when + "2D" : "OnCollision" + when + "2D", trigger);
		}

		/// <summary>
		/// The message goes to the collider's object and to its body's object.
		/// </summary>
		static void Tell (Collider2D self, Collider2D other, string message, bool trigger)
		{
			object arg = trigger ? (object)other : new Collision2D { gameObject = other.gameObject };
			Host.SendAll(self.gameObject, message, arg);
			Rigidbody2D rb = self.body;
			if (rb != null && rb.gameObject != self.gameObject) Host.SendAll(rb.gameObject, message, arg);
		}
	}
}
