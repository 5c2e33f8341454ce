/*
 * Manages Chartboost interstitial ads with static state that outlives each instance. Start caches
 * an ad once bannerCont + 1 reaches nextAdShow, and Update marks bannerReady when a cached ad is
 * available. ShowAD displays it and picks the next threshold, and ReloadAD clears the flags.
 */
using UnityEngine;
using ChartboostSDK;

public class iADS : MonoBehaviour {

    public static iADS instance = null;

    public static int bannerCont;
    public static bool bannerReady;

    public static bool isShowingAds;

    public static int nextAdShow;

    public static bool first;
    // Use this for initialization
    void Start()
    {
        instance = this;

        if (GameVar.NO_ADS == false)
        {
            // The static first flag keeps the cache events from being subscribed again each time a
            // new instance starts.
            if (first == false)
            {
                // Starting at 2 means no ad is cached until bannerCont has reached at least 1.
                nextAdShow = 2;
                first = true;
                Chartboost.didCacheInterstitial += didCacheInterstitial;
                Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
            }

            if (bannerCont + 1 >= nextAdShow)
            {
                Debug.Log("Caching chartboost!");
                Chartboost.cacheInterstitial(CBLocation.Default);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (bannerCont + 1 >= nextAdShow)
        {
            if (Chartboost.hasInterstitial(CBLocation.Default) == true)
            {
                if (bannerReady == false)
                {
                    Debug.Log("Banner is now ready to show");
                    bannerReady = true;
                }
            }
        }
    }

    public static void ReloadAD()
    {
        bannerReady = false;
        isShowingAds = false;
    }

    public static void ShowAD()
    {
        if (GameVar.NO_ADS == false)
        {
            Debug.Log("Showing chartboost");
            Chartboost.showInterstitial(CBLocation.Default);
            isShowingAds = true;
            // Integer Random.Range excludes the upper bound, so the next threshold is 2 or 3.
            iADS.nextAdShow = Random.Range(2, 4);
        }
    }

    void OnFullScreenLoaded()
    {
        bannerReady = true;
    }

    void didCacheInterstitial(CBLocation location)
    {
        Debug.Log("chartboost banner ready");
        bannerReady = true;
    }

    void didFailToLoadInterstitial(CBLocation location, CBImpressionError error)
    {
        Debug.Log(string.Format("didFailToLoadInterstitial: {0} at location {1}", error, location));
    }


}
