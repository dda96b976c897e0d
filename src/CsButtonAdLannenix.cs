/*
 * Cycles the texture's horizontal offset through eight frames, one per second, in steps of 1/8.
 * Starting at 0.125, it goes from 0.25 up to 1.0, then 1.125 exceeds 1 and wraps back to 0.125.
 */
using UnityEngine;

public class CsButtonAdLannenix : MonoBehaviour {
    const float CHANGETIME = 1.0f;
    const float ADFRAME = 8.0f;
    
    private float offsetX;
    private float displayTime;

    void Start () {
        offsetX = (1 / ADFRAME);
        displayTime = 0.0f;
    }

    void Update () {
        displayTime += Time.deltaTime;
        if (displayTime >= CHANGETIME)
        {
            displayTime = 0.0f;
            offsetX = offsetX + (1 / ADFRAME);
            if (offsetX > 1.0f)
            {
                offsetX = (1 / ADFRAME);
            }
            Renderer renderer_ = GetComponent<Renderer>();
            renderer_.material.mainTextureOffset = new Vector2(offsetX, 0.0f);
        }
    }
}
