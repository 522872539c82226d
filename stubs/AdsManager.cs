// Stand-in for the ad service: no ad network, it prints which ad would show and counts each kind.
using System;

public static class AdsManager {
	public static int banners, admobInterstitials, unityInterstitials;

	public static void ShowBanner () {
		banners++;
		Console.WriteLine("ad: banner");
	}
	public static void ShowAdmobInterstitial () {
		admobInterstitials++;
		Console.WriteLine("ad: AdMob interstitial");
	}
	public static void ShowUnityInterstitial () {
		unityInterstitials++;
		Console.WriteLine("ad: Unity interstitial");
	}
}
