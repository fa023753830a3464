/*
 * Shows rewarded Unity Ads videos and, when a view finishes, dispatches to one of ten reward
 * actions selected by a pattern number stored before the ad. Most reward methods find a scene
 * object by name and set a flag or call a method on its component, skipping when the object is
 * absent; getCoin instead adds 100 coins and plays an animation itself. The object persists across
 * scene loads, and ShowAdmobRewarded passes the same pattern numbers to AdmobManager instead.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsManager : MonoBehaviour
{
    public static UnityAdsManager Ins = new UnityAdsManager();//인스턴스를 얻기위한 함수
    public GameObject GetHeartAniForUnityAds;
    public GameObject GetWingAniForUnityAds;
    //고유번호
    string gameId = "YOUR_UNITY_ADS_GAME_ID";
    //광고 네임
    public string placementId = "rewardedVideo";

    /// <summary>
    /// -1 means no reward is pending; rewardedPattern resets it after each dispatch.
    /// </summary>
    int AdsParttern = -1;

    /// <summary>
    /// The constructor reassigns Ins, so it refers to the most recently constructed instance.
    /// </summary>
    public UnityAdsManager()//생성자
    {
        Ins = this;
    }

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
    void Start()
    {
        if (Advertisement.isSupported)
        {
            // The second argument of Initialize is the Unity Ads test-mode flag.
            Advertisement.Initialize(gameId, true);
        }
    }

    public void ShowAd(int input)
    {
        // The pattern is stored because the result callback only receives a ShowResult.
        AdsParttern = input;
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show(placementId, options);
    }

    void HandleShowResult(ShowResult result)
    {

        // Only a finished view grants a reward; skipped or failed views leave AdsParttern as it is
        // until the next ShowAd.
        if (result == ShowResult.Finished)
        {
            rewardedPattern(AdsParttern);
        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("Video was skipped - Do NOT reward the player");
        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");
        }
    }

    /// <summary>
    /// For example, 4 runs getCoin; values outside 1 to 10 grant nothing but still clear
    /// AdsParttern.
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
        AdsParttern = -1;
    }
    public void ShowAdmobRewarded(int input)
    {
        GameObject.Find("AdmobManager").GetComponent<AdmobManager>().ShowADReward(input);
    }
    public void getHeart()//어드벤처맵, 로비씬에서 쓰임
    {
        // Player is checked first, so if both objects exist, the in-game flag is the one set.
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
            // The flag is set on the component of the set's first child.
            GameObject.Find("InGameUICheckPointSet").transform.GetChild(0).GetComponent<CheckPointSetManager>().aIsGetAdsWings = true;
        }
    }
    public void getCoin()
    {
        // Nothing here is null-checked, so the named animation object and the character scroll
        // snap must both be in the scene.
        GameObject Ani = GameObject.Find("GetCoinAni(+100)(UnityAds)").gameObject;
        Ani.transform.GetChild(0).gameObject.SetActive(true);
        Ani.GetComponent<Animator>().SetTrigger("Alarm");
        InsCommon.Ins.changeTotalCoin(100);
        // The character lobby is refreshed after the coin total changes.
        GameObject.Find("Horizontal Scroll SnapForCharacter").GetComponent<CharacterLobbyManager>().refresh();
    }
    public void inStage_StageUnlock()
    {
        if (GameObject.Find("InGameUIWinSet") != null)
        {
            GameObject.Find("InGameUIWinSet").gameObject.GetComponent<UISetControl>().afterShowAdsForNextStage();
        }
    }

    public void openTempChar()
    {
        if (GameObject.Find("CharacterSet") != null)
        {
            GameObject.Find("CharacterSet").gameObject.GetComponent<LobbyCharManager>().openTempCharWithUnityAds();
        }
    }

    public void giveDailyRewards()
    {
        if (GameObject.Find("MissionManager") != null)
        {
            GameObject.Find("MissionManager").gameObject.GetComponent<MissionManager>().aIsGetDailyReward = true;
        }
    }
    public void givePlayRandomRewards()
    {
        if (GameObject.Find("Player") != null)
        {
            GameObject.Find("Player").gameObject.GetComponent<PlayerMove>().aIsRewaredeRandomCoin = true;
        }
    }
    public void giveWinnerRewards()
    {
        if (GameObject.Find("Player") != null)
        {
            GameObject.Find("Player").gameObject.GetComponent<PlayerMove>().aIsRewaredeWinnerCoin = true;
        }
    }
    public void giveTestChar()
    {
        if (GameObject.Find("Player") != null)
        {
            // Unlike getHeart, this checks only for Player, so outside a scene with Player nothing
            // is set.
            GameObject.Find("Player").gameObject.GetComponent<PlayerMove>().aIsRewardedCharacter = true;
        }
    }
}
