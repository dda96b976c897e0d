/*
 * Plays stages through the host's tap and wait commands, and by moving objects directly, to check
 * bar movement, scoring on catches, pellet and bonus-item timing, balloons and the play-time
 * clock. Most tests call Keep first, so only the named balls or pellet can score or end the round.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests : GameTest
{
    [Fact]
    public void RewardedVideoTurnsOnBonusMode()
    {
        Run("tap Button_Stage_00");
        // Finishing the rewarded video in the ad-select scene turns on bonus mode: the start
        // button's offset moves to 0.5, and the check mark appears at y offset 1, which is 5
        // remaining rounds at 0.2 each.
        Run("tap Button_AdShow");
        Assert.Contains("UnityAds: rewardedVideoZone shown to the end", output.ToString());
        Assert.Equal(0.5f, Offset("Button_Start").x);
        Assert.True(GameObject.Find("Button_AdCheck").GetComponent<Renderer>().enabled);
        Assert.Equal(1f, Offset("Button_AdCheck").y, 5);

        Run("tap Button_Start");
        Keep();
        // In bonus mode the first balloon comes after about 5 s instead of 10 s, the bar is 7 wide
        // instead of 2, and the bonus item comes at about 15 s instead of 30.
        Assert.InRange(WaitFor(() => Balloon() != null, 6f), 4.8f, 5.1f);
        Assert.InRange(GameObject.Find("Bar").transform.localScale.x, 6.9f, 7.1f);
        Assert.InRange(WaitFor(() => GameObject.Find("BulletBonus(Clone)") != null, 16f), 14.9f, 15.1f);
    }

    [Fact]
    public void StartButtonLoadsTheChosenStage()
    {
        // Written before Restart because saved values are read only on the first start.
        Save("highScore[3]=1234\n");
        Restart();
        StartStage(3);
        Assert.Equal("Scene/Scene_03", SceneManager.activeSceneName);
        Assert.Equal(0, CsManager.score);
        Assert.Equal(1, CsManager.bonus);
        Assert.Equal(4, CsManager.bonusMultyply);
        Assert.InRange((DateTime.Now - CsManager.playStartTime).TotalSeconds, 0, 1);
        Assert.Equal("0", Label("TxtScore"));
        Assert.Equal("1,234", Label("TxtHighScore"));
    }

    [Fact]
    public void TapsMoveTheBarTwoUnitsWithinPlusMinusTwo()
    {
        StartStage(0);
        Transform bar = GameObject.Find("Bar").transform;
        // A tap at x 540 steps the bar 2 right and a tap at x 180 steps it 2 left, held within -2
        // to 2, so the second right tap and the third left tap leave it where it is.
        float[] expected = { 2f, 2f, 0f, -2f, -2f };
        string[] taps = { "tap 540 640", "tap 540 640", "tap 180 640", "tap 180 640", "tap 180 640" };
        for (int i = 0; i < taps.Length; i++)
        {
            Run(taps[i]);
            Assert.Equal(expected[i], bar.position.x);
        }
    }

    [Fact]
    public void CaughtBallScoresBonusTimesMultiplierAndBursts()
    {
        StartStage(3);
        Keep("Ball3");
        Run("tap 540 640");
        WaitFor(() => CsManager.score > 0);
        // Stage 3 starts with bonus 1 and multiplier 4, so the first catch pays 1 × 4 = 4 and
        // raises bonus to 2; the next catch pays 2 × 4 = 8, which makes the 12 checked at the end.
        Assert.Equal(4, CsManager.score);
        Assert.Equal(2, CsManager.bonus);
        Assert.Equal("+4", Label("TxtBall3"));
        // 121.4 is the bar's x of 2 times 60.7, the same world-to-label factor that the balloon
        // label uses.
        Assert.Equal(121.4f, GameObject.Find("TxtBall3").transform.localPosition.x, 3);
        Assert.Equal(30, Count("ButtonGreen(Clone)"));
        Assert.Equal(2f, GameObject.Find("ButtonGreen(Clone)").transform.position.x);
        Assert.Equal("4", Label("TxtScore"));
        Assert.Equal("4", Label("TxtHighScore"));

        Run("wait 0.3");
        GameObject burst = GameObject.Find("ButtonGreen(Clone)");
        Assert.True(burst.transform.localScale.x > 0.1f);
        Assert.True(burst.GetComponent<Renderer>().material.color.a < 1f);
        Assert.InRange(WaitFor(() => Label("TxtBall3") == ""), 0.6f, 0.75f);
        Assert.Equal(0, Count("ButtonGreen(Clone)"));
        WaitFor(() => CsManager.score > 4);
        Assert.Equal(12, CsManager.score);
    }

    [Fact]
    public void PelletsScoreOneAndAreReplacedUntilTheRoundEnds()
    {
        StartStage(0);
        Keep("Ball1", "Bullet");
        Place("Bullet", 0f, 2.6f);
        WaitFor(() => CsManager.score == 1);
        Assert.Equal("+1", Label("TxtBullet"));

        // Away from the bar, this pellet is replaced within 0.1 s by a clone that starts high up,
        // at y 8.9 to 10.
        Place("Bullet", 2.5f, -2.5f);
        WaitFor(() => GameObject.Find("Bullet(Clone)") != null, 0.1f);
        Run("wait 0.02");
        Assert.InRange(GameObject.Find("Bullet(Clone)").transform.position.y, 8.9f, 10f);

        // Once a ball has fallen and the round waits, a missed pellet is no longer replaced.
        WaitFor(() => CsManager.status == CsManager.STATUS_WAIT);
        Place("Bullet(Clone)", 2.5f, -2.5f);
        Run("wait 0.1");
        Assert.Null(GameObject.Find("Bullet(Clone)"));
    }

    [Fact]
    public void BonusItemWidensTheBarForTenSecondsAndRestartsTheTimerWhenMissed()
    {
        StartStage(0);
        Keep();
        Assert.InRange(WaitFor(() => GameObject.Find("BulletBonus(Clone)") != null, 31f), 29.8f, 30.1f);
        Run("wait 0.02");
        Place("BulletBonus(Clone)", 0f, 3f);
        WaitFor(() => CsManager.isBonusTime, 1f);

        // A second pass of the same item at y 1 removes it and sets gameTime back to 0, so the
        // timer starts again.
        Place("BulletBonus(Clone)", 0f, 1f);
        WaitFor(() => GameObject.Find("BulletBonus(Clone)") == null, 1f);
        Assert.Equal(0f, CsManager.gameTime);

        Transform bar = GameObject.Find("Bar").transform;
        // The end flag rises 9 to 10 s after the item goes, with the bar still 12 wide, and it
        // clears about 10 s later with the bar back to 2.
        Assert.InRange(WaitFor(() => CsManager.isBonusTimeEnd, 11f), 9f, 10f);
        Assert.InRange(bar.localScale.x, 11.9f, 12.1f);
        Assert.InRange(WaitFor(() => !CsManager.isBonusTimeEnd, 11f), 9.9f, 10.2f);
        Assert.Equal(2f, bar.localScale.x);
    }

    [Fact]
    public void BalloonsRiseEveryTenSecondsAndPayTheirRatioWhenTapped()
    {
        string[] colours = { "White", "Lemon", "Pink", "Mint", "Coral", "Lime", "Yellow", "Azure", "Poppy" };
        StartStage(0);
        Keep();
        Assert.InRange(WaitFor(() => Balloon() != null, 11f), 9.8f, 10.1f);
        GameObject balloon = Balloon();
        Assert.Equal("Balloon" + colours[CsManager.balloonNo] + "(Clone)", balloon.name);
        HashSet<float> frames = new HashSet<float>();
        for (int i = 0; i < 55; i++)
        {
            Run("wait 0.02");
            frames.Add(balloon.GetComponent<Renderer>().material.mainTextureOffset.x);
        }
        // Over 55 frames (1.1 s), the balloon's texture offset must show each of the four frames
        // 0.25, 0.5, 0.75 and 1.
        Assert.Superset(new HashSet<float> { 0.25f, 0.5f, 0.75f, 1f }, frames);
        WaitFor(() => !SceneManager.objects.Contains(balloon), 8f);
        Assert.True(balloon.transform.position.y > 12f);

        WaitFor(() => Balloon() != null, 10f);
        Run("wait 1.5");
        balloon = Balloon();
        CsManager.score = 1000;
        // The pay is the score times the colour's ratio, truncated: at 1,000, White's 0.1 gives
        // 100 and Poppy's 1 gives 1,000, shown as +1,000.
        int bonus = (int)(1000 * CsManager.balloonBonusRatio[CsManager.balloonNo]);
        Run("tap " + balloon.name);
        Assert.Equal(1000 + bonus, CsManager.score);
        Assert.Equal(string.Format("+{0:#,##0}", bonus), Label("TxtBalloon"));
        Assert.Equal(balloon.transform.position.x * 60.7f, GameObject.Find("TxtBalloon").transform.localPosition.x, 0);
        Assert.Equal(30, Count("ButtonGreen(Clone)"));
        Assert.Null(Balloon());

        // A balloon tapped after one of another colour has been made pays its own ratio.
        GameObject manager = GameObject.Find("GameManager");
        manager.SendMessage("BalloonCreate");
        balloon = Balloon();
        int older = CsManager.balloonNo;
        Run("wait 1.5");
        do
        {
            manager.SendMessage("BalloonCreate");
        } while (CsManager.balloonNo == older);
        CsManager.score = 1000;
        Run("tap " + balloon.name);
        Assert.Equal(1000 + (int)(1000 * CsManager.balloonBonusRatio[older]), CsManager.score);
    }

    [Fact]
    public void PlayTimeShowsHoursMinutesAndSeconds()
    {
        StartStage(0);
        CsManager.playStartTime = DateTime.Now - new TimeSpan(1, 2, 3);
        Run("wait 0.02");
        Assert.Equal("01:02:03", Label("TxtTime"));
    }
}
