/*
 * Shows either an infinity icon or a count for hearts and for revive wings each time the object is
 * enabled. Update also grants an ad reward: when aIsGetAdsWings is set, it adds 4 revive goods,
 * plays the wing animation, resets the player's fly state, plays a sound, and clears the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckPointSetManager : MonoBehaviour
{

    public GameObject InfiniteHearts;
    public GameObject HeartsText;
    public GameObject InfiniteWings;
    public GameObject WingText;

    private bool IsGetAdsWings = false;
    public bool aIsGetAdsWings
    {
        set
        {
            IsGetAdsWings = value;
        }
        get
        {
            return IsGetAdsWings;
        }

    }

    void OnEnable()
    {
        refreshinform();

    }

    public void refreshinform()
    {
        // Each flag only chooses between the icon and the text; both counts below are written
        // either way.
        if (InsNonGameData.Ins.aIsInfiniteHeart)
        {
            InfiniteHearts.SetActive(true);
            HeartsText.SetActive(false);
        }
        else
        {
            InfiniteHearts.SetActive(false);
            HeartsText.SetActive(true);
        }

        if (InsNonGameData.Ins.aIsInfiniteWing)
        {
            InfiniteWings.SetActive(true);
            WingText.SetActive(false);
        }
        else
        {
            InfiniteWings.SetActive(false);
            WingText.SetActive(true);
        }


        HeartsText.GetComponent<Text>().text = InsCommon.Ins.aTotalHeart.ToString();
        WingText.GetComponent<Text>().text = InsCommon.Ins.aTotalReviveGoods.ToString();
    }


    // Update is called once per frame
    void Update()
    {
        // The flag is cleared at the end, so each time it is set, the reward is granted in exactly
        // one frame.
        if (IsGetAdsWings)
        {
            // The wings are added before the animation lookup, so the reward still counts when the
            // animation object is absent.
            InsCommon.Ins.changeReviveGoods(4);  
            
            if (GameObject.Find("GetWingAni(UnityAds)") != null)
            {
                GameObject rewardedSet = GameObject.Find("GetWingAni(UnityAds)").gameObject;
                rewardedSet.transform.GetChild(0).gameObject.SetActive(true);
                rewardedSet.GetComponent<Animator>().SetTrigger("Alarm");
            }

            // 광고보고 나면 활공 재 가능하게 바꿈
            if (GameObject.Find("Player") != null)
            {
                // The Find("Player") check guards the use of PlayerMove.Ins.
                PlayerMove.Ins.GetComponent<Health>().closeFlySet();
            }
            AudioController.Play("NewRecord");


            IsGetAdsWings = false;
        }
    }
}
