/*
 * Remembers the chosen character index and, after a rewarded ad, adds it to the purchased list
 * once; the check keeps duplicates out.
 */
using UnityEngine;

public class LobbyCharManager : MonoBehaviour
{
    int SelectedCharIndex;

    public void selectCharIcon(int index)
    {
        SelectedCharIndex = index;
    }

    public void openTempCharWithUnityAds()
    {
        if (InsCommon.Ins.checkPurchasedCharacter(SelectedCharIndex) == false)
        {
            InsCommon.Ins.changePurchasedCharacter(SelectedCharIndex);
        }
    }
}
