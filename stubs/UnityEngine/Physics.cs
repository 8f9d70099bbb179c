// Stand-in for the engine's physics (UnityEngine): colliders' world bounds, trigger and collision messages when bounds
// start to overlap, Raycast and OverlapSphere, Rigidbody velocity and forces, CharacterController.Move blocked by solids.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public abstract class Collider : Behaviour
	{
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
		internal abstract Bounds localBounds { get; }
		// The world box around the collider, its rotation included.
		public Bounds bounds
		{
			get
			{
				Bounds local = localBounds;
				Vector3 c = transform.TransformPoint(local.center), s = transform.lossyScale, e = local.extents;
				Vector3 ax = transform.rotation * new Vector3(e.x * s.x, 0, 0), ay = transform.rotation * new Vector3(0, e.y * s.y, 0), az = transform.rotation * new Vector3(0, 0, e.z * s.z);
				Vector3 ext = new Vector3(Mathf.Abs(ax.x) + Mathf.Abs(ay.x) + Mathf.Abs(az.x), Mathf.Abs(ax.y) + Mathf.Abs(ay.y) + Mathf.Abs(az.y), Mathf.Abs(ax.z) + Mathf.Abs(ay.z) + Mathf.Abs(az.z));
				return new Bounds(c, ext * 2);
			}
		}
		internal bool dynamic { get { return this is CharacterController || attachedRigidbody != null; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		internal override Bounds localBounds { get { return new Bounds(center, size); } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override Bounds localBounds { get { return new Bounds(center, Vector3.one * radius * 2); } }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2;
		internal override Bounds localBounds { get { return new Bounds(center, new Vector3(radius * 2, Mathf.Max(height, radius * 2), radius * 2)); } }
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;
		internal override Bounds localBounds { get { return sharedMesh != null ? sharedMesh.bounds : new Bounds(Vector3.zero, Vector3.one); } }
	}

	public class CharacterController : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2, slopeLimit = 45, stepOffset = 0.3f;
		public Vector3 velocity { get; private set; }
		/// <summary>
		/// Always true in this stub; Unity reports true only when the last Move touched the ground.
		/// </summary>
		public bool isGrounded { get { return true; } }
		internal override Bounds localBounds { get { return new Bounds(center, new Vector3(radius * 2, height, radius * 2)); } }

		// Moves by the motion, axis by axis; an axis that would enter a solid collider is not taken.
		public CollisionFlags Move(Vector3 motion)
		{
			CollisionFlags flags = CollisionFlags.None;
			Vector3 start = transform.position;
			for (int axis = 0; axis < 3; ++axis)
			{
				if (motion[axis] == 0)
					continue;
				Vector3 before = transform.position, step = Vector3.zero;
				step[axis] = motion[axis];
				transform.position = before + step;
				if (Physics.blocked(this))
				{
					transform.position = before;
					flags |= axis == 1 ? (motion.y < 0 ? CollisionFlags.Below : CollisionFlags.Above) : CollisionFlags.Sides;
				}
			}
			velocity = Time.deltaTime > 0 ? (transform.position - start) / Time.deltaTime : Vector3.zero;
			return flags;
		}
		/// <summary>
		/// The whole speed is moved, y included, with no gravity, and the result is always true;
		/// Unity ignores the y speed, applies gravity and returns whether the controller is
		/// grounded.
		/// </summary>
		public bool SimpleMove(Vector3 speed) { Move(speed * Time.deltaTime); return true; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool useGravity = true, isKinematic;
		public float mass = 1, drag, angularDrag = 0.05f;
		[System.NonSerialized] bool sleeping;
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			sleeping = false;
			float dt = Time.fixedDeltaTime;
			velocity += mode == ForceMode.Force ? force * dt / mass : mode == ForceMode.Acceleration ? force * dt : mode == ForceMode.Impulse ? force / mass : force;
		}
		public void AddTorque(Vector3 torque) { angularVelocity += torque * Time.fixedDeltaTime / mass; }
		public void Sleep() { sleeping = true; velocity = angularVelocity = Vector3.zero; }
		public void WakeUp() { sleeping = false; }
		public bool IsSleeping() { return sleeping; }
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public void MovePosition(Vector3 p) { transform.position = p; }

		internal void integrate(float dt)
		{
			if (isKinematic || sleeping)
				return;
			if (useGravity)
				velocity += Physics.gravity * dt;
			velocity *= 1 / (1 + drag * dt);
			transform.position += velocity * dt;
			if (angularVelocity.sqrMagnitude > 0)
				transform.rotation = Quaternion.Euler(angularVelocity * Mathf.Rad2Deg * dt) * transform.rotation;
		}
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Vector3 relativeVelocity { get; internal set; }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		public const int DefaultRaycastLayers = -5;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void reset() { touching.Clear(); }

		static List<Collider> colliders()
		{
			return Engine.sceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.live.OfType<Collider>()).Where(c => c.enabled).ToList();
		}

		internal static bool blocked(CharacterController mover)
		{
			Bounds b = mover.bounds;
			b.extents -= Vector3.one * 0.01f;
			foreach (Collider c in colliders())
				if (c != mover && !c.isTrigger && !c.dynamic && !c.transform.IsChildOf(mover.transform) && c.bounds.Intersects(b))
					return true;
			return false;
		}

		internal static void step(float dt)
		{
			foreach (Rigidbody r in Engine.sceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.live.OfType<Rigidbody>()).ToList())
				r.integrate(dt);

			List<Collider> all = colliders();
			var now = new HashSet<(Collider, Collider)>();
			foreach (Collider a in all.Where(c => c.dynamic).ToList())
			{
				Bounds ab = a.bounds;
				foreach (Collider b in all)
				{
					if (a == b || (b.dynamic && a.GetInstanceID() > b.GetInstanceID()) || (a.attachedRigidbody != null && a.attachedRigidbody == b.attachedRigidbody))
						continue;
					if (ab.Intersects(b.bounds))
						now.Add((a, b));
				}
			}
			// Only Enter messages are sent; Unity also sends Stay and Exit messages for triggers
			// and collisions.
			foreach (var pair in now.Where(p => !touching.Contains(p)).ToList())
			{
				Collider a = pair.Item1, b = pair.Item2;
				if (a.destroyed || b.destroyed)
					continue;
				if (a.isTrigger || b.isTrigger)
				{
					send(a, "OnTriggerEnter", b);
					send(b, "OnTriggerEnter", a);
				}
				else
				{
					// relativeVelocity is never set, so it stays zero; Unity fills it in.
					send(a, "OnCollisionEnter", new Collision { collider = b });
					send(b, "OnCollisionEnter", new Collision { collider = a });
				}
			}
			touching = now;
		}

		// The collider's object gets the message, and its rigidbody's object too.
		static void send(Collider to, string message, object value)
		{
			if (to.destroyed || !to.gameObject.activeInHierarchy)
				return;
			to.gameObject.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
			Rigidbody r = to.attachedRigidbody;
			if (r != null && r.gameObject != to.gameObject)
				r.gameObject.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
		}

		static bool inMask(Collider c, int mask) { return (mask & (1 << c.gameObject.layer)) != 0; }

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.MaxValue, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Raycast(ray, out hit, distance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask)
		{
			hit = new RaycastHit();
			float best = distance;
			bool found = false;
			foreach (Collider c in colliders())
			{
				float d;
				// As the engine's, a ray does not hit a collider that holds its start.
				if (inMask(c, layerMask) && !c.bounds.Contains(ray.origin) && c.bounds.IntersectRay(ray, out d) && d <= best)
				{
					best = d;
					found = true;
					// The normal points back along the ray, not out of the surface that was hit as
					// in Unity.
					hit = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d), normal = -ray.direction };
				}
			}
			return found;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask)
		{
			return Raycast(new Ray(origin, direction), out hit, distance, layerMask);
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance)
		{
			RaycastHit hit;
			return Raycast(new Ray(origin, direction), out hit, distance, DefaultRaycastLayers);
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, -1); }
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			return colliders().Where(c => inMask(c, layerMask) && c.bounds.SqrDistance(position) <= radius * radius).ToArray();
		}
	}

	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;
		internal abstract Bounds localBounds { get; }
		public Bounds bounds { get { Bounds b = localBounds; return new Bounds(transform.TransformPoint(b.center), Vector3.Scale(b.size, transform.lossyScale)); } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 center, size = Vector2.one;
		internal override Bounds localBounds { get { return new Bounds(center, new Vector3(size.x, size.y, 0)); } }
	}

	public static class Physics2D
	{
		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask, float minDepth, float maxDepth)
		{
			return Engine.sceneObjects().Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0).SelectMany(g => g.live.OfType<Collider2D>())
				.FirstOrDefault(c => c.enabled && c.transform.position.z >= minDepth && c.transform.position.z <= maxDepth
					&& c.bounds.SqrDistance(new Vector3(point.x, point.y, c.bounds.center.z)) <= radius * radius);
		}
	}
}
