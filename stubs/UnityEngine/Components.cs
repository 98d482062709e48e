// Stand-in for Unity's built-in components and assets. Rendering, animation and sound are plain state here
// (a renderer's enabled flag and colour, a text mesh's text, the clip that plays and its length), never drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		/// <summary>
		/// Here color changes only by direct assignment, while in Unity SetColor on the main colour
		/// property also changes it.
		/// </summary>
		public Color color = Color.white;
		// Shader properties are drawing state only: nothing here reads them back.
		public void SetColor(string propertyName, Color c) { }
		public void SetTextureOffset(string propertyName, Vector2 offset) { }
		public void SetTextureScale(string propertyName, Vector2 scale) { }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material m_Material = new Material();
		public Material material { get { return m_Material; } set { m_Material = value; } }
		internal override void AfterClone(Dictionary<Object, Object> map) { m_Material = (Material)m_Material.ShallowCopy(); }
	}

	[RequireComponent(typeof(Renderer))]
	public class TextMesh : Component
	{
		public string text = "";
		public float characterSize = 1f;
		public Font font;
	}

	public class Font : Object
	{
	}

	public class ParticleEmitter : Component
	{
		public bool enabled = true;
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class AudioClip : Object
	{
		/// <summary>
		/// Every clip lasts 0.5 seconds here unless the host sets m_Length, whereas in Unity length
		/// is the clip's real duration.
		/// </summary>
		internal float m_Length = 0.5f;
		public float length { get { return m_Length; } }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		public float volume = 1f;
		float m_StartTime = -1f;
		public bool isPlaying
		{
			// A source with no clip counts as playing after Play, while Unity reports false for
			// it.
			get { return m_StartTime >= 0 && (loop || clip == null || Time.realtimeSinceStartup < m_StartTime + clip.length); }
		}
		public void Play() { m_StartTime = Time.realtimeSinceStartup; }
		public void Stop() { m_StartTime = -1f; }
	}

	public class AnimationClip : Object
	{
		/// <summary>
		/// Every animation clip lasts 1 second here, unlike Unity, where length comes from the
		/// clip's keys.
		/// </summary>
		internal float m_Length = 1f;
		public float length { get { return m_Length; } }
	}

	public class AnimationState
	{
		public AnimationClip clip { get; internal set; }
		public string name { get; set; }
		public float speed { get; set; }
		public float time { get; set; }
		public float length { get { return clip.length; } }
	}

	public class Animation : Behaviour
	{
		readonly List<AnimationState> m_States = new List<AnimationState>();
		public AnimationClip clip;
		public bool playAutomatically = true;
		AnimationState m_Playing;

		public void AddClip(AnimationClip c, string newName)
		{
			m_States.RemoveAll(s => s.name == newName);
			m_States.Add(new AnimationState { clip = c, name = newName, speed = 1f });
			if (clip == null) clip = c;
		}
		public AnimationState this[string name] { get { return m_States.Find(s => s.name == name); } }
		public AnimationClip GetClip(string name) { AnimationState s = this[name]; return s == null ? null : s.clip; }
		public int GetClipCount() { return m_States.Count; }
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			if (s == null) return false;
			m_Playing = s; s.time = 0;
			return true;
		}
		/// <summary>
		/// This switches to the clip at once with no blend, while Unity's CrossFade fades over 0.3
		/// seconds by default.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }
		public void Rewind(string name) { AnimationState s = this[name]; if (s != null) s.time = 0; }
		public void Stop() { m_Playing = null; }
		public string playingClip { get { return m_Playing == null ? null : m_Playing.name; } }

		internal override void AfterClone(Dictionary<Object, Object> map)
		{
			List<AnimationState> states = new List<AnimationState>(m_States);
			m_States.Clear();
			foreach (AnimationState s in states) m_States.Add(new AnimationState { clip = s.clip, name = s.name, speed = s.speed });
			m_Playing = null;
		}
	}

	public class Collider : Component
	{
		public Vector3 center;
		internal virtual bool Raycast(Ray ray, out float distance) { distance = 0; return false; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override bool Raycast(Ray ray, out float distance)
		{
			// into the box's own space, where it is axis-aligned
			Quaternion inv = Quaternion.Inverse(transform.rotation);
			Vector3 s = Vector3.Scale(transform.lossyScale, size) * 0.5f;
			Vector3 c = transform.position + transform.rotation * Vector3.Scale(transform.lossyScale, center);
			Vector3 o = inv * (ray.origin - c), d = inv * ray.direction;
			return Physics.RayBox(o, d, new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), System.Math.Abs(s.z)), out distance);
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override bool Raycast(Ray ray, out float distance)
		{
			Vector3 ls = transform.lossyScale;
			float r = radius * System.Math.Max(System.Math.Abs(ls.x), System.Math.Max(System.Math.Abs(ls.y), System.Math.Abs(ls.z)));
			return Physics.RaySphere(ray, transform.TransformPoint(center), r, out distance);
		}
	}

	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	// An upright capsule, taken as a box for rays; Move goes where it is told (no collision response).
	public class CharacterController : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		public Vector3 velocity { get; private set; }
		public CollisionFlags Move(Vector3 motion)
		{
			transform.position = transform.position + motion;
			velocity = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero;
			return CollisionFlags.None;
		}
		internal override bool Raycast(Ray ray, out float distance)
		{
			Vector3 c = transform.position + center;
			return Physics.RayBox(ray.origin - c, ray.direction, new Vector3(radius, height * 0.5f, radius), out distance);
		}
	}

	public class ScriptableObject : Object { }
	public class GUISkin : ScriptableObject { }
}
