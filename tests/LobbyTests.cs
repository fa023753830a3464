/*
 * Drives the lobby's scripts on hand-built objects: coupon entry and its gift, a character opened
 * through a reward ad, the story pager with its tweens and pause steps, and the heart refill
 * timer. The Coupons and Story helpers build objects in the shape the scripts need, with children
 * in the places they are looked up by index. Each test starts from the new-install state that
 * GameTest sets up, with 5 hearts and no coins.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LobbyTests : GameTest
{
    CouponManager Coupons()
    {
        CouponManager coupons = Make<CouponManager>("CouponManager");
        coupons.CouponField = Make<InputField>("CouponField");
        // Fourteen children, because the gift labels are read by index up to 13.
        coupons.CorrectSet = WithChildren("CorrectSet", 14);
        coupons.InCorrectSet = new GameObject("InCorrectSet");
        coupons.UsedCouponSet = new GameObject("UsedCouponSet");
        foreach (GameObject set in new[] { coupons.CorrectSet, coupons.InCorrectSet, coupons.UsedCouponSet })
        {
            // All three result panels start hidden, so an assert can tell which one a coupon
            // turned on.
            set.SetActive(false);
        }
        // Only the first code has a gift entry, so BROKEN is a known code with no gift.
        coupons.CouponContent = new List<string> { "SPRING", "BROKEN" };
        coupons.GiftList = new List<GiftInformation> { new GiftInformation { HeartEA = 2, CoinEA = 50, CharacterIndex = 1 } };
        return coupons;
    }

    [Fact]
    public void CouponGrantsItsGiftAndShowsTheLabels()
    {
        CouponManager coupons = Coupons();
        coupons.CouponField.text = "SPRING";
        coupons.inputCoupon();

        // Hearts go from 5 to 7 by the gift's HeartEA of 2, and coins from 0 to 50.
        Assert.Equal(7, InsCommon.Ins.aTotalHeart);
        Assert.Equal(50, InsCommon.Ins.aTotalCoin);
        Assert.True(InsCommon.Ins.checkPurchasedCharacter(1));
        Assert.True(coupons.CorrectSet.activeSelf);
        Assert.Equal("2 개", coupons.CorrectSet.transform.GetChild(8).GetComponent<Text>().text);
        Assert.Equal("0  개", coupons.CorrectSet.transform.GetChild(9).GetComponent<Text>().text);
        // The label shows the character number counted from one: gift CharacterIndex 1 shows as 2.
        Assert.Equal("2 번 캐릭터", coupons.CorrectSet.transform.GetChild(12).GetComponent<Text>().text);
        Assert.Equal("X", coupons.CorrectSet.transform.GetChild(13).GetComponent<Text>().text);
        Assert.Equal(string.Empty, coupons.CouponField.text);
    }

    [Fact]
    public void CouponRefusesWrongUsedAndGiftlessCodes()
    {
        CouponManager coupons = Coupons();
        // Starts with no used-coupon list at all, so the first accepted code has to cope with a
        // null list.
        InsCommonAchievement.Ins.aUsedCouponList = null;
        foreach (string code in new[] { "spring", "SPRING", "SPRING", "BROKEN" })
        {
            // Hidden again before each try, so each assert sees only that try's result.
            coupons.InCorrectSet.SetActive(false);
            coupons.CouponField.text = code;
            coupons.inputCoupon();
            Assert.Equal(string.Empty, coupons.CouponField.text);
            // Lower-case spring is refused, so the match is case-sensitive; the repeated SPRING is
            // not marked wrong but opens UsedCouponSet.
            Assert.Equal(code != "SPRING", coupons.InCorrectSet.activeSelf);
        }
        Assert.True(coupons.UsedCouponSet.activeSelf);
        // The gift was paid once: 5 plus 2 hearts, despite the second SPRING.
        Assert.Equal(7, InsCommon.Ins.aTotalHeart);
    }

    [Fact]
    public void SelectedCharacterIsOpenedByTheAd()
    {
        Make<LobbyCharManager>("CharacterSet");
        AdmobManager admob = Make<AdmobManager>("AdmobManager");
        Engine.Frame(0.1f);
        LobbyCharacterInform icon = Make<LobbyCharacterInform>("CharIcon3");
        icon.CharIndex = 3;

        // Selecting icon 3 makes it the character that pattern 6 then opens; character 0 stays
        // locked.
        icon.selectCharImageButton();
        admob.ShowADReward(6);
        Assert.True(InsCommon.Ins.checkPurchasedCharacter(3));
        Assert.False(InsCommon.Ins.checkPurchasedCharacter(0));
    }

    /// <summary>
    /// The story's tweens by id, 0 to 7, kept in a field so the story tests can check which one
    /// plays.
    /// </summary>
    readonly List<DOTweenAnimation> tweens = new List<DOTweenAnimation>();

    StoryManager Story()
    {
        // Built inactive so its pages and parts are set before it wakes; the final SetActive
        // starts it.
        StoryManager story = Inactive<StoryManager>("StorySet");
        story.Cartoon = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
        // Child 0 of CartoonView is the part that is shown on page 3 and hidden again when the
        // story is reopened.
        story.CartoonView = WithChildren("CartoonView", 1, story.transform);
        story.CartoonView.AddComponent<Image>();
        // Eight tweens with ids 0 to 7, as the pages and DoPauseContol pick a tween by its id.
        for (int id = 0; id <= 7; id++)
        {
            tweens.Add(story.CartoonView.AddComponent<DOTweenAnimation>());
            tweens[id].id = id.ToString();
        }
        story.NextBtn = WithChildren("NextBtn", 0, story.transform);
        story.NextBtn.AddComponent<Image>();
        story.PrevBtn = WithChildren("PrevBtn", 0, story.transform);
        story.Text = WithChildren("StoryText", 0, story.transform);
        story.Closebtn = WithChildren("Closebtn", 0, story.transform);
        story.gameObject.SetActive(true);
        return story;
    }

    [Fact]
    public void StoryPagesForwardAndBackAndClosesAfterTheLastPage()
    {
        StoryManager story = Story();
        Image view = story.CartoonView.GetComponent<Image>();
        Assert.Same(story.Cartoon[0], view.sprite);
        Assert.False(story.PrevBtn.activeSelf);

        story.nextBtn();
        Assert.Same(story.Cartoon[1], view.sprite);
        Assert.True(story.PrevBtn.activeSelf);
        Assert.True(tweens[1].isPlaying);
        Assert.Equal("PageMove", AudioController.lastPlayed);
        story.prevBtn();
        Assert.Same(story.Cartoon[0], view.sprite);
        Assert.False(story.PrevBtn.activeSelf);

        story.nextBtn();
        story.nextBtn();
        Assert.True(story.CartoonView.transform.GetChild(0).gameObject.activeSelf);
        story.nextBtn();
        Assert.Same(story.Cartoon[3], view.sprite);
        Assert.False(story.Text.activeSelf);
        // The last page shrinks the view to 0.3, hides the story text and plays tween 3.
        Assert.Equal(0.3f, story.CartoonView.transform.localScale.x);
        Assert.True(tweens[3].isPlaying);
        // A next press past the fourth page closes the story; reopening it goes back to page 0.
        story.nextBtn();
        Assert.False(story.gameObject.activeSelf);

        story.gameObject.SetActive(true);
        Assert.Same(story.Cartoon[0], view.sprite);
        Assert.False(story.CartoonView.transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void StoryPauseControlPinsPosesChainsAndCloses()
    {
        StoryManager story = Story();
        tweens[4].DOPlay();
        // Step 4 stops tween 4 and sets the view's z angle to 12; steps 5 and 6 set its scale to
        // 1.2 and then 1.5, and step 6 starts tween 1.
        story.DoPauseContol(4);
        Assert.False(tweens[4].isPlaying);
        Assert.Equal(12, story.CartoonView.transform.localRotation.eulerAngles.z);
        story.DoPauseContol(5);
        Assert.Equal(1.2f, story.CartoonView.transform.localScale.x);
        story.DoPauseContol(6);
        Assert.Equal(1.5f, story.CartoonView.transform.localScale.x);
        Assert.True(tweens[1].isPlaying);

        // Step 7 fades the image to clear, hides the button and the view, and closes the story.
        story.DoPauseContol(7);
        Assert.Equal(0, story.CartoonView.GetComponent<Image>().color.a);
        Assert.False(story.NextBtn.activeSelf);
        Assert.False(story.CartoonView.activeSelf);
        Assert.False(story.gameObject.activeSelf);
    }

    [Fact]
    public void HeartTimerRefillsAHeartEveryTwoMinutesBelowFive()
    {
        Make<InsDonDestroy>("InsDonDestroy");
        TimerManager timer = Make<TimerManager>("HeartTimer");
        timer.CountTimeText = Make<Text>("CountTimeText");
        timer.TimeNidle = new GameObject("TimeNidle");
        // Hearts go from 5 to 3, which starts the wait for a refill.
        InsCommon.Ins.changeHeart(-2);

        Engine.Frame(30);
        // After 30 of the 120 seconds, 90 are left.
        Assert.Equal("90초", timer.CountTimeText.text);
        Assert.Equal(-180, timer.TimeNidle.transform.rotation.eulerAngles.z);
        Engine.Frame(90);
        // At 120 seconds one heart is added, 3 to 4, and the count starts over at 120.
        Assert.Equal(4, InsCommon.Ins.aTotalHeart);
        Assert.Equal("120초", timer.CountTimeText.text);
        Engine.Frame(120);
        Engine.Frame(120);
        // Once the count is back at 5, waiting stops, so a further 120 seconds adds nothing and
        // the text stays at 120.
        Assert.Equal(5, InsCommon.Ins.aTotalHeart);
        Assert.False(InsCommon.Ins.aIsWaitingHeart);
        Assert.Equal("120초", timer.CountTimeText.text);
        Assert.Equal(-90, timer.TimeNidle.transform.rotation.eulerAngles.z);
    }
}
