/*
 * Adds no behaviour, since Start and Update are both empty.
 */
using UnityEngine;

public class CsButtonAdLannenixCancel : MonoBehaviour {

    void Start () {
    }

    void Update () {
    }
}
