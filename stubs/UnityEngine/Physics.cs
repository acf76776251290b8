// Stands in for Unity's physics, kept plain: a Rigidbody moves its object by its velocity and angular
// velocity each fixed step (no gravity, no forces but AddTorque's), raycasts hit box colliders as
// axis-aligned boxes, and collisions and triggers are what the host reports (Engine.Touch).
using System;
using System.Linq;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity, centerOfMass;
		Vector3 spin;
		public float maxAngularVelocity = 7;
		public RigidbodyConstraints constraints;
		public Vector3 angularVelocity { get => spin; set => spin = value.magnitude > maxAngularVelocity ? value.normalized * maxAngularVelocity : value; }

		// Torque changes the angular velocity directly: the body has unit mass and inertia.
		public void AddTorque(Vector3 torque, ForceMode mode) => angularVelocity += torque;

		internal void Step(float dt)
		{
			bool Free(RigidbodyConstraints c) => (constraints & c) == 0;
			velocity = new Vector3(Free(RigidbodyConstraints.FreezePositionX) ? velocity.x : 0,
				Free(RigidbodyConstraints.FreezePositionY) ? velocity.y : 0, Free(RigidbodyConstraints.FreezePositionZ) ? velocity.z : 0);
			spin = new Vector3(Free(RigidbodyConstraints.FreezeRotationX) ? spin.x : 0,
				Free(RigidbodyConstraints.FreezeRotationY) ? spin.y : 0, Free(RigidbodyConstraints.FreezeRotationZ) ? spin.z : 0);
			angularVelocity = spin;
			transform.position += velocity * dt;
			transform.rotation = Quaternion.Euler(spin * (Mathf.Rad2Deg * dt)) * transform.rotation;
		}
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one, center;
	}

	public class WheelCollider : Collider
	{
		public float motorTorque;
	}

	public class CharacterController : Collider { }

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) => m.value;
		public static implicit operator LayerMask(int v) => new LayerMask { value = v };
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
	}

	public struct ContactPoint
	{
		public Collider thisCollider, otherCollider;
	}

	public class Collision
	{
		public GameObject gameObject { get; }
		public ContactPoint[] contacts { get; }
		public Collision(GameObject other, Collider[] parts)
		{
			gameObject = other;
			contacts = parts.Select(p => new ContactPoint { thisCollider = p, otherCollider = other.GetComponent<Collider>() }).ToArray();
		}
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;

		internal static void Step(float dt)
		{
			foreach (var g in Engine.SceneObjects().Where(g => g.activeInHierarchy))
				g.GetComponent<Rigidbody>()?.Step(dt);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask = DefaultRaycastLayers)
		{
			hit = default;
			hit.distance = float.PositiveInfinity;
			Vector3 d = direction.normalized;
			foreach (var g in Engine.SceneObjects().Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0))
				foreach (var box in g.GetComponents<BoxCollider>().Where(b => b.enabled))
				{
					Vector3 s = box.transform.lossyScale;
					Vector3 c = box.transform.position + Vector3.Scale(s, box.center);
					Vector3 h = Vector3.Scale(s, box.size) / 2;
					h = new Vector3(Mathf.Abs(h.x), Mathf.Abs(h.y), Mathf.Abs(h.z));
					float[] o = { origin.x - c.x, origin.y - c.y, origin.z - c.z }, dir = { d.x, d.y, d.z }, half = { h.x, h.y, h.z };
					if (o.Select((v, i) => Mathf.Abs(v) <= half[i]).All(inside => inside)) continue;
					float enter = 0, exit = float.PositiveInfinity;
					int axis = -1;
					for (int i = 0; i < 3; i++)
					{
						if (Mathf.Abs(dir[i]) < 1e-6f) { if (Mathf.Abs(o[i]) > half[i]) exit = -1; continue; }
						float t1 = (-half[i] - o[i]) / dir[i], t2 = (half[i] - o[i]) / dir[i];
						if (t1 > t2) (t1, t2) = (t2, t1);
						if (t1 > enter) { enter = t1; axis = i; }
						exit = Mathf.Min(exit, t2);
					}
					if (axis < 0 || enter > exit || enter > maxDistance || enter >= hit.distance) continue;
					float[] n = new float[3];
					n[axis] = dir[axis] > 0 ? -1 : 1;
					hit = new RaycastHit { point = origin + d * enter, normal = new Vector3(n[0], n[1], n[2]), distance = enter, collider = box };
				}
			if (hit.collider == null) hit = default;
			return hit.collider != null;
		}
	}
}
