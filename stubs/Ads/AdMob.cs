// Stand-in for the ad network's plugin: keeps and prints what it was asked to show.
using UnityEngine;

public static class AdMob
{
    public static bool BannerShown { get; private set; }
    public static int Interstitials { get; private set; }

    internal static void ResetState() { BannerShown = false; Interstitials = 0; }

    public static void ShowBanner(string unitId) { BannerShown = true; Engine.Print("ad: banner " + unitId); }
    public static void HideBanner() { BannerShown = false; Engine.Print("ad: banner hidden"); }
    public static void ShowInterstitial(string unitId) { Interstitials++; Engine.Print("ad: interstitial " + unitId); }
}
