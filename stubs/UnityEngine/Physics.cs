// Stand-in for the Unity engine (not on this machine): rigidbodies, colliders, rays and the camera's
// screen ray. Nothing moves by itself and nothing collides by itself: rigidbodies hold what the
// scripts set, collisions come from the host (Engine.Collide), and Raycast does real geometry
// against the active box and capsule colliders.
using System;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool useGravity = true, detectCollisions = true;

		public Quaternion rotation { get { return transform.rotation; } }

		/// <summary>Acts at once, as one 0.02 s physics step's push on a mass of 1.</summary>
		public void AddForce(Vector3 force) { velocity += force * Engine.FrameTime; }

		public void MoveRotation(Quaternion rot) { transform.rotation = rot; }
	}

	public abstract class Collider : Component
	{
		/// <summary>Distance along a ray (unit direction) to where it enters this collider.</summary>
		internal abstract bool Hit(Ray ray, float maxDistance, out float distance);
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = new Vector3(1f, 1f, 1f);

		internal override bool Hit(Ray ray, float maxDistance, out float distance)
		{
			// Into the box's own space; the ray's parameter stays the world distance.
			Vector3 s = transform.lossyScale;
			Quaternion inv = transform.rotation.Inverse();
			Vector3 o = inv * (ray.origin - transform.position), d = inv * ray.direction;
			float[] oo = { o.x / s.x - center.x, o.y / s.y - center.y, o.z / s.z - center.z };
			float[] dd = { d.x / s.x, d.y / s.y, d.z / s.z };
			float[] half = { size.x / 2f, size.y / 2f, size.z / 2f };
			float near = 0f, far = maxDistance;
			distance = 0f;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(dd[i]) < 1e-9f)
				{
					if (Math.Abs(oo[i]) > half[i]) return false;
					continue;
				}
				float t1 = (-half[i] - oo[i]) / dd[i], t2 = (half[i] - oo[i]) / dd[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			distance = near;
			return true;
		}
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		public float height = 2f;

		internal override bool Hit(Ray ray, float maxDistance, out float distance)
		{
			Vector3 s = transform.lossyScale;
			Vector3 mid = transform.position + transform.rotation * new Vector3(center.x * s.x, center.y * s.y, center.z * s.z);
			Vector3 axis = transform.rotation * Vector3.up * (Math.Max(0f, height / 2f - radius) * s.y);
			float r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.z));
			Func<float, float> gap = t => DistanceToSegment(ray.origin + ray.direction * t, mid - axis, mid + axis) - r;
			distance = 0f;
			// A ray that starts inside reports nothing, as in PhysX.
			if (gap(0f) <= 0f) return false;
			// The gap is convex along the ray: find its least value, then where it first reaches zero.
			float lo = 0f, hi = maxDistance;
			for (int i = 0; i < 100; i++)
			{
				float a = lo + (hi - lo) / 3f, b = hi - (hi - lo) / 3f;
				if (gap(a) < gap(b)) hi = b; else lo = a;
			}
			float least = (lo + hi) / 2f;
			if (gap(least) > 0f) return false;
			lo = 0f;
			hi = least;
			for (int i = 0; i < 60; i++)
			{
				float m = (lo + hi) / 2f;
				if (gap(m) > 0f) lo = m; else hi = m;
			}
			distance = hi;
			return true;
		}

		static float DistanceToSegment(Vector3 p, Vector3 a, Vector3 b)
		{
			Vector3 ab = b - a;
			float len = Vector3.Dot(ab, ab);
			float t = len < 1e-9f ? 0f : Mathf.Clamp01(Vector3.Dot(p - a, ab) / len);
			return Vector3.Distance(p, a + ab * t);
		}
	}

	public class Collision
	{
		internal Collision(GameObject other) { gameObject = other; }

		public GameObject gameObject { get; private set; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		public static Vector3 gravity { get { return new Vector3(0f, -9.81f, 0f); } }

		/// <summary>The nearest active box or capsule collider on a layer in the mask.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue, d;
			foreach (GameObject go in Engine.objects)
			{
				if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
				foreach (Component c in go.components)
				{
					Collider col = c as Collider;
					if (col != null && col.Hit(ray, maxDistance, out d) && d < best) best = d;
				}
			}
			if (best == float.MaxValue) return false;
			hitInfo.point = ray.origin + ray.direction * best;
			return true;
		}

		/// <summary>Unity's default mask: every layer but Ignore Raycast (2).</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, ~(1 << 2));
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
			IgnoreCollision(collider1, collider2, true);
		}

		/// <summary>Recorded per pair; Engine.Collide honours it.</summary>
		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore)
		{
			if (ignore)
			{
				Engine.ignored.Add((collider1, collider2));
				Engine.ignored.Add((collider2, collider1));
			}
			else
			{
				Engine.ignored.Remove((collider1, collider2));
				Engine.ignored.Remove((collider2, collider1));
			}
		}
	}

	public class Camera : Behaviour
	{
		public const int ScreenWidth = 1024, ScreenHeight = 768;

		/// <summary>The camera on the active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		/// <summary>A ray from the camera through a screen pixel, with a 60 degree vertical field of view.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = (float)Math.Tan(30.0 * Math.PI / 180.0);
			float x = (position.x / ScreenWidth * 2f - 1f) * tan * ScreenWidth / ScreenHeight;
			float y = (position.y / ScreenHeight * 2f - 1f) * tan;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
		}
	}
}
