// Stand-in for Unity's static services (Time, Input, Application, Screen, GUI, Debug, Resources, Physics) and the camera:
// time runs with the host's frame loop, touches and keys come from the host, rays hit box, sphere and character
// colliders by layer, and a camera maps screen points to rays and back with a plain perspective or orthographic model.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public class Time
	{
		internal static float s_Time, s_DeltaTime, s_Realtime, s_TimeScale = 1f;
		public static float time { get { return s_Time; } }
		public static float deltaTime { get { return s_DeltaTime; } }
		public static float realtimeSinceStartup { get { return s_Realtime; } }
		public static float timeScale { get { return s_TimeScale; } set { s_TimeScale = value; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; internal set; }
		public Vector2 deltaPosition { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public class Input
	{
		internal static Touch[] s_Touches = new Touch[0];
		internal static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
		public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
		public static int touchCount { get { return s_Touches.Length; } }
		public static bool GetKeyDown(KeyCode key) { return s_KeysDown.Contains(key); }
		public static void ResetInputAxes() { s_Touches = new Touch[0]; s_KeysDown.Clear(); }
	}

	public enum SystemLanguage { English, Korean, Japanese, Spanish, Chinese, Unknown }

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 here; Unity reports the real screen size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static ScreenOrientation orientation { get; set; }
		public static int sleepTimeout { get; set; }
	}

	public class Application
	{
		// The save folder: the GAME_DATA_PATH environment variable, else a folder in the user's local data.
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Valdedor");
				return path;
			}
		}

		public static SystemLanguage systemLanguage
		{
			get
			{
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
				{
					case "ko": return SystemLanguage.Korean;
					case "ja": return SystemLanguage.Japanese;
					case "es": return SystemLanguage.Spanish;
					case "zh": return SystemLanguage.Chinese;
					// Any other culture reads as English here; Unity reports the language itself
					// or Unknown.
					default: return SystemLanguage.English;
				}
			}
		}

		public static void LoadLevel(string name) { EngineHost.s_PendingScene = name; }
		public static void OpenURL(string url) { EngineHost.LastURL = url; Console.WriteLine("[open url] " + url); }
		public static void Quit() { EngineHost.QuitRequested = true; }
	}

	public class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message)
		{
			Console.WriteLine("[error] " + message);
		}
	}

	// Immediate-mode GUI: what OnGUI draws is recorded for the host to show, and a button answers true
	// in the frame after the host clicked its label.
	public class GUI
	{
		public static GUISkin skin { get; set; }
		/// <summary>
		/// The rectangle is ignored, so nothing inside the group is offset or clipped as it would
		/// be in Unity.
		/// </summary>
		public static void BeginGroup(Rect position) { }
		public static void EndGroup() { }
		public static void Box(Rect position, string text) { EngineHost.GUIDrawn.Add("[box] " + text); }
		public static bool Button(Rect position, string text)
		{
			EngineHost.GUIDrawn.Add("[button] " + text);
			return EngineHost.s_GUIClicks.Remove(text);
		}
	}

	public class Resources
	{
		static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

		// The game's Resources folder, copied beside the program.
		public static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static Object Load(string path)
		{
			Object obj;
			if (s_Cache.TryGetValue(path, out obj)) return obj;
			string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
			string file = null;
			if (Directory.Exists(dir))
				foreach (string f in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
					if (Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path)) { file = f; break; }
			if (file == null) return null;
			string name = Path.GetFileName(path);
			switch (Path.GetExtension(file).ToLowerInvariant())
			{
				case ".xml":
					obj = new TextAsset { text = File.ReadAllText(file) };
					break;
				case ".prefab":
					obj = PrefabReader.Read(file, name);
					break;
				case ".ttf":
					obj = new Font();
					break;
				// Any other extension, .txt included, loads as an empty AudioClip here, whereas
				// Unity loads text files as TextAsset.
				default:
					obj = new AudioClip();
					break;
			}
			obj.name = name;
			s_Cache[path] = obj;
			return obj;
		}
	}

	public class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask)
		{
			RaycastHit hit;
			return Raycast(new Ray(origin, direction), out hit, distance, layerMask);
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask);
		}
		public static bool Raycast(Ray ray, float distance, int layerMask)
		{
			RaycastHit hit;
			return Raycast(ray, out hit, distance, layerMask);
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			RaycastHit[] hits = RaycastAll(ray, distance, layerMask);
			hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
			return hits.Length > 0;
		}

		// Every collider on the ray within the distance whose layer is in the mask, nearest first.
		public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (GameObject go in EngineHost.LiveObjects())
			{
				if ((layerMask & (1 << go.layer)) == 0) continue;
				foreach (Collider c in go.GetComponents<Collider>())
				{
					float d;
					if (c.Raycast(ray, out d) && d <= distance)
						hits.Add(new RaycastHit { point = ray.GetPoint(d), distance = d, collider = c });
				}
			}
			// Unity's RaycastAll returns hits in no set order; this stub sorts them nearest first.
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}

		internal static bool RayBox(Vector3 o, Vector3 d, Vector3 half, out float distance)
		{
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { half.x, half.y, half.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-8f)
				{
					if (os[i] < -hs[i] || os[i] > hs[i]) { distance = 0; return false; }
					continue;
				}
				float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			// From inside the box the exit distance counts as a hit here; Unity does not detect a
			// collider that contains the ray's origin.
			distance = tmin >= 0 ? tmin : tmax;
			return tmax >= tmin && tmax >= 0;
		}

		internal static bool RaySphere(Ray ray, Vector3 c, float r, out float distance)
		{
			Vector3 oc = ray.origin - c;
			float b = Vector3.Dot(oc, ray.direction), q = Vector3.Dot(oc, oc) - r * r, disc = b * b - q;
			distance = 0;
			if (disc < 0) return false;
			float s = (float)Math.Sqrt(disc);
			// Likewise a ray starting inside the sphere hits at its exit point, unlike Unity.
			distance = -b - s >= 0 ? -b - s : -b + s;
			return distance >= 0;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;

		// The scene's main camera is the one on the object named "Main Camera".
		public static Camera main
		{
			get
			{
				// Unity instead picks the first enabled camera tagged MainCamera.
				GameObject go = EngineHost.Find("Main Camera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
		public static Camera mainCamera { get { return main; } }
		public static Camera[] allCameras
		{
			get
			{
				List<Camera> list = new List<Camera>();
				foreach (GameObject go in EngineHost.LiveObjects())
				{
					// Disabled cameras are listed too; Unity's allCameras holds enabled ones only.
					Camera c = go.GetComponent<Camera>();
					if (c != null) list.Add(c);
				}
				return list.ToArray();
			}
		}

		public float GetScreenWidth() { return Screen.width; }
		public float GetScreenHeight() { return Screen.height; }

		float Aspect { get { return (float)Screen.width / Screen.height; } }
		float HalfHeight { get { return orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			float nx = position.x / Screen.width * 2f - 1f, ny = position.y / Screen.height * 2f - 1f;
			Vector3 local = new Vector3(nx * HalfHeight * Aspect, ny * HalfHeight, 0);
			if (orthographic) return new Ray(transform.position + transform.rotation * local, transform.forward);
			local.z = 1f;
			// The ray starts at the camera's position here; Unity starts it on the near clipping
			// plane.
			return new Ray(transform.position, transform.rotation * local);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float depth = orthographic ? 1f : l.z;
			return new Vector3((l.x / (depth * HalfHeight * Aspect) + 1f) * 0.5f * Screen.width,
				(l.y / (depth * HalfHeight) + 1f) * 0.5f * Screen.height, l.z);
		}
	}
}
