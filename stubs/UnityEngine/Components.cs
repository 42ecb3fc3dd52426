// Stand-in for Unity (UnityEngine): cameras, renderers, materials, animation, audio, particles, text and devices.
// There is no renderer: these components keep the values they are given and answer them back.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityStandIn;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public Rect rect = new Rect(0, 0, 1, 1);
		public RenderTexture targetTexture;
		public int cullingMask = -1;
		public Color backgroundColor = Color.black;
		public float depth;

		public static Camera main
		{
			get
			{
				// Unity answers the first enabled camera tagged MainCamera; this stub takes
				// whichever tagged object the lookup finds and does not check that its camera is
				// enabled.
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}
		float PixelWidth { get { return Screen.width * rect.width; } }
		float PixelHeight { get { return Screen.height * rect.height; } }
		float Aspect { get { return PixelWidth / PixelHeight; } }

		// Screen pixels to the camera's view: x right, y up, z forward, at DEPTH in front of the camera.
		Vector3 ViewPoint(Vector3 screen, float depth)
		{
			float nx = (screen.x - Screen.width * rect.x) / PixelWidth * 2f - 1f, ny = (screen.y - Screen.height * rect.y) / PixelHeight * 2f - 1f;
			if (orthographic) return new Vector3(nx * orthographicSize * Aspect, ny * orthographicSize, depth);
			float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * depth;
			return new Vector3(nx * h * Aspect, ny * h, depth);
		}
		public Vector3 ScreenToWorldPoint(Vector3 p) { return transform.position + transform.rotation * ViewPoint(p, p.z); }
		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (world - transform.position);
			float hx, hy;
			if (orthographic) { hy = orthographicSize; hx = hy * Aspect; }
			else { hy = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * v.z; hx = hy * Aspect; }
			return new Vector3(Screen.width * rect.x + (v.x / hx + 1f) * 0.5f * PixelWidth, Screen.height * rect.y + (v.y / hy + 1f) * 0.5f * PixelHeight, v.z);
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
			// For a perspective camera the ray starts at the camera's position here, whereas
			// Unity's ray starts on the near clip plane; the direction is the same.
			Ray r = new Ray(orthographic ? near : transform.position, orthographic ? transform.forward : near - transform.position);
			r.camera = this;
			return r;
		}
		internal bool Sees(Renderer r)
		{
			if ((cullingMask & (1 << r.gameObject.layer)) == 0) return false;
			Vector3 c = r.transform.position, e = r.transform.lossyScale * 0.5f;
			Vector3 a = WorldToScreenPoint(c - e), b = WorldToScreenPoint(c + e);
			float z = WorldToScreenPoint(c).z;
			return z >= nearClipPlane && z <= farClipPlane && Mathf.Max(a.x, b.x) >= Screen.width * rect.x && Mathf.Min(a.x, b.x) <= Screen.width * (rect.x + rect.width)
				&& Mathf.Max(a.y, b.y) >= Screen.height * rect.y && Mathf.Min(a.y, b.y) <= Screen.height * (rect.y + rect.height);
		}
	}

	/// <summary>
	/// Unity gives null for a shader name it does not know; this stub makes a shader for any name.
	/// </summary>
	public class Shader : Object { public static Shader Find(string name) { return new Shader { name = name }; } }

	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; props = new Dictionary<string, object>(source.props); name = source.name; }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureScale { get { object v; return props.TryGetValue("_MainTex_ST", out v) ? (Vector2)v : new Vector2(1, 1); } set { props["_MainTex_ST"] = value; } }
		public Color GetColor(string n) { object v; return props.TryGetValue(n, out v) ? (Color)v : Color.white; }
		public void SetColor(string n, Color c) { props[n] = c; }
		public float GetFloat(string n) { object v; return props.TryGetValue(n, out v) ? (float)v : 0f; }
		public void SetFloat(string n, float f) { props[n] = f; }
		public Texture GetTexture(string n) { object v; return props.TryGetValue(n, out v) ? (Texture)v : null; }
		public void SetTexture(string n, Texture t) { props[n] = t; }
		internal Material Copy() { return new Material(this) { name = name + " (Instance)" }; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
		internal Material[] mats = new Material[0];
		bool instanced;
		// Unity: .material gives this renderer its own copy of the shared material.
		public Material material
		{
			get
			{
				if (mats.Length == 0) mats = new[] { new Material((Shader)null) };
				if (!instanced && mats[0] != null) { mats[0] = mats[0].Copy(); instanced = true; }
				return mats[0];
			}
			set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; instanced = true; }
		}
		public Material sharedMaterial { get { return mats.Length > 0 ? mats[0] : null; } set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; instanced = false; } }

		// Unity sends OnBecameVisible / OnBecameInvisible, after LateUpdate, when a renderer comes into or leaves the view of
		// every camera whose culling mask holds its layer. There are no meshes: a renderer is the box of its object's scale.
		static HashSet<Renderer> seen = new HashSet<Renderer>();
		internal static void SendVisibility()
		{
			Camera[] cams = Object.FindObjectsOfType<Camera>().Where(c => c.enabled).ToArray();
			HashSet<Renderer> now = new HashSet<Renderer>(Object.FindObjectsOfType<Renderer>().Where(r => r.enabled && cams.Any(c => c.Sees(r))));
			foreach (Renderer r in now) if (!seen.Contains(r)) r.gameObject.SendMessage("OnBecameVisible", SendMessageOptions.DontRequireReceiver);
			HashSet<GameObject> roots = new HashSet<GameObject>(Engine.Roots());
			foreach (Renderer r in seen) if (!now.Contains(r) && r && roots.Contains(r.transform.root.gameObject)) r.gameObject.SendMessage("OnBecameInvisible", SendMessageOptions.DontRequireReceiver);
			seen = now;
		}
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer
	{
		readonly Dictionary<int, float> blendShapes = new Dictionary<int, float>();
		public float GetBlendShapeWeight(int index) { float v; return blendShapes.TryGetValue(index, out v) ? v : 0f; }
		public void SetBlendShapeWeight(int index, float value) { blendShapes[index] = value; }
	}
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit, name = texture == null ? "" : texture.name };
		}
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		int w, h;
		/// <summary>
		/// The depth argument is not kept, unlike Unity, which stores it as the texture's
		/// depth-buffer bits.
		/// </summary>
		public RenderTexture(int width, int height, int depth) { w = width; h = height; }
		public override int width { get { return w; } set { w = value; } }
		public override int height { get { return h; } set { h = value; } }
	}

	public struct WebCamDevice
	{
		public string name { get; set; }
		public bool isFrontFacing { get; set; }
	}

	// The device's cameras, back and front as Android lists them; a playing WebCamTexture gives blank 640x480 frames
	// (16x16, as in Unity, until it plays).
	public class WebCamTexture : Texture
	{
		public static WebCamDevice[] devices { get { return new[] { new WebCamDevice { name = "Camera 0" }, new WebCamDevice { name = "Camera 1", isFrontFacing = true } }; } }
		public string deviceName;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Always 0 here; Unity reports how far the device rotates the picture, which differs by
		/// device and orientation.
		/// </summary>
		public int videoRotationAngle { get { return 0; } }
		public WebCamTexture() { }
		public WebCamTexture(string deviceName) { this.deviceName = deviceName; }
		/// <summary>
		/// The requested size is ignored; Unity takes it as a hint toward the nearest mode the
		/// camera offers.
		/// </summary>
		public WebCamTexture(string deviceName, int w, int h) { this.deviceName = deviceName; }
		public override int width { get { return isPlaying ? 640 : 16; } set { } }
		public override int height { get { return isPlaying ? 480 : 16; } set { } }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public Color[] GetPixels() { return new Color[width * height]; }
	}

	public struct AnimatorStateInfo
	{
		internal string stateName;
		public float length { get; internal set; }
		public float normalizedTime { get; internal set; }
	}

	// Keeps the state, triggers and parameters it is given and answers them back; state-machine scripts that the
	// host attaches hear OnStateEnter/Exit when Play changes the state.
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public readonly List<string> Triggers = new List<string>();
		public readonly List<StateMachineBehaviour> Behaviours = new List<StateMachineBehaviour>();
		public float speed = 1f;
		public bool IsInPlayback { get; private set; }
		public string CurrentState { get; private set; } = "";
		public void Play(string state) { Play(state, -1, 0f); }
		public void Play(string state, int layer) { Play(state, layer, 0f); }
		public void Play(string state, int layer, float normalizedTime)
		{
			AnimatorStateInfo old = GetCurrentAnimatorStateInfo(0);
			foreach (StateMachineBehaviour b in Behaviours.ToArray()) b.OnStateExit(this, old, 0);
			CurrentState = state;
			foreach (StateMachineBehaviour b in Behaviours.ToArray()) b.OnStateEnter(this, GetCurrentAnimatorStateInfo(0), 0);
		}
		/// <summary>
		/// No time passes here: normalizedTime stays 0 and length is 1, while Unity advances
		/// normalizedTime as the state plays.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { stateName = CurrentState, length = 1f }; }
		/// <summary>
		/// A trigger stays set and listed here; Unity clears it once a transition uses it.
		/// </summary>
		public void SetTrigger(string n) { Triggers.Add(n); parameters[n] = true; }
		public void SetBool(string n, bool v) { parameters[n] = v; }
		public bool GetBool(string n) { object v; return parameters.TryGetValue(n, out v) && v is bool && (bool)v; }
		public void SetInteger(string n, int v) { parameters[n] = v; }
		public int GetInteger(string n) { object v; return parameters.TryGetValue(n, out v) && v is int ? (int)v : 0; }
		public void SetFloat(string n, float v) { parameters[n] = v; }
		public float GetFloat(string n) { object v; return parameters.TryGetValue(n, out v) && v is float ? (float)v : 0f; }
		public void StartPlayback() { IsInPlayback = true; }
		public void StopPlayback() { IsInPlayback = false; }
	}

	public class AnimationState
	{
		public string name;
		public float time;
		public float speed = 1f;
		public float length = 1f;
	}

	public class Animation : Behaviour, IEnumerable<AnimationState>
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string Playing { get; private set; }
		public bool isPlaying { get { return Playing != null; } }
		/// <summary>
		/// An unknown name makes a new state here; Unity gives null for a clip the component does
		/// not hold.
		/// </summary>
		public AnimationState this[string n] { get { AnimationState s; if (!states.TryGetValue(n, out s)) states[n] = s = new AnimationState { name = n }; return s; } }
		/// <summary>
		/// Always true here; Unity returns false when there is no default clip to play.
		/// </summary>
		public bool Play() { Playing = Playing ?? "default"; return true; }
		public bool Play(string n) { Playing = n; this[n].time = 0; return true; }
		public void Stop() { Playing = null; }
		public IEnumerator<AnimationState> GetEnumerator() { return states.Values.GetEnumerator(); }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class AudioClip : Object { public float length = 1f; }
	public enum FFTWindow { Rectangular, Triangle, Hamming, Hanning, Blackman, BlackmanHarris }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool mute;
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop or Pause; in Unity it turns false when a clip that does
		/// not loop reaches its end.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void PlayOneShot(AudioClip c) { }
		public void PlayOneShot(AudioClip c, float volumeScale) { }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
		// Nothing sounds here: the spectrum is silent.
		public static void GetSpectrumData(float[] samples, int channel, FFTWindow window) { Array.Clear(samples, 0, samples.Length); }
	}

	public class ParticleSystem : Component
	{
		public float emissionRate = 10f;
		public Color startColor = Color.white;
		public int Emitted { get; private set; }
		public bool isPlaying { get; private set; }
		public void Emit(int count) { Emitted += count; }
		public void Play() { isPlaying = true; stopped = false; }
		public void Stop() { isPlaying = false; stopped = true; }
		// Unity's collision module: with it on, the particles hit colliders (Physics.Step sends OnParticleCollision).
		internal bool collides, stopped;
		public CollisionModule collision { get { return new CollisionModule { system = this }; } }
		public struct CollisionModule
		{
			internal ParticleSystem system;
			public bool enabled { get { return system.collides; } set { system.collides = value; } }
		}
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] Positions = new Vector3[0];
		public float StartWidth, EndWidth;
		public void SetVertexCount(int count) { Array.Resize(ref Positions, count); }
		public void SetPosition(int i, Vector3 p) { Positions[i] = p; }
		public void SetWidth(float start, float end) { StartWidth = start; EndWidth = end; }
	}

	public class Font : Object { }
	public enum TextAlignment { Left, Center, Right }

	public class TextMesh : Component
	{
		public string text = "";
		public Font font;
		public Color color = Color.white;
		public float characterSize = 1f;
		public int fontSize;
		public TextAlignment alignment;
	}

	// Unity 4's GUIText, still used by two sample scripts.
	public class GUIText : Behaviour { public string text = ""; }
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		readonly Dictionary<string, float> values = new Dictionary<string, float>();
		/// <summary>
		/// Any name is stored and true returned; Unity returns false for a name that is not an
		/// exposed parameter of the mixer.
		/// </summary>
		public bool SetFloat(string n, float v) { values[n] = v; return true; }
		public bool GetFloat(string n, out float v) { return values.TryGetValue(n, out v); }
	}
}
