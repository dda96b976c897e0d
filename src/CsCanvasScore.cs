/*
 * On start, sends ScoreDisplay to GameManager so the score is drawn.
 */
using UnityEngine;

public class CsCanvasScore : MonoBehaviour {

    void Start () {
        GameObject.Find("GameManager").SendMessage("ScoreDisplay");
    }

    void Update () {
    }
}
