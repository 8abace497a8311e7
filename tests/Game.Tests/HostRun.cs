// Runs the host, the game's start, on a scene script in a process of its own (the game's
// statics start fresh) with its own save folder, and gives back what it printed.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

public sealed class HostRun
{
	public readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
	public string Output { get; private set; } = "";

	/// <summary>The save folder the readers of this and the documents path write to.</summary>
	public string Documents => Path.Combine(DataPath, "Documents");

	public HostRun Run(string script)
	{
		var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "host.dll"))
		{
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
			WorkingDirectory = AppContext.BaseDirectory,
		};
		start.Environment["PERSISTENT_DATA_PATH"] = DataPath;
		using (Process p = Process.Start(start))
		{
			p.StandardInput.Write(script);
			p.StandardInput.Close();
			string err = p.StandardError.ReadToEndAsync().Result;
			Output = p.StandardOutput.ReadToEnd() + err;
			p.WaitForExit();
		}
		return this;
	}

	public string[] Lines => Output.Split('\n').Select(l => l.TrimEnd('\r')).ToArray();

	/// <summary>The value a `print` line gave for that path.</summary>
	public string Value(string path)
	{
		string line = Lines.LastOrDefault(l => l.StartsWith(path + " = "));
		if (line == null) throw new Exception("no value printed for " + path + " in:\n" + Output);
		return line.Substring(path.Length + 3);
	}

	public string SaveFile(string name)
	{
		string[] found = Directory.GetFiles(DataPath, name, SearchOption.AllDirectories);
		return found.Length > 0 ? File.ReadAllText(found[0]) : null;
	}
}
