// Stand-in for the Google Mobile Ads plug-in, an ad service that no registry serves: only the members
// that AdManager and the Android client call. No ad is fetched; each banner and interstitial logs what
// it does.
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    public interface IMobileAdsClient
    {
        void Initialize(string appId);
    }
}

namespace GoogleMobileAds.Api
{
    public class MobileAds
    {
        /// <summary>
        /// Hands on to the platform's client.
        /// </summary>
        public static void Initialize(string appId)
        {
#if UNITY_ANDROID
            IMobileAdsClient client = GoogleMobileAds.Android.MobileAdsClient.Instance;
            client.Initialize(appId);
#endif
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
            {
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();

        public override string ToString()
        {
            return "SmartBanner";
        }
    }

    public enum AdPosition
    {
        Top
    }

    public class BannerView
    {
        private readonly string adUnitId;
        private readonly AdSize adSize;
        private readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.adSize = adSize;
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("Banner " + adUnitId + " loaded: " + adSize + " at " + position);
        }

        public void Destroy()
        {
            Debug.Log("Banner " + adUnitId + " destroyed");
        }
    }

    public class InterstitialAd
    {
        private readonly string adUnitId;
        private bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Debug.Log("Interstitial " + adUnitId + " loaded");
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>
        /// An interstitial shows once: it has to be loaded again to show again.
        /// </summary>
        public void Show()
        {
            loaded = false;
            Debug.Log("Interstitial " + adUnitId + " shown");
        }

        public void Destroy()
        {
            loaded = false;
        }
    }
}
