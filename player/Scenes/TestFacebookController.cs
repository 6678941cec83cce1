using UnityEngine;

public static partial class Scenes
{
	// TestFacebookController: the Facebook controller and its test screen (login, profile, friends, like, feed, requests, logout).
	public static void TestFacebookController()
	{
		FacebookController fb = Make<FacebookController>("FacebookController");
		Texture2D userTexture = new Texture2D(1, 1);
		userTexture.name = "userDefault";
		fb.userTextureDefault = userTexture;

		TestFacebookController test = Make<TestFacebookController>("TestFacebookController");
		test.fbController = fb;
		test.testSkin = new GUISkin();
	}
}
