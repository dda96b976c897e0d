/*
 * Drops a bullet from a random x in -2 to 2 and y in 9 to 10. Below y -2 it is destroyed, and
 * unless status is STATUS_WAIT, GameManager is asked for a replacement through BulletCreate.
 */
using UnityEngine;

public class CsBullet : MonoBehaviour {

    void Start () {
        float x;
        float y;
        x = UnityEngine.Random.Range(-2.0f, 2.0f);
        y = UnityEngine.Random.Range(9.0f, 10.0f);
        transform.position = new Vector3(x, y, 0);
    }

    void Update () {
        if (transform.position.y < -2.0f)
        {
            if (CsManager.status == CsManager.STATUS_WAIT)
                {
                    Destroy(gameObject);
                }
                else
                {
                    GameObject.Find("GameManager").SendMessage("BulletCreate");           
                    Destroy(gameObject);
                }
        }
    }
}
