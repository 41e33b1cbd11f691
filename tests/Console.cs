using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the program as a user does: a scene, a platform and console commands; returns what it printed.
public static class Player
{
	public static string Play(string scene, string commands, string platform = null, bool freshPrefs = true)
	{
		if (freshPrefs) Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName());
		Engine.Reset();
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		Console.SetIn(new StringReader(commands.Replace("; ", "\n")));
		try
		{
			Program.Main(platform == null ? new[] { scene } : new[] { scene, "--platform", platform });
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.True(Engine.Errors == 0, output.ToString());
		return output.ToString();
	}

	// Runs more commands in the scene that Play left running; returns what they printed.
	public static string Run(string commands)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try
		{
			foreach (string line in commands.Split("; ")) Program.Run(line);
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.True(Engine.Errors == 0, output.ToString());
		return output.ToString();
	}

	// The text after "name: " in the last `show` that printed it.
	public static string Shown(string output, string name)
	{
		int at = output.LastIndexOf("\n" + name + ": ");
		Assert.True(at >= 0, name + " not shown in:\n" + output);
		int start = at + name.Length + 3;
		return output.Substring(start, output.IndexOf('\n', start) - start);
	}
}
