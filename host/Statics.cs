using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

// A launch starts a new process: the game's static fields are back at their first values. The host and the tests
// launch many times in one process, so the first values are kept at the first launch (once the prefs are loaded,
// since some classes read them as they are first touched) and put back at each next launch.
public static class Statics
{
	static Dictionary<FieldInfo, object> first;

	public static void Reset()
	{
		if (first == null)
		{
			first = new Dictionary<FieldInfo, object>();
			foreach (Type t in typeof(Komunikacija).Assembly.GetTypes())
			{
				if (t.ContainsGenericParameters) continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly) first[f] = Copy(f.GetValue(null));
			}
			return;
		}
		foreach (KeyValuePair<FieldInfo, object> kv in first) kv.Key.SetValue(null, Copy(kv.Value));
	}

	static object Copy(object v)
	{
		if (v is Array) return ((Array)v).Clone();
		if (v is IList && v.GetType().IsGenericType)
		{
			IList l = (IList)Activator.CreateInstance(v.GetType());
			foreach (object e in (IList)v) l.Add(e);
			return l;
		}
		return v;
	}
}
