/*
 * Handles in-game UI actions: on start it applies the saved music and SFX switches as category
 * volumes, it opens and closes panels, and it returns home after saving score, coins and data.
 * Full settings panels also freeze time and pause music, while pop-ups do not. The loading screen
 * fills two tip texts from TipManager with a font chosen by system language, then a coroutine
 * loads the scene asynchronously and holds activation until loading reaches 0.9.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class UIManager : MonoBehaviour
{
    public GameObject PlaySet;
    public GameObject LoadingScreen;
    void Start()
    {
        if (InsCommon.Ins.isBgSoundFunc)
        {
            AudioController.SetCategoryVolume("Music", 1);
        }
        else
        {
            AudioController.SetCategoryVolume("Music", 0);
        }
        if (InsCommon.Ins.isBeepSoundFunc)
        {
            AudioController.SetCategoryVolume("SFX", 1);
        }
        else
        {
            AudioController.SetCategoryVolume("SFX", 0);
        }
    }
    public void openSet(GameObject input)
    {
        // Time stays frozen until closeSet sets it back to 1.
        Time.timeScale = 0;
        input.SetActive(true);
        AudioController.PauseMusic();
    }
    public void closeSet(GameObject input)
    {
        Time.timeScale = 1;
        input.SetActive(false);
        AudioController.UnpauseMusic();
    }
    public void openPopUpSet(GameObject input)
    {
        input.SetActive(true);
    }
    public void closePopUpSet(GameObject input)
    {
        input.SetActive(false);
    }

    public void goHome()
    {
        // Time.timeScale is global and persists across scene loads, so it is restored to 1 before
        // leaving.
        PlayerMove.Ins.gameObject.GetComponent<Rigidbody>().isKinematic = true;
        Time.timeScale = 1;
        GameObject.Find("Player").GetComponent<Health>().changeStageBestScore();
        // Coins from this run are added to the total before being zeroed, so they are not added
        // twice.
        InsCommon.Ins.changeTotalCoin(SpawnManager.Ins.CoinNumber);
        SpawnManager.Ins.CoinNumber = 0;
        if (SaveAndLoadData.InsSaveLoad != null)
        {
            SaveAndLoadData.InsSaveLoad.saveAll();
        }
        // Scene 0 here loads build index 1 in AsynchronousLoad.
        startLoadingScreen(0);
    }

    public void addOxygenTank()
    {
        InsCommon.Ins.changeHeart(5);
    }
    public void startLoadingScreen(int _Scene)
    {
        GameObject loadingSet = GameObject.Find("LoadingSet").gameObject;
        if (GameObject.Find("TipManager") != null)
        {
            GameObject.Find("TipManager").GetComponent<TipManager>().setRandomTip();
            string GetTip = GameObject.Find("TipManager").GetComponent<TipManager>().getTip();
            // The tip needs at least two newlines; parts 1 and 2 go to children 9 and 10 of the
            // loading set's first child, and part 0 is not used.
            string[] SplitString = GetTip.Split('\n');
            loadingSet.transform.GetChild(0).gameObject.transform.GetChild(9).gameObject.transform.GetComponent<Text>().text = SplitString[1];
            loadingSet.transform.GetChild(0).gameObject.transform.GetChild(10).gameObject.transform.GetComponent<Text>().text = SplitString[2];
        }
        // Korean and English use KoreanFont; every other language uses NormalFont.
        if (InsDonDestroy.Ins.SystemLanguage_ != SystemLanguage.Korean && InsDonDestroy.Ins.SystemLanguage_ != SystemLanguage.English)
        {
            loadingSet.transform.GetChild(0).gameObject.transform.GetChild(9).gameObject.transform.GetComponent<Text>().font = InsDonDestroy.Ins.NormalFont;
            loadingSet.transform.GetChild(0).gameObject.transform.GetChild(10).gameObject.transform.GetComponent<Text>().font = InsDonDestroy.Ins.NormalFont;
        }
        else
        {
            loadingSet.transform.GetChild(0).gameObject.transform.GetChild(9).gameObject.transform.GetComponent<Text>().font = InsDonDestroy.Ins.KoreanFont;
            loadingSet.transform.GetChild(0).gameObject.transform.GetChild(10).gameObject.transform.GetComponent<Text>().font = InsDonDestroy.Ins.KoreanFont;
        }
        loadingSet.transform.GetChild(0).gameObject.SetActive(true);
        StartCoroutine("AsynchronousLoad", _Scene);
    }
    IEnumerator AsynchronousLoad(int _Scene)
    {
        // Waiting one frame lets the loading panel show before loading starts.
        yield return null;
        AsyncOperation ao = SceneManager.LoadSceneAsync(_Scene + 1);
        // With activation held, progress stops at 0.9; allowing it then lets the load finish and
        // isDone become true.
        ao.allowSceneActivation = false;


        while (!ao.isDone)
        {
            if (ao.progress == 0.9f)
            {
                ao.allowSceneActivation = true;
            }

            yield return null;
        }
    }

    private void OnApplicationQuit()
    {
        if (SaveAndLoadData.InsSaveLoad != null)
        {
            SaveAndLoadData.InsSaveLoad.saveAll();
        }
    }
}
