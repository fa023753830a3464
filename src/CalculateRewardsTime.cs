/*
 * Locks a rewarded-ad button for 60 seconds after InsDonDestroy.Ins.aRewardAdsShowedTime and shows
 * a once-per-second countdown while it is locked.
 */
using UnityEngine;
using UnityEngine.UI;

using System;

using System.Collections;
using System.Collections.Generic;



public class CalculateRewardsTime : MonoBehaviour
{
    public GameObject ButtoninteractiveFalseSet;

    public Text SpanTimeText;
    

    public Button ShowAdsButton;
    private void OnEnable()
    {


        ButtoninteractiveFalseSet.SetActive(false);
        ShowAdsButton.interactable = true;

        // For example, if the ad was shown 20 seconds ago, the lock overlay appears and the
        // countdown starts.
        if ((DateTime.Now - InsDonDestroy.Ins.aRewardAdsShowedTime).TotalSeconds > 60)
        {
            return;
        }
        else
        {
            ButtoninteractiveFalseSet.SetActive(true);
            ShowAdsButton.interactable = false;

            // The coroutine is started by name so that OnDisable's StopCoroutine with the same
            // string can stop it.
            StartCoroutine("calculateTimeSpan");
        }


    }
    private void OnDisable()
    {
        StopCoroutine("calculateTimeSpan");

    }
    IEnumerator calculateTimeSpan()
    {
        TimeSpan SpanTime = DateTime.Now - InsDonDestroy.Ins.aRewardAdsShowedTime;

        while (SpanTime.TotalSeconds < 60)
        {
            SpanTime = DateTime.Now - InsDonDestroy.Ins.aRewardAdsShowedTime;
            // The countdown shows 61 minus the elapsed time, with no decimals; for example, 20.4
            // seconds elapsed gives 40.6, which is displayed as "41".
            SpanTimeText.text = " 00 : 00 : " + (61 - SpanTime.TotalSeconds).ToString("N0");
            yield return new WaitForSeconds(1);
        }

       
        ButtoninteractiveFalseSet.SetActive(false);
        ShowAdsButton.interactable = true;


        yield break;
    }

}
