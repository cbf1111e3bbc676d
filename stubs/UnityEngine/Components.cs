// Stand-in of the Unity engine for running these scripts: the components they use, and a plain physics step.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { public Texture2D(string name) { this.name = name; } }
	public class Font : Object { }
	public class Shader : Object { public static Shader Find(string name) { return new Shader { name = name }; } }

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = Color.white;
		public Rect pixelInset;
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	public class GUIText : Behaviour { public string text; }
	public class TextMesh : Component { public string text; }

	public class AudioSource : Behaviour
	{
		public bool playOnAwake;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Playing never ends on its own here, whereas in Unity isPlaying turns false when the clip
		/// finishes.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener { public static float volume = 1; }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		/// <summary>
		/// Unity returns null when no enabled camera is tagged MainCamera; this stub instead falls
		/// back to the first active camera of any tag, and it never checks Camera.enabled.
		/// </summary>
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (var g in Engine.objects)
				{
					var c = g.activeInHierarchy ? g.GetComponent<Camera>() : null;
					if (c == null) continue;
					if (g.tag == "MainCamera") return c;
					if (first == null) first = c;
				}
				return first;
			}
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), aspect = (float)Screen.width / Screen.height;
			var d = new Vector3((2 * p.x / Screen.width - 1) * t * aspect, (2 * p.y / Screen.height - 1) * t, 1);
			return new Ray(transform.position, transform.rotation * d);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent) { var r = t.GetComponent<Rigidbody>(); if (r != null) return r; }
				return null;
			}
		}
		/// <summary>
		/// Every collider is treated as an axis-aligned box from center and size, ignoring
		/// rotation, unlike Unity's oriented box colliders.
		/// </summary>
		internal void Box(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(center), s = Vector3.Scale(size, transform.lossyScale) * 0.5f;
			s = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
			min = c - s; max = c + s;
		}
	}

	public class BoxCollider : Collider { }

	public class WheelCollider : Collider
	{
		public float radius = 0.5f;
		public float suspensionDistance = 0.1f;
		public float motorTorque, brakeTorque, steerAngle;
		public float rpm { get; internal set; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1, drag;
		public bool useGravity = true, isKinematic;
		/// <summary>
		/// Force is added as a full velocity change with no time step, unlike Unity's default
		/// ForceMode.Force, which scales by the physics step; AddForceAtPosition also adds no
		/// torque, unlike Unity.
		/// </summary>
		public void AddForce(Vector3 force) { velocity += force / mass; }
		public void AddForceAtPosition(Vector3 force, Vector3 position) { velocity += force / mass; }
	}

	public struct ContactPoint { public Vector3 point; public Collider thisCollider, otherCollider; }

	public class Collision
	{
		public Collider collider;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	/// <summary>A plain physics step: bodies move by their velocity, drag, gravity to the ground y = 0, wheel drive and steering; overlapping boxes send trigger and collision messages. No rotation physics.</summary>
	public static class Physics
	{
		internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders()
		{
			var l = new List<Collider>();
			foreach (var g in Engine.objects)
				if (g.activeInHierarchy) foreach (var c in g.GetComponents<Collider>()) if (c.enabled && !(c is WheelCollider)) l.Add(c);
			return l;
		}

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Raycast(ray.origin, ray.direction, out hit, distance); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			direction = direction.normalized;
			float best = distance;
			foreach (var c in Colliders())
			{
				Vector3 min, max;
				c.Box(out min, out max);
				float t0 = 0, t1 = best;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					float o = i == 0 ? origin.x : i == 1 ? origin.y : origin.z, d = i == 0 ? direction.x : i == 1 ? direction.y : direction.z;
					float lo = i == 0 ? min.x : i == 1 ? min.y : min.z, hi = i == 0 ? max.x : i == 1 ? max.y : max.z;
					if (Mathf.Abs(d) < 1e-9f) { miss = o < lo || o > hi; continue; }
					float a = (lo - o) / d, b = (hi - o) / d;
					if (a > b) { float s = a; a = b; b = s; }
					t0 = Mathf.Max(t0, a); t1 = Mathf.Min(t1, b);
					miss = t0 > t1;
				}
				bool inside = origin.x > min.x && origin.x < max.x && origin.y > min.y && origin.y < max.y && origin.z > min.z && origin.z < max.z;
				if (miss || inside || t0 > best) continue;
				best = t0;
				hit = new RaycastHit { collider = c, point = origin + direction * t0, distance = t0 };
			}
			return hit.collider != null;
		}

		internal static void Simulate(float dt)
		{
			if (dt <= 0) return;
			foreach (var g in Engine.objects.ToArray())
			{
				var rb = g.activeInHierarchy ? g.GetComponent<Rigidbody>() : null;
				if (rb != null && !rb.isKinematic) Move(rb, dt);
			}
			var cols = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider a = cols[i], b = cols[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((ra == null && rb == null) || ra == rb) continue;
					Vector3 amin, amax, bmin, bmax;
					a.Box(out amin, out amax); b.Box(out bmin, out bmax);
					if (amin.x > bmax.x || bmin.x > amax.x || amin.y > bmax.y || bmin.y > amax.y || amin.z > bmax.z || bmin.z > amax.z) continue;
					now.Add((a, b));
					// Only enter messages are sent here. Unlike Unity, there are no Stay or Exit
					// messages, and overlapping bodies are not pushed apart.
					if (contacts.Contains((a, b))) continue;
					if (a.isTrigger || b.isTrigger) { Tell(a, "OnTriggerEnter", b); Tell(b, "OnTriggerEnter", a); continue; }
					Vector3 point = (Vector3.Max(amin, bmin) + Vector3.Min(amax, bmax)) * 0.5f;
					Vector3 va = ra == null ? Vector3.zero : ra.velocity, vb = rb == null ? Vector3.zero : rb.velocity;
					Tell(a, "OnCollisionEnter", new Collision { collider = b, relativeVelocity = vb - va, contacts = new[] { new ContactPoint { point = point, thisCollider = a, otherCollider = b } } });
					Tell(b, "OnCollisionEnter", new Collision { collider = a, relativeVelocity = va - vb, contacts = new[] { new ContactPoint { point = point, thisCollider = b, otherCollider = a } } });
				}
			contacts.Clear();
			contacts.UnionWith(now);
		}

		static void Tell(Collider c, string message, object arg)
		{
			Engine.SendToObject(c.gameObject, message, arg);
			var rb = c.attachedRigidbody;
			if (rb != null && rb.gameObject != c.gameObject) Engine.SendToObject(rb.gameObject, message, arg);
		}

		static void Move(Rigidbody rb, float dt)
		{
			Transform t = rb.transform;
			Vector3 v = rb.velocity, fwd = t.forward;
			var wheels = rb.GetComponentsInChildren<WheelCollider>();
			if (wheels.Length > 0)
			{
				float force = 0, brake = 0, steer = 0, zmin = 0, zmax = 0;
				int steering = 0;
				foreach (var w in wheels)
				{
					force += w.motorTorque / w.radius;
					brake += w.brakeTorque / w.radius;
					if (w.steerAngle != 0) { steer += w.steerAngle; steering++; }
					float z = t.InverseTransformPoint(w.transform.position).z;
					zmin = Mathf.Min(zmin, z); zmax = Mathf.Max(zmax, z);
				}
				v += fwd * (force / rb.mass * dt);
				float along = Vector3.Dot(v, fwd), slow = Mathf.Min(Mathf.Abs(along), brake / rb.mass * dt);
				v -= fwd * (Mathf.Sign(along) * slow);
				along = Vector3.Dot(v, fwd);
				if (steering > 0)
				{
					float yaw = along * Mathf.Tan(steer / steering * Mathf.Deg2Rad) / Mathf.Max(zmax - zmin, 1) * Mathf.Rad2Deg * dt;
					Quaternion turn = Quaternion.Euler(0, yaw, 0);
					t.rotation = turn * t.rotation;
					v = turn * v;
				}
				foreach (var w in wheels) w.rpm = along / (2 * Mathf.PI * w.radius) * 60;
			}
			if (rb.useGravity) v.y -= 9.81f * dt;
			v *= Mathf.Clamp01(1 - rb.drag * dt);
			Vector3 p = t.position + v * dt;
			if (rb.useGravity && p.y < 0) { p.y = 0; if (v.y < 0) v.y = 0; }
			t.position = p;
			rb.velocity = v;
		}
	}
}
