using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Ends the round when a ball falls below y 0. Only a ball that falls while status is STATUS_GAME
/// runs the end-of-round work, and every ball below 0 is removed.
/// </summary>
public class CsBall : MonoBehaviour {
    void Start () {
    }

    void Update () {
        if (transform.position.y < 0.0f)
        {
            if (CsManager.status == CsManager.STATUS_GAME)
                {
                    // Status is set to STATUS_WAIT first, so balls that fall later skip this block
                    // and the bar stops scoring.
                    CsManager.status = CsManager.STATUS_WAIT;
                    CsManager.playEndTime = DateTime.Now;
                    CsManager.totalScore = CsManager.totalScore + CsManager.score;
                    PlayerPrefs.SetInt("totalScore", CsManager.totalScore);
                    // D1 means at least one digit: stage 0 gives "highScore[0]" and stage 12 gives
                    // "highScore[12]".
                    string HighScoreName = string.Format("highScore[{0:D1}]",CsManager.stageNo);
                    PlayerPrefs.SetInt(HighScoreName, CsManager.highScore[CsManager.stageNo]);
                    PlayerPrefs.Save();
                    GameObject.Find("GameManager").SendMessage("GooglePlayLeaderboardScoreWrite");
                    GameObject.Find("TxtBall1").GetComponent<Text>().text = "" ;
                    GameObject.Find("TxtBall2").GetComponent<Text>().text = "" ;
                    GameObject.Find("TxtBall3").GetComponent<Text>().text = "" ;
                    GameObject.Find("TxtBullet").GetComponent<Text>().text = "" ;
                    CsManager.unityAdsCount--;
                    // Range(0,100) returns 0 to 99, so adMobRatio acts as a percentage. For
                    // example, 30 sends the first message in about 30 of 100 rounds.
                    if (UnityEngine.Random.Range(0,100) < CsManager.adMobRatio)
                    {
                        GameObject.Find("GameManager").SendMessage("AdMobInterstitialDisplay");
                    }
                    else
                    {
                        GameObject.Find("GameManager").SendMessage("AdLannenixCreate");
                        CsManager.isAdLannenix = true;
                    }
                }

                Destroy(gameObject);
                CsManager.waitDelayTime = 0.0f;
                CsManager.isBonusTime = false;
                CsManager.isBonusTimeEnd = false;
                // Once the count reaches zero or below, the next bar starts without bonus
                // widening.
                if (CsManager.unityAdsCount <= 0)
                {
                    CsManager.isUnityAdsFinished = false;
                }
        }
    }
}
