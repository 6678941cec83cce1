// Shared by the tests: loads a scene through the player's scene code with its own PlayerPrefs file.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	// A PlayerPrefs file of its own, as a new device would have.
	public static string NewPrefs()
	{
		return Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");
	}

	public static void Scene(string name, string prefs = null)
	{
		Environment.SetEnvironmentVariable("GAME_PLAYERPREFS", prefs ?? NewPrefs());
		Engine.LoadScene(() => typeof(Scenes).GetMethod(name).Invoke(null, null));
	}

	public static bool Logged(string text)
	{
		return Engine.Log.Exists(line => line.Contains(text));
	}
}
