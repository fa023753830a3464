/*
 * Runs Google Play sign-in, saved games and the local save files without the engine. Cloud saves
 * go through the saved-game client's conflict handling, and a cloud load also writes the local
 * save, which a new SaveAndLoadData then reads back. The tests follow how sign-in prompts are
 * limited, how much of the game must be played before a save popup opens, and how the load buttons
 * lock when no one is signed in. A scene-load test checks which objects are kept across it.
 */
using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SaveTests : GameTest
{
    GooglePlayManager play;

    void SignIn()
    {
        // The kept data and its saver share one object; the frame lets the Play manager sign in at
        // start.
        Make<InsDonDestroy>("InsDonDestroy").gameObject.AddComponent<SaveAndLoadData>();
        play = Make<GooglePlayManager>("GooglePlayManager");
        Engine.Frame(0.1f);
    }

    /// <summary>
    /// Makes child+1 children, hides the one at the given index and returns it, so the test can see
    /// it turn on; with 0 it is the only child.
    /// </summary>
    static GameObject Shown(string name, int child)
    {
        GameObject go = WithChildren(name, child + 1);
        go.transform.GetChild(child).gameObject.SetActive(false);
        return go.transform.GetChild(child).gameObject;
    }

    static GameObject LoadButton(string name)
    {
        // Eight children, because the lock mark is child 7; the button starts locked.
        GameObject button = WithChildren(name, 8);
        button.AddComponent<Button>().interactable = false;
        return button;
    }

    [Fact]
    public void KeptObjectsOutliveASceneLoad()
    {
        Make<DontDestroyObject>("DontDestroyObject");
        Make<AdmobManager>("AdmobManager");
        Make<UnityAdsManager>("UnityAdsManager");
        Make<InsDonDestroy>("InsDonDestroy");
        Make<GooglePlayManager>("GooglePlayManager");
        new GameObject("Scenery");

        // Only the objects the scripts kept survive the load; the plain Scenery object is gone.
        SceneManager.LoadScene(1);
        foreach (string name in new[] { "DontDestroyObject", "AdmobManager", "UnityAdsManager", "InsDonDestroy", "GooglePlayManager" })
        {
            Assert.NotNull(GameObject.Find(name));
        }
        Assert.Null(GameObject.Find("Scenery"));
    }

    [Fact]
    public void GooglePlaySignsInAtStartAndLogsOut()
    {
        SignIn();
        Assert.True(play.bLogin);
        Assert.True(GooglePlayManager.CheckLogin());
        play.Logout();
        Assert.False(GooglePlayManager.CheckLogin());
    }

    [Fact]
    public void CloudSaveThenLoadBringsTheProgressBack()
    {
        SignIn();
        GameObject popup = Shown("GoogleCloudSave_LoadPopup", 0);
        InsCommon.Ins.changeTotalCoin(300);
        InsNonGameData.Ins.aUseHeartNumber = 12;
        ISavedGameClient cloud = PlayGamesPlatform.Instance.SavedGame;
        ISavedGameMetadata file = null;
        // The save file gets a 30-hour play time committed first, as if it had been played on
        // another device.
        cloud.OpenWithAutomaticConflictResolution(GooglePlayManager.SaveFileName, DataSource.ReadCacheOrNetwork,
            ConflictResolutionStrategy.UseLongestPlaytime, (status, game) => file = game);
        SavedGameMetadataUpdate playedOnAnotherDevice = new SavedGameMetadataUpdate.Builder().WithUpdatedPlayedTime(TimeSpan.FromHours(30)).Build();
        cloud.CommitUpdate(file, playedOnAnotherDevice, new byte[0], (status, game) => { });
        play.SaveToCloud();
        Assert.True(popup.activeSelf);
        // The kept play time is at least 30 hours, so the device's save did not shorten it.
        Assert.True(file.TotalTimePlayed >= TimeSpan.FromHours(30));

        // Coins are wiped in memory, so the 300 can only come back from the cloud.
        InsCommon.Ins = new InsCommon();
        play.LoadFromCloud();
        Assert.Equal(300, InsCommon.Ins.aTotalCoin);
        Assert.Equal(12, InsNonGameData.Ins.aUseHeartNumber);
        Assert.True(InsDonDestroy.Ins.aFileSize > 0);

        InsCommon.Ins = new InsCommon();
        // A new saver reads 300 from the local files, so the cloud load wrote them too.
        Make<SaveAndLoadData>("SaveAndLoadData");
        Assert.Equal(300, InsCommon.Ins.aTotalCoin);
    }

    [Fact]
    public void CloudSaveAsksForLoginTwiceAtMostAndNeedsTenHeartsUsed()
    {
        SignIn();
        GameObject popup = Shown("GoogleCloudSave_LoadPopup", 0);
        // No hearts used yet, fewer than the ten the popup needs, so the popup stays shut.
        play.SaveToCloud();
        Assert.False(popup.activeSelf);

        for (int attempt = 1; attempt <= 3; attempt++)
        {
            play.Logout();
            play.SaveToCloud();
            // A save made while signed out signs in again on the first two tries only; by the
            // third it no longer asks.
            Assert.Equal(attempt <= 2, GooglePlayManager.CheckLogin());
        }
        // Loading still signs in even after those tries ran out.
        play.LoadFromCloud();
        Assert.True(GooglePlayManager.CheckLogin());
        play.Logout();
        play.SaveToCloudButton();
        Assert.True(GooglePlayManager.CheckLogin());
        Assert.False(popup.activeSelf);
        // A button press made while signed in opens the popup even though the heart count is still
        // under ten.
        play.SaveToCloudButton();
        Assert.True(popup.activeSelf);
    }

    [Fact]
    public void CloudFileCheckSetsTheLoadButtonsAndNotice()
    {
        SignIn();
        GameObject notice = Shown("GoogleCloudDataExistNotice", 0);
        GameObject first = LoadButton("GoogleLoad_Button_First");
        GameObject lobby = LoadButton("GoogleLoad_Button");

        play.checkFileExistenceRoutine();
        Assert.True(notice.activeSelf);
        Assert.True(first.GetComponent<Button>().interactable);
        // With a cloud file found, the notice shows, the first-start button unlocks and its lock
        // mark, child 7, stays hidden.
        Assert.False(first.transform.GetChild(7).gameObject.activeSelf);
        play.lobbycheckFileExistenceRoutine();
        Assert.True(lobby.GetComponent<Button>().interactable);

        play.Logout();
        play.lobbycheckFileExistenceRoutine();
        Assert.False(lobby.GetComponent<Button>().interactable);
        Assert.True(lobby.transform.GetChild(7).gameObject.activeSelf);
        // The lobby check made while signed out also locks the first-start button.
        Assert.False(first.GetComponent<Button>().interactable);
        play.checkFileExistenceRoutine();
        Assert.False(first.GetComponent<Button>().interactable);
    }

    [Fact]
    public void LocalSaveIsReadBackAtTheNextStart()
    {
        SaveAndLoadData save = Make<SaveAndLoadData>("SaveAndLoadData");
        InsCommon.Ins.changeTotalCoin(123);
        InsCommon.Ins.changePurchasedCharacter(2);
        InsCommon.Ins.changeIsStageInfiniteUnLock(4, true);
        InsNonGameData.Ins.aIsChallengeMode = true;
        InsCommonAchievement.Ins.aUsedCouponList.Add("SPRING");
        // Saving covers all three kept stores: coins, characters and stages, the mode flag, and
        // used coupons.
        save.saveAll();

        InsCommon.Ins = new InsCommon();
        InsNonGameData.Ins = new InsNonGameData();
        InsCommonAchievement.Ins = new InsCommonAchievement();
        // A new saver on fresh, empty stores loads everything that was saved.
        Make<SaveAndLoadData>("SaveAndLoadData");
        Assert.Equal(123, InsCommon.Ins.aTotalCoin);
        Assert.True(InsCommon.Ins.checkPurchasedCharacter(2));
        Assert.True(InsCommon.Ins.checkIsStageInfiniteUnLock(4));
        Assert.True(InsNonGameData.Ins.aIsChallengeMode);
        Assert.Contains("SPRING", InsCommonAchievement.Ins.aUsedCouponList);
    }
}
