// Stand-in for the Unity player itself: the scene table and scene loads, the frame loop that calls the scripts'
// Awake/Start/Update/OnGUI/OnDestroy/OnLevelWasLoaded, the end-of-frame destroys, touches, keys and GUI clicks fed by
// the host program, and the copy that Instantiate makes.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		static readonly List<string> s_SceneOrder = new List<string>();
		static readonly List<KeyValuePair<Object, float>> s_DestroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly Queue<Touch[]> s_TouchFrames = new Queue<Touch[]>();
		static readonly Dictionary<string, MethodInfo> s_Messages = new Dictionary<string, MethodInfo>();
		internal static readonly HashSet<string> s_GUIClicks = new HashSet<string>();
		internal static bool s_BuildingScene, s_BuildingAsset;
		internal static string s_PendingScene;

		public static string CurrentScene { get; private set; }
		public static bool QuitRequested { get; set; }
		public static string LastURL { get; set; }
		public static readonly List<string> GUIDrawn = new List<string>();
		public static float FrameTime = 1f / 30f;

		public static void RegisterScene(string name, Action build)
		{
			if (!s_Scenes.ContainsKey(name)) s_SceneOrder.Add(name);
			s_Scenes[name] = build;
		}

		// Everything gone, the clock back at zero: a fresh start of the player.
		public static void Reset()
		{
			foreach (GameObject go in LiveObjects()) DestroyNow(go);
			s_Objects.Clear();
			s_DestroyQueue.Clear();
			s_TouchFrames.Clear();
			s_GUIClicks.Clear();
			Input.ResetInputAxes();
			GUIDrawn.Clear();
			Time.s_Time = Time.s_Realtime = Time.s_DeltaTime = 0;
			Time.s_TimeScale = 1f;
			s_PendingScene = null;
			CurrentScene = null;
			QuitRequested = false;
			LastURL = null;
		}

		public static void LoadScene(string name)
		{
			s_PendingScene = null;
			Action build;
			if (!s_Scenes.TryGetValue(name, out build))
			{
				Debug.LogError("Scene '" + name + "' is not built here.");
				return;
			}
			foreach (GameObject go in LiveObjects())
				if (!go.m_DontDestroy) DestroyNow(go);
			s_Objects.RemoveAll(go => go.m_Destroyed);
			CurrentScene = name;
			int first = s_Objects.Count;
			s_BuildingScene = true;
			try { build(); }
			finally { s_BuildingScene = false; }
			List<GameObject> built = s_Objects.GetRange(first, s_Objects.Count - first);
			foreach (GameObject go in built)
				if (go.transform.parent == null) FillEmptyReferences(go);
			foreach (GameObject go in LiveObjects())
				foreach (Component c in go.GetComponents<Component>()) Awake(c);
			int index = s_SceneOrder.IndexOf(name);
			foreach (Behaviour b in LiveBehaviours()) Send(b, "OnLevelWasLoaded", index);
		}

		// One frame: time moves on, touches of this frame are set, Start then Update for every script,
		// then OnGUI, then the destroys asked for and a scene load asked for.
		public static void Frame() { Frame(FrameTime); }
		public static void Frame(float dt)
		{
			// realtimeSinceStartup advances by the frame step rather than by wall-clock time as in
			// Unity, and timeScale scales only deltaTime and time.
			Time.s_Realtime += dt;
			Time.s_DeltaTime = dt * Time.s_TimeScale;
			Time.s_Time += Time.s_DeltaTime;
			Input.s_Touches = s_TouchFrames.Count > 0 ? s_TouchFrames.Dequeue() : new Touch[0];

			List<Behaviour> behaviours = LiveBehaviours();
			foreach (Behaviour b in behaviours)
				if (b.m_Awoken && !b.m_Started && !b.m_Destroyed && b.enabled) { b.m_Started = true; Send(b, "Start"); }
			// Besides OnGUI, Update is the only per-frame call: no FixedUpdate, LateUpdate,
			// OnEnable or OnDisable is ever sent here, though Unity sends all four.
			foreach (Behaviour b in behaviours)
				if (b.m_Started && !b.m_Destroyed && b.enabled) Send(b, "Update");
			GUIDrawn.Clear();
			// OnGUI runs once a frame here, whereas Unity calls it several times a frame, once for
			// each GUI event.
			foreach (Behaviour b in LiveBehaviours())
				if (b.m_Started && !b.m_Destroyed && b.enabled) Send(b, "OnGUI");
			s_GUIClicks.Clear();
			Input.s_KeysDown.Clear();

			for (int i = s_DestroyQueue.Count - 1; i >= 0; i--)
			{
				KeyValuePair<Object, float> d = s_DestroyQueue[i];
				if (d.Value > Time.s_Time) continue;
				s_DestroyQueue.RemoveAt(i);
				DestroyNow(d.Key);
			}
			s_Objects.RemoveAll(go => go.m_Destroyed);
			if (s_PendingScene != null) LoadScene(s_PendingScene);
		}

		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds && !QuitRequested; t += FrameTime) Frame();
		}

		// Input from the host: fingers that go down at their start points in the next frame, move in even steps to their
		// end points over the given frames (each frame's deltaPosition the step since the last) and are lifted in the frame
		// after; a tap is one finger with no moving frames.
		public static void Touches(Vector2[] from, Vector2[] to, int moveFrames)
		{
			s_TouchFrames.Enqueue(Array.ConvertAll(from, p => new Touch { position = p, phase = TouchPhase.Began }));
			for (int f = 1; f <= moveFrames; f++)
			{
				Touch[] touches = new Touch[from.Length];
				for (int i = 0; i < from.Length; i++)
				{
					Vector2 step = new Vector2((to[i].x - from[i].x) / moveFrames, (to[i].y - from[i].y) / moveFrames);
					touches[i] = new Touch { position = new Vector2(from[i].x + step.x * f, from[i].y + step.y * f), deltaPosition = step, phase = TouchPhase.Moved };
				}
				s_TouchFrames.Enqueue(touches);
			}
			s_TouchFrames.Enqueue(Array.ConvertAll(to, p => new Touch { position = p, phase = TouchPhase.Ended }));
		}
		public static void KeyDown(KeyCode key) { Input.s_KeysDown.Add(key); }
		public static void ClickGUI(string label) { s_GUIClicks.Add(label); }

		public static List<GameObject> LiveObjects() { return s_Objects.FindAll(go => !go.m_Destroyed); }
		static List<Behaviour> LiveBehaviours()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in LiveObjects())
				foreach (Behaviour b in go.GetComponents<Behaviour>()) list.Add(b);
			return list;
		}

		internal static void Register(GameObject go) { s_Objects.Add(go); }

		internal static GameObject Find(string name)
		{
			// A leading slash is dropped, so "/A/B" starts from any object named A here, while
			// Unity starts such a path only from a root object.
			if (name.Contains("/"))
			{
				string[] parts = name.Trim('/').Split('/');
				GameObject root = Find(parts[0]);
				Transform t = root == null ? null : root.transform;
				for (int i = 1; i < parts.Length && t != null; i++) t = t.FindChild(parts[i]);
				return t == null ? null : t.gameObject;
			}
			foreach (GameObject go in s_Objects)
				if (!go.m_Destroyed && go.name == name) return go;
			return null;
		}

		internal static void QueueDestroy(Object obj, float delay)
		{
			s_DestroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.s_Time + delay));
		}

		static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				if (c is Behaviour && ((Behaviour)c).m_Awoken) Send((Behaviour)c, "OnDestroy");
				c.m_Destroyed = true;
				c.gameObject.m_Components.Remove(c);
				return;
			}
			foreach (Transform child in go.transform) DestroyNow(child.gameObject);
			foreach (Behaviour b in go.GetComponents<Behaviour>())
				if (b.m_Awoken) Send(b, "OnDestroy");
			foreach (Component c in go.m_Components) c.m_Destroyed = true;
			go.m_Destroyed = true;
			if (go.transform.parent != null && !go.transform.parent.m_Destroyed) go.transform.SetParentLocal(null);
		}

		internal static void Awake(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || b.m_Awoken || b.m_Destroyed) return;
			b.m_Awoken = true;
			Send(b, "Awake");
		}

		// Unity calls the most derived method of that name, whatever its access.
		static MethodInfo FindMessage(Type type, string message, Type[] args)
		{
			string key = type.FullName + ":" + message;
			MethodInfo m;
			if (s_Messages.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, args, null);
				if (m != null) break;
			}
			s_Messages[key] = m;
			return m;
		}

		static void Send(Behaviour b, string message, params object[] args)
		{
			Type[] types = Array.ConvertAll(args, a => a.GetType());
			MethodInfo m = FindMessage(b.GetType(), message, types);
			if (m == null) return;
			try { m.Invoke(b, args); }
			catch (TargetInvocationException e)
			{
				Debug.LogError(b.GetType().Name + "." + message + ": " + e.InnerException);
			}
		}

		// Unity's copy of a hierarchy: new objects and components, the scripts' serialised (public) fields copied,
		// references into the copied hierarchy pointed at the copies, then Awake on the copy.
		internal static GameObject CloneHierarchy(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool asset = s_BuildingAsset;
			GameObject copy = CloneObject(original, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				Component c = pair.Value as Component;
				if (c == null) continue;
				if (c is MonoBehaviour) CopyFields((Component)pair.Key, c, map);
				c.AfterClone(map);
			}
			copy.name = original.name + "(Clone)";
			if (!asset && !s_BuildingScene)
				foreach (KeyValuePair<Object, Object> pair in map) if (pair.Value is Component) Awake((Component)pair.Value);
			return copy;
		}

		static GameObject CloneObject(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name);
			copy.layer = original.layer;
			map[original] = copy;
			Transform t = copy.transform;
			map[original.transform] = t;
			if (parent != null) t.SetParentLocal(parent);
			t.localPosition = original.transform.localPosition;
			t.localRotation = original.transform.localRotation;
			t.localScale = original.transform.localScale;
			foreach (Component c in original.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component cc = c is MonoBehaviour ? (Component)Activator.CreateInstance(c.GetType(), true) : (Component)c.ShallowCopy();
				if (cc is MonoBehaviour) InitSerialisedFields(cc);
				cc.m_GameObject = copy;
				if (cc is Behaviour) { ((Behaviour)cc).m_Awoken = false; ((Behaviour)cc).m_Started = false; ((Behaviour)cc).enabled = ((Behaviour)c).enabled; }
				copy.m_Components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in original.transform)
				if (!child.m_Destroyed) CloneObject(child.gameObject, t, map);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			// Only public instance fields are copied. Unlike Unity's serialiser, private fields
			// marked SerializeField keep their defaults, public fields marked NonSerialized are
			// still copied, and list fields and serialisable class fields are not copied at all.
			foreach (FieldInfo f in from.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.IsInitOnly || f.DeclaringType == typeof(Behaviour)) continue;
				object v = f.GetValue(from);
				Type ft = f.FieldType;
				if (ft.IsValueType || ft == typeof(string)) f.SetValue(to, v);
				else if (typeof(Object).IsAssignableFrom(ft)) f.SetValue(to, Remap(v as Object, map));
				else if (ft.IsArray && v != null && IsSerialisable(ft.GetElementType()))
				{
					Array a = (Array)((Array)v).Clone();
					for (int i = 0; i < a.Length; i++) if (a.GetValue(i) is Object) a.SetValue(Remap((Object)a.GetValue(i), map), i);
					f.SetValue(to, a);
				}
			}
		}

		// Unity's serialiser leaves no public string or array of a script null.
		internal static void InitSerialisedFields(Component c)
		{
			// Only strings and arrays are filled. Lists and serialisable class fields left null
			// stay null here, though Unity's serialiser would create them empty.
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.IsInitOnly || f.GetValue(c) != null) continue;
				if (f.FieldType == typeof(string)) f.SetValue(c, "");
				else if (f.FieldType.IsArray && IsSerialisable(f.FieldType.GetElementType()))
					f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
			}
		}

		static bool IsSerialisable(Type t) { return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t); }
		static Object Remap(Object o, Dictionary<Object, Object> map)
		{
			Object r;
			return (object)o != null && map.TryGetValue(o, out r) ? r : o;
		}

		// A scene's or prefab's public fields of a component type that nothing set get a child object of their own,
		// named after the field, with that component (what the editor would have linked), except those named here
		// ("Type.field"): the editor left them empty for the scripts to fill at run time.
		public static readonly HashSet<string> LeftEmpty = new HashSet<string>();

		public static void FillEmptyReferences(GameObject root)
		{
			FillEmptyReferences(root, new HashSet<Type>());
		}

		static void FillEmptyReferences(GameObject go, HashSet<Type> path)
		{
			List<Type> added = new List<Type>();
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
				if (path.Add(mb.GetType())) added.Add(mb.GetType());
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
			{
				foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					Type ft = f.FieldType;
					if (!typeof(Component).IsAssignableFrom(ft) && ft != typeof(GameObject)) continue;
					if (ft.IsAbstract || path.Contains(ft) || (Object)f.GetValue(mb) != null) continue;
					if (LeftEmpty.Contains(f.DeclaringType.Name + "." + f.Name)) continue;
					GameObject child = new GameObject(f.Name);
					child.transform.SetParentLocal(mb.transform);
					if (ft == typeof(GameObject)) f.SetValue(mb, child);
					else if (ft == typeof(Transform)) f.SetValue(mb, child.transform);
					else f.SetValue(mb, child.AddComponent(ft));
				}
			}
			foreach (Transform child in go.transform) FillEmptyReferences(child.gameObject, path);
			foreach (Type t in added) path.Remove(t);
		}
	}
}
