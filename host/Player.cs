/*
 * Turns the player's text commands into simulated input. Command splits a line into a command and
 * its argument and calls one of the actions. Each pointer action sets the collider, world point
 * and texture coordinate the Engine treats as under the pointer, sets UnityEngine.Input's mouse
 * position, button and touch, and runs frames through Engine.Frame so that scripts see press, move
 * and release in separate frames. Reports and echoes go to Out, and errors from lookup and parsing
 * are printed there instead of ending the run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityStandIn;

// The touch screen and keyboard: turns the player's commands into pointer, touch and key input over frames.
public static class Player
{
	/// <summary>
	/// Every echo and report goes through this writer, so replacing it redirects all of them.
	/// </summary>
	public static TextWriter Out = Console.Out;

	public static GameObject Target(string name)
	{
		GameObject g = GameObject.Find(name);
		// Command catches this ArgumentException and prints its message.
		if (g == null) throw new ArgumentException("no active object named " + name);
		return g;
	}

	// Where an object is on the screen, through the camera that shows it (the HUD camera for HUD objects).
	public static Vector3 ScreenPoint(GameObject g)
	{
		// Objects on the HUD layer are projected through HUDCamera and everything else through
		// Camera.main; without a camera the screen centre is used, and depth is always dropped.
		GameObject hud = g.layer == Build.HudLayer ? GameObject.Find("HUDCamera") : null;
		Camera cam = hud != null ? hud.GetComponent<Camera>() : Camera.main;
		if (cam == null) return new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		Vector3 p = cam.WorldToScreenPoint(g.transform.position);
		return new Vector3(p.x, p.y, 0);
	}

	static void PointAt(GameObject g, Vector3 screen)
	{
		// A null object clears both the 3D and the 2D collider and the world point, which leaves
		// nothing under the pointer.
		Engine.PointerCollider = g == null ? null : g.GetComponent<Collider>();
		Engine.PointerCollider2D = g == null ? null : g.GetComponent<Collider2D>();
		Engine.PointerPoint = g == null ? (Vector3?)null : g.transform.position;
		UnityEngine.Input.mousePosition = screen;
	}

	static Touch TouchAt(Vector3 p, TouchPhase phase, Vector2 delta)
	{
		// A single finger (id 0) with one tap.
		return new Touch { fingerId = 0, position = new Vector2(p.x, p.y), phase = phase, deltaPosition = delta, tapCount = 1 };
	}

	public static void Press(GameObject g)
	{
		Vector3 p = ScreenPoint(g);
		PointAt(g, p);
		UnityEngine.Input.SetMouseButton(0, true);
		UnityEngine.Input.SetTouches(TouchAt(p, TouchPhase.Began, Vector2.zero));
		Engine.Frame();
	}

	public static void Release()
	{
		UnityEngine.Input.SetMouseButton(0, false);
		// The Ended touch comes at the last mouse position, and the frame runs while the pointer
		// is still on the object; only after that frame is the target cleared.
		UnityEngine.Input.SetTouches(TouchAt(UnityEngine.Input.mousePosition, TouchPhase.Ended, Vector2.zero));
		Engine.Frame();
		PointAt(null, UnityEngine.Input.mousePosition);
	}

	public static void Click(string name)
	{
		Press(Target(name));
		Release();
		// An extra frame after the release frame.
		Engine.Frame();
	}

	// Press on FROM, move over TO in steps, release there.
	public static void Drag(string from, string to, int steps = 10)
	{
		GameObject a = Target(from);
		Vector3 start = ScreenPoint(a);
		Press(a);
		// The target is looked up only after the press frame has run.
		GameObject b = Target(to);
		Vector3 end = ScreenPoint(b);
		for (int i = 1; i <= steps; i++)
		{
			Vector3 prev = UnityEngine.Input.mousePosition;
			// With 10 steps, step 1 is 10% of the way and step 10 lands on the end. Until the last
			// step the pointer's collider stays the one set by Press.
			Vector3 p = Vector3.Lerp(start, end, i / (float)steps);
			UnityEngine.Input.mousePosition = p;
			if (i == steps) PointAt(b, p);
			UnityEngine.Input.SetTouches(TouchAt(p, TouchPhase.Moved, new Vector2(p.x - prev.x, p.y - prev.y)));
			Engine.Frame();
		}
		Release();
		Engine.Frame();
	}

	// A point on an object: "NAME" (its centre) or "NAME@U,V", the point at texture coordinate (U, V) of its collider
	// (a box collider's front face, or else Unity's Quad: a unit square in the local XY plane); raycasts report both.
	static GameObject Spot(string spec, out Vector3 world, out Vector2 uv)
	{
		int at = spec.LastIndexOf('@');
		GameObject g = Target(at < 0 ? spec : spec.Substring(0, at));
		uv = new Vector2(0.5f, 0.5f);
		if (at >= 0)
		{
			string[] p = spec.Substring(at + 1).Split(',');
			uv = new Vector2(float.Parse(p[0], CultureInfo.InvariantCulture), float.Parse(p[1], CultureInfo.InvariantCulture));
		}
		BoxCollider box = g.GetComponent<BoxCollider>();
		Vector3 local = new Vector3(uv.x - 0.5f, uv.y - 0.5f, 0);
		// Minus half the depth places the point on the face toward negative local z.
		if (box != null) local = box.center + new Vector3(local.x * box.size.x, local.y * box.size.y, -0.5f * box.size.z);
		world = g.transform.TransformPoint(local);
		return g;
	}

	static Vector3 PointAtSpot(GameObject g, Vector3 world, Vector2 uv)
	{
		GameObject hud = g.layer == Build.HudLayer ? GameObject.Find("HUDCamera") : null;
		Camera cam = hud != null ? hud.GetComponent<Camera>() : Camera.main;
		Vector3 p = cam == null ? new Vector3(Screen.width / 2f, Screen.height / 2f, 0) : cam.WorldToScreenPoint(world);
		p.z = 0;
		PointAt(g, p);
		// This overrides the object's centre, which PointAt set, with the exact spot.
		Engine.PointerPoint = world;
		Engine.PointerTextureCoord = uv;
		return p;
	}

	// Press and release at SPEC (see Spot).
	public static void ClickAt(string spec)
	{
		Vector3 world; Vector2 uv;
		GameObject g = Spot(spec, out world, out uv);
		Vector3 p = PointAtSpot(g, world, uv);
		UnityEngine.Input.SetMouseButton(0, true);
		UnityEngine.Input.SetTouches(TouchAt(p, TouchPhase.Began, Vector2.zero));
		Engine.Frame();
		Release();
		Engine.Frame();
	}

	// Press at FROM, move to TO in steps, release there; on one object the pointer slides over its texture coordinates.
	public static void DragAt(string from, string to, int steps = 10)
	{
		Vector3 wa, wb; Vector2 ua, ub;
		// Both spots are resolved before the press, so both objects must already be active.
		GameObject a = Spot(from, out wa, out ua), b = Spot(to, out wb, out ub);
		Vector3 start = PointAtSpot(a, wa, ua);
		UnityEngine.Input.SetMouseButton(0, true);
		UnityEngine.Input.SetTouches(TouchAt(start, TouchPhase.Began, Vector2.zero));
		Engine.Frame();
		// PointAtSpot on b is used here to get the end screen point, but it also moves the pointer
		// target to b, so the next line points back at a.
		Vector3 end = a == b ? start : PointAtSpot(b, wb, ub);
		if (a != b) PointAtSpot(a, wa, ua);
		for (int i = 1; i <= steps; i++)
		{
			float t = i / (float)steps;
			Vector3 prev = UnityEngine.Input.mousePosition, p;
			// On one object, each step interpolates the world point and the texture coordinate.
			// Across two objects, the middle steps move only the mouse position and the last step
			// targets b.
			if (a == b) p = PointAtSpot(a, Vector3.Lerp(wa, wb, t), (Vector2)Vector3.Lerp(ua, ub, t));
			else if (i == steps) p = PointAtSpot(b, wb, ub);
			else UnityEngine.Input.mousePosition = p = Vector3.Lerp(start, end, t);
			UnityEngine.Input.SetTouches(TouchAt(p, TouchPhase.Moved, new Vector2(p.x - prev.x, p.y - prev.y)));
			Engine.Frame();
		}
		Release();
		Engine.Frame();
	}

	public static void Key(string key)
	{
		// Case is ignored, so "space" parses as KeyCode.Space; an unknown name throws
		// ArgumentException.
		KeyCode k = (KeyCode)Enum.Parse(typeof(KeyCode), key, true);
		UnityEngine.Input.SetKey(k, true);
		Engine.Frame();
		UnityEngine.Input.SetKey(k, false);
		Engine.Frame();
	}

	// Types into the open on-screen keyboard and the focused input field.
	public static void Type(string text)
	{
		// The keyboard's text is set and marked done before the frame, and the keyboard is closed
		// only in the frame after.
		if (TouchScreenKeyboard.Current != null) { TouchScreenKeyboard.Current.text = text; TouchScreenKeyboard.Current.done = true; }
		UnityEngine.UI.InputField f = UnityEngine.UI.Selectable.Selected as UnityEngine.UI.InputField;
		if (f != null) f.text = text;
		Engine.Frame();
		if (TouchScreenKeyboard.Current != null) TouchScreenKeyboard.Current.active = false;
		Engine.Frame();
	}

	public static void Wait(float seconds) { Engine.Run(seconds); }

	/// <summary>
	/// Two frames run after the load request.
	/// </summary>
	public static void Scene(int index) { UnityEngine.SceneManagement.SceneManager.LoadScene(index); Engine.Frames(2); }

	public static string Tree()
	{
		StringBuilder sb = new StringBuilder("scene " + Engine.LoadedScene + " (" + Engine.LoadedSceneName + ")\n");
		foreach (GameObject r in Engine.Roots()) Tree(r.transform, 0, sb);
		return sb.ToString();
	}

	static void Tree(Transform t, int depth, StringBuilder sb)
	{
		// An inactive object is skipped together with its whole subtree.
		if (!t.gameObject.activeInHierarchy) return;
		sb.Append(new string(' ', depth * 2)).Append(t.name);
		string[] comps = t.gameObject.GetComponents<Component>().Where(c => !(c is Transform)).Select(c => c.GetType().Name).ToArray();
		if (comps.Length > 0) sb.Append(" [").Append(string.Join(", ", comps)).Append("]");
		TextMesh tm = t.GetComponent<TextMesh>();
		if (tm != null) sb.Append(" \"").Append(tm.text).Append("\"");
		sb.Append('\n');
		for (int i = 0; i < t.childCount; i++) Tree(t.GetChild(i), depth + 1, sb);
	}

	// One object's state: its place, texts, sprites, colours and each component's fields.
	public static string Show(string name)
	{
		GameObject g = Target(name);
		StringBuilder sb = new StringBuilder(g.name + " active=" + g.activeInHierarchy + " position=" + g.transform.position + "\n");
		foreach (Component c in g.GetComponents<Component>())
		{
			if (c is Transform) continue;
			sb.Append("  ").Append(c.GetType().Name).Append('\n');
			// Declared public instance fields are collected up the class chain, stopping at
			// Component, Behaviour or MonoBehaviour.
			for (Type t = c.GetType(); t != null && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					sb.Append("    ").Append(f.Name).Append(" = ").Append(Describe(f.GetValue(c))).Append('\n');
		}
		return sb.ToString();
	}

	static string Describe(object v)
	{
		if (v == null) return "null";
		UnityEngine.Object o = v as UnityEngine.Object;
		// A destroyed Unity object converts to false and prints as "null".
		if (o != null) return o ? o.name : "null";
		// At most 12 elements are printed, followed by an ellipsis when there are more.
		if (v is Array) return "[" + string.Join(", ", ((Array)v).Cast<object>().Take(12).Select(Describe)) + (((Array)v).Length > 12 ? ", …" : "") + "]";
		return Convert.ToString(v, CultureInfo.InvariantCulture);
	}

	// Runs one command line; answers false when the player quits.
	public static bool Command(string line)
	{
		line = line.Trim();
		// Blank lines and lines starting with # are skipped without an echo.
		if (line.Length == 0 || line.StartsWith("#")) return true;
		int sp = line.IndexOf(' ');
		// Only the first space separates the command from its argument.
		string cmd = sp < 0 ? line : line.Substring(0, sp), arg = sp < 0 ? "" : line.Substring(sp + 1).Trim();
		Out.WriteLine("> " + line);
		try
		{
			switch (cmd)
			{
				case "click": Click(arg); break;
				case "drag":
				{
					// drag NAME TARGET [STEPS]: more steps make a slower stroke, fewer a faster swipe
					string[] p = arg.Split(new[] { ' ' }, 2), q = arg.Split(' ');
					int steps;
					// "drag A B 5" splits into three parts and uses 5 steps. Otherwise the first
					// word is the source and the rest the target; with a single word, p[1] throws
					// IndexOutOfRangeException, which is caught.
					if (q.Length == 3 && int.TryParse(q[2], out steps)) Drag(q[0], q[1], steps); else Drag(p[0], p[1]);
					break;
				}
				case "clickat": ClickAt(arg); break;
				// Always uses the default 10 steps.
				case "dragat": { string[] p = arg.Split(new[] { ' ' }, 2); DragAt(p[0], p[1]); break; }
				case "key": Key(arg); break;
				case "type": Type(arg); break;
				case "wait": Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
				case "scene": Scene(int.Parse(arg)); break;
				case "show": Out.Write(arg == "" ? Tree() : Show(arg)); break;
				case "prefs": foreach (var kv in UnityEngine.PlayerPrefs.All()) Out.WriteLine("  " + kv.Key + " = " + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)); break;
				case "pause": Engine.Pause(true); break;
				case "resume": Engine.Pause(false); Engine.Frame(); break;
				// Returns false at once, skipping the quit check below.
				case "quit": Application.Quit(); return false;
				default: Out.WriteLine("unknown command: " + cmd); break;
			}
		}
		catch (ArgumentException e) { Out.WriteLine(e.Message); }
		catch (FormatException e) { Out.WriteLine(e.Message); }
		catch (OverflowException e) { Out.WriteLine(e.Message); }
		catch (IndexOutOfRangeException e) { Out.WriteLine(e.Message); }
		// A quit request the Engine reports during any frame also ends the command loop.
		return !Engine.QuitRequested;
	}
}
