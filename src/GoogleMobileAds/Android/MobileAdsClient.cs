/*
 * This Android singleton starts the Google Mobile Ads SDK. It passes the current Unity activity
 * and the app id to the Java MobileAds.initialize static method.
 */
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Android
{
    public class MobileAdsClient : IMobileAdsClient
    {
        // Singleton instantiation.
        private static MobileAdsClient instance = new MobileAdsClient();

        // Private constructor for singleton enforcement
        private MobileAdsClient()
        {
        }

        // Singleton accessor.
        public static MobileAdsClient Instance
        {
            get { return instance; }
        }

        public void Initialize(string appId)
        {
            // UnityPlayer.currentActivity supplies the Activity that the Java initialize call
            // receives.
            AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass mobileAds = new AndroidJavaClass("com.google.android.gms.ads.MobileAds");
            mobileAds.CallStatic("initialize",currentActivity, appId);
        }
    }
}
