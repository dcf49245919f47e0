// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): no ad network is reached; each call
// is logged with its ad unit id, and a banner remembers whether it is shown.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Top, Bottom }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        readonly string unit;
        public bool shown;
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { unit = adUnitId; }
        public void LoadAd(AdRequest request) => Debug.Log("Banner " + unit + ": loaded");
        public void Show() { shown = true; Debug.Log("Banner " + unit + ": shown"); }
        public void Hide() { shown = false; Debug.Log("Banner " + unit + ": hidden"); }
    }

    public class InterstitialAd
    {
        readonly string unit;
        public InterstitialAd(string adUnitId) { unit = adUnitId; }
        public void LoadAd(AdRequest request) => Debug.Log("Interstitial " + unit + ": loaded");
        public void Show() => Debug.Log("Interstitial " + unit + ": shown");
    }
}
