/// <summary>What one save holds.</summary>
[System.Serializable]
public class InsTopObject
{
    /// <summary>
    /// Bundles the three shared data objects for the save; refreshData must run before serializing
    /// so it points at the current instances.
    /// </summary>
    public static InsTopObject Ins = new InsTopObject();

    public InsCommon Common;
    public InsNonGameData NonGameData;
    public InsCommonAchievement CommonAchievement;

    public void refreshData()
    {
        Common = InsCommon.Ins;
        NonGameData = InsNonGameData.Ins;
        CommonAchievement = InsCommonAchievement.Ins;
    }
}
