/*
 * Holds the player's coins, hearts, keys, revive goods, tutorial count, heart-refill time, bought
 * characters and stage unlocks in one shared instance that the managers read and change directly.
 * Being serializable lets BinaryFormatter write it inside InsTopObject, private fields included,
 * and a load swaps in a new instance. The change methods add signed amounts with no limits, while
 * the list methods look up or grow by index.
 */
using System.Collections.Generic;

/// <summary>The player's saved goods and progress.</summary>
[System.Serializable]
public class InsCommon
{
    /// <summary>
    /// SaveAndLoadData replaces this on load, so a reference kept from before a load points at the
    /// old object.
    /// </summary>
    public static InsCommon Ins = new InsCommon();

    public bool isBgSoundFunc = true;
    public bool isBeepSoundFunc = true;

    private int TotalCoin = 0;
    /// <summary>
    /// Starts at 5, the level below which InsDonDestroy refills.
    /// </summary>
    private int TotalHeart = 5;
    private int TotalKey = 0;
    private int TotalReviveGoods = 0;
    private int TutorialCount = 0;
    private float AccureTime = 0;
    private List<int> PurchasedCharacter = new List<int>();
    private List<bool> IsStageInfiniteUnLock = new List<bool>();

    public int aTotalCoin
    {
        set { TotalCoin = value; }
        get { return TotalCoin; }
    }

    public int aTotalHeart
    {
        set { TotalHeart = value; }
        get { return TotalHeart; }
    }

    public int aTotalReviveGoods
    {
        set { TotalReviveGoods = value; }
        get { return TotalReviveGoods; }
    }

    public int aTutorialCount
    {
        set { TutorialCount = value; }
        get { return TutorialCount; }
    }

    /// <summary>Seconds accrued toward the next heart.</summary>
    public float aAccureTime
    {
        set { AccureTime = value; }
        get { return AccureTime; }
    }

    public bool aIsWaitingHeart
    {
        // Only this gates the refill, so hearts rewarded above 5 simply pause it.
        get { return TotalHeart < 5; }
    }

    public void changeTotalCoin(int amount)
    {
        TotalCoin += amount;
    }

    public void changeHeart(int amount)
    {
        // No cap: a 5-heart reward at 3 hearts gives 8.
        TotalHeart += amount;
    }

    public void changeKey(int amount)
    {
        TotalKey += amount;
    }

    public void changeReviveGoods(int amount)
    {
        TotalReviveGoods += amount;
    }

    public bool checkPurchasedCharacter(int index)
    {
        return PurchasedCharacter.Contains(index);
    }

    public void changePurchasedCharacter(int index)
    {
        PurchasedCharacter.Add(index);
    }

    public bool checkIsStageInfiniteUnLock(int index)
    {
        // The short-circuit returns false past the end, e.g. Count 2 and index 5.
        return index < IsStageInfiniteUnLock.Count && IsStageInfiniteUnLock[index];
    }

    public void changeIsStageInfiniteUnLock(int index, bool value)
    {
        // Pads with locked entries: Count 1 and index 3 adds three falses, then sets entry 3.
        while (IsStageInfiniteUnLock.Count <= index)
        {
            IsStageInfiniteUnLock.Add(false);
        }
        IsStageInfiniteUnLock[index] = value;
    }
}
