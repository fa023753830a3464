/*
 * After an ad, unlocks the stage after SpawnManager's current one.
 */
using UnityEngine;

public class UISetControl : MonoBehaviour
{
    public void afterShowAdsForNextStage()
    {
        InsCommon.Ins.changeIsStageInfiniteUnLock(SpawnManager.Ins.StageIndex + 1, true);
    }
}
