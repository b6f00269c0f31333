// Stand-in for the Unity Ads helper (no ads are served): prints the ad asked for.
using System;

public static class UnityAdsHelper
{
    public static bool IsReady() => true;
    public static void ShowAd(string zoneId) => Console.WriteLine("UnityAds: ad shown in zone " + zoneId);
}
