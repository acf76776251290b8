// The host's typed input: what a player's fingers, the physics engine and the buttons do to the scene.
// Every line but `wait` and `show` runs one frame after it acts.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Start must be called before Execute, since it registers the scenes that the "scene" command and
/// Engine.Load depend on.
/// </summary>
public static class Host
{
	/// <summary>Builds the scene and runs it until everything in it has started.</summary>
	public static void Start(string scene)
	{
		Scenes.Register();
		// The index follows the order of Scenes.names, so "Main Menu" loads as 0 and "Game" as 1.
		Engine.Load(Array.IndexOf(Scenes.names, scene));
		Engine.Run(0.1f);
	}

	public static void Execute(string line)
	{
		// A double-quoted run becomes one word without its quotes, because group 1 matches only in
		// that case; for example, send "Main Camera" Foo gives send, Main Camera and Foo.
		string[] a = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
		// Empty or blank lines and lines whose first word starts with # are ignored.
		if (a.Length == 0 || a[0].StartsWith("#")) return;
		// Numbers use the invariant culture, so the decimal mark is always a dot. A missing word
		// raises IndexOutOfRangeException and a bad number raises FormatException, and the catch
		// below reports both.
		float F(int i) => float.Parse(a[i], CultureInfo.InvariantCulture);
		try
		{
			switch (a[0])
			{
				// These two return here, so they skip the shared Engine.Frame call after the
				// switch.
				case "wait": Engine.Run(F(1)); return;
				case "show": if (a.Length > 1) Show(Find(a[1])); else Show(); return;
				case "tap": Input.Tap(F(1), F(2)); break;
				case "lift": Input.Lift(); break;
				// The fourth word, if present, is the message argument; otherwise null is sent.
				case "send": Find(a[1]).SendMessage(a[2], a.Length > 3 ? a[3] : null); break;
				case "scene": Application.LoadLevel(a[1]); break;
				// The drag point is used only when there are more than five words; a fourth word
				// on its own is ignored.
				case "click": Click(Find(a[1]), new Vector3(F(2), F(3)), a.Length > 5 ? new Vector3(F(4), F(5)) : (Vector3?)null); break;
				case "move":
					var moved = Find(a[1]).transform;
					// Only x and y change, so the object keeps its depth. A rotation, if given, is
					// set about the z axis alone.
					moved.position = new Vector3(F(2), F(3), moved.position.z);
					if (a.Length > 4) moved.eulerAngles = new Vector3(0, 0, F(4));
					break;
				case "push":
					var body = Find(a[1]).rigidbody;
					body.velocity = new Vector3(F(2), F(3));
					if (a.Length > 4) body.angularVelocity = new Vector3(0, 0, F(4));
					break;
				case "hit":
					GameObject x = Find(a[1]), y = Find(a[2]);
					Collider cx = x.GetComponent<Collider>(), cy = y.GetComponent<Collider>();
					// The message names the object without a collider, and names the first object
					// when both lack one.
					if (!cx || !cy) throw new ArgumentException((cx ? a[2] : a[1]) + " has no collider");
					// Each object gets OnTriggerEnter with the other's collider.
					// DontRequireReceiver lets objects with no such handler pass silently.
					x.SendMessage("OnTriggerEnter", cy, SendMessageOptions.DontRequireReceiver);
					y.SendMessage("OnTriggerEnter", cx, SendMessageOptions.DontRequireReceiver);
					break;
				case "touch":
					GameObject obj = Find(a[1]);
					// Words after the second name are child names of the first object. A missing
					// child makes FindChild return null, and the resulting NullReferenceException
					// is caught below.
					Engine.Touch(obj, Find(a[2]), a.Skip(3).Select(p => obj.transform.FindChild(p).GetComponent<Collider>()).ToArray());
					break;
				case "leave": Engine.Leave(Find(a[1]), Find(a[2])); break;
				// Unknown commands also skip the frame.
				default: Console.WriteLine("Unknown command: " + a[0]); return;
			}
			Engine.Frame();
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is NullReferenceException)
		{
			// Only argument, format, index and null errors end up here; any other exception leaves
			// Execute.
			Console.WriteLine("Can't do \"" + line + "\": " + e.Message);
		}
	}

	/// <summary>
	/// GameObject.Find sees only active objects. Turning null into ArgumentException lets Execute
	/// report it instead of failing later.
	/// </summary>
	static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object named " + name);

	// The mouse goes down on the object, is dragged for a while if a second point is given, and goes up.
	static void Click(GameObject target, Vector3 down, Vector3? to)
	{
		Input.mousePosition = down;
		target.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
		// With no drag point the loop never runs. With one, it runs ten frames, each moving the
		// mouse to the point and sending OnMouseDrag.
		for (int i = 0; to != null && i < 10; i++)
		{
			Engine.Frame();
			Input.mousePosition = to.Value;
			target.SendMessage("OnMouseDrag", null, SendMessageOptions.DontRequireReceiver);
		}
		// Up always follows at least one frame after down: one frame in total for a plain click,
		// eleven for a drag.
		Engine.Frame();
		target.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>The screen: every active text, slider, button and panel.</summary>
	static void Show()
	{
		// Text meshes whose world x scale is zero are skipped.
		foreach (TextMesh t in Object.FindObjectsOfType(typeof(TextMesh)).Cast<TextMesh>().Where(t => t.transform.lossyScale.x != 0))
			Console.WriteLine(t.name + ": " + t.text.Replace("\n", " / "));
		foreach (UISlider s in Object.FindObjectsOfType(typeof(UISlider)))
			Console.WriteLine(s.name + ": " + s.Value.ToString("0.00", CultureInfo.InvariantCulture));
		foreach (UIButton b in Object.FindObjectsOfType(typeof(UIButton)))
			Console.WriteLine(b.name + ": " + b.controlState);
		foreach (UIStateToggleBtn b in Object.FindObjectsOfType(typeof(UIStateToggleBtn)))
			Console.WriteLine(b.name + ": state " + b.StateNum);
		foreach (UIPanel p in Object.FindObjectsOfType(typeof(UIPanel)))
			Console.WriteLine(p.name + ": " + p.shown);
	}

	/// <summary>An object's place and the fields of its scripts.</summary>
	static void Show(GameObject g)
	{
		Console.WriteLine(g.name + " at " + g.transform.position + ", rotation " + g.transform.eulerAngles);
		foreach (var c in g.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			// The fields listed are public and private instance fields, leaving out NonSerialized
			// ones and any whose name contains "<", such as auto-property backing fields.
			var fields = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Where(f => !f.IsNotSerialized && !f.Name.Contains("<"));
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", fields.Select(f => f.Name + " = " + Text(f.GetValue(c)))));
		}
	}

	/// <summary>
	/// The string case must come before IEnumerable, or strings would print as character lists. A
	/// destroyed Unity object tests false and prints "null". Collections print their items
	/// recursively.
	/// </summary>
	static string Text(object value) => value switch
	{
		null => "null",
		Object o => o ? o.name : "null",
		string s => "\"" + s.Replace("\n", " / ") + "\"",
		IEnumerable list => "[" + string.Join(", ", list.Cast<object>().Select(Text)) + "]",
		IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
		_ => value.ToString()
	};
}
