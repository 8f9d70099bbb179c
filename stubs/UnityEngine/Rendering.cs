// Stand-in for the engine's rendering types (UnityEngine): data holders with the members the game calls; nothing is drawn.
// Renderers track whether an enabled camera sees them, for OnBecameVisible and OnBecameInvisible.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Shader : Object
	{
		/// <summary>
		/// A new shader is always returned here; Unity returns null for a name it does not find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture : Object
	{
		public int width, height;
		public FilterMode filterMode;
		public TextureWrapMode wrapMode;
	}
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }
	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int w, int h) { width = w; height = h; pixels = new Color[w * h]; }
		public Texture2D(int w, int h, TextureFormat format, bool mipmap) : this(w, h) { }
		/// <summary>
		/// Out-of-range coordinates are always clamped here; Unity clamps or repeats them by the
		/// texture's wrap mode.
		/// </summary>
		public Color GetPixel(int x, int y) { return pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)]; }
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
		public void Apply() { }
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset, mainTextureScale = Vector2.one;
		public int renderQueue = 2000;
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, float> floats = new Dictionary<string, float>();

		public Material(Shader _shader) { shader = _shader; }
		/// <summary>
		/// Only the shader, color, main texture and name are copied; Unity copies all of the
		/// material's properties.
		/// </summary>
		public Material(Material source) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; name = source.name; }
		Material() { }

		public void SetTexture(string prop, Texture t) { if (prop == "_MainTex") mainTexture = t; else textures[prop] = t; }
		public Texture GetTexture(string prop) { Texture t; return prop == "_MainTex" ? mainTexture : textures.TryGetValue(prop, out t) ? t : null; }
		public void SetTextureOffset(string prop, Vector2 v) { if (prop == "_MainTex") mainTextureOffset = v; else offsets[prop] = v; }
		public Vector2 GetTextureOffset(string prop) { Vector2 v; return prop == "_MainTex" ? mainTextureOffset : offsets.TryGetValue(prop, out v) ? v : Vector2.zero; }
		public void SetTextureScale(string prop, Vector2 v) { if (prop == "_MainTex") mainTextureScale = v; else scales[prop] = v; }
		public Vector2 GetTextureScale(string prop) { Vector2 v; return prop == "_MainTex" ? mainTextureScale : scales.TryGetValue(prop, out v) ? v : Vector2.one; }
		public void SetColor(string prop, Color c) { if (prop == "_Color") color = c; else colors[prop] = c; }
		public Color GetColor(string prop) { Color c; return prop == "_Color" ? color : colors.TryGetValue(prop, out c) ? c : Color.white; }
		public void SetFloat(string prop, float f) { floats[prop] = f; }
		public float GetFloat(string prop) { float f; return floats.TryGetValue(prop, out f) ? f : 0; }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0], normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0], uv2 = new Vector2[0];
		public Color[] colors = new Color[0];
		public int[] triangles = new int[0];
		public Bounds bounds;
		public void Clear() { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; uv2 = new Vector2[0]; colors = new Color[0]; triangles = new int[0]; }
		public void RecalculateBounds()
		{
			if (vertices.Length == 0) { bounds = new Bounds(); return; }
			Vector3 lo = vertices.Aggregate(Vector3.Min), hi = vertices.Aggregate(Vector3.Max);
			bounds = new Bounds((lo + hi) * 0.5f, hi - lo);
		}
		/// <summary>
		/// The normals are all zero here; Unity computes them from the triangles.
		/// </summary>
		public void RecalculateNormals() { normals = new Vector3[vertices.Length]; }
		public void MarkDynamic() { }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		[NonSerialized] Mesh instance;
		// As in the engine: the first read of mesh makes this filter's own copy.
		public Mesh mesh
		{
			get
			{
				if (instance == null || instance != sharedMesh)
				{
					instance = sharedMesh == null ? new Mesh() : Object.Instantiate(sharedMesh);
					sharedMesh = instance;
				}
				return instance;
			}
			set { sharedMesh = instance = value; }
		}
	}

	public class Renderer : Behaviour
	{
		public Material sharedMaterial;
		[NonSerialized] Material instance;
		[NonSerialized] bool wasVisible;
		public bool castShadows, receiveShadows;
		public int sortingOrder;

		// As in the engine: the first read of material makes this renderer's own copy.
		public Material material
		{
			get
			{
				if (instance == null || instance != sharedMaterial)
				{
					instance = sharedMaterial == null ? new Material((Shader)null) : Object.Instantiate(sharedMaterial);
					sharedMaterial = instance;
				}
				return instance;
			}
			set { sharedMaterial = instance = value; }
		}
		/// <summary>
		/// Only one material is kept and returned; Unity keeps every material of the renderer.
		/// </summary>
		public Material[] materials { get { return new[] { material }; } set { material = value.Length > 0 ? value[0] : null; } }
		public Material[] sharedMaterials { get { return new[] { sharedMaterial }; } set { sharedMaterial = value.Length > 0 ? value[0] : null; } }

		public Bounds bounds
		{
			get
			{
				MeshFilter f = GetComponent<MeshFilter>();
				Bounds local = f != null && f.sharedMesh != null && f.sharedMesh.bounds.size != Vector3.zero ? f.sharedMesh.bounds : new Bounds(Vector3.zero, Vector3.one);
				return new Bounds(transform.TransformPoint(local.center), Vector3.Scale(local.size, transform.lossyScale));
			}
		}

		// Seen when an enabled camera that draws its layer has its bounds inside the view.
		public bool isVisible
		{
			get
			{
				if (!isActiveAndEnabled)
					return false;
				Bounds b = bounds;
				foreach (Camera cam in Camera.allCameras)
				{
					if ((cam.cullingMask & (1 << gameObject.layer)) == 0)
						continue;
					Vector3 lo = cam.WorldToViewportPoint(b.center - b.extents), hi = cam.WorldToViewportPoint(b.center + b.extents), mid = cam.WorldToViewportPoint(b.center);
					float minX = Mathf.Min(Mathf.Min(lo.x, hi.x), mid.x), maxX = Mathf.Max(Mathf.Max(lo.x, hi.x), mid.x);
					float minY = Mathf.Min(Mathf.Min(lo.y, hi.y), mid.y), maxY = Mathf.Max(Mathf.Max(lo.y, hi.y), mid.y);
					if (maxX >= 0 && minX <= 1 && maxY >= 0 && minY <= 1 && mid.z > -b.extents.magnitude && mid.z < cam.farClipPlane)
						return true;
				}
				return false;
			}
		}

		static readonly Dictionary<Type, bool> listens = new Dictionary<Type, bool>();
		static bool hasVisibilityReceiver(GameObject g)
		{
			foreach (Component c in g.live)
			{
				bool l;
				if (!listens.TryGetValue(c.GetType(), out l))
					listens[c.GetType()] = l = Messages.find(c.GetType(), "OnBecameVisible") != null || Messages.find(c.GetType(), "OnBecameInvisible") != null;
				if (l)
					return true;
			}
			return false;
		}

		internal static void updateVisibility()
		{
			foreach (Renderer r in Engine.sceneObjects().Where(g => g.activeInHierarchy && hasVisibilityReceiver(g)).SelectMany(g => g.live.OfType<Renderer>()).ToList())
			{
				bool v = r.isVisible;
				if (v != r.wasVisible)
				{
					r.wasVisible = v;
					r.gameObject.SendMessage(v ? "OnBecameVisible" : "OnBecameInvisible", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class ParticleRenderer : Renderer { }
	public class TrailRenderer : Renderer { public float time = 5; }
	public class LineRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		public float duration = 5, emissionRate = 10, startLifetime = 5, startSize = 1, startSpeed = 5;
		public bool loop = true, playOnAwake = true, enableEmission = true;
		public Color startColor = Color.white;
		[NonSerialized] float playedAt = -1, stoppedAt = -1;
		[NonSerialized] int emitted;
		/// <summary>
		/// While alive, the count is at least one, however few particles were emitted; Unity counts
		/// the live particles.
		/// </summary>
		public int particleCount { get { return IsAlive() ? Mathf.Max(emitted, 1) : 0; } }
		public bool isPlaying { get { return playedAt >= 0 && stoppedAt < 0 && (loop || Time.time < playedAt + duration); } }
		public bool isStopped { get { return !IsAlive(); } }
		void Awake() { if (playOnAwake) Play(); }
		public void Play() { playedAt = Time.time; stoppedAt = -1; }
		public void Play(bool withChildren) { foreach (ParticleSystem p in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this }) p.Play(); }
		public void Stop() { if (isPlaying) stoppedAt = Time.time; }
		public void Clear() { emitted = 0; }
		public void Emit(int count) { emitted += count; if (playedAt < 0) { playedAt = Time.time; stoppedAt = Time.time; } }
		/// <summary>
		/// Does nothing in this stub; Unity advances the system by the given time.
		/// </summary>
		public void Simulate(float t) { }
		// Alive while it plays and until the last particle's lifetime has run out.
		public bool IsAlive()
		{
			float end = stoppedAt >= 0 ? stoppedAt : loop ? float.MaxValue : playedAt + duration;
			return playedAt >= 0 && Time.time < end + startLifetime;
		}
		/// <summary>
		/// withChildren is ignored; Unity also checks the child systems.
		/// </summary>
		public bool IsAlive(bool withChildren) { return IsAlive(); }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minEmission = 10, maxEmission = 10;
		[NonSerialized] public int emitted;
		public void Emit() { emitted += Mathf.RoundToInt(Random.Range(minEmission, maxEmission)); }
		public void Emit(int count) { emitted += count; }
		public void ClearParticles() { emitted = 0; }
	}

	public class AnimationClip : Object
	{
		public float length = 1;
		public WrapMode wrapMode;
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1, time, weight;
		public bool enabled;
		public WrapMode wrapMode;
		public float length { get { return clip != null ? clip.length : 0; } }
		public float normalizedTime { get { return length > 0 ? time / length : 0; } set { time = value * length; } }
	}

	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	// Plays clips by name on the game's clock; a clip that is not looping stops after its length.
	public class Animation : Behaviour, System.Collections.IEnumerable
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		public AnimationClip[] clips = new AnimationClip[0];
		[NonSerialized] Dictionary<string, AnimationState> states;
		[NonSerialized] string playing;
		[NonSerialized] float startedAt;

		Dictionary<string, AnimationState> all
		{
			get
			{
				if (states == null)
				{
					states = new Dictionary<string, AnimationState>();
					foreach (AnimationClip c in clips.Concat(clip != null ? new[] { clip } : new AnimationClip[0]).Where(c => c != null))
						states[c.name] = new AnimationState { name = c.name, clip = c, wrapMode = c.wrapMode };
				}
				return states;
			}
		}
		public AnimationState this[string name] { get { AnimationState s; return all.TryGetValue(name, out s) ? s : null; } }
		public System.Collections.IEnumerator GetEnumerator() { return all.Values.ToList().GetEnumerator(); }
		public void AddClip(AnimationClip c, string name) { all[name] = new AnimationState { name = name, clip = c, wrapMode = c.wrapMode }; }
		public int GetClipCount() { return all.Count; }

		public bool isPlaying { get { return playing != null && IsPlaying(playing); } }
		public bool IsPlaying(string name)
		{
			AnimationState s = this[name];
			if (playing != name || s == null)
				return false;
			WrapMode w = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
			return w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever || (Time.time - startedAt) * Mathf.Abs(s.speed) < s.length;
		}
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string name)
		{
			if (this[name] == null)
				return false;
			playing = name;
			startedAt = Time.time;
			return true;
		}
		public bool Play(string name, PlayMode mode) { return Play(name); }
		public void CrossFade(string name) { Play(name); }
		/// <summary>
		/// Starts the clip at once, with no fade, like Play; Unity blends into it over the fade
		/// time.
		/// </summary>
		public void CrossFade(string name, float fade) { Play(name); }
		public void Stop() { playing = null; }
		public void Stop(string name) { if (playing == name) playing = null; }
		public void Rewind() { startedAt = Time.time; }
		public void Sample() { }
	}
}
