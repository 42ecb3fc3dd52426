using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityStandIn;

// What a scene file holds, made in code: objects, their components and the values the inspector would set.
public static class Build
{
	public const int HudLayer = 5;

	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform, false);
		if (!active) g.SetActive(false);
		return g;
	}

	public static T Add<T>(this GameObject g) where T : Component { return g.AddComponent<T>(); }

	public static GameObject At(this GameObject g, float x, float y, float z = 0f) { g.transform.localPosition = new Vector3(x, y, z); return g; }

	// A touchable object: a box collider the pointer can be on, and the Animator that click scripts flash.
	public static GameObject Button(string name, GameObject parent, bool active = true)
	{
		GameObject g = Obj(name, parent, active);
		g.layer = parent != null ? parent.layer : 0;
		g.Add<BoxCollider>();
		g.Add<Animator>();
		return g;
	}

	public static TextMesh Text(string name, GameObject parent, string text = "")
	{
		GameObject g = Obj(name, parent);
		g.Add<MeshRenderer>();
		TextMesh t = g.Add<TextMesh>();
		t.text = text;
		return t;
	}

	public static Camera Camera(string name, bool main, GameObject parent = null)
	{
		GameObject g = Obj(name, parent);
		if (main) g.tag = "MainCamera";
		Camera c = g.Add<Camera>();
		// The HUD camera sees only the HUD layer, the main camera everything else.
		if (name == "HUDCamera") c.cullingMask = 1 << HudLayer;
		else if (main) c.cullingMask = ~(1 << HudLayer);
		g.transform.localPosition = new Vector3(0, 0, -10);
		return c;
	}

	public static void Set(object target, string field, object value)
	{
		for (Type t = target.GetType(); t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
			if (f != null) { f.SetValue(target, value); return; }
		}
		throw new ArgumentException(target.GetType().Name + " has no field " + field);
	}

	// Unity's serialization defaults for what the scene leaves unset: strings are "", arrays and lists empty,
	// serializable classes made; unset references to objects get blank placeholders named after the field.
	public static void Wire(GameObject root)
	{
		GameObject holder = null;
		foreach (Transform t in Walk(root.transform).ToArray())
			foreach (MonoBehaviour b in t.gameObject.GetComponents<MonoBehaviour>())
				for (Type type = b.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
					foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (f.IsInitOnly || f.IsLiteral || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || f.GetCustomAttribute<NonSerializedAttribute>() != null) continue;
						if (f.GetValue(b) != null) continue;
						object v = Default(f.FieldType, f.Name, b, ref holder);
						if (v != null) f.SetValue(b, v);
					}
	}

	static object Default(Type type, string name, MonoBehaviour owner, ref GameObject holder)
	{
		if (type == typeof(string)) return "";
		if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
		if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
		if (typeof(MonoBehaviour).IsAssignableFrom(type)) return null;
		if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
		{
			if (holder == null) holder = Obj("(placeholders of " + owner.name + ")", null, false);
			GameObject g = Obj(name, holder, false);
			if (type == typeof(GameObject)) return g;
			if (type == typeof(Transform)) return g.transform;
			return type.IsAbstract ? null : g.AddComponent(type);
		}
		if (type == typeof(Material)) return new Material((Shader)null) { name = name };
		if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D(4, 4) { name = name };
		if (type == typeof(Sprite)) return Sprite.Create(new Texture2D(4, 4) { name = name }, new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
		if (type == typeof(AudioClip)) return new AudioClip { name = name };
		if (type == typeof(Font)) return new Font { name = name };
		if (type.IsClass && !type.IsAbstract && type.GetCustomAttribute<SerializableAttribute>() != null && type.GetConstructor(Type.EmptyTypes) != null)
			return Activator.CreateInstance(type);
		return null;
	}

	// Puts G and everything under it on LAYER.
	public static GameObject SetLayer(GameObject g, int layer)
	{
		foreach (Transform t in Walk(g.transform)) t.gameObject.layer = layer;
		return g;
	}

	// A reference the scene leaves empty (Unity's "None"), where Wire would otherwise give a placeholder: a destroyed
	// object, which Unity's == null answers null to.
	public static GameObject None()
	{
		GameObject g = new GameObject("(none)");
		UnityEngine.Object.DestroyImmediate(g);
		return g;
	}

	public static IEnumerable<Transform> Walk(Transform t)
	{
		yield return t;
		for (int i = 0; i < t.childCount; i++) foreach (Transform d in Walk(t.GetChild(i))) yield return d;
	}
}
