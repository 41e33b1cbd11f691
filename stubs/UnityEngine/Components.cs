// Stand-in for the Unity engine: the built-in components the scripts use. There is no renderer and
// no sound device: what would be drawn is kept in fields, and what would be heard is printed.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		/// <summary>
		/// The width and height are ignored and no pixels are made, unlike Unity, which creates a
		/// texture of that size.
		/// </summary>
		public Texture2D(int width, int height) { }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;

		internal Material Copy() { return (Material)MemberwiseClone(); }
	}

	public class Renderer : Component
	{
		Material m_Material;

		public Material material { get { return m_Material ?? (m_Material = new Material()); } set { m_Material = value; } }

		internal override void OnCloned() { m_Material = m_Material?.Copy(); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		/// <summary>
		/// isPlaying is a plain field here: Play sets it and only Stop clears it. In Unity it is
		/// read-only and turns false when the clip ends.
		/// </summary>
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			Debug.Log("[sound] " + name + " plays " + (clip ? clip.name : "nothing"));
		}

		public void PlayOneShot(AudioClip clip)
		{
			Debug.Log("[sound] " + name + " plays " + (clip ? clip.name : "nothing") + " once");
		}

		public void Stop()
		{
			isPlaying = false;
			Debug.Log("[sound] " + name + " stops");
		}
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public string name;
		public float length, speed = 1, time;
		public bool enabled;
	}

	// A clip plays for its length divided by its speed; events come from the start's console.
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
		bool m_AutoPlayed;
		public AnimationClip clip;
		public bool playAutomatically = true;

		public AnimationState this[string name] { get { return m_States[name]; } }

		public void AddClip(AnimationClip clip, string newName)
		{
			m_States[newName] = new AnimationState { name = newName, length = clip.length };
		}

		public bool Play(string animation)
		{
			foreach (AnimationState state in m_States.Values) state.enabled = false;
			AnimationState played = m_States[animation];
			played.enabled = true;
			played.time = 0;
			return true;
		}

		public bool IsPlaying(string name) { return m_States[name].enabled; }

		internal void AutoPlay()
		{
			if (playAutomatically && clip && !m_AutoPlayed) Play(clip.name);
			m_AutoPlayed = true;
		}

		internal override void Tick(float deltaTime)
		{
			foreach (AnimationState state in m_States.Values)
				if (state.enabled && (state.time += deltaTime * state.speed) >= state.length) state.enabled = false;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				GameObject go = Engine.s_Objects.Find(o => o && o.m_Active && o.m_InScene && o.tag == "MainCamera" && o.camera);
				return go ? go.camera : null;
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collider : Component { }

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	// GUI elements are placed by their transform in viewport space (0 to 1 on x and y).
	public class GUIElement : Behaviour
	{
		public virtual Rect GetScreenRect()
		{
			return new Rect(transform.position.x * Screen.width, transform.position.y * Screen.height, 0, 0);
		}

		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	public class GUIText : GUIElement
	{
		Material m_Material;
		public string text = "";

		public Material material { get { return m_Material ?? (m_Material = new Material()); } set { m_Material = value; } }

		internal override void OnCloned() { m_Material = m_Material?.Copy(); }
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset = new Rect(-32, -32, 64, 64);

		public override Rect GetScreenRect()
		{
			Rect at = base.GetScreenRect();
			return new Rect(at.x + pixelInset.x, at.y + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}
}
