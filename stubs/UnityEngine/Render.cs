// Stand-in for Unity (UnityEngine): what a camera draws into its target texture, for Texture2D.ReadPixels of that
// RenderTexture. Flat and unlit, orthographic cameras only: sprites (their texture tinted by their colour, pivot as
// given to Sprite.Create) and MeshRenderers (their material's main texture on Unity's built-in Quad: a unit square
// in the local XY plane, uv (0,0) at its lower left), on the camera's culling layers, sorted by sorting order and then
// back to front, alpha-blended over the background colour. Point sampling, no lighting, no shaders.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UnityStandIn
{
	internal static class Render
	{
		// The pixels (row 0 at the bottom) that an active camera targeting RT draws, or null when none draws there.
		internal static Color32[] Draw(RenderTexture rt)
		{
			Camera cam = Engine.AllObjects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>())
				.FirstOrDefault(c => c != null && c.enabled && c.targetTexture == rt && c.orthographic);
			int w = rt.width, h = rt.height;
			if (cam == null || w <= 0 || h <= 0) return null;
			Color bg = cam.backgroundColor; bg.a = 1f;
			Color[] px = new Color[w * h];
			for (int i = 0; i < px.Length; i++) px[i] = bg;
			// A camera with a target texture takes that texture's aspect.
			float hy = cam.orthographicSize, hx = hy * w / h;
			Transform ct = cam.transform;
			Quaternion inv = Quaternion.Inverse(ct.rotation);
			var drawn = new List<KeyValuePair<Renderer, float>>();
			foreach (GameObject g in Engine.AllObjects())
			{
				if (!g.activeInHierarchy || (cam.cullingMask & (1 << g.layer)) == 0) continue;
				foreach (Renderer r in g.GetComponents<Renderer>())
				{
					float depth = (inv * (g.transform.position - ct.position)).z;
					if (r.enabled && depth >= cam.nearClipPlane && depth <= cam.farClipPlane) drawn.Add(new KeyValuePair<Renderer, float>(r, depth));
				}
			}
			foreach (var d in drawn.OrderBy(d => d.Key.sortingOrder).ThenByDescending(d => d.Value))
			{
				Renderer r = d.Key;
				SpriteRenderer sr = r as SpriteRenderer;
				Texture2D tex;
				Rect area;
				Vector2 size, lowerLeft;
				Color tint;
				if (sr != null)
				{
					if (sr.sprite == null || sr.sprite.texture == null) continue;
					tex = sr.sprite.texture; area = sr.sprite.rect; tint = sr.color;
					float ppu = sr.sprite.pixelsPerUnit > 0 ? sr.sprite.pixelsPerUnit : 100f;
					size = new Vector2(area.width / ppu, area.height / ppu);
					lowerLeft = new Vector2(-sr.sprite.pivot.x * size.x, -sr.sprite.pivot.y * size.y);
				}
				else if (r is MeshRenderer && r.sharedMaterial != null && r.sharedMaterial.mainTexture is Texture2D)
				{
					tex = (Texture2D)r.sharedMaterial.mainTexture; area = new Rect(0, 0, tex.width, tex.height); tint = r.sharedMaterial.color;
					size = new Vector2(1, 1); lowerLeft = new Vector2(-0.5f, -0.5f);
				}
				else continue;
				if (tex.width == 0 || tex.height == 0 || size.x <= 0 || size.y <= 0) continue;
				Transform t = r.transform;
				// Pixel centres map to the renderer's local plane linearly: local = o + x·dx + y·dy.
				Vector3 o = Local(t, ct, hx, hy, w, h, d.Value, 0.5f, 0.5f), dx = Local(t, ct, hx, hy, w, h, d.Value, 1.5f, 0.5f) - o, dy = Local(t, ct, hx, hy, w, h, d.Value, 0.5f, 1.5f) - o;
				float x0 = w, x1 = -1, y0 = h, y1 = -1;
				foreach (Vector2 c in new[] { lowerLeft, lowerLeft + new Vector2(size.x, 0), lowerLeft + new Vector2(0, size.y), lowerLeft + size })
				{
					Vector3 v = inv * (t.TransformPoint(c) - ct.position);
					float sx = (v.x / hx + 1f) * 0.5f * w - 0.5f, sy = (v.y / hy + 1f) * 0.5f * h - 0.5f;
					x0 = Mathf.Min(x0, sx); x1 = Mathf.Max(x1, sx); y0 = Mathf.Min(y0, sy); y1 = Mathf.Max(y1, sy);
				}
				Color32[] texels = tex.GetPixels32();
				for (int y = Mathf.Max(0, Mathf.FloorToInt(y0)); y <= Mathf.Min(h - 1, Mathf.CeilToInt(y1)); y++)
					for (int x = Mathf.Max(0, Mathf.FloorToInt(x0)); x <= Mathf.Min(w - 1, Mathf.CeilToInt(x1)); x++)
					{
						Vector3 l = o + dx * x + dy * y;
						float u = (l.x - lowerLeft.x) / size.x, v = (l.y - lowerLeft.y) / size.y;
						if (u < 0 || u >= 1 || v < 0 || v >= 1) continue;
						int tx = Mathf.Min(tex.width - 1, (int)(area.x + u * area.width)), ty = Mathf.Min(tex.height - 1, (int)(area.y + v * area.height));
						Color src = (Color)texels[ty * tex.width + tx] * tint;
						Color dst = px[y * w + x];
						px[y * w + x] = new Color(src.r * src.a + dst.r * (1 - src.a), src.g * src.a + dst.g * (1 - src.a), src.b * src.a + dst.b * (1 - src.a), 1f);
					}
			}
			Color32[] result = new Color32[px.Length];
			for (int i = 0; i < px.Length; i++) result[i] = px[i];
			return result;
		}

		// The point of T's local plane that the camera sees at target pixel (X, Y), along the view direction.
		static Vector3 Local(Transform t, Transform cam, float hx, float hy, int w, int h, float depth, float x, float y)
		{
			Vector3 world = cam.position + cam.rotation * new Vector3((x / w * 2f - 1f) * hx, (y / h * 2f - 1f) * hy, depth);
			return t.InverseTransformPoint(world);
		}
	}
}
