// Stand-in for the Unity engine: the built-in components and assets the scripts use. Animation
// and AudioSource play for their lengths; the others only keep the values set on them, since
// nothing is rendered or simulated here.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationState
	{
		internal float time;
		public string name { get; internal set; }
		public WrapMode wrapMode { get; set; }
		public float speed { get; set; }
		/// <summary>The clip's length in seconds; the host sets it, 1 s unless set.</summary>
		public float length { get; set; }
	}

	/// <summary>Named states are made on first use. One clip plays at a time.</summary>
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState playing;
		public WrapMode wrapMode { get; set; }
		/// <summary>
		/// Any name gives a state here, made with speed 1 and length 1 s on first use; Unity
		/// returns null for a clip the component lacks.
		/// </summary>
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name, speed = 1, length = 1 };
				return s;
			}
		}
		public bool isPlaying { get { return playing != null; } }
		public bool IsPlaying(string name) { return playing != null && playing.name == name; }
		/// <summary>A clip that is already playing goes on without rewinding.</summary>
		public bool Play(string name)
		{
			if (!IsPlaying(name)) { playing = this[name]; playing.time = 0; }
			// Play always reports true here; Unity returns false when the clip cannot be played.
			return true;
		}
		/// <summary>
		/// There is no blending: the clip simply plays and fadeLength is ignored, whereas Unity
		/// fades over that time.
		/// </summary>
		public void CrossFade(string name, float fadeLength) { Play(name); }
		public AnimationState CrossFadeQueued(string name, float fadeLength, QueueMode queue)
		{
			// The clip replaces the current one at once and rewinds, ignoring queue; Unity starts
			// a queued clip only after the others finish.
			playing = this[name];
			playing.time = 0;
			return playing;
		}
		internal override void Tick(float scaled, float unscaled)
		{
			if (playing == null) return;
			playing.time += scaled * playing.speed;
			WrapMode mode = playing.wrapMode == WrapMode.Default ? wrapMode : playing.wrapMode;
			if ((mode == WrapMode.Default || mode == WrapMode.Once) && playing.time >= playing.length) playing = null;
		}
		internal override Object MemberwiseCopy()
		{
			Animation copy = (Animation)base.MemberwiseCopy();
			copy.states = new Dictionary<string, AnimationState>();
			foreach (AnimationState s in states.Values) copy.states[s.name] = new AnimationState { name = s.name, wrapMode = s.wrapMode, speed = s.speed, length = s.length };
			copy.playing = null;
			return copy;
		}
	}

	public class AudioSource : Behaviour
	{
		float played;
		public AudioSource() { volume = 1; length = 1; }
		public bool isPlaying { get; private set; }
		public bool mute { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; }
		/// <summary>The clip's length in seconds of real time; the host sets it, 1 s unless set.</summary>
		public float length { get; set; }
		public void Play() { isPlaying = true; played = 0; }
		public void Stop() { isPlaying = false; }
		internal override void Tick(float scaled, float unscaled)
		{
			if (isPlaying && !loop && (played += unscaled) >= length) isPlaying = false;
		}
	}

	public class Camera : Behaviour
	{
		public Camera() { orthographicSize = 5; fieldOfView = 60; }
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; }
		public float fieldOfView { get; set; }
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float half = orthographic ? orthographicSize : position.z * (float)System.Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			Vector3 local = new Vector3((position.x / Screen.width * 2 - 1) * half * aspect, (position.y / Screen.height * 2 - 1) * half, position.z);
			return transform.position + transform.rotation * local;
		}
	}

	public class Texture : Object {}
	public class Texture2D : Texture { public Texture2D(int width, int height) {} }

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		/// <summary>
		/// The string only becomes the material's name here; in Unity this constructor takes shader
		/// source.
		/// </summary>
		public Material(string contents) { name = contents; }
		public Material(Material source)
		{
			name = source.name;
			offsets = new Dictionary<string, Vector2>(source.offsets);
			scales = new Dictionary<string, Vector2>(source.scales);
			colors = new Dictionary<string, Color>(source.colors);
		}
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { Vector2 v; return offsets.TryGetValue(propertyName, out v) ? v : new Vector2(0, 0); }
		public void SetTextureScale(string propertyName, Vector2 scale) { scales[propertyName] = scale; }
		public Vector2 GetTextureScale(string propertyName) { Vector2 v; return scales.TryGetValue(propertyName, out v) ? v : new Vector2(1, 1); }
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : new Color(0, 0, 0, 0); }
	}

	/// <summary>Reading material gives this renderer its own copy of the shared material, as Unity does.</summary>
	public class Renderer : Component
	{
		Material shared, own;
		public Material sharedMaterial { get { return own ?? shared; } set { shared = value; own = null; } }
		public Material material
		{
			get { if (own == null && shared != null) own = new Material(shared); return own; }
			set { own = value; }
		}
	}

	public class Light : Behaviour { public float intensity { get; set; } }
	public class Collider : Component {}
	public struct ContactPoint {}
	public class Collision
	{
		internal Collision(ContactPoint[] contacts) { this.contacts = contacts; }
		public ContactPoint[] contacts { get; private set; }
	}

	public class Rigidbody : Component
	{
		bool sleeping;
		public bool isKinematic { get; set; }
		public void WakeUp() { sleeping = false; }
		public void Sleep() { sleeping = true; }
		public bool IsSleeping() { return sleeping; }
	}

	public class ParticleEmitter : Component
	{
		public ParticleEmitter() { emit = true; }
		public Vector3 worldVelocity { get; set; }
		public bool emit { get; set; }
	}

	public class GUIElement : Behaviour {}
	public class GUIText : GUIElement
	{
		public string text { get; set; }
		public Vector2 pixelOffset { get; set; }
	}

	public class LightProbes : Object
	{
		float[] values;
		Vector3[] places;
		public LightProbes(Vector3[] positions) { places = positions; values = new float[positions.Length * 27]; }
		public float[] coefficients { get { return (float[])values.Clone(); } set { values = (float[])value.Clone(); } }
		public int count { get { return places.Length; } }
		public Vector3[] positions { get { return (Vector3[])places.Clone(); } }
		internal override Object Copy()
		{
			LightProbes copy = (LightProbes)MemberwiseCopy();
			copy.values = (float[])values.Clone();
			return copy;
		}
	}
}
