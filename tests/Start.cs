// Test helper: runs the start (example/) with a command script and a fresh save folder, one process a
// run, since the game keeps its state in statics, and returns what it printed.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

static class Start
{
	public static string NewFolder()
	{
		string dir = Path.Combine(Path.GetTempPath(), "basketball-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir;
	}

	/// <summary>Runs the script; data is the save folder (a new one when null); settings adds environment variables.</summary>
	public static string Run(string script, string data = null, Dictionary<string, string> settings = null)
	{
		ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Example.dll") + "\"")
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			RedirectStandardError = true,
			UseShellExecute = false,
			WorkingDirectory = AppContext.BaseDirectory,
		};
		info.Environment["BASKETBALL_DATA"] = data ?? NewFolder();
		if (settings != null) foreach (KeyValuePair<string, string> s in settings) info.Environment[s.Key] = s.Value;
		using (Process p = Process.Start(info))
		{
			p.StandardInput.Write(script.Replace("; ", "\n"));
			p.StandardInput.Close();
			string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
			if (!p.WaitForExit(120000)) { p.Kill(); throw new TimeoutException(output); }
			return output;
		}
	}

	/// <summary>A new save folder holding these saved settings (PlayerPrefsX.json; ' stands for ").</summary>
	public static string Saved(string json)
	{
		string data = NewFolder();
		File.WriteAllText(Path.Combine(data, "PlayerPrefsX.json"), json.Replace('\'', '"'));
		return data;
	}

	/// <summary>The lines the start printed for the n-th (from 1) command that is exactly this line.</summary>
	public static string Nth(string output, string command, int n = 1)
	{
		int at = -1;
		for (int i = 0; i < n; i++)
		{
			at = output.IndexOf("> " + command + "\n", at + 1);
			if (at < 0) throw new ArgumentException("no command " + command + " #" + n + " in:\n" + output);
		}
		int next = output.IndexOf("\n> ", at + 1);
		return next < 0 ? output.Substring(at) : output.Substring(at, next - at);
	}

	/// <summary>The lines the start printed for the command that begins with this text (the last such one).</summary>
	public static string After(string output, string command)
	{
		int at = output.LastIndexOf("> " + command);
		if (at < 0) throw new ArgumentException("no command " + command + " in:\n" + output);
		int next = output.IndexOf("\n> ", at + 1);
		return next < 0 ? output.Substring(at) : output.Substring(at, next - at);
	}
}
