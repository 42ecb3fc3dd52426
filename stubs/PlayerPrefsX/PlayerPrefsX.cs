// Stand-in for the Unify wiki "ArrayPrefs2" script (PlayerPrefsX): arrays kept in UnityEngine.PlayerPrefs.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

// Each array is one PlayerPrefs string under the caller's own key (so PlayerPrefs.DeleteKey/HasKey work on it):
// ints and bools as "1|0|1", vectors as "x,y,z|x,y,z" (invariant culture), strings as "length:text" one after another.
public static class PlayerPrefsX
{
    public static bool SetIntArray(string key, int[] values)
    {
        return Store(key, string.Join("|", Array.ConvertAll(values, v => v.ToString(CultureInfo.InvariantCulture))));
    }

    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        int[] a = Load(key, s => int.Parse(s, CultureInfo.InvariantCulture));
        return Fill(a, defaultValue, defaultSize);
    }

    public static bool SetBoolArray(string key, bool[] values)
    {
        return Store(key, string.Join("|", Array.ConvertAll(values, v => v ? "1" : "0")));
    }

    public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
    {
        bool[] a = Load(key, s => s == "1" ? true : s == "0" ? false : throw new FormatException(s));
        return Fill(a, defaultValue, defaultSize);
    }

    public static bool SetVector3Array(string key, Vector3[] values)
    {
        return Store(key, string.Join("|", Array.ConvertAll(values, v => F(v.x) + "," + F(v.y) + "," + F(v.z))));
    }

    public static Vector3[] GetVector3Array(string key)
    {
        return Load(key, s =>
        {
            string[] p = s.Split(',');
            if (p.Length != 3) throw new FormatException(s);
            return new Vector3(P(p[0]), P(p[1]), P(p[2]));
        }) ?? new Vector3[0];
    }

    public static bool SetStringArray(string key, string[] values)
    {
        var sb = new StringBuilder();
        foreach (string v in values)
        {
            string s = v ?? "";
            sb.Append(s.Length.ToString(CultureInfo.InvariantCulture)).Append(':').Append(s);
        }
        return Store(key, sb.ToString());
    }

    public static string[] GetStringArray(string key)
    {
        if (!UnityEngine.PlayerPrefs.HasKey(key)) return new string[0];
        string d = UnityEngine.PlayerPrefs.GetString(key);
        var list = new System.Collections.Generic.List<string>();
        int i = 0;
        while (i < d.Length)
        {
            int colon = d.IndexOf(':', i);
            int n;
            if (colon < 0 || !int.TryParse(d.Substring(i, colon - i), NumberStyles.None, CultureInfo.InvariantCulture, out n)
                || colon + 1 + n > d.Length) return new string[0]; // not an array this class wrote
            list.Add(d.Substring(colon + 1, n));
            i = colon + 1 + n;
        }
        return list.ToArray();
    }

    static bool Store(string key, string data)
    {
        UnityEngine.PlayerPrefs.SetString(key, data);
        return true;
    }

    // null when the key is missing or does not hold an array of this kind.
    static T[] Load<T>(string key, Func<string, T> parse)
    {
        if (!UnityEngine.PlayerPrefs.HasKey(key)) return null;
        string d = UnityEngine.PlayerPrefs.GetString(key);
        if (d.Length == 0) return new T[0];
        try { return Array.ConvertAll(d.Split('|'), s => parse(s)); }
        catch (FormatException) { return null; }
        catch (OverflowException) { return null; }
    }

    // Missing -> defaultSize copies of the default; a stored array shorter than defaultSize (the caller's list grew
    // since it was saved) is padded with the default, so callers can index up to defaultSize.
    static T[] Fill<T>(T[] stored, T def, int size)
    {
        if (stored != null && stored.Length >= size) return stored;
        var a = new T[Math.Max(size, 0)];
        for (int i = 0; i < a.Length; i++) a[i] = stored != null && i < stored.Length ? stored[i] : def;
        return a;
    }

    static string F(float f)
    {
        return f.ToString("R", CultureInfo.InvariantCulture);
    }

    static float P(string s)
    {
        return float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
    }
}
