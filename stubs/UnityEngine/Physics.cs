// Stand-in for the Unity engine's physics, kept plain: every collider is a sphere round its object's position.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		internal virtual float Radius => 0.5f;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override float Radius => radius;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override float Radius => Math.Max(size.x, Math.Max(size.y, size.z)) / 2;
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f;
		public float height = 2;
		public Vector3 velocity { get; private set; }
		internal override float Radius => radius;

		// Moves along the ground plane by speed times the frame's length.
		public bool SimpleMove(Vector3 speed)
		{
			velocity = new Vector3(speed.x, 0, speed.z);
			transform.position += velocity * Time.deltaTime;
			return true;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform => collider?.transform;
	}

	public static class Physics
	{
		static IEnumerable<Collider> Colliders(int layerMask) => GameObject.scene
			.Where(g => g.activeInHierarchy && (layerMask & 1 << g.layer) != 0)
			.SelectMany(g => g.components.OfType<Collider>()).ToList();

		// The nearest collider that the ray enters within distance; one holding the origin is passed by.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = default;
			foreach (var c in Colliders(layerMask)) {
				Vector3 toOrigin = ray.origin - c.transform.position;
				float b = Vector3.Dot(toOrigin, ray.direction), inside = toOrigin.sqrMagnitude - c.Radius * c.Radius;
				float disc = b * b - inside;
				if (inside < 0 || disc < 0) continue;
				float t = -b - (float)Math.Sqrt(disc);
				if (t < 0 || t > distance || hitInfo.collider != null && t >= hitInfo.distance) continue;
				hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * t, distance = t };
			}
			return hitInfo.collider != null;
		}

		// Every collider that a sphere swept from origin along direction touches, at its start too.
		public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float distance, int layerMask)
		{
			var hits = new List<RaycastHit>();
			Vector3 d = direction.normalized;
			foreach (var c in Colliders(layerMask)) {
				float t = Math.Clamp(Vector3.Dot(c.transform.position - origin, d), 0, distance);
				Vector3 p = origin + d * t;
				if (Vector3.Distance(c.transform.position, p) <= radius + c.Radius)
					hits.Add(new RaycastHit { collider = c, point = p, distance = t });
			}
			return hits.ToArray();
		}
	}
}
