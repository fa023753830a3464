using UnityEngine;

/// <summary>
/// Data for one character shop entry. Selecting it passes CharIndex to LobbyCharManager.
/// </summary>
public class LobbyCharacterInform : MonoBehaviour
{
    //캐릭터가 가지고 있는 각각의 정보들/
    public GameObject CharObject;
    public int CharIndex; //캐릭터 인덱스
    public string CharName;//캐릭터 이름
    public string CharDesc;//캐릭터의 설명
    public string CharMission;//캐릭터 미션 설명
    public int CharBuyPattern;  //캐릭터 구매 패턴 1=코인/2=미션/3=광고
    public Sprite CharImage;//캐릭터 이미지
    public int MissionNum;

    public void selectCharImageButton()
    {
        // Nothing happens when no CharacterSet object is in the scene.
        if (GameObject.Find("CharacterSet") != null)
        {
            GameObject.Find("CharacterSet").GetComponent<LobbyCharManager>().selectCharIcon(CharIndex);
        }
    }
}
