// The start: does the engine's part for the game's scripts. It builds the scene (Scene.cs), runs the
// frames at a fixed step and turns the commands it reads from standard input, one a line, into taps,
// swipes, drags, keys and ball contacts. After each it prints what changed: the device's record
// (sounds, vibration, animations, calls, logs, errors), then texts, objects shown or hidden, renderers,
// materials, volumes, moved screens and cameras.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AIS;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Seconds per frame: Run(1f) steps 50 frames, and a swipe's default 0.2 s gives 10 moving
	/// frames.
	/// </summary>
	const float Step = 0.02f;
	static readonly Vector2 TapPoint = new Vector2(640, 680);
	static readonly Vector2 SwipeStart = new Vector2(640, 150);
	/// <summary>
	/// The last value printed for each state key (such as "3:t", "m2:c" or "input"), so that only
	/// differences are printed.
	/// </summary>
	static readonly Dictionary<string, string> shown = new Dictionary<string, string>();
	/// <summary>
	/// Set once launch output is done; from then on the coin frame materials are left out of the
	/// state.
	/// </summary>
	static bool launched;

	static int Main()
	{
		// With the invariant culture, numbers parse and print with '.' whatever the machine's
		// settings.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		string seed = Environment.GetEnvironmentVariable("BASKETBALL_SEED");
		UnityEngine.Random.InitState(seed == null ? 1 : int.Parse(seed));
		Scene.Build();
		// Takes the built scene's state as the baseline without printing it, and drops the record
		// so far.
		Changes(false);
		Host.Load();
		// Load wakes the scripts, then one second of frames runs before the launch changes are
		// printed.
		Run(1f);
		Console.WriteLine("== launch");
		Changes(true);
		launched = true;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			// Splits the line into the verb and the rest at the first space only.
			try { Command(line.Split(new[] { ' ' }, 2)); }
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				Console.WriteLine("bad command: " + line + " (" + e.Message + ")");
			}
			// Runs after every command, even a bad one, so a command's effects are never printed
			// under the next.
			Changes(true);
		}
		Application.Quit();
		return 0;
	}

	static void Command(string[] c)
	{
		string arg = c.Length > 1 ? c[1].Trim() : "";
		string[] args = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (c[0])
		{
			case "tap":
				GameObject button = Find(arg);
				if (button == null) { Console.WriteLine("no button shown: " + arg); return; }
				// The tap still goes ahead; while input is off, InputX reports no button, so the
				// tap has no effect.
				if (!InputX.enabled) Console.WriteLine("input is off: the tap is not taken");
				Physics.underPointer = button.GetComponent<Collider>();
				// A pressed frame, then a released one, so a button-up can be seen on the second
				// frame.
				Frame(TapPoint, true);
				Frame(TapPoint, false);
				Physics.underPointer = null;
				break;
			case "swipe":
				// The swipe's offset is given in pixels: "swipe 0 300" ends at (640, 450).
				Vector2 end = SwipeStart + new Vector2(Number(args[0]), Number(args[1]));
				// Duration over Step, rounded, at least one frame: 0.2 s gives 10 frames, and 0.01
				// rounds to 0, which becomes 1.
				int n = Math.Max(1, (int)Math.Round((args.Length > 2 ? Number(args[2]) : 0.2f) / Step));
				Frame(SwipeStart, true);
				// Frame i lies i/n of the way along, so the last pressed frame is already at the
				// end point before the release.
				for (int i = 1; i <= n; i++) Frame(SwipeStart + (end - SwipeStart) * ((float)i / n), true);
				Frame(end, false);
				break;
			case "drag":
				GameObject slider = Find(args[0]);
				MoveSlider ms = slider == null ? null : slider.GetComponent<MoveSlider>();
				if (ms == null) { Console.WriteLine("no slider shown: " + args[0]); return; }
				// The offset is in units of the slider's x scale: with scale 2, "drag S 0.5"
				// points one world unit right of its position.
				Vector3 at = ms.transform.position + new Vector3(Number(args[1]) * ms.transform.localScale.x, 0, 0);
				Vector2 point = ms.cam.WorldToScreenPoint(at);
				Frame(point, true);
				// OnMouseDrag is sent directly, between the press and the release.
				slider.SendMessage("OnMouseDrag", null, SendMessageOptions.DontRequireReceiver);
				Frame(point, false);
				break;
			case "key":
				KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), arg);
				// Escape cancels an open keyboard instead of counting as a key; with no keyboard
				// open, Type returns false and the key goes through.
				if (key == KeyCode.Escape && Host.Type(null)) Console.WriteLine("keyboard cancelled");
				else Host.KeyUp(key);
				// The pointer stays where it was, released.
				Frame(Input.mousePosition, false);
				break;
			case "hit":
			case "pass":
				GameObject ball = BallInPlay(), other = Find(arg);
				if (ball == null || other == null) { Console.WriteLine(ball == null ? "no ball in play" : "nothing named " + arg); return; }
				// A hit sends OnCollisionEnter with a Collision; a pass sends OnTriggerEnter with
				// the bare collider. Each side receives the other's.
				string message = c[0] == "hit" ? "OnCollisionEnter" : "OnTriggerEnter";
				Collider bc = ball.GetComponent<Collider>(), oc = other.GetComponent<Collider>();
				ball.SendMessage(message, c[0] == "hit" ? (object)new Collision(oc) : oc, SendMessageOptions.DontRequireReceiver);
				other.SendMessage(message, c[0] == "hit" ? (object)new Collision(bc) : bc, SendMessageOptions.DontRequireReceiver);
				Frame(Input.mousePosition, false);
				break;
			case "type":
				if (!Host.Type(arg)) Console.WriteLine("no keyboard open");
				Frame(Input.mousePosition, false);
				break;
			case "background":
				// The app is paused, runs one frame, then resumes.
				Host.Pause(true);
				Frame(Input.mousePosition, false);
				Host.Pause(false);
				break;
			case "wait":
				Run(Number(arg));
				break;
			default:
				Console.WriteLine("unknown command: " + c[0] + " (tap, swipe, drag, key, hit, pass, type, background, wait)");
				break;
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Frame(Vector2 pointer, bool pressed)
	{
		Host.Pointer(pointer, pressed);
		Host.Step(Step);
	}

	static void Run(float seconds)
	{
		// The 1e-4 margin keeps rounding in the sum from adding a frame: "wait 1" runs 50 frames,
		// "wait 0.03" runs 2 and "wait 0" runs none.
		for (float t = 0; t < seconds - 1e-4f; t += Step) Frame(Input.mousePosition, false);
	}

	/// <summary>The active object of that name that can be touched; the first one where several share it.</summary>
	static GameObject Find(string name)
	{
		// Requiring a Collider limits this to objects a tap or contact can reach.
		return Host.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy && o.GetComponent<Collider>() != null);
	}

	/// <summary>The ball thrown last, or else the one waiting to be thrown.</summary>
	static GameObject BallInPlay()
	{
		Service s = Service.Instance;
		// Only when BallCounter is above 0, the ball whose ballno matches it; otherwise s.g.
		GameObject thrown = s.BallArray.FirstOrDefault(b => Service.BallCounter > 0 && b.GetComponent<RestBall>().ballno == Service.BallCounter);
		return thrown ?? s.g;
	}

	/// <summary>Prints the record since the last call, then every state that differs from the last one printed.</summary>
	static void Changes(bool print)
	{
		// The record is emptied on every call, even when nothing is printed.
		foreach (string line in Host.TakeRecord()) if (print) Console.WriteLine(line);
		foreach (KeyValuePair<string, string> s in State())
		{
			string old;
			bool known = shown.TryGetValue(s.Key, out old);
			if (print && known && old != s.Value) Console.WriteLine(s.Value);
			// A material made since (a renderer's own copy) shows where it differs from a blank one.
			else if (print && !known && s.Key.StartsWith("m") && !s.Value.EndsWith(": white") && !s.Value.EndsWith(": 0")) Console.WriteLine(s.Value);
			// The baseline takes the new value whether it was printed or not.
			shown[s.Key] = s.Value;
		}
	}

	static IEnumerable<KeyValuePair<string, string>> State()
	{
		int id = 0;
		Dictionary<string, int> seen = new Dictionary<string, int>();
		foreach (GameObject go in Host.Objects.ToList())
		{
			// Keys are positional, so they stay matched only while objects keep their place in
			// Host.Objects.
			string k = (id++) + ":";
			// Objects that share a name (the leaderboard's rows) are told apart as Name, Name#1, Name#2...
			int same;
			// For three objects named Row, the counts are 0, 1 and 2, which name them Row, Row#1
			// and Row#2.
			seen[go.name] = seen.TryGetValue(go.name, out same) ? same + 1 : 0;
			string name = seen[go.name] == 0 ? go.name : go.name + "#" + seen[go.name];
			yield return Pair(k + "a", (go.activeSelf ? "shown " : "hidden ") + name);
			TextMesh text = go.GetComponent<TextMesh>();
			if (text != null) yield return Pair(k + "t", "text " + name + ": " + text.text);
			Renderer r = go.GetComponent<Renderer>();
			if (r != null) yield return Pair(k + "r", "renderer " + name + (r.enabled ? " on" : " off"));
			Camera cam = go.GetComponent<Camera>();
			if (cam != null) yield return Pair(k + "c", "camera " + name + (cam.enabled ? " on" : " off"));
			ParticleSystem ps = go.GetComponent<ParticleSystem>();
			if (ps != null) yield return Pair(k + "p", "emission " + name + (ps.enableEmission ? " on" : " off"));
			AudioSource audio = go.GetComponent<AudioSource>();
			if (audio != null) yield return Pair(k + "v", "volume " + name + ": " + audio.volume.ToString("0.##"));
			// Moved and scaled lines use the plain name, without the #N suffix.
			if (Scene.Moving.Contains(go.name)) yield return Pair(k + "m", "moved " + go.name + " to " + Where(go.transform));
			if (Scene.Scaling.Contains(go.name)) yield return Pair(k + "s", "scaled " + go.name + " to " + go.transform.localScale);
		}
		id = 0;
		foreach (Material m in Material.Every.ToList())
		{
			string k = "m" + (id++) + ":";
			// The coin icon's frames change all the time: shown at launch only.
			if (m.name == "" || (launched && m.name.StartsWith("CoinFrameAnimation"))) continue;
			yield return Pair(k + "t", "texture " + m.name + ": " + (m.mainTexture == null ? "none" : m.mainTexture.name));
			yield return Pair(k + "c", "color " + m.name + ": " + Name(m.color));
			yield return Pair(k + "f", "_CutOff " + m.name + ": " + m.GetFloat("_CutOff").ToString("0.##"));
		}
		yield return Pair("input", "input " + (InputX.enabled ? "on" : "off"));
	}

	static KeyValuePair<string, string> Pair(string k, string v) { return new KeyValuePair<string, string>(k, v); }

	static string Where(Transform t)
	{
		// The name of another anchor at exactly the same position, or else the raw coordinates.
		Transform anchor = Scene.Anchors.FirstOrDefault(a => a != t && a.position == t.position);
		return anchor != null ? anchor.name : t.position.ToString();
	}

	static string Name(Color c)
	{
		foreach (var named in new[] { ("red", Color.red), ("yellow", Color.yellow), ("green", Color.green), ("white", Color.white) })
			if (c == named.Item2) return named.Item1;
		// Alpha appears only when it is not 1: half-transparent grey prints as "(0.5, 0.5, 0.5,
		// alpha 0.5)".
		return c.a == 1 ? string.Format("({0:0.##}, {1:0.##}, {2:0.##})", c.r, c.g, c.b) : string.Format("({0:0.##}, {1:0.##}, {2:0.##}, alpha {3:0.##})", c.r, c.g, c.b, c.a);
	}
}
