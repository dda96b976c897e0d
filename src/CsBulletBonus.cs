/*
 * Destroys the object once it falls below y 0 and resets CsManager.gameTime to zero.
 */
using UnityEngine;

public class CsBulletBonus : MonoBehaviour {

    void Start () {
    }

    void Update () {
        if (transform.position.y < 0.0f)
        {
            Destroy(gameObject);
            CsManager.gameTime = 0.0f;
        }
    }
}
