/*
 * Shows an AdMob banner at the top of the screen on only some scene loads. A static counter skips
 * instances until it equals nextAdShow; then one shared BannerView is created, loaded and kept
 * hidden. It is shown while GameVar.gameStatus is empty and hidden otherwise, with the pause
 * button moved to clear it.
 */
using UnityEngine;

using GoogleMobileAds.Api;
using UnityEngine.UI;
using System;

public class iADSBanner : MonoBehaviour
{
    private static BannerView bannerView;

    public RectTransform btPause;

    bool bannerReady = false;
    bool isShowing = false;

    public static bool firstTime = true;

    //AdmobAds

    string adUnitID = "ca-app-pub-0000000000000000/0000000000";

    public static int nextAdShow;
    public static int bannerCont;

    void Start()
    {
        // Both statics start at 0, so the first instance loads a banner. With nextAdShow at 2, the
        // next two instances only count up to 2 and destroy themselves, and the third loads.
        if (bannerCont == nextAdShow)
        {
            Debug.Log("Loading ADMOB");
            if (bannerReady == false)
            {
                UnityEngine.Random.seed = (int)System.DateTime.Now.Ticks;
                // Range(0, 3) gives 0, 1 or 2, so the alternate unit is chosen one time in three.
                if (UnityEngine.Random.Range(0, 3) == 1)
                {
                    adUnitID = "ca-app-pub-1111111111111111/1111111111";
                }
                else
                {
                    adUnitID = "ca-app-pub-0000000000000000/0000000000";
                }

                // Only one banner view exists at a time; the old one is destroyed before it is
                // replaced.
                if (bannerView != null)
                {
                    bannerView.Destroy();
                }
                bannerView = new BannerView(adUnitID, AdSize.SmartBanner, AdPosition.Top);
                bannerView.AdLoaded += HandleAdLoaded;
                bannerView.AdFailedToLoad += HandleAdFailedToLoad;
            }
            bannerView.LoadAd(createAdRequest());
            bannerCont = 0;
            nextAdShow = UnityEngine.Random.Range(1, 3);
        }
        else
        {
            bannerCont++;
            Destroy(this.gameObject);
        }
    }

    void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {
        Debug.Log("Admob FAILED loaded");
        bannerReady = false;
        bannerView.AdLoaded -= HandleAdLoaded;
        bannerView.AdFailedToLoad -= HandleAdFailedToLoad;
    }

    void HandleAdLoaded(object sender, EventArgs e)
    {
        Debug.Log("Admob loaded");
        bannerReady = true;
        // A loaded banner is hidden at once, and Update decides when to show it.
        bannerView.Hide();
        bannerView.AdLoaded -= HandleAdLoaded;
        bannerView.AdFailedToLoad -= HandleAdFailedToLoad;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameVar.gameStatus != string.Empty)
        {
            if (isShowing == true)
            {
                Debug.Log("Destroy admob");

                bannerView.Hide();
                isShowing = false;
                if (btPause)
                {
                    btPause.anchoredPosition = new Vector2(-10, -20);
                }
            }
        }
        else
        {
            if (bannerReady == true)
            {
                if (isShowing == false)
                {
                    Debug.Log("Show admob");

                    bannerView.Show();
                    isShowing = true;

                    if (btPause)
                    {
                        // The pause button sits 60 units lower while the banner covers the top,
                        // and moves back up when the banner is hidden.
                        btPause.anchoredPosition = new Vector2(-10, -80);
                    }
                }
            }
        }
    }
    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
                .AddTestDevice(AdRequest.TestDeviceSimulator)
                .AddTestDevice("TEST_DEVICE_ID")
                .AddKeyword("game")
                .Build();
    }
}
