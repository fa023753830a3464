/*
 * Shares the current stage index and coin count through Ins, set in Awake.
 */
using UnityEngine;

public class SpawnManager : MonoBehaviour
{
    public static SpawnManager Ins;

    public int CoinNumber;
    public int StageIndex;

    void Awake()
    {
        Ins = this;
    }
}
