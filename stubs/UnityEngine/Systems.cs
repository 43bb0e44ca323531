// Stand-in for the Unity engine's services (UnityEngine): Time, Input, Application, Resources, Debug,
// Screen, Physics with colliders' bounds, PlayerPrefs. Written from how the game calls them; the start
// (Play/) feeds Input and sets Application's settings.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		static float s_Time, s_LevelLoad;
		public static float timeScale = 1.0f;
		public static int frameCount;
		/// <summary>
		/// Each frame lasts a fixed step scaled by timeScale, not measured wall time.
		/// </summary>
		public static float deltaTime { get { return Engine.FixedStep * timeScale; } }
		public static float time { get { return s_Time; } }
		public static float timeSinceLevelLoad { get { return s_Time - s_LevelLoad; } }
		/// <summary>
		/// This is frame count times the fixed step, so it ignores timeScale and real clock time,
		/// unlike Unity.
		/// </summary>
		public static float realtimeSinceStartup { get { return frameCount * Engine.FixedStep; } }
		internal static void Advance() { frameCount++; s_Time += deltaTime; }
		internal static void LevelLoaded() { s_LevelLoad = s_Time; }
		internal static void Reset() { s_Time = s_LevelLoad = 0; timeScale = 1.0f; frameCount = 0; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public int tapCount;
		public TouchPhase phase;
	}

	// fed by the start: keys and axes by name, the mouse and touches, cleared of this frame's presses after each frame
	public static class Input
	{
		static HashSet<string> s_Held = new HashSet<string>(), s_Down = new HashSet<string>(), s_Up = new HashSet<string>();
		static Dictionary<string, float> s_Axes = new Dictionary<string, float>();
		static bool[] s_Mouse = new bool[3], s_MouseDown = new bool[3], s_MouseUp = new bool[3];
		static List<Touch> s_Touches = new List<Touch>();
		public static Vector3 mousePosition;

		public static bool GetKey(string name) { return s_Held.Contains(name); }
		public static bool GetKeyDown(string name) { return s_Down.Contains(name); }
		public static bool GetKeyUp(string name) { return s_Up.Contains(name); }
		public static float GetAxis(string name) { float v; return s_Axes.TryGetValue(name, out v) ? v : 0; }
		public static bool GetMouseButton(int b) { return s_Mouse[b]; }
		public static bool GetMouseButtonDown(int b) { return s_MouseDown[b]; }
		public static bool GetMouseButtonUp(int b) { return s_MouseUp[b]; }
		public static int touchCount { get { return s_Touches.Count; } }
		public static Touch GetTouch(int i) { return s_Touches[i]; }

		public static void SetKey(string name, bool down)
		{
			if (down && s_Held.Add(name)) s_Down.Add(name);
			if (!down && s_Held.Remove(name)) s_Up.Add(name);
		}
		public static void SetAxis(string name, float value) { s_Axes[name] = value; }
		public static void SetMouse(int button, bool down)
		{
			if (down && !s_Mouse[button]) s_MouseDown[button] = true;
			if (!down && s_Mouse[button]) s_MouseUp[button] = true;
			s_Mouse[button] = down;
		}
		public static void SetTouch(Touch touch) { s_Touches.Clear(); s_Touches.Add(touch); }
		internal static void EndFrame()
		{
			s_Down.Clear(); s_Up.Clear();
			for (int i = 0; i < 3; i++) s_MouseDown[i] = s_MouseUp[i] = false;
			s_Touches.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < s_Touches.Count; i++) { Touch t = s_Touches[i]; t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; s_Touches[i] = t; }
		}
		internal static void Clear() { s_Held.Clear(); s_Axes.Clear(); s_Touches.Clear(); EndFrame(); s_Mouse = new bool[3]; }
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, XBOX360, PS3, Android, LinuxPlayer }

	public enum SystemLanguage { English, French, German, Italian, Spanish, Japanese, Korean, Chinese, Portuguese, Russian, Dutch, Unknown }

	public static class Application
	{
		// settings of the start
		public static RuntimePlatform platform = RuntimePlatform.IPhonePlayer;
		public static string persistentDataPath = ".";
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		internal static string m_LoadedLevelName = "";
		public static string loadedLevelName { get { return m_LoadedLevelName; } }
		public static bool isEditor { get { return false; } }
		public static void LoadLevel(string name) { Engine.RequestLevel(name, false); }
		public static void LoadLevelAdditive(string name) { Engine.RequestLevel(name, true); }
		/// <summary>
		/// Only logs the address and opens nothing.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		public static void Quit() { Debug.Log("Application.Quit"); }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.Load(path, null); }
		public static Object Load(string path, Type type) { return Engine.Load(path, type); }
		public static void UnloadUnusedAssets() { }
	}

	public static class Debug
	{
		public static bool isDebugBuild = false;
		public static Action<string> Logged;
		public static void Log(object message)
		{
			string s = message == null ? "Null" : message.ToString();
			Console.WriteLine(s);
			if (Logged != null) Logged(s);
		}
		public static void Log(object message, Object context) { Log(message); }
		/// <summary>
		/// Warnings and errors go to the same output as Log, with no level mark.
		/// </summary>
		public static void LogWarning(object message) { Log(message); }
		public static void LogError(object message) { Log(message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class Screen
	{
		public static int width = 480, height = 320;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_Prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int def) { object v; return s_Prefs.TryGetValue(key, out v) ? (int)v : def; }
		public static void SetInt(string key, int value) { s_Prefs[key] = value; }
		public static bool HasKey(string key) { return s_Prefs.ContainsKey(key); }
		/// <summary>
		/// Prefs live only in memory and are lost when the process ends; Unity writes them to disk.
		/// </summary>
		public static void Save() { }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { RaycastHit hit; return Raycast(origin, direction, out hit, distance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) { return Raycast(origin, direction, out hit, distance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask) { return Raycast(ray.origin, ray.direction, out hit, distance, layerMask); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Raycast(ray.origin, ray.direction, out hit, distance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity, DefaultRaycastLayers); }
		// the nearest collider whose bounds the ray meets within the distance
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask)
		{
			hit = new RaycastHit();
			hit.distance = float.PositiveInfinity;
			Ray ray = new Ray(origin, direction);
			foreach (GameObject go in Engine.SceneObjects())
			{
				if (!go.m_Active || (layerMask & (1 << go.layer)) == 0) continue;
				foreach (Component c in go.m_Components)
				{
					Collider col = c as Collider;
					float d;
					if (col == null || !col.enabled || !col.bounds.IntersectRay(ray, out d) || d > distance || d >= hit.distance) continue;
					// Hits are found against each collider's world box, and the normal is the
					// reversed ray direction, not the surface normal Unity gives.
					hit.distance = d; hit.collider = col; hit.point = ray.GetPoint(d); hit.normal = -ray.direction;
				}
			}
			return hit.collider != null;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Material material;
		protected virtual Bounds LocalBounds() { return new Bounds(Vector3.zero, Vector3.one); }
		// the box around the collider in the world, turned with its transform
		public Bounds bounds
		{
			get
			{
				Bounds local = LocalBounds();
				Vector3 e = Vector3.Scale(local.extents, transform.lossyScale);
				Quaternion q = transform.rotation;
				Vector3 ax = q * new Vector3(e.x, 0, 0), ay = q * new Vector3(0, e.y, 0), az = q * new Vector3(0, 0, e.z);
				Vector3 ext = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
				return new Bounds(transform.TransformPoint(local.center), ext * 2);
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		protected override Bounds LocalBounds() { return new Bounds(center, size); }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		/// <summary>
		/// The sphere is tested as a box with sides of 2 × radius, so a ray can hit its corners,
		/// where Unity's sphere would be missed.
		/// </summary>
		protected override Bounds LocalBounds() { return new Bounds(center, Vector3.one * radius * 2); }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
	}
}
