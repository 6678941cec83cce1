using UnityEngine;

public static partial class Scenes
{
	// TestNetwork2: the menu, single player save and multiplayer games screens over GameServer.
	public static void TestNetwork2()
	{
		Make<NetController>("NetController");
		Make<TestNetwork2>("TestNetwork2");
	}
}
