using UnityEngine;

public static partial class Scenes
{
	// TestNetwork1: a button for each server call, logging the parsed replies.
	public static void TestNetwork1()
	{
		NetController netController = Make<NetController>("NetController");
		Make<TestNetwork1>("TestNetwork1").netController = netController;
	}
}
