// Stand-in for the Unity engine: colliders as simple shapes in world space, ray and capsule casts, the
// CharacterController's Move with its hit and trigger messages, and a Rigidbody that keeps its settings.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic }
	[System.Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public partial struct RaycastHit
	{
		internal Collider m_Collider;
		public Vector3 point, normal;
		public float distance;
		public Collider collider { get { return m_Collider; } }
		public Transform transform { get { return m_Collider != null ? m_Collider.transform : null; } }
		public Rigidbody rigidbody { get { return m_Collider != null ? m_Collider.attachedRigidbody : null; } }
	}

	public abstract partial class Collider : Component
	{
		internal bool m_Enabled = true;
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool isTrigger;
		public Material material;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
		internal bool Live { get { return !m_Destroyed && m_Enabled && gameObject.activeInHierarchy; } }
		// the nearest point of the shape to p, and whether p is inside
		internal abstract Vector3 Closest(Vector3 p, out bool inside);
		internal float Distance(Vector3 p) { bool inside; Vector3 c = Closest(p, out inside); return inside ? 0f : (p - c).magnitude; }
		// the world box around the shape: its nearest points from far out on each axis
		public Bounds bounds
		{
			get
			{
				Vector3 c = transform.position, min = c, max = c; bool inside;
				for (int axis = 0; axis < 3; axis++)
				{
					Vector3 far = Vector3.zero; far[axis] = 1E4f;
					min[axis] = Closest(c - far, out inside)[axis];
					max[axis] = Closest(c + far, out inside)[axis];
				}
				Bounds b = new Bounds(); b.center = (min + max) * 0.5f; b.extents = (max - min) * 0.5f;
				return b;
			}
		}
		// ray against the shape: march to the surface by the distance to it
		public bool Raycast(Ray ray, out RaycastHit hit, float max)
		{
			hit = new RaycastHit();
			float t = 0f;
			for (int i = 0; i < 256 && t <= max; i++)
			{
				Vector3 p = ray.GetPoint(t);
				float d = Distance(p);
				// A ray that starts inside a collider hits it at distance 0 in this stub, while
				// Unity's raycasts do not detect colliders that contain their origin.
				if (d < 1E-4f)
				{
					hit.m_Collider = this; hit.point = p; hit.distance = t;
					bool inside; Vector3 c = Closest(p - ray.direction * 0.01f, out inside);
					hit.normal = ((p - ray.direction * 0.01f) - c).normalized;
					return true;
				}
				t += Mathf.Max(d, 1E-4f);
			}
			return false;
		}
	}

	public partial class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
		internal override Vector3 Closest(Vector3 p, out bool inside)
		{
			Vector3 s = transform.lossyScale;
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			Vector3 c = Vector3.Scale(center, s), e = Vector3.Scale(size * 0.5f, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
			Vector3 q = new Vector3(Mathf.Clamp(l.x, c.x - e.x, c.x + e.x), Mathf.Clamp(l.y, c.y - e.y, c.y + e.y), Mathf.Clamp(l.z, c.z - e.z, c.z + e.z));
			inside = q == l;
			return transform.position + transform.rotation * q;
		}
	}

	public partial class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		internal override Vector3 Closest(Vector3 p, out bool inside)
		{
			Vector3 s = transform.lossyScale;
			Vector3 c = transform.TransformPoint(center);
			float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
			Vector3 d = p - c;
			inside = d.magnitude <= r;
			return inside ? p : c + d.normalized * r;
		}
	}

	public partial class CapsuleCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f, height = 2f;
		public int direction = 1;
		internal override Vector3 Closest(Vector3 p, out bool inside)
		{
			Vector3 a, b; float r;
			Physics.CapsuleSegment(transform, center, radius, height, direction, out a, out b, out r);
			return Physics.ClosestToSegment(p, a, b, r, out inside);
		}
	}

	public partial class MeshCollider : Collider
	{
		public Mesh sharedMesh;
		internal override Vector3 Closest(Vector3 p, out bool inside)
		{
			// The mesh is treated as its bounding box rather than its triangles as in Unity, and a
			// missing mesh becomes a unit box.
			Bounds b = sharedMesh != null ? sharedMesh.bounds : new Bounds(Vector3.zero, Vector3.one);
			Vector3 l = transform.InverseTransformPoint(p);
			Vector3 q = Vector3.Max(b.min, Vector3.Min(b.max, l));
			inside = q == l;
			return transform.TransformPoint(q);
		}
	}

	public partial class Rigidbody : Component
	{
		public bool isKinematic, detectCollisions = true;
		public float drag;
		public Vector3 velocity;
		public CollisionDetectionMode collisionDetectionMode;
		public void Sleep() { velocity = Vector3.zero; }
	}

	public partial class ControllerColliderHit
	{
		internal CharacterController m_Controller;
		internal Collider m_Collider;
		public Vector3 point, normal;
		public CharacterController controller { get { return m_Controller; } }
		public Collider collider { get { return m_Collider; } }
		public GameObject gameObject { get { return m_Collider.gameObject; } }
		public Transform transform { get { return m_Collider.transform; } }
		public Rigidbody rigidbody { get { return m_Collider.attachedRigidbody; } }
	}

	public partial class CharacterController : Collider
	{
		readonly HashSet<Collider> m_Inside = new HashSet<Collider>();
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f, height = 2f;
		public bool detectCollisions = true;
		internal override Vector3 Closest(Vector3 p, out bool inside)
		{
			Vector3 a, b; float r;
			Physics.CapsuleSegment(transform, center, radius, height, 1, out a, out b, out r);
			return Physics.ClosestToSegment(p, a, b, r, out inside);
		}
		bool Blocked(Vector3 pos, out Collider with)
		{
			Vector3 keep = transform.position; transform.position = pos;
			Vector3 a, b; float r;
			Physics.CapsuleSegment(transform, center, radius, height, 1, out a, out b, out r);
			transform.position = keep;
			foreach (Collider c in Physics.All())
				if (c != this && !c.isTrigger && !c.transform.IsChildOf(transform) && Physics.SegmentDistance(c, a, b) < r - 1E-3f) { with = c; return true; }
			with = null;
			return false;
		}
		// moves and stops at solid colliders (sliding along them axis by axis)
		public CollisionFlags Move(Vector3 motion)
		{
			// Blocked steps are only split by axis and stopped at contact in this stub, while
			// Unity's controller also climbs low steps and slides along slopes.
			Vector3 start = transform.position, pos = start;
			CollisionFlags flags = CollisionFlags.None;
			List<Collider> hits = new List<Collider>();
			int steps = Mathf.Max(1, Mathf.CeilToInt(motion.magnitude / Mathf.Max(0.05f, radius * 0.5f)));
			Vector3 step = motion / steps;
			for (int i = 0; i < steps; i++)
			{
				Collider with;
				if (!Blocked(pos + step, out with)) { pos += step; continue; }
				if (!hits.Contains(with)) hits.Add(with);
				for (int axis = 0; axis < 3; axis++)
				{
					Vector3 part = Vector3.zero; part[axis] = step[axis];
					if (part == Vector3.zero) continue;
					Collider w2;
					if (!Blocked(pos + part, out w2)) pos += part;
					else
					{
						if (!hits.Contains(w2)) hits.Add(w2);
						flags |= axis == 1 ? (part.y < 0 ? CollisionFlags.Below : CollisionFlags.Above) : CollisionFlags.Sides;
						// up to the contact: the largest part of the step that is still free
						float lo = 0f, hi = 1f;
						for (int k = 0; k < 8; k++) { float mid = (lo + hi) * 0.5f; if (Blocked(pos + part * mid, out w2)) hi = mid; else lo = mid; }
						pos += part * lo;
					}
				}
			}
			transform.position = pos;
			foreach (Collider c in hits)
			{
				ControllerColliderHit h = new ControllerColliderHit();
				h.m_Controller = this; h.m_Collider = c; h.point = c.Closest(pos, out bool _); h.normal = (pos - h.point).normalized;
				gameObject.SendMessage("OnControllerColliderHit", h);
			}
			Physics.UpdateTriggers(this, m_Inside);
			return flags;
		}
	}

	public static partial class Physics
	{
		public const int DefaultRaycastLayers = -5;

		internal static List<Collider> All()
		{
			List<Collider> l = new List<Collider>();
			foreach (GameObject go in Host.AllObjects()) if (go.activeInHierarchy) foreach (Collider c in go.GetComponents<Collider>()) if (c.Live) l.Add(c);
			return l;
		}
		static bool InMask(Collider c, int mask) { return (mask & (1 << c.gameObject.layer)) != 0; }

		internal static void CapsuleSegment(Transform t, Vector3 center, float radius, float height, int dir, out Vector3 a, out Vector3 b, out float r)
		{
			Vector3 s = t.lossyScale;
			r = radius * Mathf.Max(Mathf.Abs(dir == 0 ? s.y : s.x), Mathf.Abs(dir == 2 ? s.y : s.z));
			float half = Mathf.Max(0f, height * Mathf.Abs(s[dir]) * 0.5f - r);
			Vector3 axis = Vector3.zero; axis[dir] = 1f;
			Vector3 c = t.TransformPoint(center), d = t.rotation * axis;
			a = c - d * half; b = c + d * half;
		}
		internal static Vector3 ClosestToSegment(Vector3 p, Vector3 a, Vector3 b, float r, out bool inside)
		{
			Vector3 ab = b - a; float len = ab.sqrMagnitude;
			Vector3 q = len > 0f ? a + ab * Mathf.Clamp01(Vector3.Dot(p - a, ab) / len) : a;
			Vector3 d = p - q;
			inside = d.magnitude <= r;
			return inside ? p : q + d.normalized * r;
		}
		// the least distance from a segment to a collider, by sampling along the segment
		internal static float SegmentDistance(Collider c, Vector3 a, Vector3 b)
		{
			float best = float.MaxValue;
			int n = Mathf.Max(1, Mathf.CeilToInt((b - a).magnitude / 0.1f));
			for (int i = 0; i <= n; i++) best = Mathf.Min(best, c.Distance(Vector3.Lerp(a, b, (float)i / n)));
			return best;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) { return Raycast(new Ray(origin, direction), out hit, distance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int mask) { return Raycast(new Ray(origin, direction), out hit, distance, mask); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int mask)
		{
			RaycastHit[] all = RaycastAll(ray, distance, mask);
			hit = all.Length > 0 ? all[0] : new RaycastHit();
			return all.Length > 0;
		}
		// every collider the ray meets, nearest first
		public static RaycastHit[] RaycastAll(Ray ray, float distance, int mask)
		{
			List<RaycastHit> l = new List<RaycastHit>();
			float max = float.IsInfinity(distance) ? 10000f : distance;
			foreach (Collider c in All())
			{
				if (!InMask(c, mask)) continue;
				RaycastHit h;
				if (c.Raycast(ray, out h, max)) l.Add(h);
			}
			l.Sort((x, y) => x.distance.CompareTo(y.distance));
			return l.ToArray();
		}
		// sweeps the capsule along direction in small steps; the first collider it touches
		public static bool CapsuleCast(Vector3 p1, Vector3 p2, float radius, Vector3 direction, out RaycastHit hit, float distance, int mask)
		{
			hit = new RaycastHit();
			Vector3 d = direction.normalized;
			float max = float.IsInfinity(distance) ? 1000f : distance, step = Mathf.Max(0.02f, radius * 0.25f);
			List<Collider> cols = All();
			for (float t = 0f; t <= max; t += step)
			{
				Vector3 off = d * t;
				foreach (Collider c in cols)
				{
					// This stub skips triggers, while Unity's casts hit them by default, and it
					// reports a collider already touching the capsule at the start at distance 0,
					// which Unity does not detect.
					if (c.isTrigger || !InMask(c, mask)) continue;
					if (SegmentDistance(c, p1 + off, p2 + off) <= radius)
					{
						hit.m_Collider = c; hit.distance = t;
						// The normal is always the reverse of the sweep direction, not the surface
						// normal that Unity reports.
						bool inside; hit.point = c.Closest((p1 + p2) * 0.5f + off, out inside); hit.normal = -d;
						return true;
					}
				}
			}
			return false;
		}

		// trigger messages for a mover: OnTriggerEnter / OnTriggerExit to both sides
		internal static void UpdateTriggers(CharacterController mover, HashSet<Collider> inside)
		{
			Vector3 a, b; float r;
			CapsuleSegment(mover.transform, mover.center, mover.radius, mover.height, 1, out a, out b, out r);
			HashSet<Collider> now = new HashSet<Collider>();
			foreach (Collider c in All())
				if (c.isTrigger && c != mover && SegmentDistance(c, a, b) <= r) now.Add(c);
			foreach (Collider c in now)
				if (!inside.Contains(c)) { c.gameObject.SendMessage("OnTriggerEnter", mover); if (!mover.m_Destroyed) mover.gameObject.SendMessage("OnTriggerEnter", c); }
			foreach (Collider c in inside)
				if (!now.Contains(c) && !c.m_Destroyed) { c.gameObject.SendMessage("OnTriggerExit", mover); if (!mover.m_Destroyed) mover.gameObject.SendMessage("OnTriggerExit", c); }
			inside.Clear();
			foreach (Collider c in now) inside.Add(c);
		}
	}
}
