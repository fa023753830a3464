using UnityEngine;

public class AppFlyerManager : MonoBehaviour
{
    public string AppsKey;


  

    // Start is called before the first frame update
    void Start()
    {
        // The key is set twice: once here and again as the first argument to init.
        AppsFlyer.setAppsFlyerKey(AppsKey);
        AppsFlyer.setAppID("com.Norrifen.MadRunnerKo");
        // The second argument is the name of the GameObject that receives the tracker callbacks.
        AppsFlyer.init(AppsKey, "AppsFlyerTrackerCallbacks");
    }
}
