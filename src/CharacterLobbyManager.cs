/*
 * Shows the live coin total in CoinText whenever refresh is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterLobbyManager : MonoBehaviour
{
    public Text CoinText;

    public void refresh()
    {
        CoinText.text = InsCommon.Ins.aTotalCoin.ToString();
    }
}
