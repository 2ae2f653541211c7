// Stand-in for the Unity engine's maths and physics queries: vectors, quaternions, colours, rays.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward => new Vector3 (0, 0, 1);
		public static Vector3 left => new Vector3 (-1, 0, 0);
		internal float magnitude => MathF.Sqrt (x * x + y * y + z * z);
		internal float this [int axis] => axis == 0 ? x : axis == 1 ? y : z;

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator - (Vector3 a) => a * -1;
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		internal static Quaternion identity => new Quaternion (0, 0, 0, 1);
		internal static Quaternion Inverse (Quaternion q) => new Quaternion (-q.x, -q.y, -q.z, q.w);

		/// <summary>Degrees about z, then x, then y, as the engine applies them.</summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			float h = MathF.PI / 360;
			return new Quaternion (0, MathF.Sin (y * h), 0, MathF.Cos (y * h))
				* new Quaternion (MathF.Sin (x * h), 0, 0, MathF.Cos (x * h))
				* new Quaternion (0, 0, MathF.Sin (z * h), MathF.Cos (z * h));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			var r = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (r.x, r.y, r.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red => new Color (1, 0, 0, 1);
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) => Raycast (ray.origin, ray.direction, out hitInfo);

		/// <summary>The nearest active collider that the ray enters within maxDistance; one holding the origin is passed over.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			hitInfo = default;
			var d = direction * (1 / direction.magnitude);
			foreach (var g in Host.objects) {
				var c = g.GetComponent<Collider> ();
				if (c == null || !g.activeInHierarchy)
					continue;
				var t = Enter (origin, d, c);
				if (t >= 0 && t <= maxDistance) {
					maxDistance = t;
					hitInfo = new RaycastHit { collider = c, point = origin + d * t };
				}
			}
			return hitInfo.collider != null;
		}

		// Distance at which the ray enters the collider's box around its object's position, or -1.
		static float Enter (Vector3 origin, Vector3 d, Collider c)
		{
			// The box keeps to the world axes, and its size ignores the object's rotation and
			// scale, unlike a Unity BoxCollider, which turns and scales with its object.
			var centre = c.transform.position;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				float lo = centre [i] - c.size [i] / 2 - origin [i], hi = centre [i] + c.size [i] / 2 - origin [i];
				if (d [i] == 0) {
					if (lo > 0 || hi < 0)
						return -1;
					continue;
				}
				near = MathF.Max (near, MathF.Min (lo / d [i], hi / d [i]));
				far = MathF.Min (far, MathF.Max (lo / d [i], hi / d [i]));
			}
			return near >= 0 && near <= far ? near : -1;
		}
	}
}
