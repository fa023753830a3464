// The start: does the host's part that Unity's player does. It builds the objects a scene would
// hold for the scripts that run by themselves, runs the player loop for a few seconds, then quits.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static void Main()
    {
        GameObject keeper = new GameObject("InsDonDestroy");
        keeper.AddComponent<InsDonDestroy>();
        keeper.AddComponent<SaveAndLoadData>();
        new GameObject("AdmobManager").AddComponent<AdmobManager>().android_interstitial_id = "example-interstitial";
        new GameObject("UnityAdsManager").AddComponent<UnityAdsManager>();
        new GameObject("GooglePlayManager").AddComponent<GooglePlayManager>();
        new GameObject("AppFlyerManager").AddComponent<AppFlyerManager>().AppsKey = "example-key";
        new GameObject("DontDestroyObject").AddComponent<DontDestroyObject>();

        TimerManager timer = new GameObject("HeartTimer").AddComponent<TimerManager>();
        timer.CountTimeText = new GameObject("CountTimeText").AddComponent<Text>();
        timer.TimeNidle = new GameObject("TimeNidle");

        for (int second = 1; second <= 3; second++)
        {
            Engine.Frame(0.5f);
            Engine.Frame(0.5f);
            Console.WriteLine("Heart timer: " + timer.CountTimeText.text);
        }
        Engine.Quit();
    }
}
