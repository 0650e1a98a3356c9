using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the example host as a fresh run would: empty prefs, a new GameController.</summary>
public abstract class GameTest
{
	protected static readonly string prefsFile = Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt");
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		File.Delete(prefsFile);
		PlayerPrefs.Path = prefsFile;
		typeof(Singleton<GameController>).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Console.SetOut(output);
	}

	protected static void Start(string scene) { Program.Start(scene); }
	protected static void Run(params string[] commands) { foreach (string c in commands) Program.Command(c); }
	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static GameController Game { get { return GameController.Instance; } }

	/// <summary>What was printed since the last call.</summary>
	protected string Log()
	{
		string s = output.ToString();
		output.GetStringBuilder().Clear();
		return s;
	}
}
