// Stand-in for the Unity engine: colliders with world bounds from their transforms, rays against them.
// Nothing falls or pushes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		static int ids;
		[NonSerialized] internal readonly int id = ++ids;
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		/// <summary>
		/// Each collider is tested as the axis-aligned box around its eight transformed corners. So
		/// spheres, capsules and rotated boxes reach farther here than Unity's exact shapes.
		/// </summary>
		internal virtual (Vector3 min, Vector3 max) Bounds() => Box(Vector3.zero, Vector3.one);

		// the world bounds of a box in local space
		internal (Vector3, Vector3) Box(Vector3 center, Vector3 size)
		{
			var min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			Vector3 max = -min;
			for (int i = 0; i < 8; i++)
			{
				var corner = new Vector3((i & 1) == 0 ? -0.5f : 0.5f, (i & 2) == 0 ? -0.5f : 0.5f, (i & 4) == 0 ? -0.5f : 0.5f);
				Vector3 p = transform.TransformPoint(center + Vector3.Scale(corner, size));
				min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
				max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
			}
			return (min, max);
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		internal override (Vector3, Vector3) Bounds() => Box(center, size);
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		internal override (Vector3, Vector3) Bounds() => Box(center, Vector3.one * radius * 2);
	}

	/// <summary>
	/// Here Move shifts the transform by the whole motion, unlike Unity's Move, which stops at
	/// colliders and returns collision flags.
	/// </summary>
	public class CharacterController : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		internal override (Vector3, Vector3) Bounds() => Box(center, new Vector3(radius * 2, Math.Max(height, radius * 2), radius * 2));
		// moves by motion in world space
		public void Move(Vector3 motion) => transform.position += motion;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
	}

	public class CharacterJoint : Component
	{
		public bool enableCollision { get; set; }
	}

	public class Collision { }

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			RaycastHit[] hits = RaycastAll(ray, float.PositiveInfinity);
			hitInfo = default;
			foreach (RaycastHit h in hits)
				if (hitInfo.collider == null || h.distance < hitInfo.distance) hitInfo = h;
			return hitInfo.collider != null;
		}

		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
		{
			var hits = new List<RaycastHit>();
			foreach (Collider c in Engine.LiveColliders())
			{
				var (min, max) = c.Bounds();
				float near = 0, far = maxDistance + 1e-4f;
				for (int axis = 0; axis < 3 && near <= far; axis++)
				{
					float o = axis == 0 ? ray.origin.x : axis == 1 ? ray.origin.y : ray.origin.z;
					float d = axis == 0 ? ray.direction.x : axis == 1 ? ray.direction.y : ray.direction.z;
					float lo = axis == 0 ? min.x : axis == 1 ? min.y : min.z;
					float hi = axis == 0 ? max.x : axis == 1 ? max.y : max.z;
					if (Math.Abs(d) < 1e-9f)
					{
						if (o < lo || o > hi) near = far + 1;
						continue;
					}
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				bool inside = ray.origin.x > min.x && ray.origin.x < max.x && ray.origin.y > min.y && ray.origin.y < max.y && ray.origin.z > min.z && ray.origin.z < max.z;
				// as in Unity, a ray that starts inside a collider doesn't hit it
				if (near <= far && !inside)
					hits.Add(new RaycastHit { collider = c, distance = near, point = ray.origin + ray.direction * near });
			}
			return hits.ToArray();
		}
	}
}
