// A plain stand-in for the Unity 4 era engine's player loop (see the README): not the engine.
// StandIn is the stand-in's own class, not engine API: the host and the tests use it to step
// frames, feed input and clear the world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal bool done;
		internal float resumeAt;
		internal int resumeFrame;
		internal Coroutine waitFor;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return StandIn.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			StandIn.invokes.Add(new StandIn.Invocation(this, methodName, Time.time + time, repeatRate));
		}
		/// <summary>Once, after time seconds (rate -1 marks it).</summary>
		public void Invoke(string methodName, float time)
		{
			StandIn.invokes.Add(new StandIn.Invocation(this, methodName, Time.time + time, -1));
		}
		public static void print(object message) { Debug.Log(message); }
	}

	public static class StandIn
	{
		internal class Invocation
		{
			public MonoBehaviour owner; public string method; public float at, rate;
			public Invocation(MonoBehaviour o, string m, float a, float r) { owner = o; method = m; at = a; rate = r; }
		}

		static readonly List<GameObject> world = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static string pendingLevel;

		/// <summary>Where Debug.Log and the stand-in's own lines go.</summary>
		public static TextWriter Out = Console.Out;
		/// <summary>The levels the build holds, by index.</summary>
		public static readonly List<string> Levels = new List<string>();
		public static int Frame { get; private set; }
		/// <summary>
		/// Every frame here lasts exactly this long in game time, scaled only by timeScale, while
		/// Unity's frame time follows the real clock.
		/// </summary>
		public const float FrameTime = 1f / 30f;

		internal static void Register(GameObject g) { world.Add(g); }
		internal static IEnumerable<GameObject> Live() { return world.Where(g => !g.destroyed && !g.isAsset).ToArray(); }

		/// <summary>Every object, every coroutine and every static the stand-in holds, cleared.</summary>
		public static void Reset()
		{
			foreach (GameObject g in world) g.destroyed = true;
			world.Clear(); coroutines.Clear(); invokes.Clear(); doomed.Clear(); Levels.Clear();
			pendingLevel = null;
			Frame = 0;
			Time.timeScale = 1; Time.time = 0; Time.deltaTime = FrameTime;
			Input.Clear();
			Application.loadedLevelName = ""; Application.loadedLevel = 0;
			AudioListener.volume = 1;
			GUI.color = Color.white;
		}

		/// <summary>A prefab: an object outside the scene that only Instantiate brings in.</summary>
		public static GameObject Prefab(string name)
		{
			GameObject g = new GameObject(name);
			g.isAsset = true;
			return g;
		}

		public static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null) return t;
			}
			return null;
		}

		internal static MethodInfo Method(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1)
					.OrderBy(x => x.GetParameters().Length).FirstOrDefault();
				if (m != null) return m;
			}
			return null;
		}

		/// <summary>Calls a method by name; one returning IEnumerator runs as a coroutine.</summary>
		internal static bool Call(Component c, string name, object arg, bool passArg)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null) return false;
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { passArg ? arg : null };
			object result;
			try { result = m.Invoke(c, args); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); return true; }
			if (result is IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine(routine);
			return true;
		}

		internal static void Awake(Component c)
		{
			if (c is MonoBehaviour mb && !mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake", null, false);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { routine = routine, owner = owner, done = true };
			if (!owner.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return co;
			}
			co.done = false;
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		static void Advance(Coroutine co)
		{
			co.waitFor = null;
			co.resumeAt = 0;
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Debug.LogError(e); more = false; }
			if (!more) { co.done = true; coroutines.Remove(co); return; }
			object cur = co.routine.Current;
			co.resumeFrame = Frame + 1;
			if (cur is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
			else if (cur is Coroutine inner) co.waitFor = inner;
			else if (cur is IEnumerator nested) co.waitFor = StartCoroutine(co.owner, nested);
		}

		internal static void StopCoroutinesUnder(GameObject g)
		{
			coroutines.RemoveAll(c => !c.owner.go.activeInHierarchy);
		}

		internal static void ScheduleDestroy(Object obj, float t) { doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject g)
			{
				foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
				// No OnDisable or OnDestroy is called here, while Unity calls them on the
				// behaviours it destroys.
				foreach (Component c in g.components) c.destroyed = true;
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				world.Remove(g);
			}
			else if (obj is Component c)
			{
				if (c is Transform) { DestroyNow(c.go); return; }
				c.go.components.Remove(c);
			}
			obj.destroyed = true;
			coroutines.RemoveAll(co => co.owner.destroyed);
			invokes.RemoveAll(i => i.owner.destroyed);
		}

		/// <summary>A copy of the object, its children and its components' fields, named X(Clone);
		/// references inside the copied hierarchy point at the copies.</summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).go;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (var pair in map)
				if (pair.Value is Component c && !(c is Transform))
					for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							object v = f.GetValue(pair.Key);
							if (v is Object o && map.TryGetValue(o, out Object mapped)) v = mapped;
							else if (v is ICloneable && v is Array) v = ((Array)v).Clone();
							f.SetValue(c, v);
						}
			foreach (Object o in map.Values)
				if (o is MonoBehaviour mb) { mb.awoken = mb.started = false; }
			if (copy.activeInHierarchy)
				foreach (Object o in map.Values) if (o is Component c) Awake(c);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			map[source] = copy;
			copy.tag = source.tag; copy.layer = source.layer; copy.activeSelf = source.activeSelf;
			Transform t = copy.transform;
			if (parent != null) { t.parent = parent; }
			t.localPosition = source.transform.localPosition;
			t.localRotation = source.transform.localRotation;
			t.localScale = source.transform.localScale;
			map[source.transform] = t;
			foreach (Component c in source.components.Skip(1))
				map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
			foreach (Transform child in source.transform.children.ToArray()) CopyTree(child.gameObject, t, map);
			return copy;
		}

		internal static void LoadLevel(string name, bool additive)
		{
			Out.WriteLine("level " + name);
			Application.loadedLevelName = name;
			// A name missing from Levels still loads here, with index 0, and all non-kept scene
			// objects are cleared. Unity refuses such a level and logs an error saying it is not
			// in the build settings.
			Application.loadedLevel = Math.Max(0, Levels.IndexOf(name));
			if (!additive) pendingLevel = name;
		}

		static IEnumerable<MonoBehaviour> Behaviours(bool enabledOnly)
		{
			foreach (GameObject g in Live())
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour mb && !mb.destroyed && g.activeInHierarchy && (!enabledOnly || mb.enabled))
						yield return mb;
		}

		static void Each(string method, IEnumerable<MonoBehaviour> behaviours)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed && mb.go.activeInHierarchy && mb.enabled && mb.started) Call(mb, method, null, false);
		}

		/// <summary>One frame of the player loop.</summary>
		public static void Step()
		{
			Frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.BeginFrame();
			foreach (MonoBehaviour mb in Behaviours(false).ToArray()) Awake(mb);
			foreach (MonoBehaviour mb in Behaviours(true).ToArray())
			{
				if (mb.started || mb.destroyed) continue;
				mb.started = true;
				Call(mb, "Start", null, false);
				Call(mb, "Main", null, false);
			}
			Input.SendMouseEvents();
			// FixedUpdate runs exactly once per frame here. Unity runs it on its own fixed
			// timestep, so it can run zero or several times in one frame.
			Each("FixedUpdate", Behaviours(true));
			Each("Update", Behaviours(true));
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || !coroutines.Contains(co)) continue;
				bool ready = co.waitFor != null ? co.waitFor.done : Frame >= co.resumeFrame && Time.time >= co.resumeAt - 1e-4f;
				if (ready) Advance(co);
			}
			foreach (Invocation i in invokes.ToArray())
			{
				if (Time.time < i.at - 1e-4f || !invokes.Contains(i)) continue;
				if (i.rate < 0) invokes.Remove(i);
				else i.at += Math.Max(i.rate, FrameTime);
				if (i.owner.go.activeInHierarchy) Call(i.owner, i.method, null, false);
			}
			foreach (Animation a in Live().Select(g => g.animation).Where(a => a != null).ToArray())
			{
				foreach (AnimationState s in a.states.Values) s.Advance(Time.deltaTime);
				a.NextQueued();
			}
			Each("LateUpdate", Behaviours(true));
			// OnGUI is called once per frame here, while Unity calls it once for each GUI event,
			// typically several times a frame.
			Each("OnGUI", Behaviours(true));
			foreach (var d in doomed.ToArray())
				if (Time.time >= d.Value - 1e-4f || d.Value <= Time.time) { doomed.Remove(d); DestroyNow(d.Key); }
			if (pendingLevel != null)
			{
				pendingLevel = null;
				foreach (GameObject g in world.ToArray())
					if (!g.transform.root.gameObject.keepOnLoad && g.transform.parent == null) DestroyNow(g);
			}
			Input.EndFrame();
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames; i++) Step();
		}

		/// <summary>The screen point at the centre of an object: its GUI rectangle, else its
		/// position through the main camera.</summary>
		public static Vector3 ScreenPoint(GameObject g)
		{
			GUIElement e = g.GetComponent<GUIElement>();
			if (e != null) { Rect r = e.GetScreenRect(); return new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0); }
			Camera cam = Camera.main;
			return cam != null ? cam.WorldToScreenPoint(g.transform.position) : Vector3.zero;
		}

		/// <summary>A component added as a scene holds it: its Awake runs with the others, on the next frame.</summary>
		public static Component AddComponent(GameObject g, Type type) { return g.Attach((Component)Activator.CreateInstance(type)); }

		/// <summary>An object by name, active or not, prefabs included; an active scene object
		/// first, when several share the name (live zombies before dead ones).</summary>
		public static GameObject Named(string name)
		{
			return world.Where(g => !g.destroyed && g.name == name).OrderBy(g => g.isAsset || !g.activeInHierarchy).FirstOrDefault();
		}

		static void Play() { while (Input.Pending) Step(); }
		public static void Touch(GameObject g) { Input.Queue(g, ScreenPoint(g), null, true); Play(); }
		public static void Click(GameObject g) { Input.Queue(g, ScreenPoint(g), null, false); Play(); }
		public static void Drag(GameObject g, float x, float y) { Input.Queue(g, ScreenPoint(g), new Vector3(x, y, 0), true); Play(); }

		/// <summary>Physics reports no contact for an inactive object or a disabled collider.</summary>
		static bool InPhysics(GameObject g) { return g.activeInHierarchy && (g.collider == null || g.collider.enabled); }

		/// <summary>The contact physics would report: OnTriggerEnter(other's collider) on g.</summary>
		public static void Trigger(GameObject g, GameObject other)
		{
			if (!InPhysics(g) || !InPhysics(other)) return;
			// Only g receives the call here, while Unity sends OnTriggerEnter to the other object
			// as well.
			foreach (Component c in g.components.ToArray()) Call(c, "OnTriggerEnter", other.collider, true);
		}
		public static void Collide(GameObject g, GameObject other, string phase)
		{
			if (!InPhysics(g) || !InPhysics(other)) return;
			string method = "OnCollision" + char.ToUpper(phase[0]) + phase.Substring(1);
			// Only g receives the collision call here, while Unity sends it to both objects.
			foreach (Component c in g.components.ToArray()) Call(c, method, new Collision(other), true);
		}

		internal static GameObject Pressed => Input.pressed;
	}
}
