// Stand-in for Unity (UnityEngine): the Android bridge and WWW. No Android activity is reached: every call on a Java
// object does nothing and answers the type's default (the calls are kept in AndroidJavaObject.Calls); WWW finds no network.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityStandIn;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public static class AndroidJNIHelper { public static bool debug { get; set; } }

	public class AndroidJavaObject : IDisposable
	{
		public static readonly List<string> Calls = new List<string>();
		readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; Calls.Add("new " + className); }
		void Record(string method, object[] args) { Calls.Add(className + "." + method + "(" + string.Join(", ", args.Select(a => a == null ? "null" : a.ToString())) + ")"); }
		static T Default<T>() { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject("java.lang.Object") : typeof(T) == typeof(string) ? (T)(object)"" : default(T); }
		public void Call(string method, params object[] args) { Record(method, args); }
		// What the activity answers to a call, by method name, where a test's own call says so (e.g. a permission the player
		// granted); otherwise the type's default.
		public static readonly Dictionary<string, object> Answers = new Dictionary<string, object>();
		public T Call<T>(string method, params object[] args) { Record(method, args); object a; return Answers.TryGetValue(method, out a) ? (T)a : Default<T>(); }
		public void CallStatic(string method, params object[] args) { Record(method, args); }
		public T CallStatic<T>(string method, params object[] args) { Record(method, args); return Default<T>(); }
		public T GetStatic<T>(string field) { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(field) : Default<T>(); }
		public T Get<T>(string field) { return Default<T>(); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string name, string value) { fields.Add(new KeyValuePair<string, string>(name, value)); }
		public void AddField(string name, int value) { AddField(name, value.ToString()); }
		public byte[] data { get { return Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value)))); } }
		public Dictionary<string, string> headers { get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; } }
	}

	// There is no network: a web address is done at once with an error; a local file is read.
	public class WWW : IDisposable
	{
		public string url { get; private set; }
		public string error { get; private set; }
		public string text { get; private set; }
		public byte[] bytes { get; private set; }
		public string data { get { return text; } }
		public bool isDone { get { return true; } }
		public float progress { get { return 1f; } }
		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			string path = url.StartsWith("file://") ? url.Substring(7) : url;
			if (!url.Contains("://") || url.StartsWith("file://"))
			{
				if (File.Exists(path)) { bytes = File.ReadAllBytes(path); text = Encoding.UTF8.GetString(bytes); return; }
				error = "Couldn't open file " + path;
			}
			else error = "Cannot resolve destination host";
			text = ""; bytes = new byte[0];
		}
		public void LoadImageIntoTexture(Texture2D tex) { if (bytes.Length > 0) tex.LoadImage(bytes); }
		public void Dispose() { }
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData { public GameObject selectedObject { get; set; } }
	public class EventSystem : Behaviour
	{
		public static EventSystem current { get; set; }
	}
}

namespace UnityEngine.SocialPlatforms { public interface ILocalUser { } }
