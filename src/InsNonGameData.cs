/// <summary>Saved modes and counters outside the goods.</summary>
[System.Serializable]
public class InsNonGameData
{
    /// <summary>
    /// Keeps the infinite-heart and infinite-wing modes, a heart-use count and challenge mode as
    /// plain get/set values in one shared instance, which InsTopObject gathers for the binary save
    /// and SaveAndLoadData replaces on load.
    /// </summary>
    public static InsNonGameData Ins = new InsNonGameData();

    private bool IsInfiniteHeart = false;
    private bool IsInfiniteWing = false;
    private int UseHeartNumber = 0;
    private bool IsChallengeMode = false;

    public bool aIsInfiniteHeart
    {
        set { IsInfiniteHeart = value; }
        get { return IsInfiniteHeart; }
    }

    public bool aIsInfiniteWing
    {
        set { IsInfiniteWing = value; }
        get { return IsInfiniteWing; }
    }

    public int aUseHeartNumber
    {
        set { UseHeartNumber = value; }
        get { return UseHeartNumber; }
    }

    public bool aIsChallengeMode
    {
        set { IsChallengeMode = value; }
        get { return IsChallengeMode; }
    }
}
