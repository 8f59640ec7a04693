// Stand-in for the MoPub ad network's plug-in: it logs what it is asked to do and fetches no ad. As on the
// network, an interstitial shows only once it has been loaded, and each load serves one showing.
using System.Collections.Generic;
using UnityEngine;

public enum MoPubAdPosition { TopLeft }

public static class MoPubAds
{
	public static string _bannerAdUnitId = "banner-ad-unit";
	public static string _interstitialOnSelectionId = "interstitial-on-selection";
	public static string _interstitialOnExit = "interstitial-on-exit";
	public static string _interstitialOnGpEndId = "interstitial-on-game-end";

	static readonly HashSet<string> loaded = new HashSet<string>();

	public static void initBanner(string adUnitId, MoPubAdPosition position) => Debug.Log("Ad: banner " + adUnitId + " set up at " + position);
	public static void showBanner() => Debug.Log("Ad: banner shown");
	public static void hideBanner() => Debug.Log("Ad: banner hidden");

	public static void loadAd(string adUnitId)
	{
		loaded.Add(adUnitId);
		Debug.Log("Ad: " + adUnitId + " loaded");
	}

	public static void showAd(string adUnitId)
	{
		if (loaded.Remove(adUnitId))
			Debug.Log("Ad: " + adUnitId + " shown");
	}
}
