// Stand-in for the ad networks (AdMob, the ad network start-up, the Unity Ads id), the store's rate and
// more-apps pages and the phone's exit dialog, which can't be had here: each call writes a line naming
// what it stands for.
using System;

public class AdsTest {

	public static string UnityAdsId = "unity-ads-id";

	public static void LoadAdnetwork() {
		Console.WriteLine("AdsTest: ad network started");
	}

	public static void LoadAdmobIntertitial() {
		Console.WriteLine("AdsTest: AdMob interstitial");
	}

	public static void RateUs() {
		Console.WriteLine("AdsTest: store's rate-us page");
	}

	public static void MoreApps() {
		Console.WriteLine("AdsTest: store's more-apps page");
	}

	public static void ExitDialog() {
		Console.WriteLine("AdsTest: phone's exit dialog");
	}
}
