// Stand-in for the Google Mobile Ads Unity plugin's native-ads API (GoogleMobileAds.Api, UnifiedNativeAd era).
// There is no ad service here: nothing is ever filled, and every load fails through OnAdFailedToLoad.
#pragma warning disable CS0067 // OnUnifiedNativeAdLoaded is never raised: no ad is ever filled
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdLoader
    {
        public event EventHandler<UnifiedNativeAdEventArgs> OnUnifiedNativeAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public string AdUnitId { get; private set; }

        AdLoader(string adUnitId)
        {
            AdUnitId = adUnitId;
        }

        // Fails at once, on the caller's thread: Komunikacija subscribes both handlers before LoadAd, and its
        // failure handler only logs and Invokes a retry, which is safe to run inside LoadAd.
        public void LoadAd(AdRequest request)
        {
            EventHandler<AdFailedToLoadEventArgs> failed = OnAdFailedToLoad;
            if (failed != null) failed(this, new AdFailedToLoadEventArgs { Message = "No ad service here: no ad for " + AdUnitId });
        }

        public class Builder
        {
            readonly string adUnitId;

            public Builder(string adUnitId)
            {
                this.adUnitId = adUnitId;
            }

            public Builder ForUnifiedNativeAd() { return this; }

            public AdLoader Build() { return new AdLoader(adUnitId); }
        }
    }

    // What a loaded ad would hold; none is ever made here, since no ad is filled.
    public class UnifiedNativeAd
    {
        public string GetHeadlineText() { return ""; }
        public string GetBodyText() { return ""; }
        public string GetCallToActionText() { return ""; }
        public Texture2D GetIconTexture() { return null; }
        public List<Texture2D> GetImageTextures() { return new List<Texture2D>(); }
        public bool RegisterCallToActionGameObject(GameObject gameObject) { return false; }
        public bool RegisterIconImageGameObject(GameObject gameObject) { return false; }
        public bool RegisterAdChoicesLogoGameObject(GameObject gameObject) { return false; }
    }

    public class UnifiedNativeAdEventArgs : EventArgs
    {
        public UnifiedNativeAd nativeAd { get; set; }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }
}
