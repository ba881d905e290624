// Stand-in for the Unity engine (not the engine itself): physics, rendering and sound components.
// Physics is plain: no gravity and no contacts of its own (the console example delivers them);
// nothing is rendered or heard, each component keeps the state that the example prints.
using System;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;

		// A mass of 1: the force acts over one physics step.
		public void AddForce (Vector3 force)
		{
			velocity = velocity + force * Engine.step;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;

		// How far along the ray the collider is met; infinity where it is missed or holds the start.
		internal virtual float Hit (Vector3 origin, Vector3 direction)
		{
			return float.PositiveInfinity;
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override float Hit (Vector3 origin, Vector3 direction)
		{
			Vector3 offset = origin - transform.position;
			float b = offset.x * direction.x + offset.y * direction.y + offset.z * direction.z;
			float c = offset.x * offset.x + offset.y * offset.y + offset.z * offset.z - radius * radius;
			if (c <= 0 || b * b - c < 0)
				return float.PositiveInfinity;
			float distance = -b - (float)Math.Sqrt (b * b - c);
			return distance >= 0 ? distance : float.PositiveInfinity;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3 (1, 1, 1);

		internal override float Hit (Vector3 origin, Vector3 direction)
		{
			float[] from = { origin.x, origin.y, origin.z }, way = { direction.x, direction.y, direction.z };
			float[] centre = { transform.position.x, transform.position.y, transform.position.z }, half = { size.x / 2, size.y / 2, size.z / 2 };
			float near = 0, far = float.PositiveInfinity;
			bool inside = true;
			for (int axis = 0; axis < 3; axis++) {
				float low = centre[axis] - half[axis] - from[axis], high = centre[axis] + half[axis] - from[axis];
				inside &= low <= 0 && high >= 0;
				if (way[axis] == 0) {
					if (low > 0 || high < 0)
						return float.PositiveInfinity;
					continue;
				}
				float t1 = low / way[axis], t2 = high / way[axis];
				near = Math.Max (near, Math.Min (t1, t2));
				far = Math.Min (far, Math.Max (t1, t2));
			}
			return inside || near > far ? float.PositiveInfinity : near;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public static class Physics
	{
		// Tests the level's enabled colliders that the ray does not start inside.
		public static bool Raycast (Vector3 origin, Vector3 direction, float distance)
		{
			direction = direction.normalized;
			foreach (Collider collider in Engine.All<Collider> ())
				if (collider.enabled && collider.Hit (origin, direction) <= distance)
					return true;
			return false;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material ();
	}

	public class Skybox : Behaviour
	{
		public Material material;
	}

	public class Camera : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public bool playOnAwake;
		public bool played;

		public void Play ()
		{
			played = true;
		}
	}

	// Placed as Unity places it: around its transform's viewport position, by its pixel inset.
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;

		public bool HitTest (Vector3 screenPosition)
		{
			Rect rect = new Rect (transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
			return rect.Contains (screenPosition);
		}
	}
}
