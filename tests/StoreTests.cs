/*
 * Tests the in-app purchase, interstitial and banner ad components through what they print to
 * standard output, captured with Printed, and through the static flags they set. Purchases are
 * seeded with GoogleIAB.testRecordPurchase before InApps starts. A completed purchase both sets
 * GameVar.NO_ADS and writes the save file in the per-test data folder. The ad components keep
 * their show counters in static fields, so each test sets bannerCont and nextAdShow itself before
 * starting one.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StoreTests : SceneTest
{
	/// <summary>
	/// The product identifier asked for at start-up and named in every purchase message.
	/// </summary>
	private const string NoAds = "com.prilara.minichase.noads";

	public StoreTests()
	{
		GameVar.NO_ADS = false;
	}

	[Fact]
	public void BillingStartsAndTheUnpaidStoreLeavesTheAdsOn()
	{
		// With no recorded purchase, the inventory holds one product and no purchases. A buy
		// reports the product unpaid, and nothing is saved.
		string started = Printed(() => Make("InApps").AddComponent<InApps>());
		Assert.Contains("Billing: inventory asked for " + NoAds, started);
		Assert.Contains("total purchases: 0, total skus: 1", started);
		Assert.Contains(NoAds + " not paid", Printed(InApps.BuyRemoveAds));
		Assert.False(GameVar.NO_ADS);
		Assert.False(File.Exists(Application.persistentDataPath + "/minichase.dat"));
	}

	[Fact]
	public void AnEarlierPurchaseIsRestoredAndACompletedOneIsConsumedAndSaved()
	{
		// A purchase recorded before start-up is restored at once, which turns ads off and saves.
		GoogleIAB.testRecordPurchase(NoAds);
		Make("InApps").AddComponent<InApps>();
		Assert.True(GameVar.NO_ADS);
		Assert.True(File.Exists(Application.persistentDataPath + "/minichase.dat"));

		// The file and the flag are cleared so the buy below must set both again. Once the
		// purchase has been consumed, a further buy reports it unpaid.
		File.Delete(Application.persistentDataPath + "/minichase.dat");
		GameVar.NO_ADS = false;
		Assert.Contains(NoAds + " consumed", Printed(InApps.BuyRemoveAds));
		Assert.True(GameVar.NO_ADS);
		Assert.True(File.Exists(Application.persistentDataPath + "/minichase.dat"));
		Assert.Contains("not paid", Printed(InApps.BuyRemoveAds));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void TheRestoreButtonStaysOnlyOnTheFirstCleanRun(bool firstTimeCleanExec)
	{
		GameVar.firstTimeCleanExec = firstTimeCleanExec;
		GameObject button = Make("Restore");
		button.AddComponent<RestorePurchase>();
		Engine.Frame(1f / 30f);
		// Unity objects compare false once destroyed, so the button must survive only on a first
		// clean run.
		Assert.Equal(firstTimeCleanExec, (bool)button);
	}

	private static string StartInterstitial()
	{
		// ReloadAD clears any ready or showing state left by an earlier test before a count of 1
		// against nextAdShow 2 is checked on the first frame.
		iADS.bannerCont = 1;
		iADS.nextAdShow = 2;
		iADS.ReloadAD();
		Make("iADS").AddComponent<iADS>();
		return Printed(() => Engine.Frame(1f / 30f));
	}

	[Fact]
	public void TheInterstitialIsCachedNearItsTurnAndShownThenReloaded()
	{
		Assert.Contains("Caching chartboost!", StartInterstitial());
		Assert.True(iADS.bannerReady);
		Assert.Contains("interstitial shown", Printed(iADS.ShowAD));
		Assert.True(iADS.isShowingAds);
		// After showing, nextAdShow is expected to be 2 or 3.
		Assert.InRange(iADS.nextAdShow, 2, 3);
		iADS.ReloadAD();
		Assert.False(iADS.bannerReady || iADS.isShowingAds);
	}

	[Fact]
	public void NoAdsStopsTheInterstitial()
	{
		GameVar.NO_ADS = true;
		Assert.DoesNotContain("Caching", StartInterstitial());
		// With ads removed nothing is cached, and ShowAD prints nothing.
		Assert.Equal(string.Empty, Printed(iADS.ShowAD));
		Assert.False(iADS.isShowingAds);
	}

	private static GameObject StartBanner(RectTransform pause)
	{
		// The banner stays inactive until btPause is set, so it reads the pause button when it
		// starts.
		GameObject go = Make("Banner", null, false);
		go.AddComponent<iADSBanner>().btPause = pause;
		go.SetActive(true);
		Engine.Frame(1f / 30f);
		return go;
	}

	[Fact]
	public void TheBannerShowsWhilePlayingAndMovesThePauseButton()
	{
		iADSBanner.bannerCont = iADSBanner.nextAdShow = 0;
		GameVar.gameStatus = string.Empty;
		RectTransform pause = Make("Pause").AddComponent<RectTransform>();
		string shown = Printed(() => StartBanner(pause));
		Assert.Contains("AdMob: banner shown", shown);
		// While the banner shows, the pause button moves down to y = -80. On the lose status the
		// banner hides and the button returns to y = -20.
		Assert.Equal(new Vector2(-10f, -80f), pause.anchoredPosition);
		GameVar.gameStatus = GameVar.LOSEGAME;
		Assert.Contains("AdMob: banner hidden", Printed(() => Engine.Frame(1f / 30f)));
		Assert.Equal(new Vector2(-10f, -20f), pause.anchoredPosition);
		// A banner started with the count equal to nextAdShow prints that it was destroyed.
		iADSBanner.bannerCont = iADSBanner.nextAdShow;
		Assert.Contains("destroyed", Printed(() => StartBanner(null)));
	}

	[Fact]
	public void TheBannerLoadsOnlyEveryNextAdShowStarts()
	{
		iADSBanner.bannerCont = 0;
		iADSBanner.nextAdShow = 2;
		// With nextAdShow 2, the first two starts destroy the banner. The third loads it, survives
		// and resets the count to 0.
		Assert.False(StartBanner(null));
		Assert.False(StartBanner(null));
		GameObject third = null;
		Assert.Contains("Loading ADMOB", Printed(() => third = StartBanner(null)));
		Assert.True(third);
		Assert.Equal(0, iADSBanner.bannerCont);
	}
}
