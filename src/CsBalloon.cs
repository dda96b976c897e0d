/*
 * Animates a rising balloon. Every quarter second it steps the texture's horizontal offset through
 * 0.5, 0.75 and 1.0, then wraps back to 0.25. Each frame it also moves up and is removed once
 * above y 12.
 */
using UnityEngine;

public class CsBalloon : MonoBehaviour {
    const float CHANGETIME = 0.25f;
    const float ANIMATIONFRAME = 4.0f;

    private float speed;
    private float delayTime;
    private float offsetX;
    private float displayTime;

    void Start () {
        speed = UnityEngine.Random.Range(0.03f, 0.05f);
        offsetX = CHANGETIME;
        displayTime = 0.0f;
    }

    void Update () {
        displayTime += Time.deltaTime;
        if (displayTime >= CHANGETIME)
        {
            displayTime = 0.0f;
            offsetX = offsetX + CHANGETIME;
            if (offsetX > 1.0f)
            {
                offsetX = CHANGETIME;
            }
            Renderer renderer_ = GetComponent<Renderer>();
            renderer_.material.mainTextureOffset = new Vector2(offsetX, 0.0f);
        }

        delayTime += Time.deltaTime;
        // delayTime only grows, so each frame's climb is larger than the last and the balloon
        // speeds up as it rises.
        transform.Translate(0.0f, delayTime * speed, 0.0f);
        if (transform.position.y > 12)
        {
            Destroy(gameObject);
        }
    }
}
