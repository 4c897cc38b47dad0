// Stand-in for Unity's physics: every collider is a turned box, bodies move by their velocity, and
// overlaps that begin or end send trigger and collision messages. No forces.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size = new Vector3 (1, 1, 1);
		public Vector3 center;

		internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
		internal Vector3 Center { get { return transform.position + transform.rotation * center; } }

		internal Vector3[] Axes {
			get {
				Quaternion r = transform.rotation;
				return new[] { r * new Vector3 (1, 0, 0), r * new Vector3 (0, 1, 0), r * new Vector3 (0, 0, 1) };
			}
		}

		internal float Extent (int axis) { return (axis == 0 ? size.x : axis == 1 ? size.y : size.z) / 2; }
	}

	public class BoxCollider : Collider { }
	public class MeshCollider : Collider { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public float drag;
		public Vector3 centerOfMass;
	}

	public struct ContactPoint { }

	public class Collision
	{
		public GameObject gameObject;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)> ();

		// Moves the bodies, then sends enter and exit messages for overlaps that began or ended.
		internal static void Step ()
		{
			// drag and centerOfMass are never read here, where Unity applies both.
			foreach (Rigidbody body in Engine.objects.Where (g => g.activeInHierarchy).Select (g => g.GetComponent<Rigidbody> ()).Where (b => b != null && !b.isKinematic).ToList ())
				body.transform.position += body.velocity * Time.deltaTime;
			List<Collider> colliders = Engine.objects.SelectMany (g => g.components.OfType<Collider> ()).Where (c => c.Live).ToList ();
			contacts.RemoveWhere (p => !p.Item1.Live || !p.Item2.Live);
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					Rigidbody ra = a.GetComponent<Rigidbody> (), rb = b.GetComponent<Rigidbody> ();
					if (a.gameObject == b.gameObject || (ra == null && rb == null)) continue;
					bool touching = Overlap (a, b), known = contacts.Contains ((a, b));
					if (touching == known) continue;
					if (touching) contacts.Add ((a, b)); else contacts.Remove ((a, b));
					if (a.isTrigger || b.isTrigger) {
						string message = touching ? "OnTriggerEnter" : "OnTriggerExit";
						Send (a.gameObject, message, b);
						Send (b.gameObject, message, a);
					} else if (touching) {
						Vector3 relative = (ra ? ra.velocity : Vector3.zero) - (rb ? rb.velocity : Vector3.zero);
						ContactPoint[] point = { new ContactPoint () };
						Send (a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject, relativeVelocity = relative, contacts = point });
						Send (b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject, relativeVelocity = relative * -1, contacts = point });
					}
				}
		}

		static void Send (GameObject target, string message, object argument)
		{
			foreach (MonoBehaviour m in target.components.OfType<MonoBehaviour> ().ToList ())
				if (m.enabled && target.activeInHierarchy) m.Send (message, argument);
		}

		// Separating axis test of two turned boxes.
		static bool Overlap (Collider a, Collider b)
		{
			Vector3[] ua = a.Axes, ub = b.Axes;
			var axes = new List<Vector3> (ua.Concat (ub));
			foreach (Vector3 p in ua)
				foreach (Vector3 q in ub)
					axes.Add (new Vector3 (p.y * q.z - p.z * q.y, p.z * q.x - p.x * q.z, p.x * q.y - p.y * q.x));
			Vector3 d = b.Center - a.Center;
			foreach (Vector3 axis in axes) {
				if (axis.sqrMagnitude < 1e-8f) continue;
				float ra = 0, rb = 0;
				for (int i = 0; i < 3; i++) {
					ra += a.Extent (i) * Math.Abs (Vector3.Dot (ua[i], axis));
					rb += b.Extent (i) * Math.Abs (Vector3.Dot (ub[i], axis));
				}
				if (Math.Abs (Vector3.Dot (d, axis)) > ra + rb - 1e-4f) return false;
			}
			return true;
		}

		// The nearest box the ray enters, triggers included; boxes holding the origin are left out.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			Vector3 dir = direction * (1 / direction.magnitude);
			foreach (Collider c in Engine.objects.SelectMany (g => g.components.OfType<Collider> ()).Where (c => c.Live).ToList ()) {
				Vector3[] axes = c.Axes;
				Vector3 rel = origin - c.Center;
				float near = float.MinValue, far = float.MaxValue;
				bool inside = true;
				for (int i = 0; i < 3 && near <= far; i++) {
					float o = Vector3.Dot (rel, axes[i]), v = Vector3.Dot (dir, axes[i]), e = c.Extent (i);
					inside &= Math.Abs (o) < e;
					if (Math.Abs (v) < 1e-8f) {
						if (Math.Abs (o) > e) far = float.MinValue;
						continue;
					}
					float t1 = (-e - o) / v, t2 = (e - o) / v;
					near = Math.Max (near, Math.Min (t1, t2));
					far = Math.Min (far, Math.Max (t1, t2));
				}
				if (inside || near > far || near < 0 || near > maxDistance || near >= hitInfo.distance) continue;
				hitInfo = new RaycastHit { collider = c, distance = near };
			}
			return hitInfo.collider != null;
		}
	}
}
