/*
 * Selects a texture row by language code, shifting the vertical offset by -0.041666 per code, so
 * code 2 gives about -0.0833.
 */
using UnityEngine;

public class CsButtonRubberBalls : MonoBehaviour {

    void Start () {
        ImageSet();
    }

    void Update () {
    }

    void ImageSet()
    {
        Renderer renderer_ = GetComponent<Renderer>();
        renderer_.material.mainTextureOffset = new Vector2(0.0f, CsManager.languageCode * -0.041666f);
    }
}
