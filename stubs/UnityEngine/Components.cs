// Stand-in for the Unity engine's built-in components (not the engine, no renderer, no physics engine):
// what they hold, and what a device would show (a sound, an animation) recorded in Host's record.
using System.Collections.Generic;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared, instance;

		public Material sharedMaterial { get { return shared; } set { shared = value; instance = null; } }

		/// <summary>The renderer's own copy of its material, made on first use.</summary>
		public Material material
		{
			get
			{
				if (instance == null && shared != null)
					instance = shared = new Material(shared) { name = shared.name + " (Instance)" };
				return instance;
			}
			set { shared = instance = value; }
		}
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader, even a name that does not exist, unlike Unity, which
		/// returns null for an unknown shader.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		internal static readonly List<Material> all = new List<Material>();
		internal readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public Texture mainTexture;
		public Color color = Color.white;
		public Shader shader;

		public Material(Shader shader) { this.shader = shader; name = ""; all.Add(this); }

		public Material(Material source) : this(source.shader)
		{
			mainTexture = source.mainTexture;
			color = source.color;
			foreach (KeyValuePair<string, float> f in source.floats) floats[f.Key] = f.Value;
		}

		public static IReadOnlyList<Material> Every { get { return all; } }
		public void SetFloat(string property, float value) { floats[property] = value; }
		public float GetFloat(string property) { float v; return floats.TryGetValue(property, out v) ? v : 0; }
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public enum TextureFormat { RGBA32, DXT1 }

	/// <summary>RGBA pixels; PNG decoding and encoding are handed to StbImageSharp and StbImageWriteSharp.</summary>
	public class Texture2D : Texture
	{
		byte[] pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }

		/// <summary>
		/// The format and mipmap arguments are ignored: every texture holds four bytes per pixel,
		/// even one made as DXT1.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 4];
		}

		public bool LoadImage(byte[] data)
		{
			try
			{
				ImageResult image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
				width = image.Width;
				height = image.Height;
				pixels = image.Data;
				return true;
			}
			catch (System.Exception) { return false; }
		}

		public byte[] EncodeToPNG()
		{
			using (MemoryStream stream = new MemoryStream())
			{
				new ImageWriter().WritePng(pixels, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
				return stream.ToArray();
			}
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public bool applyRootMotion;
		public void SetBool(string parameter, bool value) { bools[parameter] = value; }
	}

	public class Animation : Behaviour
	{
		/// <summary>
		/// Always returns true, unlike Unity, which returns false when the clip cannot be played.
		/// </summary>
		public bool Play(string clip)
		{
			Host.Record("animation " + name + ": " + clip);
			return true;
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public void Play() { Host.Record("play " + name + ": " + (clip == null ? "nothing" : clip.name)); }
		public void Pause() { Host.Record("pause " + name); }
		public void Stop() { Host.Record("stop " + name); }
		public void PlayOneShot(AudioClip shot) { if (shot != null) Host.Record("sound " + shot.name); }
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public void Play() { Host.Record("particles " + name); }
		/// <summary>
		/// Empty here, unlike Unity, which removes the particles already emitted.
		/// </summary>
		public void Clear() { }
	}

	/// <summary>Its velocity moves it under gravity each frame unless it is kinematic; contacts come from the host.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool useGravity = true;
		public bool isKinematic;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Collision
	{
		public Collision(Collider collider) { this.collider = collider; }
		public Collider collider { get; private set; }
	}

	/// <summary>A simple orthographic projection: Screen.height pixels span 2 * orthographicSize units.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 3.6f;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.objects)
				{
					if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		float PixelsPerUnit { get { return Screen.height / (2 * orthographicSize); } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 d = p - transform.position;
			return new Vector3(d.x * PixelsPerUnit + Screen.width / 2f, d.y * PixelsPerUnit + Screen.height / 2f, d.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			return transform.position + new Vector3((s.x - Screen.width / 2f) / PixelsPerUnit, (s.y - Screen.height / 2f) / PixelsPerUnit, s.z);
		}

		/// <summary>
		/// The ray always points along Vector3.forward and ignores the camera's rotation, unlike
		/// Unity, whose ray follows the camera's view.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 s) { return new Ray(ScreenToWorldPoint(s), Vector3.forward); }
	}
}
