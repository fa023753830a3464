/*
 * Turns the heart-reward flag into 5 hearts and a reward-ad time stamp on the next Update, then
 * clears it, so each setting pays once.
 */
using System;
using UnityEngine;

public class LobbyManager : MonoBehaviour
{
    private bool IsRewaredeHearts = false;

    public bool aIsRewaredeHearts
    {
        set { IsRewaredeHearts = value; }
        get { return IsRewaredeHearts; }
    }

    void Update()
    {
        if (IsRewaredeHearts)
        {
            InsCommon.Ins.changeHeart(5);
            InsDonDestroy.Ins.aRewardAdsShowedTime = DateTime.Now;
            IsRewaredeHearts = false;
        }
    }
}
