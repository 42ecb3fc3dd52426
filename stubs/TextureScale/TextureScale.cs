// Stand-in for the Unify wiki "TextureScale" script (TextureScale.Bilinear): resamples a Texture2D in place.
using UnityEngine;

public static class TextureScale
{
    // Bilinear resampling with pixel centres aligned (edges clamped), then the texture takes the new size and pixels.
    public static void Bilinear(Texture2D tex, int newWidth, int newHeight)
    {
        int w = tex.width, h = tex.height;
        if (w <= 0 || h <= 0 || newWidth <= 0 || newHeight <= 0) { tex.Resize(newWidth, newHeight); tex.Apply(); return; }
        var dst = new Color[newWidth * newHeight];
        Color[] src = tex.GetPixels();
        // The wiki script spaces samples by (width - 1) / newWidth, which lines up corners rather
        // than pixel centres, so its pixels differ slightly from this stub's.
        float sx = (float)w / newWidth, sy = (float)h / newHeight;
        for (int y = 0; y < newHeight; y++)
        {
            float fy = Clamp((y + 0.5f) * sy - 0.5f, 0, h - 1);
            int y0 = (int)fy, y1 = y0 + 1 < h ? y0 + 1 : y0;
            float ty = fy - y0;
            for (int x = 0; x < newWidth; x++)
            {
                float fx = Clamp((x + 0.5f) * sx - 0.5f, 0, w - 1);
                int x0 = (int)fx, x1 = x0 + 1 < w ? x0 + 1 : x0;
                float tx = fx - x0;
                Color a = Mix(src[y0 * w + x0], src[y0 * w + x1], tx);
                Color b = Mix(src[y1 * w + x0], src[y1 * w + x1], tx);
                dst[y * newWidth + x] = Mix(a, b, ty);
            }
        }
        tex.Resize(newWidth, newHeight);
        tex.SetPixels(dst);
        tex.Apply();
    }

    static Color Mix(Color a, Color b, float t)
    {
        return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
    }

    static float Clamp(float v, float lo, float hi)
    {
        return v < lo ? lo : v > hi ? hi : v;
    }
}
