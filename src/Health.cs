/*
 * Hides FlySet, and keeps the highest CoinNumber seen for each stage index in PlayerPrefs.
 */
using UnityEngine;

public class Health : MonoBehaviour
{
    public GameObject FlySet;

    public void closeFlySet()
    {
        FlySet.SetActive(false);
    }

    /// <summary>Keeps the stage's best coin count in PlayerPrefs.</summary>
    public void changeStageBestScore()
    {
        string key = "StageBestScore" + SpawnManager.Ins.StageIndex;
        // An unset key reads as 0, so a first positive count for a stage is always stored.
        if (SpawnManager.Ins.CoinNumber > PlayerPrefs.GetInt(key, 0))
        {
            PlayerPrefs.SetInt(key, SpawnManager.Ins.CoinNumber);
        }
    }
}
