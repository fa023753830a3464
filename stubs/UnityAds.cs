// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements), not the SDK: a shown ad finishes
// at once once initialized and fails before.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static bool initialized;

        public static bool isSupported { get { return true; } }

        internal static void Reset()
        {
            initialized = false;
        }

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
            Debug.Log("Unity Ads initialized: " + gameId);
        }

        public static void Show(string placementId, ShowOptions options)
        {
            options.resultCallback(initialized ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}
