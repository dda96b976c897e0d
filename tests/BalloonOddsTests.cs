/*
 * Calls the game manager's balloon maker 10,000 times in stage 0, checks each new clone's name
 * against the chosen colour, and checks that each of the nine colours comes up near its odds and
 * that the ratios table holds the expected values.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BalloonOddsTests : GameTest
{
    [Fact]
    public void BalloonColoursComeAtTheirOddsWithTheirRatios()
    {
        string[] colours = { "White", "Lemon", "Pink", "Mint", "Coral", "Lime", "Yellow", "Azure", "Poppy" };
        int[] odds = { 25, 20, 15, 10, 8, 7, 6, 5, 4 };
        Assert.Equal(new[] { 0.1f, 0.15f, 0.2f, 0.25f, 0.3f, 0.35f, 0.4f, 0.5f, 1f }, CsManager.balloonBonusRatio);
        StartStage(0);
        GameObject manager = GameObject.Find("GameManager");
        int[] counts = new int[9];
        for (int i = 0; i < 10000; i++)
        {
            manager.SendMessage("BalloonCreate");
            Assert.Equal("Balloon" + colours[CsManager.balloonNo] + "(Clone)", SceneManager.objects[SceneManager.objects.Count - 1].name);
            counts[CsManager.balloonNo]++;
        }
        for (int no = 0; no < 9; no++)
        {
            // The odds add up to 100, so each is a percent of the draws: White at 25 must come up
            // 2,300 to 2,700 times.
            Assert.InRange(counts[no], odds[no] * 100 - 200, odds[no] * 100 + 200);
        }
    }
}
