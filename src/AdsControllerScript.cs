using UnityEngine;
using GoogleMobileAds.Api;

public class AdsControllerScript
{

    public static BannerView bannerView;
    public static InterstitialAd interstitial;

    /// <summary>
    /// Each call replaces the shared bannerView. hideBanner and showBanner need this to have run
    /// first.
    /// </summary>
    public static void RequestBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

        // Create a 320x50 banner at the bottom of the screen.
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        bannerView.LoadAd(request);


    }

    /// <summary>
    /// Each call replaces the shared interstitial. The new ad starts loading at once.
    /// </summary>
    public static void RequestInterstitial()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        interstitial = new InterstitialAd(adUnitId);

        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
       
    }

    public static void hideBanner()
    {
        bannerView.Hide();
        
    }

    public static void showBanner()
    {
        bannerView.Show();
    }

}
