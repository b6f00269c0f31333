// Stand-in for the Google Mobile Ads plug-in (no ads are served): each call prints what it was asked.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdSize
    {
        Banner
    }

    public enum AdPosition
    {
        Bottom
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        string adUnitId;

        /// <summary>
        /// Size and position are ignored; only the ad unit id is kept, for the printed lines.
        /// </summary>
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) => Console.WriteLine("Ads: banner " + adUnitId + " requested");
        public void Hide() => Console.WriteLine("Ads: banner hidden");
        public void Show() => Console.WriteLine("Ads: banner shown");
    }

    public class InterstitialAd
    {
        string adUnitId;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) => Console.WriteLine("Ads: interstitial " + adUnitId + " requested");
    }
}
