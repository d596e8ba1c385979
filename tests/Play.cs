using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts the program as example/ does, in a fresh save folder, and runs its commands.
/// </summary>
public class Play
{
	public readonly string DataPath = Path.Combine(Path.GetTempPath(), "crash-tests-" + Path.GetRandomFileName());
	public readonly StringWriter Output = new StringWriter();
	Commands mCommands;

	/// <summary>A save folder with these coins in the save file; the program is not started yet.</summary>
	public Play(int coins = -1)
	{
		Directory.CreateDirectory(DataPath);
		if (coins >= 0)
			File.WriteAllText(Path.Combine(DataPath, "saveData.kvf"), "Coins=" + coins + "\n");
		mCommands = new Commands(Output);
	}

	/// <summary>Starts at Splash, with the statics that a new process would have.</summary>
	public Play Start(bool premium = false)
	{
		MenuMain.mScreenVal = 0;
		Time.timeScale = 1f;
		EngineHost.SetAxis("Vertical", 0f);
		EngineHost.SetAxis("Horizontal", 0f);
		Program.Start(DataPath, premium);
		return this;
	}

	public Play Do(params string[] lines)
	{
		foreach (string line in lines)
			mCommands.Execute(line);
		return this;
	}

	public static T Find<T>(string name) where T : Component
	{
		GameObject go = GameObject.Find(name);
		return go == null ? null : go.GetComponent<T>();
	}

	public static string Text(string name)
	{
		return Find<Text>(name).text;
	}

	public static bool Active(string name)
	{
		return GameObject.Find(name) != null;
	}
}
