using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class AdManager : MonoBehaviour {

    #region Singleton
    private static AdManager instance;
    public static AdManager Instance
    {
        get { return instance; }
    }
    #endregion

    #region AdmobAddIds
    private const string MY_BANNERS_AD_UNIT_ID_Android = "YOUR_ANDROID_BANNER_AD_UNIT_ID";
    private const string MY_INTERSTISIALS_AD_UNIT_ID_Android = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
    private const string MY_BANNERS_AD_UNIT_ID_IOS = "YOUR_IOS_BANNER_AD_UNIT_ID";
    private const string MY_INTERSTISIALS_AD_UNIT_ID_IOS = "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";
    private const string MY_APP_ID_Android = "YOUR_ANDROID_APP_ID";
    #endregion

   
    private bool IsInterstisialsAdReady;
    private int countWin = 0;
    private int countLose = 0;
    private int countPause = 0;
    private int countVideo = 0;
    private BannerView bannerView;
    private InterstitialAd interstitial;

    void Awake()
    {
        if (instance != null)
        {
            Destroy(instance.gameObject);
        }

        instance = this;
        DontDestroyOnLoad(gameObject);
    }
    // Use this for initialization
    void Start () {
        #if UNITY_ANDROID
                string appId = MY_APP_ID_Android;
        #elif UNITY_IPHONE
                string appId = "unexpected_platform";
        #else
                string appId = "unexpected_platform";
        #endif

        // Initialize the Google Mobile Ads SDK.
        GoogleMobileAds.Api.MobileAds.Initialize(appId);
        showBannerAdmob();
    }
	
	// Update is called once per frame
	void Update () {
		
	}


    public void showAdWin()
    {
        countWin++;
        if (countWin % 5 == 2)
        {
            showFullAdmob();
        }
        else if (countWin % 5 == 4)
        {
            showUnityAds();
        }
        

    }

    public void showAdLose()
    {
        countLose++;
        Debug.Log(countLose);
        if (countLose % 4 == 2)
        {
            showUnityAds();
        }
        else if (countLose % 4 == 0)
        {
            showFullAdmob();
        }

    }

    public void showAdPause()
    {
        countPause++;
        if (countPause % 5 == 1)
        {
            showFullAdmob();
        }
        else if (countPause % 5 == 3)
        {
            showUnityAds();
        }

    }

    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder()
            .TagForChildDirectedTreatment(false)
            .Build();
    }
    #region Banner
    public void showBannerAdmob()
    {

        #if UNITY_ANDROID
                string adUnitId = MY_BANNERS_AD_UNIT_ID_Android;

        #elif UNITY_IPHONE
            string adUnitId = MY_BANNERS_AD_UNIT_ID_IOS;
        #else
            string adUnitId = "unexpected_platform";
        #endif

        if (bannerView != null)
        {
            bannerView.Destroy();
        }

        // Create a smart banner at the top of the screen.
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
        // Load a banner ad.
        bannerView.LoadAd(CreateAdRequest());


    }

    #endregion

    #region FullAds
    public void requestFullAdmob()
    {
        #if UNITY_ANDROID
            string adUnitId = MY_INTERSTISIALS_AD_UNIT_ID_Android;
        #elif UNITY_IPHONE
             string adUnitId = MY_INTERSTISIALS_AD_UNIT_ID_IOS;
        #else
             string adUnitId = "unexpected_platform";
        #endif
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
        // Initialize an InterstitialAd.
        this.interstitial = new InterstitialAd(adUnitId);

        // Load an interstitial ad.
        interstitial.LoadAd(CreateAdRequest());

    }

    public void showFullAdmob()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            print("Interstitial is not ready yet");
        }
    }
    #endregion
    #region UnityAds
    public void showUnityAds()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            showFullAdmob();
        }
    }

    #endregion


    void OnInterstisialsLoaded()
    {
        IsInterstisialsAdReady = true;
    }

    void OnInterstisialsOpen()
    {
        IsInterstisialsAdReady = false;
    }


    public bool isRewardedVideoAdmob()
    {
        return false;
        
    }

    public void ShowRewardedAd()
    {
        countVideo++;
    }

    void OnDestroy()
    {
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
    }

}
