using UnityEngine;

public static partial class Scenes
{
	// TestAdBanner: the ad banner (a panel with the house ad's sprite, pressed as an NGUI button) and its test buttons.
	public static void TestAdBanner()
	{
		AdBanner banner = Make<AdBanner>("AdBanner");
		banner.gameObject.AddComponent<UIPanel>();
		banner.debug = true;
		banner.MyInitialAddTime = 5;
		banner.interstitialTime = 30;
		banner.addSprite = Make<UI2DSprite>("AddSprite", banner.gameObject);
		EventDelegate.Add(banner.addSprite.gameObject.AddComponent<UIButton>().onClick, banner.OnMyAddPress);
		banner.sprite = new Sprite[] { new Sprite("physicat"), new Sprite("coinflip"), new Sprite("dice") };

		TestAdBanner test = Make<TestAdBanner>("TestAdBanner");
		test.guiSking = new GUISkin();
		test.adBanner = banner;
	}
}
