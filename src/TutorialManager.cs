/*
 * Shows the tutorial overlay only while InsCommon.Ins.aTutorialCount is below 2 outside challenge
 * mode, counting each showing; otherwise it destroys the tutorial trigger and canvas found by
 * name. Only the panel for the saved "Controller" preference is shown, and the Left, Right and
 * Jump tweens of every other panel are paused.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class TutorialManager : MonoBehaviour
{
    public GameObject TutoUI;
    public List<GameObject> TutoUIController;
    public List<GameObject> Left;
    public List<GameObject> Right;
    public List<GameObject> Jump;
    void Start()
    {
        if (InsCommon.Ins.aTutorialCount < 2 && !InsNonGameData.Ins.aIsChallengeMode)
        {
            TutoUI.SetActive(true);
            InsCommon.Ins.aTutorialCount++;

            // The saved preference indexes TutoUIController, so Left, Right and Jump need at least
            // as many entries.
            TutoUIController[PlayerPrefs.GetInt("Controller", 0)].SetActive(true);
            for (int i = 0; i < TutoUIController.Count; i++)
            {
                if (PlayerPrefs.GetInt("Controller", 0) == i) continue;
                Left[i].GetComponent<DOTweenAnimation>().DOPause();
                Right[i].GetComponent<DOTweenAnimation>().DOPause();
                Jump[i].GetComponent<DOTweenAnimation>().DOPause();
            }
        }
        else
        {
            // Both named objects must be in the scene, since Find returns null when nothing
            // matches.
            Destroy(GameObject.Find("TutorialTrigger").gameObject);
            Destroy(GameObject.Find("TutorialCanvas").gameObject);
        }

    }

    public void CloseTuto()
    {
        if (TutoUI != null)
        {
            TutoUI.SetActive(false);
        }
    }

    public void OpenTuto()
    {
        if (TutoUI != null)
        {
            TutoUI.SetActive(true);
        }
    }


}
