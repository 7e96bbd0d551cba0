// Stand-in for the Unity engine (not Unity itself): rigidbodies, axis-aligned box colliders,
// collision messages, raycasts (which meet a capsule as the upright capsule it is) and a
// straight-line NavMeshAgent, which while enabled keeps its body from falling off the mesh.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePosition = 14,
		FreezeRotation = 112,
		FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;
		public RigidbodyConstraints constraints;
		internal Vector3 force;

		/// <summary>Unity's default force mode: a force, applied over the next physics step.</summary>
		public void AddForce (Vector3 f) { force = force + f; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 center;
		internal virtual Vector3 extents { get { return Vector3.zero; } }

		/// <summary>How far along the ray (unit direction d) it first meets the collider's box; infinity if it misses or starts inside.</summary>
		internal virtual float Hit (Vector3 origin, Vector3 d)
		{
			Vector3 lo = transform.position + center - extents, hi = transform.position + center + extents;
			float near = 0, far = float.MaxValue;
			bool inside = true;
			float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z }, l = { lo.x, lo.y, lo.z }, h = { hi.x, hi.y, hi.z };
			for (int k = 0; k < 3; k++) {
				inside &= o [k] > l [k] && o [k] < h [k];
				if (Math.Abs (dir [k]) < 1e-8) {
					if (o [k] < l [k] || o [k] > h [k])
						return float.PositiveInfinity;
					continue;
				}
				float t1 = (l [k] - o [k]) / dir [k], t2 = (h [k] - o [k]) / dir [k];
				near = Math.Max (near, Math.Min (t1, t2));
				far = Math.Min (far, Math.Max (t1, t2));
				if (near > far)
					return float.PositiveInfinity;
			}
			return inside ? float.PositiveInfinity : near;
		}

		internal bool Overlaps (Collider other)
		{
			Vector3 a = transform.position + center, b = other.transform.position + other.center;
			Vector3 ea = extents, eb = other.extents;
			return Math.Abs (a.x - b.x) < ea.x + eb.x && Math.Abs (a.y - b.y) < ea.y + eb.y && Math.Abs (a.z - b.z) < ea.z + eb.z;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3 (1, 1, 1);
		internal override Vector3 extents { get { return size * 0.5f; } }
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2;
		internal override Vector3 extents { get { return new Vector3 (radius, height / 2, radius); } }

		/// <summary>The ray against the upright capsule: radius around the centre line, round at both ends.</summary>
		internal override float Hit (Vector3 origin, Vector3 d)
		{
			Vector3 c = transform.position + center, o = origin - c;
			float half = Math.Max (0, height / 2 - radius);
			Vector3 axis = new Vector3 (0, Mathf.Clamp (o.y, -half, half), 0);
			if ((o - axis).magnitude < radius)
				return float.PositiveInfinity;
			float t = Root (d.x * d.x + d.z * d.z, o.x * d.x + o.z * d.z, o.x * o.x + o.z * o.z - radius * radius);
			float best = Math.Abs (o.y + d.y * t) <= half ? t : float.PositiveInfinity;
			foreach (float end in new[] { -half, half }) {
				Vector3 e = o - new Vector3 (0, end, 0);
				best = Math.Min (best, Root (1, Vector3.Dot (e, d), Vector3.Dot (e, e) - radius * radius));
			}
			return best;
		}

		/// <summary>The first t ≥ 0 with a t² + 2 b t + c = 0, or infinity.</summary>
		static float Root (float a, float b, float c)
		{
			float disc = b * b - a * c;
			float t = a < 1e-8 || disc < 0 ? -1 : (-b - (float)Math.Sqrt (disc)) / a;
			return t >= 0 ? t : float.PositiveInfinity;
		}
	}

	public class Collision
	{
		public Collider collider;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3? destination;

		public bool SetDestination (Vector3 target)
		{
			destination = target;
			return true;
		}

		internal void Walk ()
		{
			if (destination == null)
				return;
			Vector3 to = destination.Value - transform.position;
			float step = speed * Time.deltaTime;
			transform.position = to.magnitude <= step ? destination.Value : transform.position + to.normalized * step;
		}
	}

	public static class Physics
	{
		static readonly Vector3 gravity = new Vector3 (0, -9.81f, 0);
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)> ();

		static List<Collider> Colliders (List<GameObject> live)
		{
			var list = new List<Collider> ();
			foreach (GameObject go in live)
				foreach (Component c in go.components)
					if (c is Collider col && col.enabled)
						list.Add (col);
			return list;
		}

		static bool Moving (Collider c)
		{
			Rigidbody body = c.GetComponent<Rigidbody> ();
			return body != null && !body.isKinematic;
		}

		/// <summary>Moves agents and rigidbodies, then sends OnCollisionEnter for each pair that starts to touch.</summary>
		internal static void Step ()
		{
			float dt = Time.deltaTime;
			if (dt <= 0)
				return;
			List<GameObject> live = Engine.Live ();
			List<Collider> colliders = Colliders (live);
			var touching = new HashSet<(Collider, Collider)> ();
			foreach (GameObject go in live) {
				// An enabled agent walks its body and keeps it on the navigation mesh: it does not fall.
				NavMeshAgent agent = go.GetComponent<NavMeshAgent> ();
				bool onMesh = agent != null && agent.enabled;
				if (onMesh)
					agent.Walk ();
				Rigidbody body = go.GetComponent<Rigidbody> ();
				if (body == null || body.isKinematic)
					continue;
				body.velocity = body.velocity + (body.useGravity && !onMesh ? gravity * dt : Vector3.zero) + body.force * (dt / body.mass);
				body.force = Vector3.zero;
				if ((body.constraints & RigidbodyConstraints.FreezePosition) == RigidbodyConstraints.FreezePosition) {
					// A frozen body keeps no speed.
					body.velocity = Vector3.zero;
					continue;
				}
				Vector3 before = go.transform.position;
				go.transform.position = before + body.velocity * dt;
				Collider own = go.GetComponent<Collider> ();
				if (own == null || !own.enabled)
					continue;
				foreach (Collider other in colliders)
					if (other.gameObject != go && own.Overlaps (other) && other.GetComponent<Rigidbody> () == null) {
						// A static collider stops the body where it was.
						go.transform.position = before;
						body.velocity = Vector3.zero;
						touching.Add (Pair (own, other));
					}
			}
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders [i], b = colliders [j];
					if ((Moving (a) || Moving (b)) && a.gameObject != b.gameObject && a.Overlaps (b))
						touching.Add (Pair (a, b));
				}
			foreach (var pair in touching)
				if (!contacts.Contains (pair)) {
					Notify (pair.Item1, pair.Item2);
					Notify (pair.Item2, pair.Item1);
				}
			contacts = touching;
		}

		static (Collider, Collider) Pair (Collider a, Collider b)
		{
			return a.GetHashCode () < b.GetHashCode () ? (a, b) : (b, a);
		}

		static void Notify (Collider self, Collider other)
		{
			if (self.gameObject.destroyed)
				return;
			foreach (Component c in self.gameObject.components.ToArray ())
				if (c is MonoBehaviour mb && mb.enabled)
					Engine.Send (mb, "OnCollisionEnter", new Collision { collider = other });
		}

		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast (ray.origin, ray.direction, out hitInfo, maxDistance);
		}

		/// <summary>The nearest enabled collider along the ray, skipping one that holds its origin.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			foreach (Collider c in Colliders (Engine.Live ())) {
				float near = c.Hit (origin, d);
				if (near <= best) {
					best = near;
					hitInfo = new RaycastHit { collider = c, distance = near, point = origin + d * near };
				}
			}
			return hitInfo.collider != null;
		}
	}
}
