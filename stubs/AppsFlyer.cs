// Stand-in for the AppsFlyer analytics SDK for Unity, not the SDK: it keeps and logs what it is
// given and sends nothing.
using UnityEngine;

public static class AppsFlyer
{
    public static string appsFlyerKey { get; private set; }
    public static string appID { get; private set; }
    public static string callbackObjectName { get; private set; }

    internal static void Reset()
    {
        appsFlyerKey = null;
        appID = null;
        callbackObjectName = null;
    }

    public static void setAppsFlyerKey(string key)
    {
        appsFlyerKey = key;
        Debug.Log("AppsFlyer key: " + key);
    }

    public static void setAppID(string appID)
    {
        AppsFlyer.appID = appID;
        Debug.Log("AppsFlyer app id: " + appID);
    }

    public static void init(string key, string callbackObjectName)
    {
        appsFlyerKey = key;
        AppsFlyer.callbackObjectName = callbackObjectName;
        Debug.Log("AppsFlyer init: " + key + ", callbacks to " + callbackObjectName);
    }
}
