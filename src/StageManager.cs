/*
 * Unlocks TempStageIndex in the stage list on the Update after aIsOpenedTempStage is set, padding
 * the list as needed, then clears the flag.
 */
using UnityEngine;

public class StageManager : MonoBehaviour
{
    public int TempStageIndex;

    private bool IsOpenedTempStage = false;

    public bool aIsOpenedTempStage
    {
        set { IsOpenedTempStage = value; }
        get { return IsOpenedTempStage; }
    }

    void Update()
    {
        if (IsOpenedTempStage)
        {
            InsCommon.Ins.changeIsStageInfiniteUnLock(TempStageIndex, true);
            IsOpenedTempStage = false;
        }
    }
}
