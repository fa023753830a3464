/*
 * Runs the first scene's kept objects and both ad managers without the engine, then drives
 * rewarded ads by their pattern number and reads the effect off the saved totals. Each reward is
 * followed by frames, so anything a manager grants later than the call is still counted. Other
 * tests cover Unity Ads calls made before and after start, interstitial load and show counts, the
 * tracker's start-up values and the one-minute lock on the reward buttons. Every test starts from
 * the fresh state the GameTest constructor builds, so totals such as coins start at zero.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdsTests : GameTest
{
    /// <summary>
    /// Kept in fields so a test can reach the managers that StartAds made.
    /// </summary>
    AdmobManager admob;
    UnityAdsManager unityAds;

    // The objects that stay from the first scene: the kept data and both ad managers, started.
    void StartAds(string interstitialId = "interstitial")
    {
        Make<InsDonDestroy>("InsDonDestroy");
        admob = new GameObject("AdmobManager").AddComponent<AdmobManager>();
        admob.android_interstitial_id = interstitialId;
        unityAds = Make<UnityAdsManager>("UnityAdsManager");
        // AddComponent has already sent Awake and OnEnable; this frame gives the managers their
        // first frame before any ad is asked for.
        Engine.Frame(0.1f);
    }

    /// <summary>
    /// Gives the coins one pattern grants. The coin total is read before the show and again after
    /// two frames, so a reward that lands a frame after the call still counts; for example, 0
    /// before and 100 after gives 100.
    /// </summary>
    int Reward(int pattern)
    {
        int coins = InsCommon.Ins.aTotalCoin;
        admob.ShowADReward(pattern);
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        return InsCommon.Ins.aTotalCoin - coins;
    }

    [Fact]
    public void AdmobRewardLandsWhereItsPatternBelongs()
    {
        StartAds();
        PlayerMove player = Make<PlayerMove>("Player");
        // Character 9 is the one pattern 10 is expected to open.
        player.CharIndex = 9;
        player.gameObject.AddComponent<Health>().FlySet = new GameObject("FlySet");
        Make<LobbyManager>("LobbyManager");
        // Stage 3 is the stage pattern 2 is expected to unlock for infinite play.
        Make<StageManager>("StageManager").TempStageIndex = 3;
        GameObject checkPoint = WithChildren("InGameUICheckPointSet", 1);
        checkPoint.transform.GetChild(0).gameObject.AddComponent<CheckPointSetManager>();
        GameObject coinAni = WithChildren("GetCoinAni(+100)(UnityAds)", 1);
        // The coin animation's child starts hidden, so the assert after pattern 4 proves the
        // reward showed it.
        coinAni.transform.GetChild(0).gameObject.SetActive(false);
        coinAni.AddComponent<Animator>();
        Text coinText = Make<Text>("CoinText");
        Make<CharacterLobbyManager>("Horizontal Scroll SnapForCharacter").CoinText = coinText;
        Make<UISetControl>("InGameUIWinSet");
        SpawnManager spawn = Make<SpawnManager>("SpawnManager");
        // Pattern 5 unlocks stage 2, one past this StageIndex, and pattern 9 pays out this
        // CoinNumber of 7.
        spawn.StageIndex = 1;
        spawn.CoinNumber = 7;
        // Character 4 becomes the selected icon, which pattern 6 then opens.
        Make<LobbyCharManager>("CharacterSet").selectCharIcon(4);
        Make<MissionManager>("MissionManager");
        Engine.Frame(0.1f);

        // Pattern 1 pays no coins but adds hearts: from the new-install count of 5 up to 10.
        Assert.Equal(0, Reward(1));
        Assert.Equal(10, InsCommon.Ins.aTotalHeart);
        Reward(2);
        Assert.True(InsCommon.Ins.checkIsStageInfiniteUnLock(3));
        Reward(3);
        Assert.Equal(4, InsCommon.Ins.aTotalReviveGoods);
        Assert.Equal(100, Reward(4));
        Assert.True(coinAni.transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(InsCommon.Ins.aTotalCoin.ToString(), coinText.text);
        Reward(5);
        Assert.True(InsCommon.Ins.checkIsStageInfiniteUnLock(2));
        Reward(6);
        Assert.True(InsCommon.Ins.checkPurchasedCharacter(4));
        Assert.Equal(100, Reward(7));
        // Pattern 8 is random, so only its range of 10 to 100 is fixed.
        Assert.InRange(Reward(8), 10, 100);
        Assert.Equal(7, Reward(9));
        Reward(10);
        Assert.True(InsCommon.Ins.checkPurchasedCharacter(9));
        // Patterns 11 and 0 fall outside the handled ones, so they grant nothing, and the heart
        // count stays at 10.
        Assert.Equal(0, Reward(11));
        Assert.Equal(0, Reward(0));
        Assert.Equal(10, InsCommon.Ins.aTotalHeart);

        // With the player hidden, pattern 1 still adds five hearts, taking 10 to 15.
        player.gameObject.SetActive(false);
        Reward(1);
        Assert.Equal(15, InsCommon.Ins.aTotalHeart);
    }

    [Fact]
    public void UnityAdsServesWhenNoAdmobVideoIsLoaded()
    {
        StartAds();
        Make<MissionManager>("MissionManager");
        // A video is loaded under an empty ad unit id before the rewards are asked for.
        RewardBasedVideoAd.Instance.LoadAd(new AdRequest.Builder().Build(), "");

        // 100 coins come from the Admob call and 100 more from each of the two UnityAdsManager
        // calls, so the total ends at 300.
        Assert.Equal(100, Reward(7));
        Assert.True(RewardBasedVideoAd.Instance.IsLoaded());
        unityAds.ShowAd(7);
        Engine.Frame(0.1f);
        unityAds.ShowAdmobRewarded(7);
        Engine.Frame(0.1f);
        Assert.Equal(300, InsCommon.Ins.aTotalCoin);
    }

    [Fact]
    public void UnityAdsBeforeInitializeGrantsNothing()
    {
        // No StartAds here, so the manager never gets its start-up frame; even two frames after
        // ShowAd, no coins arrive.
        unityAds = Make<UnityAdsManager>("UnityAdsManager");
        Make<MissionManager>("MissionManager");
        unityAds.ShowAd(7);
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        Assert.Equal(0, InsCommon.Ins.aTotalCoin);
    }

    [Fact]
    public void InterstitialShowsALoadedAdAndLoadsTheNext()
    {
        StartAds();
        // The start-up frame loads one interstitial.
        Assert.Equal(1, InterstitialAd.loads);
        admob.InitialAdsBeforeShow();
        admob.ShowInterstitialAd();
        Assert.Equal(1, InterstitialAd.shows);
        // Showing the loaded ad loads the next one at once, so the load count goes from 1 to 2.
        Assert.Equal(2, InterstitialAd.loads);
        admob.ShowInterstitialAd();
        Assert.Equal(2, InterstitialAd.shows);
    }

    [Fact]
    public void InterstitialWithoutAdUnitIdShowsNothingAndLoadsAgain()
    {
        StartAds("");
        admob.ShowInterstitialAd();
        admob.InitialAdsBeforeShow();
        Assert.Equal(0, InterstitialAd.shows);
        // With an empty id, nothing is shown, yet each step loads: once at start, once on the show
        // and once more in InitialAdsBeforeShow, which makes 3.
        Assert.Equal(3, InterstitialAd.loads);
    }

    [Fact]
    public void AnalyticsStartHandsKeyAndAppIdToTheTracker()
    {
        Make<AppFlyerManager>("AppFlyerManager").AppsKey = "dev-key";
        Engine.Frame(0.1f);
        Assert.Equal("dev-key", AppsFlyer.appsFlyerKey);
        Assert.NotEmpty(AppsFlyer.appID);
        Assert.Equal("AppsFlyerTrackerCallbacks", AppsFlyer.callbackObjectName);
    }

    [Fact]
    public void RewardButtonsLockForAMinuteAfterTheirAd()
    {
        Make<InsDonDestroy>("InsDonDestroy");
        PlayerMove player = Make<PlayerMove>("Player");
        Make<SpawnManager>("SpawnManager");
        // Built inactive so its button, lock and text can be set before it wakes.
        CalculateRewardsTime rewards = Inactive<CalculateRewardsTime>("RewardPanel");
        rewards.ButtoninteractiveFalseSet = new GameObject("RewardLock");
        rewards.SpanTimeText = Make<Text>("RewardSpan");
        rewards.ShowAdsButton = Make<Button>("RewardButton");
        CalculateWinnerRewardTime winner = Inactive<CalculateWinnerRewardTime>("WinnerPanel");
        winner.ButtoninteractiveFalseSet = new GameObject("WinnerLock");
        winner.SpanTimeText = Make<Text>("WinnerSpan");
        winner.ShowAdsButton = Make<Button>("WinnerButton");
        // Marks the heart reward as just watched; the half-second frame lets that reach the shown
        // time.
        player.aIsRewaredeHearts = true;
        Engine.Frame(0.5f);

        rewards.gameObject.SetActive(true);
        winner.gameObject.SetActive(true);
        Assert.False(rewards.ShowAdsButton.interactable);
        Assert.True(rewards.ButtoninteractiveFalseSet.activeSelf);
        // The lock shows the wait left in hours, minutes and seconds, 61 seconds here.
        Assert.Equal(" 00 : 00 : 61", rewards.SpanTimeText.text);
        Assert.True(winner.ShowAdsButton.interactable);
        Assert.False(winner.ButtoninteractiveFalseSet.activeSelf);

        // Moving the shown time 61 seconds back ends the wait; two frames are given for the panel
        // to notice it and unlock.
        InsDonDestroy.Ins.aRewardAdsShowedTime = DateTime.Now.AddSeconds(-61);
        Engine.Frame(1);
        Engine.Frame(1);
        Assert.True(rewards.ShowAdsButton.interactable);
        Assert.False(rewards.ButtoninteractiveFalseSet.activeSelf);

        player.aIsRewaredeWinnerCoin = true;
        Engine.Frame(0.5f);
        // Turning the panel off and on again makes it read the winner reward's time afresh, which
        // now locks it.
        winner.gameObject.SetActive(false);
        winner.gameObject.SetActive(true);
        Assert.False(winner.ShowAdsButton.interactable);
    }
}
