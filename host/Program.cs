// The host: plays the engine's part. It builds the objects a scene would hold from a scene
// script (a file named on the command line, or standard input), then plays frames and input and
// prints what the game prints. The commands are listed in the README.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		// Only the current thread gets its culture set here, before any parsing. The invariant
		// culture makes the bare float.Parse and bool.Parse calls in Do, and every number printed,
		// use '.' as the decimal point on any machine.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// A path argument reads the script from that file; with no argument, lines come from
		// standard input until it ends.
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		new SceneScript().Run(input);
		// Returns 0 even when script lines failed, because each failure has already been printed
		// as an error line and the run goes on.
		return 0;
	}
}

/// <summary>Reads a scene script a line at a time and does what each line says.</summary>
public class SceneScript
{
	/// <summary>
	/// Binding flags used by Member: public instance and static members, with FlattenHierarchy so
	/// that static members declared on a base class are found as well.
	/// </summary>
	const BindingFlags Public = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;

	/// <summary>The game's scripts and the stand-ins' components, so that their class names can be found.</summary>
	static SceneScript() { Assembly.Load("Game"); Assembly.Load("Plugins"); }

	public void Run(TextReader input)
	{
		string line;
		while ((line = input.ReadLine()) != null)
		{
			// Everything after the first '#' is dropped, even a '#' inside quotes, because the
			// split happens before matching. A double-quoted run becomes one word without its
			// quotes, so object "Main Camera" Camera gives the words object, Main Camera and
			// Camera.
			List<string> words = Regex.Matches(line.Split('#')[0], "\"([^\"]*)\"|(\\S+)")
				.Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToList();
			// Blank lines and comment-only lines do nothing.
			if (words.Count == 0) continue;
			// Any failure prints one error line and the script goes on, including an index out of
			// range from a missing argument. When reflection wraps the game's own exception in a
			// TargetInvocationException, the inner message is the one shown.
			try { Do(words[0], words.Skip(1).ToArray()); }
			catch (Exception e) { StandIn.Out.WriteLine("error: " + line.Trim() + ": " + (e.InnerException ?? e).Message); }
		}
	}

	void Do(string command, string[] a)
	{
		switch (command)
		{
			case "levels": StandIn.Levels.AddRange(a); break;
			// Each word after the name is a component type to attach. With prefab the object lives
			// outside the scene until Instantiate copies it, and with add the components go on an
			// existing object.
			case "object": Add(new GameObject(a[0]), a.Skip(1)); break;
			case "prefab": Add(StandIn.Prefab(a[0]), a.Skip(1)); break;
			case "add": Add(Find(a[0]), a.Skip(1)); break;
			// The child keeps its world position, so an object placed before being parented stays
			// where it was.
			case "parent": Find(a[0]).transform.parent = Find(a[1]).transform; break;
			case "tag": Find(a[0]).tag = a[1]; break;
			case "active": Find(a[0]).SetActive(bool.Parse(a[1])); break;
			case "clip": Find(a[0]).animation.AddClip(a[1], float.Parse(a[2])); break;
			// Steps whole frames of 1/30 s each, so run 1 plays 30 frames. The input commands
			// below step instead until their queued input has played.
			case "run": StandIn.Run(float.Parse(a[0])); break;
			case "click": StandIn.Click(Find(a[0])); break;
			case "touch": StandIn.Touch(Find(a[0])); break;
			case "drag": StandIn.Drag(Find(a[0]), float.Parse(a[1]), float.Parse(a[2])); break;
			case "trigger": StandIn.Trigger(Find(a[0]), Find(a[1])); break;
			// The phase defaults to enter. Writing stay or exit calls OnCollisionStay or
			// OnCollisionExit instead.
			case "collide": StandIn.Collide(Find(a[0]), Find(a[1]), a.Length > 2 ? a[2] : "enter"); break;
			// The optional argument goes through Parse, so 3 is sent as an int, 3.5 as a float and
			// other text as a string. A missing receiver is logged as an error, not thrown.
			case "send": Find(a[0]).SendMessage(a[1], a.Length > 2 ? Parse(a[2]) : null, SendMessageOptions.RequireReceiver); break;
			case "call": Call(a); break;
			// The value is the rest of the line rejoined with single spaces, so quoted text keeps
			// its spaces but runs of spaces outside quotes shrink to one.
			case "set": Set(a[0], string.Join(" ", a.Skip(1))); break;
			case "print": Print(a[0]); break;
			default: throw new ArgumentException("unknown command");
		}
	}

	static GameObject Find(string name)
	{
		return StandIn.Named(name) ?? throw new ArgumentException("no object named " + name);
	}

	static Type TypeNamed(string name)
	{
		return StandIn.FindType(name) ?? throw new ArgumentException("no type named " + name);
	}

	static void Add(GameObject g, IEnumerable<string> types)
	{
		// Types are resolved one at a time, so an unknown name throws only after the components
		// before it in the list are already attached.
		foreach (string t in types) StandIn.AddComponent(g, TypeNamed(t));
	}

	/// <summary>NAME.TYPE.MEMBER (a component's member, or the object's own when TYPE is
	/// GameObject) or TYPE.MEMBER (static): the target object and the member.</summary>
	static (object target, MemberInfo member) Member(string path)
	{
		// Exactly three parts are read as an object's member. Any other count is read as a static
		// member, with the first part as the type and the last part as the member.
		string[] p = path.Split('.');
		object target = null;
		Type type;
		if (p.Length == 3)
		{
			GameObject g = Find(p[0]);
			type = p[1] == "GameObject" ? typeof(GameObject) : TypeNamed(p[1]);
			// For GameObject the object itself is the target. Otherwise the target is the object's
			// first live component of that type or of a subclass of it.
			target = type == typeof(GameObject) ? g : g.GetComponent(type) ?? throw new ArgumentException(p[0] + " has no " + p[1]);
		}
		else type = TypeNamed(p[0]);
		// Only public fields and properties are found here (methods go through call); when several
		// match, the first is used.
		MemberInfo m = type.GetMember(p[p.Length - 1], MemberTypes.Field | MemberTypes.Property, Public).FirstOrDefault();
		return (target, m ?? throw new ArgumentException(p[1 % p.Length] + " has no public " + p[p.Length - 1]));
	}

	static Type TypeOf(MemberInfo m) { return m is FieldInfo f ? f.FieldType : ((PropertyInfo)m).PropertyType; }

	void Set(string path, string value)
	{
		var (target, m) = Member(path);
		// The text is converted to the member's declared type before assignment. A property
		// without a setter makes SetValue throw, and Run prints that as an error.
		object v = Convert(value, TypeOf(m));
		if (m is FieldInfo f) f.SetValue(target, v); else ((PropertyInfo)m).SetValue(target, v);
	}

	void Print(string path)
	{
		// A bare object name prints a summary, for example Logo: active, position (0.0, 1.0, 0.0),
		// texture logo. The texture part appears only when the object has a GUITexture, and it
		// ends with (hidden) when that GUITexture is disabled.
		if (!path.Contains('.'))
		{
			GameObject g = Find(path);
			GUITexture t = g.guiTexture;
			StandIn.Out.WriteLine(path + ": " + (g.activeInHierarchy ? "active" : "inactive") + ", position " + g.transform.position +
				(t != null ? ", texture " + (t.texture != null ? t.texture.name : "none") + (t.enabled ? "" : " (hidden)") : ""));
			return;
		}
		var (target, m) = Member(path);
		object v = m is FieldInfo f ? f.GetValue(target) : ((PropertyInfo)m).GetValue(target);
		StandIn.Out.WriteLine(path + " = " + Show(v));
	}

	static string Show(object v)
	{
		// An engine object prints its name, and a destroyed one tests false and prints null.
		if (v is UnityEngine.Object o) return o ? o.name : "null";
		// An array prints its elements joined by commas, each shown by these same rules.
		if (v is Array arr) return string.Join(",", arr.Cast<object>().Select(Show));
		// A plain class prints as field=value pairs joined by ';', the same form Convert reads
		// back.
		if (v != null && Plain(v.GetType()))
			return string.Join(";", v.GetType().GetFields().Select(f => f.Name + "=" + Show(f.GetValue(v))));
		// Everything else uses invariant formatting, so 1.5f prints 1.5 and true prints True.
		return v == null ? "null" : System.Convert.ToString(v, CultureInfo.InvariantCulture);
	}

	/// <summary>The one object of each plain class (a save reader...) that `call` keeps for its methods.</summary>
	readonly Dictionary<Type, object> kept = new Dictionary<Type, object>();

	/// <summary>A plain [Serializable] class of the game's, which the inspector shows field by field.</summary>
	static bool Plain(Type t)
	{
		// The public parameterless constructor is required because Convert and Call create these
		// objects with Activator.CreateInstance. Engine objects are excluded so that Show prints
		// them by name instead.
		return t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly.GetName().Name == "Game" && !typeof(UnityEngine.Object).IsAssignableFrom(t)
			&& t.GetConstructor(Type.EmptyTypes) != null;
	}

	void Call(string[] a)
	{
		// The method name is whatever follows the last dot, and everything before it must be a
		// type name FindType knows. With no dot at all, Substring throws and the line is reported
		// as an error.
		int dot = a[0].LastIndexOf('.');
		Type type = TypeNamed(a[0].Substring(0, dot));
		string name = a[0].Substring(dot + 1);
		// Engine object types offer only their static methods; other classes offer instance
		// methods as well.
		bool plain = !typeof(UnityEngine.Object).IsAssignableFrom(type);
		// The overload is chosen by argument count alone, and the first match wins.
		MethodInfo m = type.GetMethods(BindingFlags.Public | BindingFlags.Static | (plain ? BindingFlags.Instance : 0))
			.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == a.Length - 1)
			?? throw new ArgumentException(type.Name + " has no public " + (plain ? "" : "static ") + name);
		// The first instance call on a type creates one object of it, and every later call reuses
		// that object, so state left by earlier calls carries over.
		object target = m.IsStatic ? null : kept.TryGetValue(type, out object o) ? o : kept[type] = Activator.CreateInstance(type);
		// Each argument word is converted to its parameter's type the same way set converts
		// values.
		object result = m.Invoke(target, m.GetParameters().Select((p, i) => Convert(a[i + 1], p.ParameterType)).ToArray());
		// Void methods print nothing; any other result prints as NAME = value.
		if (m.ReturnType != typeof(void)) StandIn.Out.WriteLine(a[0] + " = " + Show(result));
	}

	static object Parse(string s)
	{
		// Integers are tried first, so 3 becomes an int and 3.5 a float; anything else stays a
		// string.
		if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
		if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
		return s;
	}

	/// <summary>A value as the inspector would take it: numbers, true/false, enum names, text,
	/// x,y,z, r,g,b,a, comma lists, and objects by name; textures, clips and sounds are blank
	/// placeholders with that name.</summary>
	static object Convert(string s, Type t)
	{
		// n parses the comma-separated numbers of a vector, colour or rectangle.
		float[] n() => s.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
		if (t == typeof(string)) return s;
		// An empty value gives an empty array. Otherwise each comma-separated part is trimmed and
		// converted to the element type, so "1, 2,3" into int[] gives 1, 2 and 3; elements
		// themselves can't contain commas.
		if (t.IsArray)
		{
			if (s == "") return Array.CreateInstance(t.GetElementType(), 0);
			string[] parts = s.Split(',');
			Array arr = Array.CreateInstance(t.GetElementType(), parts.Length);
			for (int i = 0; i < parts.Length; i++) arr.SetValue(Convert(parts[i].Trim(), t.GetElementType()), i);
			return arr;
		}
		// Names are matched case-sensitively, and a number also parses as that enum value.
		if (t.IsEnum) return Enum.Parse(t, s);
		if (t == typeof(bool)) return bool.Parse(s);
		// Vector3 accepts two numbers and sets z to 0; Color accepts three numbers and sets alpha
		// to 1.
		if (t == typeof(Vector3)) { float[] v = n(); return new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0); }
		if (t == typeof(Vector2)) { float[] v = n(); return new Vector2(v[0], v[1]); }
		if (t == typeof(Color)) { float[] v = n(); return new Color(v[0], v[1], v[2], v.Length > 3 ? v[3] : 1); }
		if (t == typeof(Rect)) { float[] v = n(); return new Rect(v[0], v[1], v[2], v[3]); }
		if (t.IsPrimitive || t == typeof(decimal)) return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
		// The word null sets any reference-typed member below it to null.
		if (s == "null") return null;
		if (t == typeof(GameObject)) return Find(s);
		// A component value names an object, which must carry a component of that type.
		if (typeof(Component).IsAssignableFrom(t)) return Find(s).GetComponent(t) ?? throw new ArgumentException(s + " has no " + t.Name);
		if (typeof(UnityEngine.Object).IsAssignableFrom(t) && t != typeof(UnityEngine.Object))
		{
			// Other asset types become new, empty objects of that type that carry only the given
			// name.
			UnityEngine.Object placeholder = (UnityEngine.Object)Activator.CreateInstance(t, t == typeof(TextAsset) ? new object[] { "" } : null);
			placeholder.name = s;
			return placeholder;
		}
		// A member typed as Object or object takes the named object when one exists; otherwise it
		// takes Parse's number or text.
		if (t == typeof(UnityEngine.Object) || t == typeof(object)) return (object)StandIn.Named(s) ?? Parse(s);
		if (Plain(t))
		{
			// a [Serializable] class as the inspector holds it: field=value;field=value
			object o = Activator.CreateInstance(t);
			// Empty pairs, such as one left by a trailing ';', are skipped. Each pair splits at
			// its first '=' only, so name=top;points=3 sets two fields, while a pair with no '='
			// throws.
			foreach (string pair in s.Split(';', StringSplitOptions.RemoveEmptyEntries))
			{
				string[] kv = pair.Split('=', 2);
				FieldInfo f = t.GetField(kv[0].Trim()) ?? throw new ArgumentException(t.Name + " has no public " + kv[0]);
				f.SetValue(o, Convert(kv[1].Trim(), f.FieldType));
			}
			return o;
		}
		// Any other type cannot be set from a script, and the line is reported as an error.
		throw new ArgumentException("can't set a " + t.Name);
	}
}
