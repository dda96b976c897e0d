/*
 * Shows the renderer only while isUnityAdsFinished is set. It picks the texture row by
 * unityAdsCount in vertical steps of 0.2, so a count of 3 gives 0.6.
 */
using UnityEngine;

public class CsButtonAdCheck : MonoBehaviour {

    void Start () {
    }

    void Update () {
         if (CsManager.isUnityAdsFinished)
         { 
            GetComponent<Renderer>().enabled = true;
            Renderer renderer_ = GetComponent<Renderer>();
            renderer_.material.mainTextureOffset = new Vector2(0.0f, CsManager.unityAdsCount * 0.2f);
        }
        else
        { 
            GetComponent<Renderer>().enabled = false;
        }
    }
}
