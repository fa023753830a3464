/*
 * Redeems typed coupon codes. The text is matched against CouponContent, and the index of the
 * match selects the gift in GiftList. Codes already in InsCommonAchievement.Ins.aUsedCouponList
 * are rejected. Otherwise the code is recorded as used and each gift part is granted. Each amount
 * is written into a fixed child text of CorrectSet, and then CorrectSet is shown.
 * checkCorrectnessCoupon must run first, because it sets both TypedCouponContent's match and
 * GiftIndex.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;






/// <summary>
/// Counts below 1 grant nothing, and an index of -1 means no character or stage.
/// </summary>
[System.Serializable]
public class GiftInformation
{
    public int HeartEA;
    public int KeyEA;
    public int WingEA;
    public int CoinEA;

    public int CharacterIndex = -1;
    public int StageIndex = -1;
}

public class CouponManager : MonoBehaviour
{
    public InputField CouponField;
    string TypedCouponContent;

    bool IsCorrectCoupon = false;


    

    public GameObject CorrectSet;
    public GameObject InCorrectSet;
    public GameObject UsedCouponSet;


    /// <summary>
    /// Works in parallel with GiftList: the code at index i redeems GiftList[i].
    /// </summary>
    public List<string> CouponContent = new List<string>();

    public List<GiftInformation> GiftList = new List<GiftInformation>();

    
 

    /// <summary>
    /// Set only when a code matches; it is not reset when a later code fails.
    /// </summary>
    int GiftIndex = -1;





    public void inputCoupon()
    {

        // get Coupon Content
        TypedCouponContent = CouponField.text;


        // check correctness of Code
        IsCorrectCoupon = checkCorrectnessCoupon();


        // cleanUp
        CouponField.text = string.Empty;




        if (IsCorrectCoupon == false)
        {
            Debug.Log("Coupon Incorrect");

            InCorrectSet.SetActive(true);
        }
        else
        {
            // check used coupon
            
            if (checkUsedCoupon() == false)
            {
                Debug.Log("Used Coupon");
                UsedCouponSet.SetActive(true);
            }
            else
            {
                // register used coupon
                registerUesedCoupon();

               
   

                if (GiftIndex < 0)
                {
                    Debug.Log("GiftIndex Incorrect");


                    InCorrectSet.SetActive(true);
                    return;
                }

                // This happens when CouponContent has more entries than GiftList.
                if (GiftIndex >= GiftList.Count)
                {
                    Debug.Log("GiftIndex Out of Range");

                    InCorrectSet.SetActive(true);
                    return;
                }

                // give gift
                if (GiftList[GiftIndex] != null)
                {
                    giveTotalGift(GiftList[GiftIndex]);
                }
            }

        }


    }



    /// <summary>
    /// Uses case-sensitive ordinal comparison. The first match wins, so a duplicate code later in
    /// the list is never reached.
    /// </summary>
    public bool checkCorrectnessCoupon()
    {
        for (int i = 0; i < CouponContent.Count; i++)
        {
            Debug.Log("쿠폰 인덱스 체크" + i);

            if (CouponContent[i].Equals(TypedCouponContent))
            {
                GiftIndex = i;
                return true;
            }
        }

        Debug.Log("IsCouponCorrextFalse");
        return false;
    }

    public bool checkUsedCoupon()
    {
        if(InsCommonAchievement.Ins.aUsedCouponList == null)
        {
            Debug.Log("InsCommon.Ins.aUsedCouponList Is null");

            // A missing list is created empty, so an absent list means no coupon has been used
            // yet.
            InsCommonAchievement.Ins.aUsedCouponList = new List<string>();
        }

        for(int i = 0; i < InsCommonAchievement.Ins.aUsedCouponList.Count; i++)
        {
            if (InsCommonAchievement.Ins.aUsedCouponList[i].Equals(TypedCouponContent))
                return false;
        }

        return true;
    }

    public void registerUesedCoupon()
    {
        InsCommonAchievement.Ins.aUsedCouponList.Add(TypedCouponContent);
    }

    public void giveTotalGift(GiftInformation GiftIndex)
    {
        Debug.Log("GiveGift");

        // give heart
        giveHeart(GiftIndex.HeartEA);

        // give key
        giveKey(GiftIndex.KeyEA);

        // give wing
        giveWing(GiftIndex.WingEA);

        // give coin
        giveCoin(GiftIndex.CoinEA);


        // give character
        giveCharacter(GiftIndex.CharacterIndex);

        // give stage unlock
        giveStage(GiftIndex.StageIndex);

        // notice Successful Setting
        noticeGift();
    }


    /// <summary>
    /// The hearts, keys, wings, coins, character, and stage values go to CorrectSet children 8
    /// through 13, in that order. A value below 1 adds nothing and displays zero.
    /// </summary>
    public void giveHeart(int Input)
    {
        if (Input < 1)
        {
            CorrectSet.transform.GetChild(8).gameObject.transform.GetComponent<Text>().text = "0  개";
        }
        else
        {
            InsCommon.Ins.changeHeart(Input);

            CorrectSet.transform.GetChild(8).gameObject.transform.GetComponent<Text>().text = Input.ToString() + " 개";
        }
    }

    public void giveKey(int Input)
    {
        if (Input < 1)
        {
            CorrectSet.transform.GetChild(9).gameObject.transform.GetComponent<Text>().text = "0  개";
        }
        else
        {
            InsCommon.Ins.changeKey(Input);

            CorrectSet.transform.GetChild(9).gameObject.transform.GetComponent<Text>().text = Input.ToString() + " 개";
        }
    }

    public void giveWing(int Input)
    {
        if (Input < 1)
        {
            CorrectSet.transform.GetChild(10).gameObject.transform.GetComponent<Text>().text = "0  개";
        }
        else
        {
            InsCommon.Ins.changeReviveGoods(Input);

            CorrectSet.transform.GetChild(10).gameObject.transform.GetComponent<Text>().text = Input.ToString() + " 개";
        }
    }

    public void giveCoin(int Input)
    {
        if (Input < 1)
        {
            CorrectSet.transform.GetChild(11).gameObject.transform.GetComponent<Text>().text = "0  개";
        }
        else
        {
            InsCommon.Ins.changeTotalCoin(Input);

            CorrectSet.transform.GetChild(11).gameObject.transform.GetComponent<Text>().text = Input.ToString() + " 개";
        }
    }

    public void giveCharacter(int Index)
    {
        if (Index < 0)
        {
            CorrectSet.transform.GetChild(12).gameObject.transform.GetComponent<Text>().text = "X";
        }
        else
        {
            // A character already owned is not purchased again, but it is still shown as the gift.
            if(InsCommon.Ins.checkPurchasedCharacter(Index) == false)
            {
                InsCommon.Ins.changePurchasedCharacter(Index);
            }

            // The display is 1-based; for example, index 2 shows as character "3".
            CorrectSet.transform.GetChild(12).gameObject.transform.GetComponent<Text>().text = (Index + 1).ToString() + " 번 캐릭터";
        }

    }

    public void giveStage(int Index)
    {
        if (Index < 0)
        {
            CorrectSet.transform.GetChild(13).gameObject.transform.GetComponent<Text>().text = "X";
        }
        else
        {
            // The stage index is shown 1-based in the same way as the character.
            InsCommon.Ins.changeIsStageInfiniteUnLock(Index, true);

            CorrectSet.transform.GetChild(13).gameObject.transform.GetComponent<Text>().text = (Index + 1).ToString() + " 번 스테이지";
        }

    }


    public void noticeGift()
    {
        Debug.Log("NoticeGift");
        AudioController.Play("Fanfare");

        // Clears the redeemed text and the flag before the success panel opens, so the next input
        // starts fresh.
        TypedCouponContent = null;
        IsCorrectCoupon = false;
        
        CorrectSet.SetActive(true);
    }
}
