/*
 * Selects a texture row by stage number, shifting the vertical offset by -0.111111 per stage, so
 * stage 3 gives about -0.333.
 */
using UnityEngine;

public class CsButtonStage : MonoBehaviour {

    void Start() {
        ImageSet();
    }

    void Update () {
    }

    void ImageSet()
    {
        Renderer renderer_ = GetComponent<Renderer>();
        renderer_.material.mainTextureOffset = new Vector2(0.0f, CsManager.stageNo * -0.111111f);
    }
}
