// Stand-in for the Unity engine's rendering, text, animation, audio, particle and camera types
// (UnityEngine). They hold the data that the game sets and reads, and draw or play nothing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class ScriptableObject : Object { }

	public class Shader : Object
	{
		/// <summary>
		/// Unlike Unity, where Find gives null for a shader name it does not know, this stub always
		/// returns a new Shader with that name.
		/// </summary>
		public static Shader Find(string name) { Shader s = new Shader(); s.name = name; return s; }
	}

	public class Texture : Object { public int width, height; }
	public class Texture2D : Texture { }
	public enum RenderTextureFormat { Default, ARGB32 }
	public class RenderTexture : Texture
	{
		public bool isPowerOfTwo;
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { }
		public bool Create() { return true; }
		public void Release() { }
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset, mainTextureScale = new Vector2(1, 1);
		Dictionary<string, object> m_Values = new Dictionary<string, object>();
		public int passCount = 1;
		public Material(Shader shader) { this.shader = shader; }
		public Material(string contents) { shader = new Shader(); }
		public bool HasProperty(string prop) { return prop == "_Color" || prop == "_MainTex" || m_Values.ContainsKey(prop); }
		public Texture GetTexture(string prop) { object v; return prop == "_MainTex" ? mainTexture : m_Values.TryGetValue(prop, out v) ? (Texture)v : null; }
		/// <summary>
		/// Unlike Unity, which copies every property of the source, this copy takes only its
		/// shader, color, main texture and name, so values set through SetFloat, SetVector or other
		/// named properties are not carried over.
		/// </summary>
		public Material(Material source) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; name = source.name; }
		public void SetColor(string prop, Color c) { if (prop == "_Color") color = c; else m_Values[prop] = c; }
		public Color GetColor(string prop) { object v; return prop == "_Color" ? color : m_Values.TryGetValue(prop, out v) ? (Color)v : Color.white; }
		public void SetFloat(string prop, float f) { m_Values[prop] = f; }
		public float GetFloat(string prop) { object v; return m_Values.TryGetValue(prop, out v) ? (float)v : 0; }
		public void SetTexture(string prop, Texture t) { if (prop == "_MainTex") mainTexture = t; else m_Values[prop] = t; }
		/// <summary>
		/// The property name is ignored and the main texture offset is always set, whereas Unity
		/// sets the offset of the named texture.
		/// </summary>
		public void SetTextureOffset(string prop, Vector2 o) { mainTextureOffset = o; }
		public void SetVector(string prop, Vector4 v) { m_Values[prop] = v; }
		public bool SetPass(int pass) { return true; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material m_Material;
		public Material[] sharedMaterials = new Material[0];
		public Material material
		{
			get { if (m_Material == null) m_Material = new Material((Shader)null); return m_Material; }
			set { m_Material = value; }
		}
		/// <summary>
		/// In this stub material and sharedMaterial are the same object, so a change through either
		/// one shows in both, unlike Unity, where reading material makes a copy for this renderer
		/// alone.
		/// </summary>
		public Material sharedMaterial { get { return material; } set { material = value; } }
		/// <summary>
		/// Only one material is kept: the getter returns a one-element array, and the setter keeps
		/// the first element and drops the rest.
		/// </summary>
		public Material[] materials { get { return new Material[] { material }; } set { if (value.Length > 0) material = value[0]; } }
		public bool isVisible { get { return enabled && gameObject.active; } }
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }
	public class Mesh : Object { }
	public class MeshFilter : Component { public Mesh mesh, sharedMesh; }

	public class TextMesh : Component
	{
		public string text = "";
		public Font font;
		public float characterSize = 1, offsetZ;
		public int fontSize;
		public TextAnchor anchor;
		public TextAlignment alignment;
	}
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }
	public class Font : Object { }

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum AnimationBlendMode { Blend, Additive }
	public enum PlayMode { StopSameLayer, StopAll }

	public class AnimationClip : Object { public float length = 1; public WrapMode wrapMode; }

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float time, speed = 1, weight, length = 1;
		public bool enabled;
		public int layer;
		public WrapMode wrapMode;
		public AnimationBlendMode blendMode;
		public float normalizedTime { get { return length > 0 ? time / length : 0; } set { time = value * length; } }
	}

	// keeps which clip plays and for how long; moves nothing
	public class Animation : Behaviour, IEnumerable
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
		AnimationState m_Playing;
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!m_States.TryGetValue(name, out s)) { s = new AnimationState(); s.name = name; m_States[name] = s; }
				return s;
			}
		}
		public IEnumerator GetEnumerator() { return new List<AnimationState>(m_States.Values).GetEnumerator(); }
		public void AddClip(AnimationClip c, string name) { this[name].clip = c; }
		public bool Play() { return Play(clip != null ? clip.name : "default"); }
		/// <summary>
		/// Any name is accepted and gets a new state, so this returns true even without a clip,
		/// whereas Unity returns false for a name with no clip.
		/// </summary>
		public bool Play(string name) { m_Playing = this[name]; m_Playing.time = 0; m_Playing.enabled = true; return true; }
		public bool Play(string name, PlayMode mode) { return Play(name); }
		public void CrossFade(string name) { Play(name); }
		/// <summary>
		/// The fade length is ignored, so the switch is instant.
		/// </summary>
		public void CrossFade(string name, float fade) { Play(name); }
		public void Blend(string name) { this[name].enabled = true; }
		public void Stop() { if (m_Playing != null) m_Playing.enabled = false; m_Playing = null; }
		public void Stop(string name) { this[name].enabled = false; if (m_Playing != null && m_Playing.name == name) m_Playing = null; }
		public void Rewind() { foreach (AnimationState s in m_States.Values) s.time = 0; }
		public void Rewind(string name) { this[name].time = 0; }
		public void Sample() { }
		public bool isPlaying
		{
			get
			{
				if (m_Playing == null || !m_Playing.enabled) return false;
				// Elapsed time counts from the first isPlaying read for this state, not from Play,
				// and a later Play does not reset that start.
				m_Playing.time = Time.time - m_Start(m_Playing);
				return m_Playing.wrapMode == WrapMode.Loop || m_Playing.time < m_Playing.length;
			}
		}
		public bool IsPlaying(string name) { return m_Playing != null && m_Playing.name == name && isPlaying; }
		Dictionary<AnimationState, float> m_Starts = new Dictionary<AnimationState, float>();
		float m_Start(AnimationState s) { float t; if (!m_Starts.TryGetValue(s, out t)) t = m_Starts[s] = Time.time; return t; }
	}

	public class AudioClip : Object { public float length = 1; }

	// keeps the clip and volume; plays nothing (the start can print what plays)
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1, time, panLevel = 1;
		public bool loop, mute, playOnAwake = true;
		bool m_Playing;
		public static Action<AudioSource> Played;
		public bool isPlaying { get { return m_Playing; } }
		public void Play() { m_Playing = true; if (Played != null) Played(this); }
		public void Play(ulong delay) { Play(); }
		public void Stop() { m_Playing = false; }
		public void Pause() { m_Playing = false; }
		public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1); }
		public void PlayOneShot(AudioClip c, float v) { AudioClip old = clip; clip = c; if (Played != null) Played(this); clip = old; }
		public static void PlayClipAtPoint(AudioClip c, Vector3 position) { PlayClipAtPoint(c, position, 1); }
		public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume)
		{
			AudioSource s = new AudioSource(); s.clip = c; s.volume = volume;
			if (Played != null) Played(s);
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { foreach (GameObject go in Engine.SceneObjects()) if (go.m_Active && go.tag == "MainCamera" && go.camera != null) return go.camera; return null; } }
		public float fieldOfView = 60, orthographicSize = 5, nearClipPlane = 0.3f, farClipPlane = 1000, depth, aspect = 1.5f;
		public bool orthographic;
		public int cullingMask = -1;
		public Color backgroundColor;
		public RenderTexture targetTexture;
		public Rect rect = new Rect(0, 0, 1, 1);
		public void SetReplacementShader(Shader shader, string tag) { }
		// a ray from the camera through the screen point, looking down the camera's forward
		public Ray ScreenPointToRay(Vector3 p)
		{
			// A perspective camera uses a fixed half-height of 10, and every ray runs parallel to
			// forward; in Unity, perspective rays fan out from the camera according to
			// fieldOfView.
			float h = orthographic ? orthographicSize : 10, w = h * Screen.width / Screen.height;
			Vector3 offset = transform.rotation * new Vector3((p.x / Screen.width * 2 - 1) * w, (p.y / Screen.height * 2 - 1) * h, 0);
			return new Ray(transform.position + offset, transform.forward);
		}
		/// <summary>
		/// The point comes back unchanged, while Unity projects it to screen pixels.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
		public void Render() { }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float w, float h) { this.x = x; this.y = y; width = w; height = h; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true, enabled = true;
		public float minSize, maxSize, minEnergy, maxEnergy, minEmission, maxEmission;
		public Vector3 worldVelocity, localVelocity;
		public void Emit() { }
		public void Emit(int count) { }
		public void ClearParticles() { }
	}
	public class ParticleAnimator : Component { public bool autodestruct; public float sizeGrow; public Color[] colorAnimation = new Color[5]; }
	public class ParticleRenderer : Renderer { }

	public static class Graphics { public static void Blit(Texture source, RenderTexture dest) { } public static void Blit(Texture source, RenderTexture dest, Material mat) { } }
	public static class GL
	{
		public const int QUADS = 7;
		public static void PushMatrix() { }
		public static void PopMatrix() { }
		public static void LoadOrtho() { }
		public static void Begin(int mode) { }
		public static void End() { }
		public static void Vertex3(float x, float y, float z) { }
		public static void TexCoord2(float x, float y) { }
	}
	public static class Gizmos
	{
		public static Color color;
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
		public static void DrawCube(Vector3 center, Vector3 size) { }
	}
}
