// Stand-in for the Unity engine's player loop: scenes, frames, messages, coroutines, Instantiate and
// Destroy. The start registers a builder for each scene and drives frames and input through here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> s_Objects = new List<GameObject>();
		internal static readonly List<Tuple<object, bool>> s_PendingLoads = new List<Tuple<object, bool>>();
		static readonly List<Object> s_ToDestroy = new List<Object>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly Dictionary<object, Tuple<string, Action>> s_Scenes = new Dictionary<object, Tuple<string, Action>>();
		static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
		internal static bool s_Building;
		// A scene LoadScene built whose scripts have not woken yet.
		static bool s_Asleep;
		static int s_Frame;

		// Exceptions thrown by scripts, which Unity logs and goes on from.
		public static int Errors;

		public static void RegisterScene(string name, int buildIndex, Action build)
		{
			s_Scenes[name] = Tuple.Create(name, build);
			if (buildIndex >= 0) s_Scenes[buildIndex] = s_Scenes[name];
		}

		// Takes an object the start built out of the scene: a prefab gets no messages and Find skips it.
		public static GameObject Prefab(GameObject go)
		{
			go.m_InScene = false;
			foreach (Transform child in go.transform) Prefab(child.gameObject);
			return go;
		}

		public static List<GameObject> SceneObjects() { return s_Objects.FindAll(go => go && go.m_InScene && go.m_Active); }
		public static IList<string> Labels { get { return GUI.s_Labels; } }

		public static void PressButton(string label) { GUI.s_Pressed = label; }
		public static void SetTouch(Vector2 position) { Input.s_Touch = new Touch { phase = TouchPhase.Began, position = position }; }
		public static void SetFire() { Input.s_Fire1 = true; }

		// Builds a scene now; its scripts wake at the next frame, so the start can set fields first.
		public static void LoadScene(string name)
		{
			Application.LoadLevel(name);
			EndOfFrame(false);
			s_Asleep = true;
		}

		// Wakes the scene LoadScene built; later objects wake as they are loaded, made or activated.
		public static void Wake()
		{
			if (!s_Asleep) return;
			s_Asleep = false;
			Wake(SceneObjects());
		}

		public static string PrefsFile { get { return PlayerPrefs.FilePath; } }

		public static void Run(float seconds)
		{
			for (int frames = (int)Math.Ceiling(seconds / Time.FrameLength - 1e-4); frames > 0; frames--) Step();
		}

		public static void Step()
		{
			Wake();
			s_Frame++;
			Time.s_Time += Time.deltaTime;
			List<MonoBehaviour> scripts = Scripts();
			foreach (MonoBehaviour script in scripts)
				if (script && !script.m_Started)
				{
					script.m_Started = true;
					Call(script, "Start", null, false);
				}
			foreach (MonoBehaviour script in scripts)
				if (script && script.gameObject.m_Active) Call(script, "Update", null, false);
			foreach (GameObject go in SceneObjects())
				foreach (Component component in go.m_Components.ToArray()) component.Tick(Time.deltaTime);
			foreach (Coroutine routine in s_Coroutines.ToArray())
				if (routine.m_Frame < s_Frame && Time.s_Time >= routine.m_WaitUntil - 1e-6) Advance(routine);
			GUI.s_Labels.Clear();
			// OnGUI runs once a frame here, after the coroutines. Unity calls it once for each GUI
			// event, which is several times a frame.
			foreach (MonoBehaviour script in Scripts()) Call(script, "OnGUI", null, false);
			GUI.s_Pressed = null;
			// A touch or Fire1 lasts just the frame after the start sets it, and a touch never
			// leaves phase Began. Unity reports a held button on every frame it is down and moves
			// a touch on through its later phases.
			Input.s_Touch = null;
			Input.s_Fire1 = false;
			EndOfFrame();
		}

		// Delivers a message (OnApplicationQuit, OnApplicationPause) to every active scene object.
		public static void Broadcast(string methodName)
		{
			foreach (GameObject go in SceneObjects()) go.SendMessage(methodName);
		}

		public static void Reset()
		{
			foreach (GameObject go in s_Objects.ToArray()) DestroyNow(go);
			s_Objects.Clear();
			s_PendingLoads.Clear();
			s_ToDestroy.Clear();
			s_Coroutines.Clear();
			Time.s_Time = 0;
			Time.timeScale = 1;
			Application.platform = RuntimePlatform.Android;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Application.loadedLevelName = "";
			PlayerPrefs.Reload();
			Random.s_Random = new System.Random(1);
			Errors = 0;
		}

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in SceneObjects())
				foreach (Component component in go.m_Components)
					if (component is MonoBehaviour script && script.m_Awake && script.enabled) scripts.Add(script);
			return scripts;
		}

		static void EndOfFrame(bool wake = true)
		{
			foreach (Object obj in s_ToDestroy.ToArray()) DestroyNow(obj);
			s_ToDestroy.Clear();
			while (s_PendingLoads.Count > 0)
			{
				Tuple<object, bool> load = s_PendingLoads[0];
				s_PendingLoads.RemoveAt(0);
				if (!s_Scenes.TryGetValue(load.Item1, out Tuple<string, Action> scene))
				{
					Debug.LogError("Level '" + load.Item1 + "' couldn't be loaded: it is not registered");
					continue;
				}
				if (!load.Item2)
					foreach (GameObject go in s_Objects.ToArray())
						if (go.m_InScene && !IsKept(go)) DestroyNow(go);
				Application.loadedLevelName = scene.Item1;
				int built = s_Objects.Count;
				s_Building = true;
				scene.Item2();
				s_Building = false;
				if (wake) Wake(s_Objects.GetRange(built, s_Objects.Count - built));
			}
		}

		static bool IsKept(GameObject go)
		{
			for (Transform t = go.transform; t != null; t = t.parent)
				if (t.gameObject.m_Kept) return true;
			return false;
		}

		// Main (UnityScript's top-level code), then Awake and OnEnable, for scripts not yet awake.
		static void Wake(List<GameObject> objects)
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
				if (go && go.m_InScene && go.m_Active)
					foreach (Component component in go.m_Components)
					{
						(component as Animation)?.AutoPlay();
						if (component is MonoBehaviour script && !script.m_Awake) scripts.Add(script);
					}
			Wake(scripts);
		}

		static void Wake(List<MonoBehaviour> scripts)
		{
			foreach (MonoBehaviour script in scripts)
				if (script && !script.m_Awake) Call(script, "Main", null, false);
			foreach (MonoBehaviour script in scripts)
			{
				if (!script || !script.gameObject) continue;
				if (!script.m_Awake)
				{
					script.m_Awake = true;
					Call(script, "Awake", null, false);
				}
				if (script) Call(script, "OnEnable", null, false);
			}
		}

		internal static void Activate(GameObject go)
		{
			if (!go.m_InScene || s_Building) return;
			Wake(new List<GameObject> { go });
		}

		internal static void Send(GameObject go, string methodName, object value, bool hasValue)
		{
			foreach (Component component in go.m_Components.ToArray())
				if (component is MonoBehaviour script && script) Call(script, methodName, value, hasValue);
		}

		// Calls a method by name, public or private, with no argument or one; an IEnumerator it
		// returns runs as a coroutine. A script without the method is passed over.
		static void Call(MonoBehaviour script, string methodName, object value, bool hasValue)
		{
			MethodInfo method = FindMethod(script.GetType(), methodName, hasValue);
			if (method == null) return;
			ParameterInfo[] parameters = method.GetParameters();
			object[] args = parameters.Length == 0 ? null : new[] { ConvertArgument(value, parameters[0].ParameterType) };
			try
			{
				if (method.Invoke(script, args) is IEnumerator routine) StartCoroutine(script, routine);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
		}

		static void Report(Exception e)
		{
			Errors++;
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		static MethodInfo FindMethod(Type type, string name, bool hasValue)
		{
			string key = type.FullName + "." + name + hasValue;
			if (s_Methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (method.Name == name && method.GetParameters().Length <= 1 && (found == null || method.GetParameters().Length == (hasValue ? 1 : 0)))
						found = method;
			return s_Methods[key] = found;
		}

		static object ConvertArgument(object value, Type type)
		{
			if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value) || !(value is IConvertible)) return value;
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { m_Routine = routine, m_Owner = owner };
			Advance(coroutine);
			return coroutine;
		}

		// Runs a coroutine up to its next yield: null waits a frame, WaitForSeconds scaled game time.
		static void Advance(Coroutine coroutine)
		{
			s_Coroutines.Remove(coroutine);
			if (!coroutine.m_Owner || !coroutine.m_Owner.gameObject) return;
			try
			{
				if (!coroutine.m_Routine.MoveNext()) return;
			}
			catch (Exception e)
			{
				Report(e);
				return;
			}
			coroutine.m_Frame = s_Frame;
			coroutine.m_WaitUntil = coroutine.m_Routine.Current is WaitForSeconds wait ? Time.s_Time + wait.m_Seconds : 0;
			s_Coroutines.Add(coroutine);
		}

		internal static void DestroyAtEndOfFrame(Object obj) { s_ToDestroy.Add(obj); }

		internal static void DestroyNow(Object obj)
		{
			// Scripts get no OnDisable or OnDestroy here when their object or they themselves are
			// destroyed, unlike Unity, which sends both.
			if (!obj) return;
			obj.m_Destroyed = true;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform) DestroyNow(child.gameObject);
				go.transform.parent = null;
				foreach (Component component in go.m_Components) component.m_Destroyed = true;
				s_Objects.Remove(go);
			}
			else if (obj is Component component)
				component.gameObject.m_Components.Remove(component);
		}

		// Instantiate: copies the object with its components and children; fields are copied, and
		// references into the copied object point at the copies.
		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(original, null, copies);
			foreach (KeyValuePair<Object, Object> pair in copies)
				if (pair.Key is Component source && !(source is Transform))
				{
					Component target = (Component)pair.Value;
					for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							field.SetValue(target, Remap(field.GetValue(source), copies));
					target.OnCloned();
				}
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (!s_Building) Wake(new List<Object>(copies.Values).FindAll(o => o is GameObject).ConvertAll(o => (GameObject)o));
			return copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject go = new GameObject(source.name) { tag = source.tag, m_Active = source.m_Active };
			copies[source] = go;
			copies[source.transform] = go.transform;
			go.transform.position = source.transform.position;
			go.transform.localScale = source.transform.localScale;
			go.transform.rotation = source.transform.rotation;
			go.transform.parent = parent;
			foreach (Component component in source.m_Components)
				if (!(component is Transform)) copies[component] = go.Add((Component)Activator.CreateInstance(component.GetType()));
			foreach (Transform child in source.transform) CopyTree(child.gameObject, go.transform, copies);
			return go;
		}

		static object Remap(object value, Dictionary<Object, Object> copies)
		{
			if (value is Object obj && copies.TryGetValue(obj, out Object copy)) return copy;
			if (!(value is Array array)) return value;
			Array result = (Array)array.Clone();
			for (int i = 0; i < result.Length; i++) result.SetValue(Remap(result.GetValue(i), copies), i);
			return result;
		}
	}
}
