/*
 * Locks the winner-reward ad button until 60 seconds have passed since
 * InsDonDestroy.Ins.aWinnerRewardAdsShowedTime, showing the remaining seconds meanwhile.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CalculateWinnerRewardTime : MonoBehaviour
{
    public GameObject ButtoninteractiveFalseSet;

    public Text SpanTimeText;


    public Button ShowAdsButton;
    private void OnEnable()
    {


        ButtoninteractiveFalseSet.SetActive(false);
        ShowAdsButton.interactable = true;

        // At exactly 60 seconds this test fails, but the coroutine's loop condition also fails at
        // once, so the button is unlocked on the first run.
        if ((DateTime.Now - InsDonDestroy.Ins.aWinnerRewardAdsShowedTime).TotalSeconds > 60)
        {
            return;
        }
        else
        {
            ButtoninteractiveFalseSet.SetActive(true);
            ShowAdsButton.interactable = false;

            // Started by name so that OnDisable can stop it by the same string when the panel is
            // hidden.
            StartCoroutine("calculateTimeSpan");
        }


    }
    private void OnDisable()
    {
        StopCoroutine("calculateTimeSpan");

    }
    IEnumerator calculateTimeSpan()
    {
        TimeSpan SpanTime = DateTime.Now - InsDonDestroy.Ins.aWinnerRewardAdsShowedTime;

        while (SpanTime.TotalSeconds < 60)
        {
            SpanTime = DateTime.Now - InsDonDestroy.Ins.aWinnerRewardAdsShowedTime;
            // For example, 59.7 seconds elapsed gives 1.3, which is displayed as "1"; the text
            // refreshes about once a second.
            SpanTimeText.text = " 00 : 00 : " + (61 - SpanTime.TotalSeconds).ToString("N0");
            yield return new WaitForSeconds(1);
        }
        
       
        ButtoninteractiveFalseSet.SetActive(false);
        ShowAdsButton.interactable = true;


        yield break;

    }

}
