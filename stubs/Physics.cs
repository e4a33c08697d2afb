// A plain stand-in for the Unity engine (not Unity's code): colliders as axis-aligned boxes,
// raycasts, rigidbodies moved by their velocity, collisions and cameras.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;

		internal (Vector3 min, Vector3 max) Box ()
		{
			Vector3 middle = transform.position, s = Vector3.Scale (size, transform.lossyScale);
			var half = new Vector3 (MathF.Abs (s.x), MathF.Abs (s.y), MathF.Abs (s.z)) / 2;
			return (middle - half, middle + half);
		}
		internal static bool Holds ((Vector3 min, Vector3 max) box, Vector3 p) =>
			p.x >= box.min.x && p.x <= box.max.x && p.y >= box.min.y && p.y <= box.max.y && p.z >= box.min.z && p.z <= box.max.z;
		internal static bool Overlap ((Vector3 min, Vector3 max) a, (Vector3 min, Vector3 max) b) =>
			a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y && a.min.z <= b.max.z && b.min.z <= a.max.z;
	}

	public class BoxCollider : Collider { }

	public class CharacterController : Collider { }

	[Flags]
	public enum RigidbodyConstraints
	{
		FreezePositionY = 4, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeAll = 126
	}

	// No gravity and no collision response: velocity alone moves the body.
	public class Rigidbody : Component
	{
		public float mass = 1;
		public bool useGravity = true, freezeRotation;
		public RigidbodyConstraints constraints;
		public Vector3 velocity;
		public Vector3 position => transform.position;
		/// <summary>
		/// The position changes at once in this stub, while Unity applies MovePosition during the
		/// next physics step.
		/// </summary>
		public void MovePosition (Vector3 position) => transform.position = position;
		public void AddForce (Vector3 force) => velocity += force / mass * Engine.Step;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) => Raycast (ray.origin, ray.direction, out hitInfo);

		// The nearest box along the ray; a box that holds the ray's origin is passed through.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit ();
			Vector3 d = direction.normalized;
			foreach (Collider c in Engine.Active<Collider> ()) {
				var (min, max) = c.Box ();
				if (Collider.Holds ((min, max), origin))
					continue;
				float near = 0, far = float.MaxValue;
				int axis = -1;
				for (int i = 0; i < 3 && near <= far; i++) {
					if (MathF.Abs (d [i]) < 1e-8f) {
						if (origin [i] < min [i] || origin [i] > max [i])
							far = -1;
						continue;
					}
					float t1 = (min [i] - origin [i]) / d [i], t2 = (max [i] - origin [i]) / d [i];
					if (t1 > t2)
						(t1, t2) = (t2, t1);
					if (t1 > near) {
						near = t1;
						axis = i;
					}
					far = MathF.Min (far, t2);
				}
				if (near <= far && axis >= 0 && (hitInfo.collider is null || near < hitInfo.distance)) {
					var normal = Vector3.zero;
					normal [axis] = -MathF.Sign (d [axis]);
					hitInfo = new RaycastHit { point = origin + d * near, normal = normal, distance = near, collider = c };
				}
			}
			return hitInfo.collider is not null;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main => Engine.Active<Camera> ().FirstOrDefault (c => c.enabled && c.tag == "MainCamera");

		/// <summary>
		/// The ray starts at the camera's position here, unlike Unity, where it starts on the near
		/// clip plane.
		/// </summary>
		public Ray ViewportPointToRay (Vector3 position)
		{
			float h = MathF.Tan (fieldOfView * Mathf.Deg2Rad / 2), w = h * Screen.width / Screen.height;
			return new Ray (transform.position, transform.rotation * new Vector3 ((2 * position.x - 1) * w, (2 * position.y - 1) * h, 1));
		}
	}
}
