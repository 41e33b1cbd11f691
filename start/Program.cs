// The program's start, playing the host's part: it registers the scenes, loads the first one and
// maps console commands, one a line on standard input, to the engine stand-in's calls.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		// With the invariant culture, float.Parse in "wait" and any number that is printed use a
		// dot whatever the machine's locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		if (args.Length == 0)
		{
			Console.WriteLine("usage: Start SCENE [--platform NAME] < commands");
			return 2;
		}
		int platform = Array.IndexOf(args, "--platform");
		if (platform >= 0) Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[platform + 1]);
		Scenes.Register();
		Engine.LoadScene(args[0]);
		string line;
		// Blank lines and lines starting with # are skipped, and a false from Run (quit) ends the
		// loop. Any other exception is printed and the next line is read, so one bad command does
		// not stop the script. An IOException passes out of Main.
		while ((line = Console.ReadLine()) != null)
			try
			{
				if (line.Trim().Length > 0 && !line.StartsWith("#") && !Run(line.Trim())) break;
			}
			catch (Exception e) when (!(e is IOException))
			{
				Console.WriteLine("error: " + e.Message);
			}
		return 0;
	}

	// Runs one console command; false after quit.
	public static bool Run(string line)
	{
		Console.WriteLine("> " + line);
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// rest is everything after the first space, so "button" can take a name that contains
		// spaces: "button Fire Left" gives "Fire Left". With no space, IndexOf gives −1 and rest
		// is the whole line.
		string rest = line.Substring(line.IndexOf(' ') + 1);
		switch (words[0])
		{
			case "wait": Engine.Run(float.Parse(words[1])); break;
			case "click": Find(words[1]).SendMessage("OnMouseDown"); Engine.Step(); break;
			case "touch":
				// touch presses the centre of the object's screen rect. A Button at (0.5, 0.2) on
				// 1024 × 768 with the default 64-pixel inset gives a rect at (480, 121.6), whose
				// centre is (512, 153.6).
				Rect rect = Find(words[1]).guiTexture.GetScreenRect();
				Engine.SetTouch(new Vector2(rect.x + rect.width / 2, rect.y + rect.height / 2));
				Engine.Step();
				break;
			case "fire": Engine.SetFire(); Engine.Step(); break;
			case "button": Engine.PressButton(rest); Engine.Step(); break;
			case "hit":
				GameObject target = Find(words[1]);
				// The named prefab is copied at the target's position, and one step runs before
				// the target gets OnTriggerEnter with the copy's collider.
				GameObject copy = (GameObject)UnityEngine.Object.Instantiate(Scenes.Prefabs[words[2]], target.transform.position, Quaternion.identity);
				Engine.Step();
				target.SendMessage("OnTriggerEnter", copy.collider);
				break;
			case "spawn":
				GameObject prefab = Scenes.Prefabs[words[1]];
				UnityEngine.Object.Instantiate(prefab, prefab.transform.position, Quaternion.identity);
				Engine.Step();
				break;
			case "send":
				// With more than three words, all words from the fourth on are joined with single
				// spaces, parsed, and passed as the message's one argument.
				if (words.Length > 3) Find(words[1]).SendMessage(words[2], Parse(string.Join(" ", words, 3, words.Length - 3)));
				else Find(words[1]).SendMessage(words[2]);
				break;
			case "set":
				// The lookup skips waking. The component is found by type name and the field by
				// public name. An enum field takes the raw word as a member name; any other value
				// goes through Parse and then ChangeType, so "3" for a float field becomes int 3
				// and then 3f.
				Component component = Find(words[1], false).GetComponent(words[2]);
				FieldInfo field = component.GetType().GetField(words[3]);
				object value = Parse(words[4]);
				field.SetValue(component, field.FieldType.IsEnum ? Enum.Parse(field.FieldType, words[4]) : Convert.ChangeType(value, field.FieldType));
				break;
			case "load": Application.LoadLevel(words[1]); Engine.Step(); break;
			case "show":
				foreach (GameObject go in Engine.SceneObjects())
					if (go.guiText) Console.WriteLine(go.name + ": " + go.guiText.text.Replace("\n", "\\n"));
				foreach (string label in Engine.Labels) Console.WriteLine("label: " + label);
				break;
			case "prefs":
				if (File.Exists(Engine.PrefsFile)) Console.Write(File.ReadAllText(Engine.PrefsFile));
				break;
			// Only quit returns false, which ends the input loop in Main.
			case "quit": Engine.Broadcast("OnApplicationQuit"); return false;
			default: Console.WriteLine("unknown command: " + words[0]); break;
		}
		return true;
	}

	static GameObject Find(string name, bool wake = true)
	{
		if (wake) Engine.Wake();
		// By default Engine.Wake runs first. A name that matches no active object throws, and Main
		// prints the message as an error.
		return GameObject.Find(name) ?? throw new ArgumentException("no active object named " + name);
	}

	static object Parse(string text)
	{
		// int is tried before float, so "3" stays an int while "3.5" becomes a float. "true" and
		// "false" become bools, and anything else stays a string.
		if (int.TryParse(text, out int i)) return i;
		if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
		if (bool.TryParse(text, out bool b)) return b;
		return text;
	}
}
