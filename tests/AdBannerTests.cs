/*
 * Each test loads the TestAdBanner scene, presses its buttons with Engine.Click, moves time on
 * with Engine.Run, and checks the log through Play.Logged along with whether the AdBanner panel is
 * enabled.
 */
using UnityEngine;
using Xunit;

public class AdBannerTests
{
	static UIPanel Panel() { return GameObject.Find("AdBanner").GetComponent<UIPanel>(); }

	static string Sprite() { return GameObject.Find("AddSprite").GetComponent<UI2DSprite>().sprite2D.name; }

	[Fact]
	public void ShowPutsUpAHouseAdThatStaysWhenTheBannerFailsAndHideTakesItDown()
	{
		Play.Scene("TestAdBanner");
		Engine.Step();
		Assert.False(Panel().enabled);
		Assert.True(Engine.Click("Show"));
		Assert.True(Panel().enabled);
		Assert.Contains(Sprite(), new[] { "physicat", "coinflip", "dice" });
		// The banner is created between 4.8 and 5.1 seconds after Show, and its failure to load
		// leaves the house ad up.
		Engine.Run(4.8f);
		Assert.False(Play.Logged("AdMob: createBanner"));
		Engine.Run(0.3f);
		Assert.True(Play.Logged("AdMob: createBanner"));
		Assert.True(Play.Logged("failedToReceiveAdEvent"));
		Assert.True(Panel().enabled);
		Assert.True(Engine.Click("Hide"));
		Assert.False(Panel().enabled);
	}

	[Fact]
	public void PressingTheHouseAdOpensItsMarketLinkAndHidesIt()
	{
		Play.Scene("TestAdBanner");
		Engine.Click("Show");
		string sprite = Sprite();
		Engine.Send("AddSprite", "OnClick", null);
		// Maps the randomly chosen sprite to the market id that pressing it should open.
		string link = sprite == "physicat" ? "physicatLite" : sprite == "dice" ? "dicehd.top.free" : "coinflip";
		Assert.True(Play.Logged("Application.OpenURL market://details?id=com.dalnedex." + link));
		Assert.False(Panel().enabled);
	}

	[Fact]
	public void InterstitialIsAskedOnlyOnceItsTimeHasPassed()
	{
		Play.Scene("TestAdBanner");
		Engine.Click("Show Interstetial");
		// Running 5.1 seconds passes the banner's creation time, which the first test bounds.
		Engine.Run(5.1f);
		Assert.True(Play.Logged("AdMob: createBanner"));
		Engine.Click("Show Interstetial");
		Assert.False(Play.Logged("requestInterstital"));
		Engine.Click("Hide");
		Engine.Run(25f);
		Engine.Click("Show Interstetial");
		Assert.True(Play.Logged("AdMob: requestInterstital"));
		Assert.False(Panel().enabled);
		// Clearing the log lets the next check see only what the following click writes.
		Engine.Log.Clear();
		Engine.Click("Show Interstetial");
		Assert.False(Play.Logged("requestInterstital"));
		Assert.True(Panel().enabled);
	}
}
