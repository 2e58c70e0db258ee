// Stand-in for the Unity engine (not Unity's code): audio, animation, colliders, text meshes,
// lights, cameras and the renderer. Nothing sounds or is drawn; the host can see what plays.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		/// <summary>Plays only while enabled and active, as in Unity.</summary>
		public void Play()
		{
			if (!enabled || !gameObject.activeInHierarchy) return;
			isPlaying = true;
			Engine.Say("sound: " + name + (clip ? " (" + clip.name + ")" : ""));
		}
		public void Stop() { isPlaying = false; }
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1;
	}

	/// <summary>
	/// Which clip plays. A cross-fade takes time, so it does not take over from a clip that Play
	/// started in the same frame; the host is told of the clip that plays at the end of a frame.
	/// </summary>
	public class Animation : Behaviour
	{
		[System.NonSerialized] readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string shown;
		int playFrame = -1;
		/// <summary>The clip that plays, or null.</summary>
		public string playing { get; private set; }

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}

		public bool Play(string name)
		{
			playing = name;
			playFrame = Engine.frameCount;
			return true;
		}
		public void CrossFade(string name) { if (playFrame != Engine.frameCount) playing = name; }
		public void Stop() { playing = null; }
		public void Stop(string name) { if (playing == name) playing = null; }
		public bool IsPlaying(string name) { return playing == name; }

		internal void EndFrame()
		{
			if (playing != shown && playing != null) Engine.Say("clip: " + playing + " on " + name);
			shown = playing;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual bool Overlaps(Collider other) { return false; }
	}

	/// <summary>An axis-aligned box in the world: the object's rotation turns its center, not its extent.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			Transform t = transform;
			Vector3 s = t.localScale;
			for (Transform p = t.parent; p != null; p = p.parent) s = Vector3.Scale(s, p.localScale);
			Vector3 c = t.position + t.rotation * Vector3.Scale(center, s);
			Vector3 h = Vector3.Scale(size, s) / 2;
			h = new Vector3(System.Math.Abs(h.x), System.Math.Abs(h.y), System.Math.Abs(h.z));
			min = c - h;
			max = c + h;
		}

		internal override bool Overlaps(Collider other)
		{
			if (!(other is BoxCollider b)) return false;
			Bounds(out Vector3 a0, out Vector3 a1);
			b.Bounds(out Vector3 b0, out Vector3 b1);
			return a0.x < b1.x && b0.x < a1.x && a0.y < b1.y && b0.y < a1.y && a0.z < b1.z && b0.z < a1.z;
		}
	}

	public class Collision
	{
		public readonly Collider collider;
		public Collision(Collider collider) { this.collider = collider; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class TextMesh : Component
	{
		public string text;
		public Color color = Color.white;
	}

	public class Light : Behaviour { }

	public class Texture : Object { }
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}
	public class RenderTexture : Texture
	{
		/// <summary>What was last blitted into this texture: its source.</summary>
		public Texture contents;
		public RenderTexture(int width, int height, int depth) { }
	}

	public class Shader : Object
	{
		public bool isSupported = true;
		public Shader(string name) { this.name = name; }
	}

	/// <summary>Keeps its shader, textures and floats by name.</summary>
	public class Material : Object
	{
		public Shader shader;
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public Material(Shader shader) { this.shader = shader; }

		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetTexture(string name, Texture value) { textures[name] = value; }
		public Texture GetTexture(string name) { return textures.TryGetValue(name, out Texture t) ? t : null; }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { return floats.TryGetValue(name, out float f) ? f : 0; }
		public void SetVector(string name, Vector4 value) { vectors[name] = value; }
		public Vector4 GetVector(string name) { return vectors.TryGetValue(name, out Vector4 v) ? v : new Vector4(); }
		readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}

	public class Renderer : Component
	{
		Material m;
		public Material material { get { return m ?? (m = new Material(new Shader("Diffuse"))); } set { m = value; } }
	}

	public static class Graphics
	{
		/// <summary>The material of the last blit.</summary>
		public static Material lastMaterial;
		public static void Blit(Texture source, RenderTexture dest, Material mat)
		{
			lastMaterial = mat;
			if (dest) dest.contents = source;
		}
	}

	/// <summary>Each frame an active camera hands a frame to OnRenderImage of its enabled scripts.</summary>
	public class Camera : Behaviour
	{
		/// <summary>The last frame's source and what the scripts made of it.</summary>
		[System.NonSerialized] public RenderTexture source, destination;

		internal void Render()
		{
			source = source ?? new RenderTexture(Screen.width, Screen.height, 24) { name = name + " frame" };
			destination = destination ?? new RenderTexture(Screen.width, Screen.height, 24) { name = name + " screen" };
			foreach (Component c in gameObject.components.ToArray())
				if (c is MonoBehaviour m && m.enabled && m.started) Engine.Send(m, "OnRenderImage", source, destination);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text = ""; }
	public class Slider : Behaviour { public float value; }
	public class Button : Behaviour { public bool interactable = true; }
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }
	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}
