// Stand-in for the Android ad plug-in (AdMob): no ad network here, so every ad request fails.
using System;
using UnityEngine;

public enum AdMobAndroidAd { smartBanner }

public enum AdMobAdPlacement { BottomCenter }

public static class AdMobAndroidManager
{
	public static event Action dismissingScreenEvent;
	public static event Action<string> failedToReceiveAdEvent;
	public static event Action leavingApplicationEvent;
	public static event Action presentingScreenEvent;
	public static event Action receivedAdEvent;

	public static event Action interstitialDismissingScreenEvent;
	public static event Action<string> interstitialFailedToReceiveAdEvent;
	public static event Action interstitialLeavingApplicationEvent;
	public static event Action interstitialPresentingScreenEvent;
	public static event Action interstitialReceivedAdEvent;

	internal static void BannerFailed(string error) { if (failedToReceiveAdEvent != null) failedToReceiveAdEvent(error); }

	internal static void InterstitialFailed(string error) { if (interstitialFailedToReceiveAdEvent != null) interstitialFailedToReceiveAdEvent(error); }
}

public static class AdMobAndroid
{
	const string NO_AD = "Network Error: no ad network";

	public static void init(string publisherId) { Debug.Log("AdMob: init " + publisherId); }

	/// <summary>
	/// Unlike the plug-in, which requests ads from a network, this stub fails every banner and
	/// interstitial request at once, raising the failure event before the call returns.
	/// </summary>
	public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		Debug.Log("AdMob: createBanner " + adUnitId + " " + type + " " + placement);
		AdMobAndroidManager.BannerFailed(NO_AD);
	}

	public static void hideBanner(bool shouldHide) { Debug.Log("AdMob: hideBanner " + shouldHide); }

	public static void requestInterstital(string adUnitId)
	{
		Debug.Log("AdMob: requestInterstital " + adUnitId);
		AdMobAndroidManager.InterstitialFailed(NO_AD);
	}

	public static void displayInterstital() { Debug.Log("AdMob: displayInterstital (none loaded)"); }
}
