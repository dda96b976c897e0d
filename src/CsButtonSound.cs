/*
 * On start, asks GameManager to run ButtonSoundDisplay once.
 */
using UnityEngine;

public class CsButtonSound : MonoBehaviour {

    void Start () {
        GameObject.Find("GameManager").SendMessage("ButtonSoundDisplay");
    }

    void Update () {
    }
}
