// Stand-in for the Unity engine's static services (not the engine): time, screen, logs, input set by
// the host, the device's keyboard and vibration, the save folder and WWW. Settings: BASKETBALL_DATA
// names the save folder (Application.persistentDataPath), BASKETBALL_WEB the local folder that
// answers http(s) requests (one sub-folder per host name).
using System;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get { return (float)Host.time; } }
		public static float deltaTime { get { return Host.deltaTime; } }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Debug
	{
		public static bool isDebugBuild { get { return false; } }
		public static void Log(object message) { Host.Record("log: " + message); }
		public static void LogError(object message) { Host.Record("error: " + message); }
	}

	public static class Application
	{
		static string dataPath;

		public static string persistentDataPath
		{
			get
			{
				if (dataPath == null)
				{
					dataPath = Path.GetFullPath(Environment.GetEnvironmentVariable("BASKETBALL_DATA") ?? "save");
					Directory.CreateDirectory(dataPath);
				}
				return dataPath;
			}
		}

		public static event Action quitting;

		public static void Quit()
		{
			if (quitting != null) quitting();
		}
	}

	/// <summary>No physics engine: a ray hits the collider the host put under the pointer, when its object is active.</summary>
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		public static Collider underPointer;

		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			if (underPointer == null || !underPointer.enabled || !underPointer.gameObject.activeInHierarchy) return false;
			hit.collider = underPointer;
			return true;
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static Vector3 mousePosition { get { return Host.pointer; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Host.held && !Host.wasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !Host.held && Host.wasHeld; }
		public static bool GetMouseButton(int button) { return button == 0 && Host.held; }
		public static bool GetKeyUp(KeyCode key) { return Host.keysUp.Contains(key); }
	}

	public static class Handheld
	{
		public static void Vibrate() { Host.Record("vibrate"); }
	}

	/// <summary>The on-screen keyboard; the host types into it (Host.Type).</summary>
	public class TouchScreenKeyboard
	{
		internal static TouchScreenKeyboard open;
		public string text;
		public bool active { get; internal set; }
		public bool done { get; internal set; }
		public bool wasCanceled { get; internal set; }

		public static TouchScreenKeyboard Open(string text)
		{
			open = new TouchScreenKeyboard { text = text, active = true };
			Host.Record("keyboard open");
			return open;
		}
	}

	/// <summary>Reads file: URLs, and http(s) URLs from the local web folder; anything else is an error.</summary>
	public class WWW
	{
		public readonly string url;
		public byte[] bytes { get; private set; }
		public string error { get; private set; }

		public WWW(string url)
		{
			this.url = url;
			string path = null;
			Uri uri;
			if (Uri.TryCreate(url, UriKind.Absolute, out uri))
			{
				if (uri.IsFile) path = uri.LocalPath;
				else if (uri.Scheme == "http" || uri.Scheme == "https")
				{
					string web = Environment.GetEnvironmentVariable("BASKETBALL_WEB");
					if (web != null) path = Path.Combine(web, uri.Host, uri.AbsolutePath.TrimStart('/'));
				}
			}
			if (path != null && File.Exists(path)) bytes = File.ReadAllBytes(path);
			else error = "Cannot connect to destination host";
		}

		public string text { get { return bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes); } }

		public void LoadImageIntoTexture(Texture2D texture)
		{
			if (bytes != null) texture.LoadImage(bytes);
		}
	}
}
