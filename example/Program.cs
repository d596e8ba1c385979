using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The host: does the engine's part. It builds the scenes, starts at Splash, and steps frames
/// as the commands on standard input (or in the file named as argument) ask.
/// </summary>
public static class Program
{
	public static void Start(string dataPath, bool premium)
	{
		EngineHost.DataPath = Path.GetFullPath(dataPath);
		Scenes.Register(premium);
		EngineHost.LoadScene("Splash");
		// The splash plays by itself until it loads the menu.
		for (int i = 0; i < 500 && EngineHost.SceneName == "Splash"; i++)
			EngineHost.Step();
		// The menu's first frame runs before anyone can touch it.
		EngineHost.Step();
	}

	public static int Main(string[] args)
	{
		string data = "save", file = null;
		bool premium = false;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--premium")
				premium = true;
			else if (args[i] == "--data" && i + 1 < args.Length)
				data = args[++i];
			else
				file = args[i];
		}
		Start(data, premium);
		Console.WriteLine("== scene " + EngineHost.SceneName);
		Commands commands = new Commands(Console.Out);
		TextReader input = file != null ? File.OpenText(file) : Console.In;
		string line, scene = EngineHost.SceneName;
		while ((line = input.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			if (!commands.Execute(line))
				break;
			if (EngineHost.SceneName != scene)
				Console.WriteLine("== scene " + (scene = EngineHost.SceneName));
		}
		return 0;
	}
}
