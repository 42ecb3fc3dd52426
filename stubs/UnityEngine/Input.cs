// Stand-in for Unity (UnityEngine): input, the pointer, raycasts and colliders. There is no renderer to hit-test
// against: a raycast answers with the collider that the host's pointer is on; triggers fire on overlapping boxes.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityStandIn;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276
	}
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
		public int tapCount { get; set; }
	}

	public static class Input
	{
		static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
		static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		static readonly List<Touch> touches = new List<Touch>();
		static Collider mouseDownOn;
		static Vector3 dragFrom;

		public static Vector3 mousePosition { get; set; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int i) { return touches[i]; }
		public static bool GetMouseButton(int b) { return held[b]; }
		public static bool GetMouseButtonDown(int b) { return down[b]; }
		public static bool GetMouseButtonUp(int b) { return up[b]; }
		public static bool GetKey(KeyCode k) { return keysHeld.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return keysDown.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return keysUp.Contains(k); }
		public static bool GetKey(string k) { return GetKey(KeyOf(k)); }
		public static bool GetKeyDown(string k) { return GetKeyDown(KeyOf(k)); }
		public static bool GetKeyUp(string k) { return GetKeyUp(KeyOf(k)); }
		/// <summary>
		/// Parses KeyCode member names without regard to case, so "uparrow" works but Unity's "up"
		/// gives None. An unknown name reads as not pressed here, while Unity throws an
		/// ArgumentException.
		/// </summary>
		static KeyCode KeyOf(string k) { KeyCode c; return Enum.TryParse(k, true, out c) ? c : KeyCode.None; }

		// ----- what the host (the touch screen and keyboard) sets before a frame -----
		internal static void Reset() { Array.Clear(held, 0, 3); Array.Clear(down, 0, 3); Array.Clear(up, 0, 3); keysHeld.Clear(); keysDown.Clear(); keysUp.Clear(); touches.Clear(); mouseDownOn = null; mousePosition = Vector3.zero; }
		public static void SetMouseButton(int b, bool pressed)
		{
			if (pressed && !held[b]) down[b] = true;
			if (!pressed && held[b]) up[b] = true;
			held[b] = pressed;
		}
		public static void SetKey(KeyCode k, bool pressed)
		{
			if (pressed && keysHeld.Add(k)) keysDown.Add(k);
			if (!pressed && keysHeld.Remove(k)) keysUp.Add(k);
		}
		public static void SetTouches(params Touch[] t) { touches.Clear(); touches.AddRange(t); }
		internal static void EndFrame()
		{
			Array.Clear(down, 0, 3); Array.Clear(up, 0, 3); keysDown.Clear(); keysUp.Clear();
			for (int i = 0; i < touches.Count; i++)
			{
				Touch t = touches[i];
				if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) { touches.RemoveAt(i--); continue; }
				if (t.phase == TouchPhase.Began || t.phase == TouchPhase.Moved) { t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; touches[i] = t; }
			}
		}

		// OnMouseDown/Drag/Up/UpAsButton on the collider under the pointer, before Update, as Unity sends them.
		internal static void MouseEvents()
		{
			Collider c = Physics.PointerTarget(Physics.DefaultRaycastLayers);
			if (down[0] && c != null) { mouseDownOn = c; c.gameObject.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver); }
			else if (held[0] && mouseDownOn != null && mouseDownOn) mouseDownOn.gameObject.SendMessage("OnMouseDrag", SendMessageOptions.DontRequireReceiver);
			if (held[0] && !down[0] && mouseDownOn != null && mouseDownOn) UI.ScrollRect.Drag(mouseDownOn.transform, mousePosition - dragFrom);
			dragFrom = mousePosition;
			if (up[0] && mouseDownOn != null)
			{
				if (mouseDownOn) mouseDownOn.gameObject.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
				if (mouseDownOn && c == mouseDownOn) c.gameObject.SendMessage("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
				mouseDownOn = null;
			}
		}
	}

	public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

	// The on-screen keyboard: the host types into the one that is open.
	public class TouchScreenKeyboard
	{
		public static bool hideInput { get; set; }
		/// <summary>
		/// Always true here; Unity reports false on platforms without an on-screen keyboard.
		/// </summary>
		public static bool isSupported { get { return true; } }
		public static TouchScreenKeyboard Current;
		public string text { get; set; }
		public bool active { get; set; }
		public bool done { get; set; }
		public static TouchScreenKeyboard Open(string text) { return Open(text, TouchScreenKeyboardType.Default); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type, bool autocorrection = true, bool multiline = false, bool secure = false, bool alert = false, string placeholder = "")
		{
			// Every argument after text is ignored.
			return Current = new TouchScreenKeyboard { text = text ?? "", active = true };
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; set; }
		public Vector3 point { get; set; }
		public Vector2 textureCoord { get; set; }
		public float distance { get; set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; set; }
		public Vector2 point { get; set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public static implicit operator bool(RaycastHit2D h) { return h.collider != null; }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		internal static Collider PointerTarget(int layerMask)
		{
			Collider c = Engine.PointerCollider;
			if (c == null || !c || !c.enabled || !c.gameObject.activeInHierarchy) return null;
			if ((layerMask & (1 << c.gameObject.layer)) == 0) return null;
			return c;
		}
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Raycast(ray, out hit, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = new RaycastHit();
			Collider c = PointerTarget(layerMask);
			if (c == null || (ray.camera != null && (ray.camera.cullingMask & (1 << c.gameObject.layer)) == 0)) return false;
			Vector3 p = Engine.PointerPoint ?? c.transform.position;
			hit = new RaycastHit { collider = c, point = p, textureCoord = Engine.PointerTextureCoord, distance = Vector3.Distance(ray.origin, p) };
			if (hit.distance > maxDistance) { hit = new RaycastHit(); return false; } // out of the ray's reach (e.g. another camera's objects)
			return true;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(new Ray(origin, direction), out hit); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) { return Raycast(new Ray(origin, direction), out hit, maxDistance); }

		// Trigger and collision messages: sent while two colliders' world boxes overlap (enter, stay, exit).
		static readonly HashSet<Tuple<Component, Component>> touching = new HashSet<Tuple<Component, Component>>();
		internal static void Step()
		{
			var now = new HashSet<Tuple<Component, Component>>();
			List<Component> found = new List<Component>();
			foreach (GameObject r in Engine.Roots()) Colliders(r.transform, found);
			Component[] cols = found.ToArray();
			bool[] body = cols.Select(Body).ToArray();
			Bounds[] box = cols.Select(Box).ToArray();
			for (int i = 0; i < cols.Length; i++)
				for (int j = i + 1; j < cols.Length; j++)
				{
					if ((cols[i] is Collider) != (cols[j] is Collider) || cols[i].gameObject == cols[j].gameObject) continue;
					if (!body[i] && !body[j]) continue; // Unity: two colliders without a Rigidbody never meet
					if (Overlap(box[i], box[j])) now.Add(Tuple.Create(cols[i], cols[j]));
				}
			// A collider that an earlier message of this step turned off (or whose object went off) hears no more.
			foreach (var p in now) if (Live(p.Item1) && Live(p.Item2)) Send(p, touching.Contains(p) ? "Stay" : "Enter");
			foreach (var p in touching.ToArray()) if (!now.Contains(p) && p.Item1 && p.Item2) Send(p, "Exit");
			touching.Clear(); touching.UnionWith(now);
			// A particle system with its collision module on, while its object is on and it is not stopped, sends
			// OnParticleCollision each step to the colliders in the space its particles fill (the box of its object's place
			// and scale), and to itself once for each of them.
			foreach (ParticleSystem ps in Object.FindObjectsOfType<ParticleSystem>())
			{
				if (!ps.collides || ps.stopped) continue;
				Vector3 s = ps.transform.lossyScale;
				Bounds fill = new Bounds(ps.transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
				foreach (Component c in cols)
					if (c is Collider && c.gameObject != ps.gameObject && Live(c) && ps && Overlap(fill, Box(c)))
					{
						c.gameObject.SendMessage("OnParticleCollision", ps.gameObject, SendMessageOptions.DontRequireReceiver);
						ps.gameObject.SendMessage("OnParticleCollision", c.gameObject, SendMessageOptions.DontRequireReceiver);
					}
			}
		}
		// The enabled colliders of active objects (an inactive object's children are skipped without a look).
		static void Colliders(Transform t, List<Component> into)
		{
			if (t.gameObject.destroyed || !t.gameObject.activeSelf) return;
			foreach (Component x in t.gameObject.components) if ((x is Collider && ((Collider)x).enabled) || (x is Collider2D && ((Collider2D)x).enabled)) into.Add(x);
			foreach (Transform c in t.children) Colliders(c, into);
		}
		static bool Live(Component c) { return c && c.gameObject.activeInHierarchy && (c is Collider ? ((Collider)c).enabled : ((Collider2D)c).enabled); }
		static bool Body(Component c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
				if (c is Collider ? t.GetComponent<Rigidbody>() != null : t.GetComponent<Rigidbody2D>() != null) return true;
			return false;
		}
		static void Send(Tuple<Component, Component> p, string phase)
		{
			bool two = p.Item1 is Collider2D;
			bool trigger = two ? ((Collider2D)p.Item1).isTrigger || ((Collider2D)p.Item2).isTrigger : ((Collider)p.Item1).isTrigger || ((Collider)p.Item2).isTrigger;
			string m = (trigger ? "OnTrigger" : "OnCollision") + phase + (two ? "2D" : "");
			// Only trigger messages are sent. A non-trigger pair gets no OnCollisionEnter, Stay or
			// Exit, which Unity sends when a rigidbody is involved.
			if (trigger)
			{
				p.Item1.gameObject.SendMessage(m, p.Item2, SendMessageOptions.DontRequireReceiver);
				if (p.Item2) p.Item2.gameObject.SendMessage(m, p.Item1, SendMessageOptions.DontRequireReceiver);
			}
		}
		static Bounds Box(Component c)
		{
			Vector3 center = Vector3.zero, size = Vector3.one;
			if (c is BoxCollider) { center = ((BoxCollider)c).center; size = ((BoxCollider)c).size; }
			if (c is BoxCollider2D) { size = ((BoxCollider2D)c).size; size.z = 1; }
			Vector3 s = c.transform.lossyScale;
			// Colliders other than boxes, such as capsule and mesh colliders, count as a unit box
			// scaled by the transform, not as their real shape.
			return new Bounds(c.transform.TransformPoint(center), new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), c is Collider2D ? float.MaxValue : Math.Abs(size.z * s.z)));
		}
		static bool Overlap(Bounds a, Bounds b)
		{
			return Math.Abs(a.center.x - b.center.x) * 2 < a.size.x + b.size.x && Math.Abs(a.center.y - b.center.y) * 2 < a.size.y + b.size.y
				&& (a.size.z == float.MaxValue || Math.Abs(a.center.z - b.center.z) * 2 < a.size.z + b.size.z);
		}
	}

	public static class Physics2D
	{
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) { return Raycast(origin, direction, float.PositiveInfinity); }
		/// <summary>
		/// Direction and distance are ignored, and the hit point is the ray's origin. Unity returns
		/// the point where the ray meets the collider.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
		{
			Collider2D c = Engine.PointerCollider2D;
			if (c == null || !c || !c.enabled || !c.gameObject.activeInHierarchy) return new RaycastHit2D();
			return new RaycastHit2D { collider = c, point = origin };
		}
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}
	public class BoxCollider : Collider { public Vector3 center = Vector3.zero; public Vector3 size = Vector3.one; }
	public class CapsuleCollider : Collider { }
	public class MeshCollider : Collider { public Mesh sharedMesh; }
	public class Collider2D : Behaviour { public bool isTrigger; }
	public class BoxCollider2D : Collider2D { public Vector2 size = new Vector2(1, 1); }
	/// <summary>
	/// The velocity is only stored: nothing here moves the object by it or applies gravity, as
	/// Unity's physics would.
	/// </summary>
	public class Rigidbody : Component { public bool isKinematic; public Vector3 velocity; }
	public class Rigidbody2D : Component { public Vector2 velocity; }
	public class Mesh : Object { }
}
