/*
 * Each frame draws a heart wait timer: while aIsWaitingHeart is set, the needle turns 3 degrees
 * clockwise per elapsed second from -90, and the text shows HeartWaitingTime minus elapsed whole
 * seconds; otherwise it shows a fixed resting state.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerManager : MonoBehaviour
{
    public Text CountTimeText;
    public GameObject TimeNidle;

    void Update()
    {
        if (!InsCommon.Ins.aIsWaitingHeart)
        {
            TimeNidle.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -90));
            CountTimeText.text = "120초";
            return;
        }
        // For example, 10 elapsed seconds give z = -90 - 30 = -120.
        TimeNidle.transform.rotation = Quaternion.Euler(new Vector3(0, 0, (-90 - 3 * (int)InsCommon.Ins.aAccureTime)));
        int time = InsDonDestroy.Ins.HeartWaitingTime - (int)InsCommon.Ins.aAccureTime;
        CountTimeText.text = (time).ToString("N0") + "초";
    }
}
