// Stand-in for Unity (UnityEngine): textures with real pixels and real PNG files.
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Keeps a texture's pixels in memory as Color32, bottom row first, and converts them to and
    /// from PNG bytes. PNG output has every row unfiltered, with chunks that carry their own CRC.
    /// The decoder checks each chunk's CRC, joins the IDAT data, inflates it with zlib and undoes
    /// each row's filter. ReadPixels copies from whatever UnityStandIn.Render.Draw gives for the
    /// active RenderTexture.
    /// </summary>
    public enum TextureFormat { RGB24 = 3, ARGB32 = 5 }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp }

    public class Texture : Object
    {
        int w, h;
        public virtual int width { get { return w; } set { w = value; } }
        public virtual int height { get { return h; } set { h = value; } }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; } = TextureWrapMode.Repeat;
    }

    public class Texture2D : Texture
    {
        int w, h;
        Color32[] pixels; // row 0 is the bottom row, as in Unity

        public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.format = format;
            // The mipmap argument is ignored, so the texture only ever has one level; Unity builds
            // a mip chain when the argument is true.
            Allocate(width, height);
        }

        public override int width { get { return w; } }
        public override int height { get { return h; } }
        public TextureFormat format { get; private set; }

        void Allocate(int width, int height)
        {
            w = Math.Max(0, width);
            h = Math.Max(0, height);
            pixels = new Color32[w * h];
            if (format == TextureFormat.RGB24) for (int i = 0; i < pixels.Length; i++) pixels[i].a = 255;
        }

        Color32 Stored(Color32 c)
        {
            if (format == TextureFormat.RGB24) c.a = 255; // no alpha channel
            return c;
        }

        int Wrap(int v, int size)
        {
            if (wrapMode == TextureWrapMode.Clamp) return v < 0 ? 0 : v >= size ? size - 1 : v;
            v %= size;
            return v < 0 ? v + size : v;
        }

        void CheckBlock(int x, int y, int bw, int bh)
        {
            if (x < 0 || y < 0 || bw < 0 || bh < 0 || x + bw > w || y + bh > h)
                throw new ArgumentException("Texture rectangle is out of bounds");
        }

        public Color GetPixel(int x, int y)
        {
            if (w == 0 || h == 0) return new Color(0, 0, 0, 0);
            return pixels[Wrap(y, h) * w + Wrap(x, w)];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (w == 0 || h == 0) return;
            pixels[Wrap(y, h) * w + Wrap(x, w)] = Stored(color);
        }

        public Color[] GetPixels() { return GetPixels(0, 0, w, h); }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            CheckBlock(x, y, blockWidth, blockHeight);
            var result = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++)
                    result[j * blockWidth + i] = pixels[(y + j) * w + x + i];
            return result;
        }

        public Color32[] GetPixels32() { return (Color32[])pixels.Clone(); }

        public void SetPixels(Color[] colors) { SetPixels(0, 0, w, h, colors); }

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            CheckBlock(x, y, blockWidth, blockHeight);
            if (colors == null || colors.Length < blockWidth * blockHeight)
                throw new ArgumentException("SetPixels: size of data to be filled was larger than array");
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++)
                    pixels[(y + j) * w + x + i] = Stored(colors[j * blockWidth + i]);
        }

        public void SetPixels32(Color32[] colors)
        {
            if (colors == null || colors.Length < pixels.Length)
                throw new ArgumentException("SetPixels32: size of data to be filled was larger than array");
            for (int i = 0; i < pixels.Length; i++) pixels[i] = Stored(colors[i]);
        }

        // Pixels live in memory only; there is no GPU copy to update.
        public void Apply(bool updateMipmaps = true, bool makeNoLongerReadable = false) { }

        // Unity's old Resize reallocates and leaves the contents undefined: here they are cleared.
        public bool Resize(int width, int height) { Allocate(width, height); return true; }

        /// <summary>
        /// hasMipMap is ignored here as well, so there is still one level only.
        /// </summary>
        public bool Resize(int width, int height, TextureFormat format, bool hasMipMap)
        {
            this.format = format;
            Allocate(width, height);
            return true;
        }

        // The screen is blank (opaque black); the active RenderTexture holds what its camera draws (UnityStandIn.Render).
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true)
        {
            RenderTexture rt = RenderTexture.active;
            Color32[] drawn = rt == null ? null : UnityStandIn.Render.Draw(rt);
            int x1 = Math.Min(w, destX + (int)source.width), y1 = Math.Min(h, destY + (int)source.height);
            for (int y = Math.Max(0, destY); y < y1; y++)
                for (int x = Math.Max(0, destX); x < x1; x++)
                {
                    int sx = (int)source.x + x - destX, sy = (int)source.y + y - destY;
                    bool inside = drawn != null && sx >= 0 && sy >= 0 && sx < rt.width && sy < rt.height;
                    pixels[y * w + x] = inside ? Stored(drawn[sy * rt.width + sx]) : new Color32(0, 0, 0, 255);
                }
        }

        static readonly byte[] Signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
        static readonly uint[] CrcTable = MakeCrcTable();

        static uint[] MakeCrcTable()
        {
            var t = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                t[n] = c;
            }
            return t;
        }

        static uint Crc(byte[] data, int start, int length)
        {
            uint c = 0xFFFFFFFFu;
            for (int i = start; i < start + length; i++) c = CrcTable[(c ^ data[i]) & 0xFF] ^ (c >> 8);
            return c ^ 0xFFFFFFFFu;
        }

        static void WriteChunk(MemoryStream png, string type, byte[] data)
        {
            var chunk = new byte[data.Length + 12];
            BinaryPrimitives.WriteInt32BigEndian(chunk, data.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, chunk, 4);
            data.CopyTo(chunk, 8);
            BinaryPrimitives.WriteUInt32BigEndian(chunk.AsSpan(data.Length + 8), Crc(chunk, 4, data.Length + 4));
            png.Write(chunk, 0, chunk.Length);
        }

        // 8-bit RGBA, filter type 0 on every row; PNG rows run top to bottom.
        public byte[] EncodeToPNG()
        {
            int stride = w * 4 + 1;
            var raw = new byte[stride * h];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    Color32 p = pixels[(h - 1 - y) * w + x];
                    int o = y * stride + 1 + x * 4;
                    raw[o] = p.r; raw[o + 1] = p.g; raw[o + 2] = p.b; raw[o + 3] = p.a;
                }
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(raw, 0, raw.Length);
            var header = new byte[13];
            BinaryPrimitives.WriteInt32BigEndian(header, w);
            BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), h);
            header[8] = 8; header[9] = 6;
            var png = new MemoryStream();
            png.Write(Signature, 0, Signature.Length);
            WriteChunk(png, "IHDR", header);
            WriteChunk(png, "IDAT", z.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        // Decodes a PNG (8-bit, color types 0, 2, 3, 4, 6, not interlaced); the texture takes its size and ARGB32.
        public bool LoadImage(byte[] data)
        {
            int iw, ih;
            Color32[] decoded;
            // Only PNG data that the decoder below accepts loads, and anything else gives false;
            // Unity's LoadImage also reads JPEG data.
            try { if (!DecodePng(data, out iw, out ih, out decoded)) return false; }
            catch (Exception) { return false; }
            w = iw; h = ih; pixels = decoded;
            format = TextureFormat.ARGB32;
            return true;
        }

        static bool DecodePng(byte[] d, out int w, out int h, out Color32[] px)
        {
            w = h = 0; px = null;
            if (d == null || d.Length < 8 || !d.AsSpan(0, 8).SequenceEqual(Signature)) return false;
            int pos = 8, depth = 0, type = -1, interlace = 0;
            byte[] plte = null, trns = null;
            var idat = new MemoryStream();
            while (true)
            {
                if (pos + 12 > d.Length) return false;
                int len = BinaryPrimitives.ReadInt32BigEndian(d.AsSpan(pos));
                if (len < 0 || (long)pos + 12 + len > d.Length) return false;
                if (Crc(d, pos + 4, len + 4) != BinaryPrimitives.ReadUInt32BigEndian(d.AsSpan(pos + 8 + len))) return false;
                string t = Encoding.ASCII.GetString(d, pos + 4, 4);
                int s = pos + 8;
                pos += 12 + len;
                if (t == "IEND") break;
                if (t == "IHDR")
                {
                    if (len < 13) return false;
                    w = BinaryPrimitives.ReadInt32BigEndian(d.AsSpan(s));
                    h = BinaryPrimitives.ReadInt32BigEndian(d.AsSpan(s + 4));
                    depth = d[s + 8]; type = d[s + 9]; interlace = d[s + 12];
                    if (d[s + 10] != 0 || d[s + 11] != 0) return false;
                }
                else if (t == "PLTE") plte = d.AsSpan(s, len).ToArray();
                else if (t == "tRNS") trns = d.AsSpan(s, len).ToArray();
                else if (t == "IDAT") idat.Write(d, s, len);
            }
            int ch = type == 0 ? 1 : type == 2 ? 3 : type == 3 ? 1 : type == 4 ? 2 : type == 6 ? 4 : 0;
            if (ch == 0 || depth != 8 || interlace != 0 || w <= 0 || h <= 0 || w > 16384 || h > 16384) return false;
            if (type == 3 && plte == null) return false;
            int stride = w * ch;
            var prev = new byte[stride];
            var cur = new byte[stride];
            px = new Color32[w * h];
            idat.Position = 0;
            using var zs = new ZLibStream(idat, CompressionMode.Decompress);
            for (int y = 0; y < h; y++)
            {
                int f = zs.ReadByte();
                if (f < 0 || f > 4) return false;
                zs.ReadExactly(cur);
                for (int i = 0; i < stride; i++)
                {
                    int a = i >= ch ? cur[i - ch] : 0, b = prev[i], c = i >= ch ? prev[i - ch] : 0;
                    int v = f == 0 ? 0 : f == 1 ? a : f == 2 ? b : f == 3 ? (a + b) >> 1 : Paeth(a, b, c);
                    cur[i] = (byte)(cur[i] + v);
                }
                int row = (h - 1 - y) * w;
                for (int x = 0; x < w; x++)
                {
                    int o = x * ch;
                    Color32 p;
                    if (type == 0 || type == 4)
                    {
                        byte g = cur[o];
                        byte alpha = type == 4 ? cur[o + 1] : trns != null && trns.Length >= 2 && trns[0] == 0 && trns[1] == g ? (byte)0 : (byte)255;
                        p = new Color32(g, g, g, alpha);
                    }
                    else if (type == 2)
                    {
                        bool key = trns != null && trns.Length >= 6 && trns[0] == 0 && trns[1] == cur[o] && trns[2] == 0 && trns[3] == cur[o + 1] && trns[4] == 0 && trns[5] == cur[o + 2];
                        p = new Color32(cur[o], cur[o + 1], cur[o + 2], key ? (byte)0 : (byte)255);
                    }
                    else if (type == 3)
                    {
                        int k = cur[o];
                        if (k * 3 + 2 >= plte.Length) return false;
                        p = new Color32(plte[k * 3], plte[k * 3 + 1], plte[k * 3 + 2], trns != null && k < trns.Length ? trns[k] : (byte)255);
                    }
                    else p = new Color32(cur[o], cur[o + 1], cur[o + 2], cur[o + 3]);
                    px[row + x] = p;
                }
                var swap = prev; prev = cur; cur = swap;
            }
            return true;
        }

        static int Paeth(int a, int b, int c)
        {
            int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
            return pa <= pb && pa <= pc ? a : pb <= pc ? b : c;
        }
    }
}
