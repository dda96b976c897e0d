/*
 * Widens the bar during bonus time and scores what it catches. Start turns bonus time on when
 * isUnityAdsFinished is set. Update then grows the bar's x scale from 2 toward 12 for 10 seconds
 * and, once isBonusTimeEnd is set, shrinks it back to 2. Collisions with BALL, BULLET and BONUS
 * objects change the shared CsManager score and bonus state and ask GameManager to redraw the
 * score.
 */
using UnityEngine;
using UnityEngine.UI;

public class CsBar : MonoBehaviour {
    const float SCALEXMIN = 2.0f;           
    const float SCALEXMAX = 12.0f;           

    /// <summary>
    /// At 1 unit per second, growing from SCALEXMIN to SCALEXMAX takes 10 seconds, the same length
    /// as bonus time.
    /// </summary>
    private float speed = 1.0f;

    void Start () {                                       
        if (CsManager.isUnityAdsFinished)
        {
            CsManager.isBonusTime = true;
        }
        else
        {
            CsManager.isBonusTime = false;
        }
        CsManager.bonusTime = 0.0f;
        CsManager.isBonusTimeEnd = false;           
        transform.localScale = new Vector3(SCALEXMIN, 0.5f, 1f);
    }

    void Update () {
        if (CsManager.isBonusTime)
        {
            CsManager.bonusTime += Time.deltaTime;
            // Bonus time lasts 10 seconds of summed frame time, and ending it hands over to the
            // shrink branch below in the same frame.
            if (CsManager.bonusTime >= 10.0f)
            {
                CsManager.isBonusTime = false;
                CsManager.isBonusTimeEnd = true;
            }
            else
            {
                // The cap is checked before the step is added, so the last step can carry the
                // scale slightly past 12.
                if (transform.localScale.x < SCALEXMAX)
                {
                    transform.localScale += new Vector3(speed * Time.deltaTime, 0, 0);
                }
                  
            }
        }
        if (CsManager.isBonusTimeEnd)
        {
            // A step can likewise overshoot below 2, so the scale is snapped back to exactly 2
            // before the shrink ends.
            if (transform.localScale.x <= SCALEXMIN)
            {
                transform.localScale = new Vector3(SCALEXMIN, 0.5f, 1f);
                CsManager.isBonusTimeEnd = false;
            }
            else
            {
                transform.localScale -= new Vector3(speed * Time.deltaTime, 0, 0);
            }
        }
    }

    /// <summary>
    /// Catches score only while status is not STATUS_WAIT, so nothing counts after the round has
    /// ended.
    /// </summary>
    void OnCollisionEnter(Collision coll) {
        string txt;
        // The caught object's world x places the score label: it is scaled by 60.7 at a fixed y of
        // -160, so x 2 puts the label at 121.4.
        float positionX = coll.transform.position.x;
        if (coll.gameObject.tag == "BALL")
        {          
            if (CsManager.status != CsManager.STATUS_WAIT)
            {
                switch (coll.gameObject.name)
                {
                    // Each ball colour shows its own button and label, and the label shows the
                    // same amount that is added to score below.
                    case "Ball1":
                        GameObject.Find("GameManager").SendMessage("ButtonRedDisplay");
                        txt = string.Format("+{0:#,##0}", CsManager.bonus * CsManager.bonusMultyply);           
                        GameObject.Find("TxtBall1").GetComponent<Text>().text = txt;
	                    GameObject.Find("TxtBall1").GetComponent<RectTransform> ().localPosition = new Vector3 (positionX * 60.7f, -160, 0);
                        CsManager.txtBall1Time = 0.0f;
                        break;
                    case "Ball2":
                        GameObject.Find("GameManager").SendMessage("ButtonBlueDisplay");
                        txt = string.Format("+{0:#,##0}", CsManager.bonus  * CsManager.bonusMultyply);           
                        GameObject.Find("TxtBall2").GetComponent<Text>().text = txt;
						GameObject.Find("TxtBall2").GetComponent<RectTransform> ().localPosition = new Vector3 (positionX * 60.7f, -160, 0);
                        CsManager.txtBall2Time = 0.0f;
                        break;
                    case "Ball3":
                        GameObject.Find("GameManager").SendMessage("ButtonGreenDisplay");
                        txt = string.Format("+{0:#,##0}", CsManager.bonus  * CsManager.bonusMultyply);              
                        GameObject.Find("TxtBall3").GetComponent<Text>().text = txt;
						GameObject.Find("TxtBall3").GetComponent<RectTransform> ().localPosition = new Vector3 (positionX * 60.7f, -160, 0);
                        CsManager.txtBall3Time = 0.0f;
                        break;
                }
                // Points are added before bonus rises, so each catch in a row is worth one more
                // step: with multiplier 2, bonus 3 gives +6 and the next catch +8.
                CsManager.score = CsManager.score + CsManager.bonus * CsManager.bonusMultyply;
                CsManager.bonus++;           
            }
        }
        else
        {
            if (coll.gameObject.tag == "BULLET")
            {
                if (CsManager.status != CsManager.STATUS_WAIT)
                {
                     // Bullets add a flat single point, ignoring bonus and multiplier.
                     CsManager.score++;
                     txt = string.Format("+{0}", 1);           
                     GameObject.Find("TxtBullet").GetComponent<Text>().text = txt;
                     GameObject.Find("TxtBullet").GetComponent<RectTransform>().localPosition = new Vector3(positionX * 60.7f, -160, 0);
                     CsManager.txtBulletTime = 0.0f;
                }
            }
            else
            {
                if (coll.gameObject.tag == "BONUS")
                {
                    if (CsManager.status != CsManager.STATUS_WAIT)
                    {
                        // A BONUS catch restarts bonus time from zero even in the middle of a
                        // bonus, and cancels any shrinking in progress.
                        CsManager.isBonusTime = true;
                        CsManager.bonusTime = 0.0f;
                        CsManager.isBonusTimeEnd = false;
                    }
                }
            }
        }
        // Sent after every collision, whatever the tag or status.
        GameObject.Find("GameManager").SendMessage("ScoreDisplay");
    }
}
