// Stand-in for the game engine's built-in parts: plain state, no rendering, sound or physics simulation; Raycast against collider boxes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	[AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }

	public class Camera : Behaviour
	{
		/// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.objects)
					if (go.activeInHierarchy && go.tag == "MainCamera") { var c = go.GetComponent<Camera>(); if (c != null && c.enabled) return c; }
				return null;
			}
		}
	}

	public class Canvas : Behaviour { }

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed = 1f;
		public string playingState;
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && v is bool && (bool)v; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) && v is float ? (float)v : 0f; }
		public void Play(string stateName) { playingState = stateName; }
	}

	public class Animation : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// This stub always reports success, while Unity's Animation.Play returns false when there
		/// is no default clip to play.
		/// </summary>
		public bool Play() { isPlaying = true; return true; }
	}

	public class AudioClip : Object
	{
		public AudioClip() { }
		public AudioClip(string name) { m_Name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop, mute;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// With a clip, isPlaying stays true until Stop or Pause because nothing actually plays; in
		/// Unity it turns false when a clip that does not loop reaches its end.
		/// </summary>
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void UnPause() { isPlaying = clip != null; }
	}

	public class ParticleSystem : Component
	{
		public float startLifetime = 5f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Renderer : Component { public bool enabled = true; }
	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { }

	public class Mesh : Object
	{
		public Mesh() { }
		public Mesh(string name) { m_Name = name; }
	}
	public class MeshFilter : Component { public Mesh mesh; }

	public class Sprite : Object
	{
		public Sprite() { }
		public Sprite(string name) { m_Name = name; }
	}

	/// <summary>Holds velocities; forces change them as one physics step would. Nothing moves the body.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1f, drag;
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode) { velocity += Change(force, mode); }
		public void AddTorque(Vector3 torque) { AddTorque(torque, ForceMode.Force); }
		public void AddTorque(Vector3 torque, ForceMode mode) { angularVelocity += Change(torque, mode); }
		Vector3 Change(Vector3 f, ForceMode mode)
		{
			switch (mode)
			{
				case ForceMode.Force: return f * (Time.fixedDeltaTime / mass);
				case ForceMode.Acceleration: return f * Time.fixedDeltaTime;
				case ForceMode.Impulse: return f / mass;
				default: return f;
			}
		}
	}

	public class PhysicMaterial : Object
	{
		public PhysicMaterial() { }
		public PhysicMaterial(string name) { m_Name = name; }
	}

	/// <summary>Its box is its transform's position with half its scale each way.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public PhysicMaterial sharedMaterial;
		/// <summary>The body it belongs to: on its object or a parent.</summary>
		public new Rigidbody rigidbody { get { return gameObject.GetComponentInParent<Rigidbody>(); } }
	}

	public struct ContactPoint { }

	/// <summary>What a collision message carries: the other object and its parts.</summary>
	public class Collision
	{
		public Collision(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return gameObject.GetComponentInParent<Rigidbody>(); } }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider whose box the ray crosses.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = float.PositiveInfinity;
			foreach (GameObject go in Host.objects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.m_Components)
				{
					var col = c as Collider;
					if (col == null || !col.enabled || col.m_Destroyed) continue;
					Vector3 center = go.transform.position, half = go.transform.lossyScale * 0.5f;
					// tMin starts at 0, so a ray whose origin lies inside a box hits that box at
					// distance 0; Unity's Raycast does not detect colliders that contain its
					// origin.
					float tMin = 0f, tMax = best;
					if (Slab(origin.x, d.x, center.x, half.x, ref tMin, ref tMax) && Slab(origin.y, d.y, center.y, half.y, ref tMin, ref tMax)
						&& Slab(origin.z, d.z, center.z, half.z, ref tMin, ref tMax) && tMin <= best)
					{
						best = tMin;
						hitInfo = new RaycastHit { collider = col };
					}
				}
			}
			return hitInfo.collider != null;
		}

		static bool Slab(float o, float d, float center, float half, ref float tMin, ref float tMax)
		{
			half = Math.Abs(half);
			if (Math.Abs(d) < 1e-8f) return o >= center - half && o <= center + half;
			float t1 = (center - half - o) / d, t2 = (center + half - o) / d;
			if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
			tMin = Math.Max(tMin, t1);
			tMax = Math.Min(tMax, t2);
			return tMin <= tMax;
		}
	}
}
