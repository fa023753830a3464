/*
 * Loads AdMob interstitial and rewarded video ads and turns a finished rewarded video into an
 * in-game reward. The object survives scene loads, requests both ad kinds in Start, and loads a
 * new ad each time one closes. ShowADReward stores a pattern number and shows the AdMob video if
 * one is loaded. Otherwise it starts a new load and hands the pattern to UnityAdsManager. When
 * AdMob reports the reward, rewardedPattern maps the stored number to one of ten grant methods.
 * Each grant method finds a scene object by name and sets a flag or calls a method on one of its
 * components.
 */
using DG.Tweening;
using GoogleMobileAds.Api;
using System;
using UnityEngine;
using UnityEngine.UI;


public class AdmobManager : MonoBehaviour
{

    public string android_banner_id;
    public string ios_banner_id;
    /// <summary>
    /// RequestInterstitialAd passes this id to each new InterstitialAd it creates.
    /// </summary>
    public string android_interstitial_id;
    public string ios_interstitial_id;


    /// <summary>
    /// Holds RewardBasedVideoAd.Instance; RequestInitRewarded attaches this object's handlers to
    /// it, and every later load and show goes through it.
    /// </summary>
    RewardBasedVideoAd rewardBasedVideo;



    private BannerView bannerView;
    private InterstitialAd interstitialAd;

    bool IsRewarded = false;
    /// <summary>
    /// -1 means no reward is pending. ShowADReward sets it only on the AdMob path, and the reward
    /// handler reads it and then resets it. With -1, rewardedPattern matches no branch and grants
    /// nothing.
    /// </summary>
    int RewardPattern = -1;



    private void Awake()
    {
        // Keeps the ad objects and their subscribed handlers alive across scene changes, so a
        // reward that arrives after a scene load still reaches this object.
        DontDestroyOnLoad(gameObject);
    }

    // Start is called before the first frame update
    public void Start()
    {

        // initial interstitial Ads
        RequestInterstitialAd();

        // initial Reward Ads;
        RequestInitRewarded();
    }


    /// <summary>
    /// Start calls this once. Each call adds every handler again to the same shared Instance, so a
    /// second call would run each handler twice per event.
    /// </summary>
    public void RequestInitRewarded()
    {
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;


        // Called when an ad request has successfully loaded.
        this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
        // Called when an ad request failed to load.
        this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
        // Called when an ad is shown.
        this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
        // Called when the ad starts to play.
        this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
        // Called when the user should be rewarded for watching a video.
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        // Called when the ad is closed.
        this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
        // Called when the ad click caused the user to leave the application.
        this.rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;

        // The handlers are attached before the first load starts, so the load's outcome events
        // reach this object.
        RequestRewardedVideo();
    }

    /// <summary>
    /// Builds a request with the listed test devices and loads a video into the shared instance.
    /// This runs at init, after each close, and whenever ShowADReward finds nothing loaded.
    /// </summary>
    void RequestRewardedVideo()
    {
        #region Android
        string adUnitId = "YOUR_REWARDED_AD_UNIT_ID";
        #endregion

        AdRequest request = new AdRequest.Builder()
            .AddTestDevice("SIMULATOR")
            .AddTestDevice("TEST_DEVICE_ID_1")
            .AddTestDevice("TEST_DEVICE_ID_2")    // TestDevice2
            .AddTestDevice("TEST_DEVICE_ID_3")    // TestDevice3
            .AddTestDevice("TEST_DEVICE_ID_4")    // TestDevice4
            .AddTestDevice("TEST_DEVICE_ID_5")    // TestDevice5
            .AddTestDevice("TEST_DEVICE_ID_6")    // TestDevice6
            .AddTestDevice("TEST_DEVICE_ID_7")    // TestDevice7
            .AddTestDevice("TEST_DEVICE_ID_8")    // TestDevice8
            .AddTestDevice("TEST_DEVICE_ID_9")    // TestDevice9
            .Build();

        this.rewardBasedVideo.LoadAd(request, adUnitId);
    }
    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLoaded event received");
    }
    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
    }
    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoOpened event received");
    }
    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoStarted event received");
    }
    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        // Starts the next load as soon as a video closes, so the next ShowADReward call can
        // usually find one ready.
        RequestRewardedVideo();
        print("HandleRewardBasedVideoClosed event received");
    }
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        print("HandleRewardBasedVideoRewarded event received for " + amount.ToString() + " " + type);

        // The stored pattern is dispatched and then cleared, so a later reward event with no new
        // ShowADReward call grants nothing.
        rewardedPattern(RewardPattern);
        RewardPattern = -1;
    }
    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLeftApplication event received");
    }

    // called when ads for getting the coin received.
    public void ShowADReward(int pattern)
    {

        // if Admob is ready, getDiamond Admob , else getDiamond unity ads
        if (this.rewardBasedVideo.IsLoaded())
        {

            // The pattern must be stored before Show, because the reward event that reads it fires
            // during or after the video.
            RewardPattern = pattern;
            this.rewardBasedVideo.Show();
        }
        else
        {
            // Nothing is shown by AdMob on this call; the fallback UnityAdsManager receives the
            // pattern directly, and RewardPattern keeps its previous value.
            RequestRewardedVideo();
            UnityAdsManager.Ins.ShowAd(pattern);
        }
    }


    #region sampleCodes

    /// <summary>
    /// Each call makes a fresh InterstitialAd, loads it, and subscribes the close handler on that
    /// new instance. Every caller destroys the old instance first.
    /// </summary>
    private void RequestInterstitialAd()
    {

        #region 기존코드
        string adUnitId = string.Empty;



        // AdMob
        #region Android
        adUnitId = android_interstitial_id;
        #endregion



        // Initialize an InterstitialAd.
        this.interstitialAd = new InterstitialAd(adUnitId);



        AdRequest request = new AdRequest.Builder()
            .AddTestDevice("TEST_DEVICE_ID_1")
            .AddTestDevice("TEST_DEVICE_ID_2")    // TestDevice2
            .AddTestDevice("TEST_DEVICE_ID_4")    // TestDevice4
            .Build();

        // Load the interstitial with the request.
        this.interstitialAd.LoadAd(request);

        this.interstitialAd.OnAdClosed += this.HandleOnInterstitialAdClosed;
        #endregion
    }



    #region 기존코드
    public void HandleOnInterstitialAdClosed(object sender, EventArgs args)
    {
        print("HandleOnInterstitialAdClosed event received.");


        // The closed instance is destroyed before it is replaced, so each ad object is shown at
        // most once.
        interstitialAd.Destroy();

        RequestInterstitialAd();
    }
    public void ShowInterstitialAd()
    {
        // When no ad is ready, nothing appears on this call; the old instance is discarded and a
        // new load starts for the next attempt.
        if (this.interstitialAd.IsLoaded() == true)
        {
            this.interstitialAd.Show();
        }
        else
        {

            this.interstitialAd.Destroy();
            RequestInterstitialAd();
        }
    }
    #endregion

    /// <summary>
    /// Same reload as ShowInterstitialAd's fallback, but never shows. A loaded ad is left untouched
    /// so it is not thrown away.
    /// </summary>
    public void InitialAdsBeforeShow()
    {
        if (this.interstitialAd.IsLoaded() == true)
        {
            return;
        }
        else
        {
            this.interstitialAd.Destroy();
            RequestInterstitialAd();

            return;
        }

    }
    #endregion

    /// <summary>
    /// Pattern numbers 1 through 10 each select one grant method; any other value, including -1,
    /// does nothing. For example, ShowADReward(4) followed by a completed video reaches getCoin and
    /// adds 100 coins.
    /// </summary>
    public void rewardedPattern(int Pattern)
    {

        if (Pattern == 1)
        {
            getHeart();

        }
        else if (Pattern == 2)
        {
            openStage();

        }
        else if (Pattern == 3)
        {

            getWing();
        }
        else if (Pattern == 4)
        {
            getCoin();


        }
        else if (Pattern == 5)
        {
            inStage_StageUnlock();

        }
        else if (Pattern == 6)
        {
            openTempChar();

        }
        else if (Pattern == 7)
        {

            giveDailyRewards();

        }
        else if (Pattern == 8)
        {
            givePlayRandomRewards();

        }
        else if (Pattern == 9)
        {
            giveWinnerRewards();

        }
        else if (Pattern == 10)
        {
            giveTestChar();

        }
    }

    public void getHeart()
    {
        // PlayerMove takes priority: when a Player exists, LobbyManager is not touched. If neither
        // object exists, the reward is dropped.
        if (GameObject.Find("Player") != null)
        {
            GameObject.Find("Player").GetComponent<PlayerMove>().aIsRewaredeHearts = true;
        }
        else if (GameObject.Find("LobbyManager") != null)
        {
            GameObject.Find("LobbyManager").GetComponent<LobbyManager>().aIsRewaredeHearts = true;
        }

    }


    public void openStage()
    {

        if (GameObject.Find("StageManager") != null)
        {

            GameObject.Find("StageManager").gameObject.GetComponent<StageManager>().aIsOpenedTempStage = true;
        }

    }
    public void getWing()
    {


        if (GameObject.Find("InGameUICheckPointSet") != null)
        {
            // The CheckPointSetManager sits on the first child of InGameUICheckPointSet; its
            // Update reads this flag and grants the wings.
            GameObject.Find("InGameUICheckPointSet").transform.GetChild(0).GetComponent<CheckPointSetManager>().aIsGetAdsWings = true;
        }




    }
    public void getCoin()
    {

        // Unlike the other grant methods, this one has no existence checks; the animation object
        // and the character scroll object must both be in the scene.
        GameObject rewardedSet = GameObject.Find("GetCoinAni(+100)(UnityAds)").gameObject;
        rewardedSet.transform.GetChild(0).gameObject.SetActive(true);
        rewardedSet.GetComponent<Animator>().SetTrigger("Alarm");
        // Adds 100 coins and then refreshes the character lobby so the new total is shown.
        InsCommon.Ins.changeTotalCoin(100);
        GameObject.Find("Horizontal Scroll SnapForCharacter").GetComponent<CharacterLobbyManager>().refresh();
    }


    public void inStage_StageUnlock()
    {

        if (GameObject.Find("InGameUIWinSet") != null)
        {
            // The win screen proceeds to the next stage through its own method rather than through
            // a flag.
            GameObject.Find("InGameUIWinSet").GetComponent<UISetControl>().afterShowAdsForNextStage();
        }



    }
    public void openTempChar()
    {

        if (GameObject.Find("CharacterSet") != null)
        {
            GameObject.Find("CharacterSet").GetComponent<LobbyCharManager>().openTempCharWithUnityAds();
        }



    }

    public void giveDailyRewards()
    {


        if (GameObject.Find("MissionManager") != null)
        {

            GameObject.Find("MissionManager").GetComponent<MissionManager>().aIsGetDailyReward = true;
        }


    }
    public void givePlayRandomRewards()
    {

        if (GameObject.Find("Player") != null)
        {

            GameObject.Find("Player").GetComponent<PlayerMove>().aIsRewaredeRandomCoin = true;
        }

    }
    public void giveWinnerRewards()
    {

        if (GameObject.Find("Player") != null)
        {

            GameObject.Find("Player").GetComponent<PlayerMove>().aIsRewaredeWinnerCoin = true;
        }

    }

    /// <summary>
    /// Pattern 10 sets the rewarded-character flag on PlayerMove only when a Player object is in
    /// the scene.
    /// </summary>
    public void giveTestChar()
    {
        if (GameObject.Find("Player") != null)
        {

            GameObject.Find("Player").GetComponent<PlayerMove>().aIsRewardedCharacter = true;
        }

    }

}
