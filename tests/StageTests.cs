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
        CameraFollow follow = Make<CameraFollow>("Main Camera");
        follow.Target = player.transform;
        follow.Offset = new Vector3(0, 2, -5);
        player.mainCam = follow.gameObject;
        CameraPauseTrigger trigger = Make<CameraPauseTrigger>("CameraPause");
        trigger.LockCameraPos = new Vector3(10, 0, 0);
        trigger.MovingTime = 1;
        trigger.SplitAmount = 4;
        Engine.Frame(0.25f);

        trigger.gameObject.SendMessage("OnTriggerEnter", collider);
        Assert.False(follow.enabled);
        Assert.Equal(new Vector3(2.5f, 2, -5), follow.transform.position);
        Engine.Frame(0.25f);
        Engine.Frame(0.25f);
        Engine.Frame(0.25f);
        Assert.Equal(new Vector3(10, 2, -5), follow.transform.position);

        follow.enabled = true;
        Engine.Frame(0.25f);
        trigger.LockCameraPos = new Vector3(20, 0, 0);
        trigger.gameObject.SendMessage("OnTriggerEnter", collider);
        Engine.Frame(0.25f);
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
        GameObject shine = WithChildren("Shine", 1, slots.transform).transform.GetChild(0).gameObject;
        DOTweenAnimation tween = shine.AddComponent<DOTweenAnimation>();
        for (int i = 1; i <= 3; i++)
        {
            slots.transform.GetChild(i).gameObject.SetActive(false);
        }
        reveal.SetActive(false);
        reveal.AddComponent<CharacterRewardSetAnimPlay>();

        reveal.SetActive(true);
        Engine.Frame(1);
        Assert.False(tween.isPlaying);
        Engine.Frame(1);
        Assert.True(tween.isPlaying);
        Assert.False(slots.transform.GetChild(1).gameObject.activeSelf);
        Engine.Frame(1);
        Assert.True(slots.transform.GetChild(3).gameObject.activeSelf);

        reveal.SetActive(false);
        Assert.False(slots.transform.GetChild(1).gameObject.activeSelf);
    }
}
