/*
 * Plays rounds to their end with no one at the bar and checks the result screen: saving and
 * reporting scores, the interstitial or the popup ad, taps and the back key, and the count of
 * watched-ad rounds. Setting adMobRatio to 100 brings the interstitial in these tests, and setting
 * it to 0 brings the popup.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ResultTests : GameTest
{
    /// <summary>Plays the stage with no one at the bar until a ball falls below y 0.</summary>
    static void PlayRound(int stage)
    {
        StartStage(stage);
        WaitFor(() => CsManager.status == CsManager.STATUS_WAIT);
    }

    [Fact]
    public void RoundEndSavesReportsClearsTheLabelsAndShowsAnAd()
    {
        Save("totalScore=100\n");
        Restart();
        CsManager.adMobRatio = 100;
        StartStage(3);
        Keep("Ball1", "Ball2");
        WaitFor(() => Label("TxtBall2") != "");
        output.GetStringBuilder().Clear();
        WaitFor(() => CsManager.status == CsManager.STATUS_WAIT);
        string prefs = File.ReadAllText("PlayerPrefs.txt");
        // With 100 saved, the total becomes 100 plus this round's score; as the first play of
        // stage 3, that score is also the stage's high score.
        Assert.Contains("totalScore=" + (100 + CsManager.score), prefs);
        Assert.Contains("highScore[3]=" + CsManager.score, prefs);
        string log = output.ToString();
        Assert.Contains("ReportScore LEADERBOARD_ID_STAGE_03 " + CsManager.score, log);
        Assert.Contains("ReportScore LEADERBOARD_ID_TOTAL_SCORE " + (100 + CsManager.score), log);
        Assert.Contains("ReportScore LEADERBOARD_ID_PLAY_TIME ", log);
        // The next interstitial is requested right after the shown one closes.
        Assert.Contains("AdMob: interstitial shown and closed\nAdMob: interstitial YOUR_ADMOB_INTERSTITIAL_ID requested", log);
        Assert.Equal("", Label("TxtBall2"));
        // A round end takes one from unityAdsCount even at 0, so with no video watched it goes to
        // -1.
        Assert.Equal(-1, CsManager.unityAdsCount);
        Assert.Null(GameObject.Find("Button_Ad_Lannenix(Clone)"));

        CsManager.adMobRatio = 0;
        // A tap on the result screen returns to the menu, so PlayRound can choose the stage again.
        Run("tap Background");
        PlayRound(3);
        Assert.True(CsManager.isAdLannenix);
        Assert.NotNull(GameObject.Find("Button_Ad_Lannenix(Clone)"));
        Assert.NotNull(GameObject.Find("Button_Ad_LannenixCancel(Clone)"));
    }

    [Fact]
    public void AdPopupCyclesItsFramesAndItsButtonsCloseIt()
    {
        CsManager.adMobRatio = 0;
        PlayRound(0);
        Run("wait 0.02");
        // The popup's offset steps by 0.125 about once a second through eight frames, wrapping
        // from 1 back to 0.125.
        float[] frames = { 0.25f, 0.375f, 0.5f, 0.625f, 0.75f, 0.875f, 1f, 0.125f };
        foreach (float frame in frames)
        {
            Run("wait 1.02");
            Assert.Equal(frame, Offset("Button_Ad_Lannenix(Clone)").x);
        }
        Run("tap Button_Ad_Lannenix(Clone)");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.lannenix.kissballs", output.ToString());
        Assert.Null(GameObject.Find("Button_Ad_Lannenix(Clone)"));
        Assert.Null(GameObject.Find("Button_Ad_LannenixCancel(Clone)"));
        Assert.False(CsManager.isAdLannenix);

        // With the popup closed, this screen tap leaves the result screen, so PlayRound can tap
        // the stage button in the menu.
        Run("tap 700 100");
        PlayRound(0);
        output.GetStringBuilder().Clear();
        Run("tap Button_Ad_LannenixCancel(Clone)");
        Assert.DoesNotContain("OpenURL", output.ToString());
        Assert.Null(GameObject.Find("Button_Ad_Lannenix(Clone)"));
        Assert.Null(GameObject.Find("Button_Ad_LannenixCancel(Clone)"));
        // Cancel closes the popup without opening a page and leaves the stage scene showing.
        Assert.Equal("Scene/Scene_00", SceneManager.activeSceneName);
    }

    [Fact]
    public void TapOnTheResultScreenGoesBackToTheMenu()
    {
        CsManager.adMobRatio = 100;
        PlayRound(0);
        Run("tap Background");
        Assert.Equal("Scene/Scene_main", SceneManager.activeSceneName);
        // With the interstitial instead of the popup, one tap on the background is enough to reach
        // the menu.
        Assert.Equal(1, CsManager.status);
    }

    [Fact]
    public void BackKeyLeavesEachState()
    {
        Run("tap Button_Stage_00");
        Run("back");
        Assert.Equal("Scene/Scene_main", SceneManager.activeSceneName);

        StartStage(0);
        Run("back");
        Assert.Equal("Scene/Scene_main", SceneManager.activeSceneName);
        Assert.Equal(1, CsManager.status);

        CsManager.adMobRatio = 0;
        PlayRound(0);
        // On the result screen, the first back closes the popup and stays in the stage scene; a
        // second back goes to the menu, and back in the menu quits.
        Run("back");
        Assert.Equal("Scene/Scene_00", SceneManager.activeSceneName);
        Assert.Null(GameObject.Find("Button_Ad_Lannenix(Clone)"));
        Assert.False(CsManager.isAdLannenix);
        Run("back");
        Assert.Equal("Scene/Scene_main", SceneManager.activeSceneName);

        Run("back");
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void EachRoundSpendsOneWatchedAdUntilBonusModeEnds()
    {
        CsManager.adMobRatio = 100;
        Run("tap Button_Stage_00");
        Run("tap Button_AdShow");
        for (int count = 5; count > 0; count--)
        {
            // Each of the five rounds spends one watched ad, so the check mark's y offset falls by
            // 0.2 from 1; at 0, bonus mode ends, the mark hides, the start button returns to
            // offset 0 and balloons wait 10 s again.
            Assert.Equal(count * 0.2f, Offset("Button_AdCheck").y, 5);
            PlayRound(0);
            Assert.Equal(count - 1, CsManager.unityAdsCount);
            Run("tap Background");
            Run("tap Button_Stage_00");
        }
        Assert.False(CsManager.isUnityAdsFinished);
        Assert.False(GameObject.Find("Button_AdCheck").GetComponent<Renderer>().enabled);
        Assert.Equal(0f, Offset("Button_Start").x);
        Run("tap Button_Start");
        Assert.Equal(10f, CsManager.balloonDisplayTime);
    }
}
