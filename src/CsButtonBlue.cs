/*
 * Animates a short-lived burst. Start picks random growth, spin and drift rates and signs. Each
 * frame then scales, rotates and moves the burst by its elapsed life times those rates, so it
 * speeds up. After 0.05 seconds it fades out and is destroyed.
 */
using UnityEngine;

public class CsButtonBlue : MonoBehaviour {
    const float MINSIZE = 0.001f;
    const float MAXSIZE = 0.002f;
    const float MINROTION = 0.001f;
    const float MAXROTION = 0.1f;
    const float MINTRANSRATE = 0.01f;
    const float MAXTRANSRATE = 0.04f;

    private float delayTime;
    private float viewTime = 0.05f;
    private float size;
    private float rotation;
    private float transrateX;
    private float transrateY;
    private int rotationArrow;
    private int transrateXArrow;
    private int transrateYArrow;
    
    void Start () {
        size = UnityEngine.Random.Range(MINSIZE, MAXSIZE);
        rotation = UnityEngine.Random.Range(MINROTION, MAXROTION);
        transrateX = UnityEngine.Random.Range(MINTRANSRATE, MAXTRANSRATE);
        transrateY = UnityEngine.Random.Range(MINTRANSRATE, MAXTRANSRATE);
        // Range(0, 100) yields 0 to 99, so only 51 to 99, which is 49 of 100 values, give +1 and
        // the rest give -1.
        rotationArrow = (UnityEngine.Random.Range(0, 100) > 50) ? 1:-1;
        transrateXArrow = (UnityEngine.Random.Range(0, 100) > 50) ? 1 : -1;
        transrateYArrow = (UnityEngine.Random.Range(0, 100) > 50) ? 1 : -1;
    }

    void Update () {
        if (delayTime > viewTime)
        {
            Color color = GetComponent<Renderer>().material.color;
            // The fade is per frame, not per second: from alpha 1 it takes 34 frames to reach
            // zero.
            color.a -= 0.03f;
            GetComponent<Renderer>().material.SetColor("_Color", color);
            if (color.a <= 0.0f)
            {
                Destroy(gameObject);
            }
        }
        // delayTime is added after the moves, so the first frame moves nothing.
        transform.localScale += new Vector3(delayTime * size, delayTime * size, 0);
        transform.Rotate(0, 0, delayTime * rotation * rotationArrow);
        transform.Translate(delayTime * transrateX * transrateXArrow, delayTime * transrateY * transrateYArrow, 0.0f);
        delayTime += Time.deltaTime;
    }
}
