using System.Collections.Generic;
using UnityEngine;

// Assets that several scenes point at (the same texture in the salon and in Komunikacija): one object per launch.
public static class Assets
{
	static readonly Dictionary<string, Object> made = new Dictionary<string, Object>();

	public static void Reset() { made.Clear(); }

	public static Texture2D Texture(string name, int width, int height)
	{
		Object o;
		if (!made.TryGetValue(name, out o))
		{
			Texture2D t = new Texture2D(width, height, TextureFormat.ARGB32, false) { name = name };
			Color[] white = new Color[width * height];
			for (int i = 0; i < white.Length; i++) white[i] = Color.white;
			t.SetPixels(white);
			made[name] = o = t;
		}
		return (Texture2D)o;
	}
}
