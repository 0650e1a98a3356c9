// Stand-in for the Unity engine, not Unity itself: cameras as a plain orthographic mapping, box
// colliders with ray casts and overlap tests instead of a physics engine, and sound, particles and
// images that only hold their state (sound prints what plays); nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float aspect = 1;

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main { get { return Engine.objects.Where(Engine.Live).Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); } }

		/// <summary>A screen point is the world point less the camera's position.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position) { return position - transform.position; }

		/// <summary>The ray runs along +z from the camera's x, y plus the screen point.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Ray(new Vector3(p.x + position.x, p.y + position.y, p.z), Vector3.forward);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>Finds the nearest enabled box collider of an active object along the ray.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach (BoxCollider box in BoxCollider.Live())
			{
				float t = box.Entry(origin, direction.normalized);
				if (t >= 0 && t <= nearest) { nearest = t; hitInfo.collider = box; }
			}
			return hitInfo.collider != null;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	/// <summary>A box of its size around its object's position.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal static List<BoxCollider> Live() { return Engine.objects.Where(Engine.Live).SelectMany(g => g.GetComponents<BoxCollider>()).Where(c => c.enabled).ToList(); }

		float[] Bound(float sign)
		{
			Vector3 p = transform.position;
			return new[] { p.x + sign * size.x / 2, p.y + sign * size.y / 2, p.z + sign * size.z / 2 };
		}

		/// <summary>The distance at which the ray enters the box, or -1.</summary>
		internal float Entry(Vector3 origin, Vector3 direction)
		{
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z }, lo = Bound(-1), hi = Bound(1);
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return -1;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : -1;
		}

		internal bool Overlaps(BoxCollider other)
		{
			float[] lo = Bound(-1), hi = Bound(1), otherLo = other.Bound(-1), otherHi = other.Bound(1);
			for (int i = 0; i < 3; i++)
				if (hi[i] <= otherLo[i] || otherHi[i] <= lo[i]) return false;
			return true;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	/// <summary>Forces change a velocity that moves the object each frame; mass is 1 and there is no gravity.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		List<BoxCollider> touching = new List<BoxCollider>();

		public void AddForce(float x, float y, float z) { velocity += new Vector3(x, y, z) * Time.deltaTime; }

		/// <summary>The object's rotation is not applied.</summary>
		public void AddRelativeForce(float x, float y, float z) { AddForce(x, y, z); }

		/// <summary>Moves each body, and sends OnCollisionEnter when its collider starts to overlap another.</summary>
		internal static void Simulate()
		{
			List<BoxCollider> boxes = BoxCollider.Live();
			foreach (Rigidbody body in Engine.objects.Where(Engine.Live).SelectMany(g => g.GetComponents<Rigidbody>()).ToList())
			{
				body.transform.position += body.velocity * Time.deltaTime;
				BoxCollider own = body.GetComponent<BoxCollider>();
				if (own == null || !own.enabled) continue;
				foreach (BoxCollider box in boxes)
				{
					bool overlaps = box.gameObject != body.gameObject && own.Overlaps(box);
					if (!overlaps) { body.touching.Remove(box); continue; }
					if (body.touching.Contains(box)) continue;
					body.touching.Add(box);
					foreach (MonoBehaviour b in body.gameObject.GetComponents<MonoBehaviour>())
						Engine.Call(b, "OnCollisionEnter", new Collision { gameObject = box.gameObject });
				}
			}
		}
	}

	public class AudioClip : Object { }
	public class Texture : Object { }

	/// <summary>Prints what it plays.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;

		static string Name(AudioClip c) { return (object)c == null ? "nothing" : "\"" + c.name + "\""; }
		public void Play() { isPlaying = true; Debug.Log("Audio: " + name + " plays " + Name(clip)); }
		public void Stop() { isPlaying = false; Debug.Log("Audio: " + name + " stops " + Name(clip)); }
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { Debug.Log("Audio: " + name + " plays " + Name(clip) + " once"); }
	}

	public class ParticleSystem : Component
	{
		public bool loop = true, enableEmission = true;
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color;
	}
}
