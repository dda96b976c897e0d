/*
 * Checks the main menu: what start-up shows and logs, the sound, leaderboard, maker-icon and stage
 * buttons, the one-time reading of saved values, and the plain video ad. Saved values are written
 * before Restart so that the fresh start reads them.
 */
using System.Globalization;
using System.Linq;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void StartUpShowsTheMainSceneAndStartsTheServices()
    {
        Assert.Equal("Scene/Scene_main", SceneManager.activeSceneName);
        Assert.True(CsManager.isSound);
        Assert.Equal(0.5f, Offset("Button_Sound").x);
        Assert.Equal(0f, Offset("Button_RubberBalls").y);
        Assert.True(CsManager.isGoogleLogin);
        string log = output.ToString();
        foreach (string line in new[] { "PlayGames: activated", "PlayGames: signed in", "AdMob: interstitial YOUR_ADMOB_INTERSTITIAL_ID requested",
                                        "AdMob: banner YOUR_ADMOB_BANNER_ID loaded", "AdMob: banner shown at Bottom", "AudioSource: the music plays" })
        {
            Assert.Contains(line, log);
        }

        // The RubberBalls frame follows systemLanguage: Korean moves it, while Hebrew has no
        // SystemLanguage entry, comes back as Unknown and keeps the 0 offset that English gives.
        CultureInfo.CurrentUICulture = new CultureInfo("ko-KR");
        Restart();
        Assert.Equal(-0.041666f, Offset("Button_RubberBalls").y, 5);
        CultureInfo.CurrentUICulture = new CultureInfo("he-IL");
        Restart();
        Assert.Equal(0f, Offset("Button_RubberBalls").y);
    }

    [Fact]
    public void SoundButtonFlipsAndSavesTheSetting()
    {
        Run("tap Button_Sound");
        Assert.False(CsManager.isSound);
        // Sound off shows offset 0 and sound on shows 0.5; the choice is saved, so after Restart
        // the button is still off and the music does not start.
        Assert.Equal(0f, Offset("Button_Sound").x);

        output.GetStringBuilder().Clear();
        Restart();
        Assert.Equal(0f, Offset("Button_Sound").x);
        Assert.DoesNotContain("the music plays", output.ToString());
        Run("tap Button_Sound");
        Assert.Equal(0.5f, Offset("Button_Sound").x);
        Assert.Contains("isSound=1", File.ReadAllText("PlayerPrefs.txt"));
    }

    [Fact]
    public void LeaderboardButtonSignsInReportsTheScoresAndShowsTheBoards()
    {
        Save("totalScore=70\nhighScore[0]=50\n");
        Restart();
        // Signed in since the start, or signed out: either way the scores go once signed in.
        foreach (bool signOut in new[] { false, true })
        {
            if (signOut)
            {
                // Signing out first checks that the button signs in again before it reports.
                GameObject.Find("GameManager").SendMessage("GooglePlayLogout");
            }
            output.GetStringBuilder().Clear();
            Run("tap Button_Googleplay");
            string log = output.ToString();
            int[] order = { log.IndexOf("PlayGames: signed in"), log.IndexOf("ReportScore LEADERBOARD_ID_STAGE_00 50"),
                            log.IndexOf("ReportScore LEADERBOARD_ID_TOTAL_SCORE 70"), log.IndexOf("ReportScore LEADERBOARD_ID_PLAY_TIME "),
                            log.IndexOf("PlayGames: leaderboards shown") };
            Assert.True(order[0] >= 0);
            // A missing line gives IndexOf -1, which would sort ahead of the sign-in and fail this
            // check, so all five lines must be present and in this order: sign-in, stage 0 high
            // score, total score, play time, boards shown.
            Assert.Equal(order, order.OrderBy(i => i));
            Assert.DoesNotContain("refused", log);
        }
    }

    [Fact]
    public void MakerIconOpensTheStoreSearch()
    {
        Run("tap Button_LannenixIcon");
        Assert.Contains("OpenURL https://play.google.com/store/search?q=lannenix&c=apps", output.ToString());
    }

    [Fact]
    public void StageButtonChoosesItsStage()
    {
        for (int stage = 0; stage < 9; stage++)
        {
            Run(string.Format("tap Button_Stage_{0:D2}", stage));
            Assert.Equal("Scene_AdSelect", SceneManager.activeSceneName);
            Assert.Equal(stage, CsManager.stageNo);
            // Each stage moves the stage button's texture offset down by 0.111111, so stage 3
            // gives -0.333333.
            Assert.Equal(stage * -0.111111f, Offset("Button_Stage").y, 5);
            // Back returns to the menu so that the next stage button can be tapped.
            Run("back");
        }
    }

    [Fact]
    public void SavedValuesAreReadOnlyAtTheFirstStart()
    {
        Save("totalScore=70\nhighScore[0]=10\nhighScore[1]=11\nhighScore[2]=12\nhighScore[3]=13\nhighScore[4]=14\n"
             + "highScore[5]=15\nhighScore[6]=16\nhighScore[7]=17\nhighScore[8]=18\nisSound=0\n");
        output.GetStringBuilder().Clear();
        Restart();
        Assert.Equal(70, CsManager.totalScore);
        Assert.Equal(new[] { 10, 11, 12, 13, 14, 15, 16, 17, 18 }, CsManager.highScore);
        Assert.Equal(0f, Offset("Button_Sound").x);
        Assert.DoesNotContain("the music plays", output.ToString());

        // Back in the menu later, nothing is read again.
        Save("totalScore=1\nisSound=1\n");
        // Reloads the stored values, yet the menu does not read them again: totalScore stays 70
        // and sound stays off.
        PlayerPrefs.Load();
        Run("tap Button_Stage_00");
        Run("back");
        Assert.Equal(70, CsManager.totalScore);
        Assert.False(CsManager.isSound);
    }

    [Fact]
    public void ShowUnityAdShowsAPlainVideoWithNoReward()
    {
        GameObject.Find("GameManager").SendMessage("ShowUnityAd");
        Assert.Contains("UnityAds: video shown", output.ToString());
        // A plain video gives no reward, so bonus mode stays off.
        Assert.False(CsManager.isUnityAdsFinished);
    }
}
