// Stand-in for the game's ad wrapper: it prints which ad would show. No ad network is reached.
using System;

public static class Adds
{
	public static void ShowAdmobInterstitialAd() { Console.WriteLine("ad: interstitial"); }

	public static void BannerTopCenter() { Console.WriteLine("ad: banner at the top centre"); }
}
