// A plain stand-in for the Unity 4 era engine's static modules (see the README): not the engine.
// Input comes from the host through StandIn; levels, pages and movies are printed, not shown.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		class FrameInput
		{
			public GameObject target;
			public Touch? touch;
			public Vector3 mouse;
			public bool down, up;
			public string mouseEvent;
		}

		static readonly Queue<FrameInput> queue = new Queue<FrameInput>();
		static FrameInput now;
		static Vector3 mouse;
		internal static GameObject pressed;
		static GameObject mouseTarget;

		public static int touchCount { get { return now != null && now.touch.HasValue ? 1 : 0; } }
		public static Touch GetTouch(int index)
		{
			if (index >= touchCount) throw new ArgumentException("Index out of bounds.");
			return now.touch.Value;
		}
		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && now != null && now.down; }

		internal static void Clear() { queue.Clear(); now = null; pressed = mouseTarget = null; mouse = Vector3.zero; }
		internal static bool Pending { get { return queue.Count > 0; } }

		/// <summary>A press on target at p, a move to end over a few frames when end is given, and
		/// a release; as touches, or as mouse presses with OnMouseDown/Drag/Up on target.</summary>
		internal static void Queue(GameObject target, Vector3 p, Vector3? end, bool touch)
		{
			bool mouseToo = !touch || end.HasValue;
			int moves = end.HasValue ? 6 : 0;
			Vector3 last = p;
			for (int i = 0; i <= moves + 1; i++)
			{
				Vector3 at = i == 0 ? p : i <= moves ? Vector3.Lerp(p, end.Value, (float)i / moves) : last;
				TouchPhase phase = i == 0 ? TouchPhase.Began : i <= moves ? TouchPhase.Moved : TouchPhase.Ended;
				FrameInput f = new FrameInput { target = target, mouse = at };
				if (touch)
					f.touch = new Touch { position = at, deltaPosition = at - last, phase = phase };
				if (mouseToo)
				{
					f.down = i == 0;
					f.up = phase == TouchPhase.Ended;
					f.mouseEvent = i == 0 ? "OnMouseDown" : i <= moves ? "OnMouseDrag" : "OnMouseUp";
				}
				queue.Enqueue(f);
				last = at;
			}
		}

		internal static void BeginFrame()
		{
			now = queue.Count > 0 ? queue.Dequeue() : null;
			pressed = now?.target;
			if (now != null) mouse = now.mouse;
		}

		/// <summary>OnMouseDown goes to an object whose GUI element is shown or whose collider is
		/// on; its OnMouseDrag and OnMouseUp follow to the same object.</summary>
		internal static void SendMouseEvents()
		{
			if (now?.mouseEvent == null || now.target == null || !now.target.activeInHierarchy) return;
			if (now.down)
			{
				GUIElement e = now.target.GetComponent<GUIElement>();
				Collider c = now.target.collider;
				mouseTarget = e != null && e.enabled || c != null && c.enabled ? now.target : null;
			}
			if (now.target != mouseTarget) return;
			foreach (Component c in now.target.components.ToArray())
			{
				if (c is MonoBehaviour mb && !mb.enabled) continue;
				StandIn.Call(c, now.mouseEvent, null, false);
				if (now.up) StandIn.Call(c, "OnMouseUpAsButton", null, false);
			}
		}

		internal static void EndFrame() { }
	}

	public static class Time
	{
		public static float deltaTime = 1f / 30f;
		public static float time;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName = "";

		public static void LoadLevel(string name) { StandIn.LoadLevel(name, false); }
		public static void LoadLevel(int index) { StandIn.LoadLevel(StandIn.Levels[index], false); }
		public static void LoadLevelAdditive(string name) { StandIn.LoadLevel(name, true); }
		public static void LoadLevelAdditive(int index) { StandIn.LoadLevel(StandIn.Levels[index], true); }
		public static bool CanStreamedLevelBeLoaded(string name) { return StandIn.Levels.Contains(name); }
		public static bool CanStreamedLevelBeLoaded(int index) { return index >= 0 && index < StandIn.Levels.Count; }
		/// <summary>No browser here: the address is printed.</summary>
		public static void OpenURL(string url) { StandIn.Out.WriteLine("url " + url); }

		/// <summary>PERSISTENT_DATA_PATH (default: the system's temporary folder plus "game-data")
		/// plus "/Documents", as on the phone; created if missing.</summary>
		public static string persistentDataPath
		{
			get
			{
				string root = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(root)) root = Path.Combine(Path.GetTempPath(), "game-data");
				string path = root.TrimEnd('/') + "/Documents";
				Directory.CreateDirectory(path);
				return path;
			}
		}
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

	public static class Handheld
	{
		/// <summary>No player here: the movie's name is printed.</summary>
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			StandIn.Out.WriteLine("movie " + path);
			return true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { StandIn.Out.WriteLine(message); }
		public static void LogError(object message) { StandIn.Out.WriteLine("error: " + message); }
	}

	public static class Resources
	{
		/// <summary>A TextAsset from the game's Resources folder beside the program, or null.</summary>
		public static Object Load(string path)
		{
			foreach (string dir in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
			{
				string folder = Path.Combine(dir, "Resources");
				if (!Directory.Exists(folder)) continue;
				string file = Directory.GetFiles(folder).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == path);
				if (file != null) return new TextAsset(File.ReadAllText(file)) { name = path };
			}
			return null;
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();
		/// <summary>For the tests: a fixed seed makes the draws repeat.</summary>
		public static int seed { set { generator = new System.Random(value); } }
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}

	public static class Physics
	{
		/// <summary>Physics is not rebuilt: the ray hits the enabled collider of the object the
		/// host's touch or click is on, when its layer is in the mask.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = float.PositiveInfinity, int layerMask = -5)
		{
			hitInfo = new RaycastHit();
			GameObject g = StandIn.Pressed;
			if (g == null || !g.activeInHierarchy || (layerMask & (1 << g.layer)) == 0) return false;
			Collider c = g.collider;
			if (c == null || !c.enabled) return false;
			hitInfo.collider = c;
			return true;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public class Collision
	{
		public Collision(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; }
		public Collider collider { get { return gameObject.collider; } }
		public Transform transform { get { return gameObject.transform; } }
	}

	public static class GUI
	{
		public static Color color = Color.white;
		/// <summary>Nothing is drawn.</summary>
		public static void DrawTexture(Rect position, Texture image) { }
		/// <summary>True when the host's click falls in the rectangle (GUI space: y from the top).</summary>
		public static bool Button(Rect position, string text)
		{
			Vector3 m = Input.mousePosition;
			return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(m.x, Screen.height - m.y));
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
}

// The using lines need these namespaces to exist; nothing in them is called.
namespace UnityEngine.SocialPlatforms { internal static class Namespace { } }
namespace UnityScript.Lang { internal static class Namespace { } }

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static float UnboxSingle(object value) { return Convert.ToSingle(value); }
	}
}
