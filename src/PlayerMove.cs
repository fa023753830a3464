/*
 * Sets Ins in Awake and pays ad rewards in Update from four flags that other code sets. Each set
 * flag is paid on the next frame and then cleared, so setting one twice before then pays once.
 * Hearts and random coins stamp the reward-ad time; winner coins stamp the winner time and add the
 * stage's CoinNumber.
 */
using System;
using UnityEngine;

/// <summary>The player in a stage; applies the ad rewards that land on "Player".</summary>
public class PlayerMove : MonoBehaviour
{
    public static PlayerMove Ins;

    public GameObject mainCam;
    public int CharIndex;

    private bool IsRewaredeHearts = false;
    private bool IsRewaredeRandomCoin = false;
    private bool IsRewaredeWinnerCoin = false;
    private bool IsRewardedCharacter = false;

    public bool aIsRewaredeHearts
    {
        set { IsRewaredeHearts = value; }
        get { return IsRewaredeHearts; }
    }

    public bool aIsRewaredeRandomCoin
    {
        set { IsRewaredeRandomCoin = value; }
        get { return IsRewaredeRandomCoin; }
    }

    public bool aIsRewaredeWinnerCoin
    {
        set { IsRewaredeWinnerCoin = value; }
        get { return IsRewaredeWinnerCoin; }
    }

    public bool aIsRewardedCharacter
    {
        set { IsRewardedCharacter = value; }
        get { return IsRewardedCharacter; }
    }

    void Awake()
    {
        Ins = this;
    }

    void Update()
    {
        if (IsRewaredeHearts)
        {
            InsCommon.Ins.changeHeart(5);
            InsDonDestroy.Ins.aRewardAdsShowedTime = DateTime.Now;
            IsRewaredeHearts = false;
        }
        if (IsRewaredeRandomCoin)
        {
            // The int Range excludes its top, so this gives 10 to 100 coins.
            InsCommon.Ins.changeTotalCoin(UnityEngine.Random.Range(10, 101));
            InsDonDestroy.Ins.aRewardAdsShowedTime = DateTime.Now;
            IsRewaredeRandomCoin = false;
        }
        if (IsRewaredeWinnerCoin)
        {
            // Needs SpawnManager.Ins set; 30 coins collected in the stage adds 30 to the total.
            InsCommon.Ins.changeTotalCoin(SpawnManager.Ins.CoinNumber);
            InsDonDestroy.Ins.aWinnerRewardAdsShowedTime = DateTime.Now;
            IsRewaredeWinnerCoin = false;
        }
        if (IsRewardedCharacter)
        {
            // The check keeps the purchased list free of duplicates.
            if (InsCommon.Ins.checkPurchasedCharacter(CharIndex) == false)
            {
                InsCommon.Ins.changePurchasedCharacter(CharIndex);
            }
            IsRewardedCharacter = false;
        }
    }
}
