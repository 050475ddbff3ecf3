// Stand-in for the ad services (interstitials, banners, the cross-promotion panel): not rebuilt,
// each call prints what it would show.
using System;

public class AdsManager
{
	public static AdsManager Instance { get; } = new AdsManager ();

	public void ShowInterstitial () => Console.WriteLine ("Ad: interstitial");
	public void ShowBannerAtBottom () => Console.WriteLine ("Ad: banner at the bottom");
	public void HideBanner () => Console.WriteLine ("Ad: banner hidden");
}

public class CrossMarket
{
	public static CrossMarket Instance { get; } = new CrossMarket ();

	public static void Hide () => Console.WriteLine ("Cross-promotion: hidden");
	public void ShowAd () => Console.WriteLine ("Cross-promotion: shown");
}
