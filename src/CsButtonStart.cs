/*
 * On start, asks GameManager to run ButtonStartDisplay once.
 */
using UnityEngine;

public class CsButtonStart : MonoBehaviour {

    void Start () {
        GameObject.Find("GameManager").SendMessage("ButtonStartDisplay");
    }

    void Update () {

    }
}
