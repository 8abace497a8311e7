// A plain stand-in for the Unity 4 era engine's built-in components and assets (see the README):
// not the engine. Nothing is drawn or heard; values are kept, animation clips keep time.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>A blank placeholder asset with a name.</summary>
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
	public class Material : Object
	{
		public Color color = Color.white;
	}
	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; }
	}

	public class GUIElement : Behaviour
	{
		/// <summary>The rectangle on screen: the position in viewport units times the screen
		/// size, scaled by localScale around it, plus pixelInset.</summary>
		public virtual Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			float w = s.x * Screen.width, h = s.y * Screen.height;
			Rect inset = Inset;
			return new Rect(p.x * Screen.width - w / 2 + inset.x, p.y * Screen.height - h / 2 + inset.y, w + inset.width, h + inset.height);
		}
		internal virtual Rect Inset { get { return new Rect(); } }
		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		internal override Rect Inset { get { return pixelInset; } }
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public Color color = Color.white;
		public Material material = new Material();
	}

	public enum QueueMode { CompleteOthers, PlayNow }

	/// <summary>A clip's state: its length (0 for a blank placeholder), time while it plays.</summary>
	public class AnimationState
	{
		public string name;
		public float length;
		public float time;
		public bool enabled;

		internal void Advance(float dt)
		{
			if (!enabled) return;
			time += dt;
			if (time >= length) enabled = false;
		}
	}

	public class Animation : Behaviour
	{
		internal readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		readonly Queue<string> queued = new Queue<string>();

		/// <summary>The named clip's state; a clip the scene did not give is a blank placeholder.</summary>
		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState s))
					states[name] = s = new AnimationState { name = name };
				return s;
			}
		}
		public void AddClip(string name, float length) { this[name].length = length; }

		public bool isPlaying { get { return states.Values.Any(s => s.enabled); } }

		public bool Play() { return states.Count > 0 && Play(states.Keys.First()); }
		public bool Play(string animation)
		{
			foreach (AnimationState other in states.Values) other.enabled = false;
			queued.Clear();
			AnimationState s = this[animation];
			s.time = 0;
			s.enabled = true;
			return true;
		}
		public void CrossFade(string animation) { Play(animation); }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public AnimationState CrossFadeQueued(string animation) { return CrossFadeQueued(animation, 0.3f, QueueMode.CompleteOthers); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength) { return CrossFadeQueued(animation, fadeLength, QueueMode.CompleteOthers); }
		/// <summary>PlayNow starts the clip at once; CompleteOthers starts it when the others end.</summary>
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue)
		{
			if (queue == QueueMode.PlayNow || !isPlaying) Play(animation);
			else queued.Enqueue(animation);
			return this[animation];
		}
		public void Stop() { foreach (AnimationState s in states.Values) s.enabled = false; queued.Clear(); }
		public void Stop(string name) { if (states.TryGetValue(name, out AnimationState s)) s.enabled = false; }

		internal void NextQueued()
		{
			if (!isPlaying && queued.Count > 0) Play(queued.Dequeue());
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public void Play() { }
		public void Stop() { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	/// <summary>Editor drawing: nothing is drawn.</summary>
	public static class Gizmos
	{
		public static Color color;
		public static void DrawIcon(Vector3 center, string name) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	/// <summary>A plain orthographic camera looking along +z, its view centred on its position.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				GameObject g = GameObject.FindWithTag("MainCamera");
				return g != null ? g.camera : null;
			}
		}

		float Unit { get { return Screen.height / (2 * orthographicSize); } }
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * Unit + Screen.width / 2f, (p.y - c.y) * Unit + Screen.height / 2f, p.z - c.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector3 c = transform.position;
			return new Vector3((s.x - Screen.width / 2f) / Unit + c.x, (s.y - Screen.height / 2f) / Unit + c.y, s.z + c.z);
		}
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 s = WorldToScreenPoint(p);
			return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
		}
		public Ray ScreenPointToRay(Vector3 s) { return new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, 0)), Vector3.forward); }
	}
}
