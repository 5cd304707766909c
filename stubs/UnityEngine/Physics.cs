// Stand-in for the Unity engine: colliders as boxes along the world axes, the ray cast, the
// character controller and the perspective camera.
using System;
using System.Linq;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			direction.Normalize();
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
	}

	public static class Physics
	{
		/// <summary>The nearest enabled, non-trigger collider of an active object within the distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = default;
			// Triggers are skipped here, and a box that contains the ray origin is hit at distance
			// zero. Unity by default hits triggers and ignores a collider the ray starts inside.
			foreach (var c in Host.Colliders().Where(c => !c.isTrigger))
			{
				float near = 0, far = distance;
				Vector3 min = c.Min, max = c.Max;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					float o = ray.origin[i], d = ray.direction[i];
					if (Math.Abs(d) < 1E-09f)
					{
						if (o < min[i] || o > max[i]) far = -1;
						continue;
					}
					float t1 = (min[i] - o) / d, t2 = (max[i] - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && (hitInfo.collider == null || near < hitInfo.distance))
					hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * near, distance = near };
			}
			return hitInfo.collider != null;
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		internal virtual Vector3 Center => transform.position;
		internal virtual Vector3 HalfSize => Vector3.zero;
		internal Vector3 Min => Center - HalfSize;
		internal Vector3 Max => Center + HalfSize;

		internal bool Overlaps(Collider o) =>
			Min.x < o.Max.x && o.Min.x < Max.x && Min.y < o.Max.y && o.Min.y < Max.y && Min.z < o.Max.z && o.Min.z < Max.z;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = new Vector3(1, 1, 1);

		internal override Vector3 Center => transform.position + center;
		internal override Vector3 HalfSize => size / 2;
	}

	/// <summary>Moves its transform as asked; nothing blocks it.</summary>
	public class CharacterController : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2;

		internal override Vector3 Center => transform.position + center;
		internal override Vector3 HalfSize => new Vector3(radius, height / 2, radius);

		public void Move(Vector3 motion) => transform.position += motion;

		/// <summary>Speed in units a second, kept flat.</summary>
		public bool SimpleMove(Vector3 speed)
		{
			// Unity's SimpleMove also applies gravity and returns whether the controller is
			// grounded; this stub adds no gravity and always returns true.
			speed.y = 0;
			Move(speed * Time.deltaTime);
			return true;
		}
	}

	/// <summary>A perspective camera looking along its transform.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60;

		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

		float TanY => (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
		float TanX => TanY * Screen.width / Screen.height;

		public Ray ScreenPointToRay(Vector3 position) =>
			new Ray(transform.position, transform.rotation * new Vector3((2 * position.x / Screen.width - 1) * TanX, (2 * position.y / Screen.height - 1) * TanY, 1));

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((p.x / (p.z * TanX) + 1) * Screen.width / 2, (p.y / (p.z * TanY) + 1) * Screen.height / 2, p.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 position) => new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
	}
}
