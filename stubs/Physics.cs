// Stand-in for the Unity engine's physics: colliders are spheres about their object's position,
// rays stop at the nearest one, rigidbodies move by their velocity each fixed step, and colliders
// that begin to overlap get OnTriggerEnter or OnCollisionEnter.
using System;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public float radius = 0.5f;
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;

		public void AddForce(Vector3 force) => velocity += force * (Engine.step / mass);
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point, normal;
	}

	/// <summary>Its bits select game objects by layer.</summary>
	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}

	public static class Physics
	{
		/// <summary>Every layer but 2, Ignore Raycast.</summary>
		const int DefaultRaycastLayers = ~(1 << 2);
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>The nearest collider the ray enters within maxDistance; one the ray starts inside is not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = default;
			N.Vector3 start = origin, along = N.Vector3.Normalize(direction);
			foreach (Collider collider in Colliders().Where(c => (layerMask >> c.gameObject.layer & 1) != 0))
			{
				N.Vector3 center = collider.transform.position, fromCenter = start - center;
				float b = N.Vector3.Dot(fromCenter, along), c = fromCenter.LengthSquared() - collider.radius * collider.radius;
				float distance = -b - MathF.Sqrt(b * b - c);
				if (c >= 0 && distance >= 0 && distance <= maxDistance)
				{
					maxDistance = distance;
					N.Vector3 point = start + along * distance;
					hitInfo = new RaycastHit { collider = collider, point = point, normal = (point - center) / collider.radius };
				}
			}
			return hitInfo.collider != null;
		}

		static Collider[] Colliders() => Engine.scene.SelectMany(g => g.components.OfType<Collider>()).ToArray();

		internal static void Step()
		{
			foreach (Rigidbody body in Engine.scene.Select(g => g.rigidbody).Where(r => r != null).ToArray())
				body.transform.position += body.velocity * Engine.step;
			var now = new HashSet<(Collider, Collider)>();
			Collider[] colliders = Colliders();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					string message = a.isTrigger || b.isTrigger ? "OnTriggerEnter" : "OnCollisionEnter";
					Tell(a, message, b);
					Tell(b, message, a);
				}
			touching = now;
		}

		static void Tell(Collider collider, string message, Collider other)
		{
			foreach (MonoBehaviour behaviour in collider.gameObject.components.OfType<MonoBehaviour>().ToArray())
				Engine.Send(behaviour, message, other);
		}
	}
}
