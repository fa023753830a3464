/*
 * Holds the coupon codes already used in one shared instance, saved with the rest through
 * InsTopObject.
 */
using System.Collections.Generic;

[System.Serializable]
public class InsCommonAchievement
{
    public static InsCommonAchievement Ins = new InsCommonAchievement();

    private List<string> UsedCouponList = new List<string>();

    public List<string> aUsedCouponList
    {
        set { UsedCouponList = value; }
        get { return UsedCouponList; }
    }
}
