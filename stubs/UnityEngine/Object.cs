// Stand-in for the Unity engine (UnityEngine.dll): objects, game objects and their components,
// with only the members that the game's scripts and the start call. Unity is a host program and is
// not rebuilt here; Engine.cs runs the frames and messages as Unity would.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextID;
		readonly int m_InstanceID = ++s_NextID;
		internal bool m_Destroyed;
		string m_Name = "";

		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		public int GetInstanceID() { return m_InstanceID; }

		// A destroyed object reads as null, as in Unity.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.m_Destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && !this; }
		public override int GetHashCode() { return m_InstanceID; }
		public override string ToString() { return name; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be passed here, because a component fails the cast with
			// InvalidCastException. Unity clones the component's whole object and returns the
			// copied component.
			return Engine.Clone((GameObject)original, position, rotation);
		}

		public static void Destroy(Object obj) { Engine.DestroyAtEndOfFrame(obj); }
		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

		// Active scene objects of a type: game objects, or components of that type.
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.SceneObjects())
				if (type == typeof(GameObject)) found.Add(go);
				else found.AddRange(go.m_Components.FindAll(c => type.IsInstanceOfType(c)));
			return found.ToArray();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((target as Component)?.gameObject ?? (GameObject)target).m_Kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_InScene = true, m_Kept, m_Active = true;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			Add(new Transform());
			Engine.s_Objects.Add(this);
		}

		public Transform transform { get { return (Transform)m_Components[0]; } }

		public bool active
		{
			get { return m_Active; }
			set
			{
				bool wake = value && !m_Active;
				m_Active = value;
				if (wake) Engine.Activate(this);
			}
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform) child.gameObject.SetActiveRecursively(state);
		}

		public Component GetComponent(string type) { return m_Components.Find(c => c.GetType().Name == type); }
		public T GetComponent<T>() where T : Component { return (T)m_Components.Find(c => c is T); }

		public T AddComponent<T>() where T : Component
		{
			T component = (T)Add((Component)Activator.CreateInstance(typeof(T)));
			if (component is MonoBehaviour && m_Active && m_InScene && !Engine.s_Building) Engine.Activate(this);
			return component;
		}

		internal Component Add(Component component)
		{
			component.m_GameObject = this;
			m_Components.Add(component);
			return component;
		}

		public static GameObject Find(string name)
		{
			// This matches the whole name only, whereas Unity's Find also takes a path of names
			// joined by slashes.
			return Engine.s_Objects.Find(go => go.m_Active && go.m_InScene && go && go.name == name);
		}

		/// <summary>
		/// A message that no script answers is passed over silently here, whereas Unity's default
		/// options log an error for a missing receiver.
		/// </summary>
		public void SendMessage(string methodName) { Engine.Send(this, methodName, null, false); }
		public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, value, true); }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }

		public Component GetComponent(string type) { return m_GameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return m_GameObject.GetComponent<T>(); }
		public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value); }

		public Renderer renderer { get { return m_GameObject.renderer; } }
		public AudioSource audio { get { return m_GameObject.audio; } }
		public Animation animation { get { return m_GameObject.animation; } }
		public GUITexture guiTexture { get { return m_GameObject.guiTexture; } }
		public GUIText guiText { get { return m_GameObject.guiText; } }
		public Camera camera { get { return m_GameObject.camera; } }
		public Rigidbody rigidbody { get { return m_GameObject.rigidbody; } }
		public ParticleEmitter particleEmitter { get { return m_GameObject.particleEmitter; } }
		public Collider collider { get { return m_GameObject.collider; } }

		// A copy made by Instantiate gets its own copies of what Unity gives each instance.
		internal virtual void OnCloned() { }
		// Called each frame for the engine's own components (animations).
		internal virtual void Tick(float deltaTime) { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awake, m_Started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class Transform : Component, IEnumerable
	{
		Vector3 m_Position;
		Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		public Vector3 localScale = Vector3.one;
		/// <summary>
		/// Rotation and scale belong to each transform alone here. A parent's rotation or scale
		/// neither turns nor resizes its children, as it would in Unity.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		// World position; children move with their parent.
		public Vector3 position
		{
			get { return m_Position; }
			set
			{
				Vector3 delta = value - m_Position;
				m_Position = value;
				foreach (Transform child in m_Children) child.position += delta;
			}
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }

		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				m_Parent?.m_Children.Remove(this);
				m_Parent = value;
				value?.m_Children.Add(this);
			}
		}

		public int childCount { get { return m_Children.Count; } }

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			eulerAngles = eulerAngles + new Vector3(xAngle, yAngle, zAngle);
		}

		public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }
	}
}
