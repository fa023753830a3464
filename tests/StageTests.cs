/*
 * Drives stage-level scripts (camera pause, reward reveal, checkpoint panel, tutorial, UI manager,
 * go-home flow, best score and quit saving) through the test engine by building scene objects by
 * hand, advancing frames with Engine.Frame and checking the resulting scene, PlayerPrefs and
 * singleton state. Each test wires the public fields the scripts read before enabling or
 * triggering them, so the order of setup lines matters. InsCommon.Ins is replaced with a new
 * instance in two tests to show that saved data, not the live singleton, supplies the restored
 * values.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StageTests : GameTest
{
    [Fact]
    public void CameraPauseSlidesTheCameraToItsLockPositionUntilFollowResumes()
    {
        PlayerMove player = Make<PlayerMove>("Player");
        player.gameObject.tag = "Player";
        Collider collider = player.gameObject.AddComponent<Collider>();
        // The camera sits at player position plus Offset; the player stays at the origin, so
        // following alone yields (0, 2, -5).
        CameraFollow follow = Make<CameraFollow>("Main Camera");
        follow.Target = player.transform;
        follow.Offset = new Vector3(0, 2, -5);
        player.mainCam = follow.gameObject;
        CameraPauseTrigger trigger = Make<CameraPauseTrigger>("CameraPause");
        trigger.LockCameraPos = new Vector3(10, 0, 0);
        trigger.MovingTime = 1;
        trigger.SplitAmount = 4;
        Engine.Frame(0.25f);

        // Entering the trigger disables following and moves the camera by one step at once:
        // LockCameraPos.x 10 split into 4 steps is 2.5 per step, with y and z kept from the
        // camera's current position rather than the lock position.
        trigger.gameObject.SendMessage("OnTriggerEnter", collider);
        Assert.False(follow.enabled);
        Assert.Equal(new Vector3(2.5f, 2, -5), follow.transform.position);
        // MovingTime 1 over SplitAmount 4 is one step per 0.25 s, so three more frames add 7.5 and
        // reach x 10.
        Engine.Frame(0.25f);
        Engine.Frame(0.25f);
        Engine.Frame(0.25f);
        Assert.Equal(new Vector3(10, 2, -5), follow.transform.position);

        follow.enabled = true;
        Engine.Frame(0.25f);
        trigger.LockCameraPos = new Vector3(20, 0, 0);
        trigger.gameObject.SendMessage("OnTriggerEnter", collider);
        Engine.Frame(0.25f);
        // Re-enabling following partway through the second slide must win over the remaining
        // steps, so two frames later the camera is back on the player rather than sliding toward x
        // 20.
        follow.enabled = true;
        Engine.Frame(0.25f);
        Engine.Frame(0.25f);
        Assert.Equal(new Vector3(0, 2, -5), follow.transform.position);
    }

    [Fact]
    public void CharacterRewardRevealPlaysTheTweenThenShowsTheChildren()
    {
        GameObject reveal = WithChildren("CharacterRewardSet", 1);
        GameObject set = WithChildren("RewardSet", 6, reveal.transform);
        GameObject slots = WithChildren("RewardSlots", 5, set.transform);
        // The shine holds the tween that the reveal script is expected to start; slots 1 to 3
        // start hidden so the test can see when they are shown.
        GameObject shine = WithChildren("Shine", 1, slots.transform).transform.GetChild(0).gameObject;
        DOTweenAnimation tween = shine.AddComponent<DOTweenAnimation>();
        for (int i = 1; i <= 3; i++)
        {
            slots.transform.GetChild(i).gameObject.SetActive(false);
        }
        reveal.SetActive(false);
        reveal.AddComponent<CharacterRewardSetAnimPlay>();

        reveal.SetActive(true);
        // The first frame after activation must not start the tween yet; it starts on the second,
        // and slot 3 is only expected visible one frame after that.
        Engine.Frame(1);
        Assert.False(tween.isPlaying);
        Engine.Frame(1);
        Assert.True(tween.isPlaying);
        Assert.False(slots.transform.GetChild(1).gameObject.activeSelf);
        Engine.Frame(1);
        Assert.True(slots.transform.GetChild(3).gameObject.activeSelf);

        // Deactivating the reveal must leave slot 1 hidden so a later activation can play the
        // sequence again.
        reveal.SetActive(false);
        Assert.False(slots.transform.GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void CheckPointPanelShowsInfiniteIconsOrCountsAndGrantsTheWingReward()
    {
        InsNonGameData.Ins.aIsInfiniteHeart = true;
        // Two revive goods with infinite hearts on but no infinite wings, so the panel should show
        // the heart icon, hide the heart count and print the wing count "2".
        InsCommon.Ins.changeReviveGoods(2);
        GameObject set = WithChildren("InGameUICheckPointSet", 0);
        GameObject panel = WithChildren("CheckPointPanel", 4, set.transform);
        panel.SetActive(false);
        CheckPointSetManager manager = panel.AddComponent<CheckPointSetManager>();
        manager.InfiniteHearts = panel.transform.GetChild(0).gameObject;
        manager.HeartsText = panel.transform.GetChild(1).gameObject;
        manager.InfiniteWings = panel.transform.GetChild(2).gameObject;
        manager.WingText = panel.transform.GetChild(3).gameObject;
        PlayerMove player = Make<PlayerMove>("Player");
        player.gameObject.AddComponent<Health>().FlySet = new GameObject("FlySet");
        GameObject wingAni = WithChildren("GetWingAni(UnityAds)", 1);
        wingAni.transform.GetChild(0).gameObject.SetActive(false);
        wingAni.AddComponent<Animator>();

        panel.SetActive(true);
        Assert.True(manager.InfiniteHearts.activeSelf);
        Assert.False(manager.HeartsText.activeSelf);
        Assert.False(manager.InfiniteWings.activeSelf);
        Assert.Equal("2", manager.WingText.GetComponent<Text>().text);

        // Setting the ads flag grants the reward over the next frames: revive goods go from 2 to
        // 6, FlySet is removed or deactivated, since GameObject.Find skips inactive objects, and
        // the wing animation child, its Alarm trigger and the NewRecord sound are expected.
        manager.aIsGetAdsWings = true;
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        Assert.Equal(6, InsCommon.Ins.aTotalReviveGoods);
        Assert.False(GameObject.Find("FlySet") != null);
        Assert.True(wingAni.transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal("Alarm", wingAni.GetComponent<Animator>().lastTrigger);
        Assert.Equal("NewRecord", AudioController.lastPlayed);
    }

    /// <summary>
    /// Builds an inactive tutorial canvas with two layouts, each with one Left, Right and Jump
    /// button whose tween is already playing, then activates it and runs one frame. Index i lines
    /// up across the three lists because each loop pass appends exactly one button to each.
    /// </summary>
    TutorialManager Tutorial()
    {
        new GameObject("TutorialTrigger");
        TutorialManager tutorial = Inactive<TutorialManager>("TutorialCanvas");
        tutorial.TutoUI = WithChildren("TutoUI", 0, tutorial.transform);
        tutorial.TutoUI.SetActive(false);
        tutorial.TutoUIController = new List<GameObject>();
        tutorial.Left = new List<GameObject>();
        tutorial.Right = new List<GameObject>();
        tutorial.Jump = new List<GameObject>();
        for (int i = 0; i < 2; i++)
        {
            tutorial.TutoUIController.Add(WithChildren("Layout" + i, 0, tutorial.TutoUI.transform));
            tutorial.TutoUIController[i].SetActive(false);
            foreach (List<GameObject> buttons in new[] { tutorial.Left, tutorial.Right, tutorial.Jump })
            {
                buttons.Add(new GameObject("Button"));
                buttons[i].AddComponent<DOTweenAnimation>().DOPlay();
            }
        }
        tutorial.gameObject.SetActive(true);
        Engine.Frame(0.1f);
        return tutorial;
    }

    [Fact]
    public void TutorialShowsTheChosenLayoutAndPausesTheOthers()
    {
        // Controller 1 selects the second layout; the first layout's button tweens are expected
        // paused while the second's keep playing.
        PlayerPrefs.SetInt("Controller", 1);
        TutorialManager tutorial = Tutorial();

        Assert.True(tutorial.TutoUI.activeSelf);
        Assert.True(tutorial.TutoUIController[1].activeSelf);
        Assert.False(tutorial.TutoUIController[0].activeSelf);
        Assert.False(tutorial.Jump[0].GetComponent<DOTweenAnimation>().isPlaying);
        Assert.True(tutorial.Jump[1].GetComponent<DOTweenAnimation>().isPlaying);
        tutorial.CloseTuto();
        Assert.False(tutorial.TutoUI.activeSelf);
        tutorial.OpenTuto();
        Assert.True(tutorial.TutoUI.activeSelf);
    }

    [Fact]
    public void TutorialGoesAfterTwoShowingsOrInChallengeMode()
    {
        Tutorial();
        // Loading scene 2 between builds clears the earlier objects; by the third build both the
        // trigger and the canvas must be gone because the tutorial has already been shown twice.
        SceneManager.LoadScene(2);
        Tutorial();
        SceneManager.LoadScene(2);
        Tutorial();
        Assert.Null(GameObject.Find("TutorialTrigger"));
        Assert.Null(GameObject.Find("TutorialCanvas"));

        SceneManager.LoadScene(2);
        // In challenge mode the canvas is removed and the count stays 0, so a challenge run does
        // not use up a showing.
        InsCommon.Ins.aTutorialCount = 0;
        InsNonGameData.Ins.aIsChallengeMode = true;
        Tutorial();
        Assert.Null(GameObject.Find("TutorialCanvas"));
        Assert.Equal(0, InsCommon.Ins.aTutorialCount);
    }

    [Fact]
    public void UiSetsVolumesAndPausesForTheSettingsPanel()
    {
        InsCommon.Ins.isBgSoundFunc = false;
        UIManager ui = Make<UIManager>("UIManager");
        GameObject panel = new GameObject("SettingsSet");
        panel.SetActive(false);
        Engine.Frame(0.1f);
        // With background sound off the first frame sets the Music category volume to 0 while SFX
        // stays at 1.
        Assert.Equal(0, AudioController.categoryVolumes["Music"]);
        Assert.Equal(1, AudioController.categoryVolumes["SFX"]);

        // openSet and closeSet pause and resume both time and music; the pop-up variants are only
        // checked for toggling the panel.
        ui.openSet(panel);
        Assert.Equal(0, Time.timeScale);
        Assert.True(panel.activeSelf);
        Assert.True(AudioController.isMusicPaused);
        ui.closeSet(panel);
        Assert.Equal(1, Time.timeScale);
        Assert.False(panel.activeSelf);
        Assert.False(AudioController.isMusicPaused);
        ui.openPopUpSet(panel);
        Assert.True(panel.activeSelf);
        ui.closePopUpSet(panel);
        Assert.False(panel.activeSelf);
        // The heart total is expected to read 10 after one oxygen tank.
        ui.addOxygenTank();
        Assert.Equal(10, InsCommon.Ins.aTotalHeart);
    }

    [Fact]
    public void GoHomeKeepsTheRunAndLoadsTheLobbyBehindATip()
    {
        Make<InsDonDestroy>("InsDonDestroy").gameObject.AddComponent<SaveAndLoadData>();
        PlayerMove player = Make<PlayerMove>("Player");
        Rigidbody body = player.gameObject.AddComponent<Rigidbody>();
        player.gameObject.AddComponent<Health>();
        SpawnManager spawn = Make<SpawnManager>("SpawnManager");
        spawn.StageIndex = 2;
        spawn.CoinNumber = 40;
        Make<TipManager>("TipManager").Tips.Add("Tip\nJump twice\nto fly");
        GameObject screen = WithChildren("LoadingScreen", 11, WithChildren("LoadingSet", 0).transform);
        screen.SetActive(false);
        UIManager ui = Make<UIManager>("UIManager");
        Engine.Frame(0.1f);

        // goHome freezes the player body, writes the run's 40 coins as the best score for stage 2
        // and into the coin total, clears the run count and shows the loading screen.
        ui.goHome();
        Assert.True(body.isKinematic);
        Assert.Equal(40, PlayerPrefs.GetInt("StageBestScore2"));
        Assert.Equal(40, InsCommon.Ins.aTotalCoin);
        Assert.Equal(0, spawn.CoinNumber);
        Assert.True(screen.activeSelf);
        // The tip is split on newlines; its second and third lines land in loading-screen children
        // 9 and 10.
        Assert.Equal("Jump twice", screen.transform.GetChild(9).GetComponent<Text>().text);
        Assert.Equal("to fly", screen.transform.GetChild(10).GetComponent<Text>().text);
        // Waits at most five frames for the scene to change from build index 0, then expects the
        // lobby at index 1 with the player gone and InsDonDestroy kept.
        for (int frame = 0; frame < 5 && SceneManager.GetActiveScene().buildIndex == 0; frame++)
        {
            Engine.Frame(0.1f);
        }
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Null(GameObject.Find("Player"));
        Assert.NotNull(GameObject.Find("InsDonDestroy"));
        new GameObject("Lobby");
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        Assert.NotNull(GameObject.Find("Lobby"));

        // A fresh singleton plus a new SaveAndLoadData reading 40 shows the coin total was saved,
        // not just held in memory.
        InsCommon.Ins = new InsCommon();
        Make<SaveAndLoadData>("SaveAndLoadData");
        Assert.Equal(40, InsCommon.Ins.aTotalCoin);
    }

    [Fact]
    public void BestScoreKeepsTheLargerScore()
    {
        // A run score of 30 is below the stored 50 for stage 0, so the stored score must stay 50.
        Make<SpawnManager>("SpawnManager").CoinNumber = 30;
        Health health = Make<Health>("Player");
        PlayerPrefs.SetInt("StageBestScore0", 50);
        health.changeStageBestScore();
        Assert.Equal(50, PlayerPrefs.GetInt("StageBestScore0"));
    }

    [Fact]
    public void QuittingSavesTheProgress()
    {
        Make<SaveAndLoadData>("SaveAndLoadData");
        Make<UIManager>("UIManager");
        InsCommon.Ins.changeTotalCoin(25);
        // Quitting must save the 25 coins so a fresh singleton reloads them.
        Engine.Quit();

        InsCommon.Ins = new InsCommon();
        Make<SaveAndLoadData>("SaveAndLoadData");
        Assert.Equal(25, InsCommon.Ins.aTotalCoin);
    }
}
