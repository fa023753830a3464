/*
 * Pays 100 coins on the Update after aIsGetDailyReward is set, then clears the flag so it pays
 * once.
 */
using UnityEngine;

public class MissionManager : MonoBehaviour
{
    private bool IsGetDailyReward = false;

    public bool aIsGetDailyReward
    {
        set { IsGetDailyReward = value; }
        get { return IsGetDailyReward; }
    }

    void Update()
    {
        if (IsGetDailyReward)
        {
            InsCommon.Ins.changeTotalCoin(100);
            IsGetDailyReward = false;
        }
    }
}
