// Shared by the tests: loads a scene through the player's scene code with its own PlayerPrefs file.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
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

	// Loads a scene as a fresh run would: the game's static events lose the subscribers of earlier scenes (GameServer and LevelData never leave theirs).
	public static void Scene(string name, string prefs = null)
	{
		foreach (Type t in typeof(GameManager).Assembly.GetTypes())
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(null, null);
			}
		}
		Environment.SetEnvironmentVariable("GAME_PLAYERPREFS", prefs ?? NewPrefs());
		Engine.LoadScene(() => typeof(Scenes).GetMethod(name).Invoke(null, null));
	}

	// Starts the stand-in game server on a free port of 127.0.0.1 and points GameServer.SERVER at it.
	public static StandInServer.Server Server(string version = "1")
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		StandInServer.Server server = new StandInServer.Server(port, version);
		server.Start();
		Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + port + "/http_server/serverSalta.php");
		return server;
	}

	public static bool Logged(string text)
	{
		return Engine.Log.Exists(line => line.Contains(text));
	}
}
