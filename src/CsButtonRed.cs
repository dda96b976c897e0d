/*
 * Runs the same randomized grow, spin, drift and fade effect. Start fixes the rates and their
 * signs, and Update applies them scaled by elapsed time, removing the object once it is
 * transparent.
 */
using UnityEngine;

public class CsButtonRed : MonoBehaviour {
	
	private const float MINSIZE = 0.001f;
	private const float MAXSIZE = 0.002f;
	private const float MINROTION = 0.001f;
	private const float MAXROTION = 0.1f;
	private const float MINTRANSRATE = 0.01f;
	private const float MAXTRANSRATE = 0.04f;
	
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
		size = UnityEngine.Random.Range (MINSIZE, MAXSIZE);
		rotation = UnityEngine.Random.Range (MINROTION, MAXROTION);
		transrateX = UnityEngine.Random.Range (MINTRANSRATE, MAXTRANSRATE);
		transrateY = UnityEngine.Random.Range (MINTRANSRATE, MAXTRANSRATE);
		rotationArrow = UnityEngine.Random.Range (0, 100) > 50 ? 1 : -1;
		transrateXArrow = UnityEngine.Random.Range (0, 100) > 50 ? 1 : -1;
		transrateYArrow = UnityEngine.Random.Range (0, 100) > 50 ? 1 : -1;
	}
	
	
	void Update () {
		// delayTime sums the frame times of earlier Updates, so fading starts only after more than
		// 0.05 s.
		if (delayTime > viewTime) {
			Color temp = GetComponent<Renderer> ().material.color;
			temp.a -= 0.03f;
			GetComponent<Renderer> ().material.SetColor ("_Color", temp);
			if (temp.a <= 0f) {
				Destroy (this.gameObject);
			}
		}
		// Each step is multiplied by the growing age, so the object scales, turns and drifts
		// faster every frame; on the first frame the age is 0, so nothing changes.
		this.transform.localScale += new Vector3 (delayTime * size, delayTime * size, 0f);
		this.transform.Rotate (0, 0, delayTime * rotation * rotationArrow);
		this.transform.Translate (delayTime * transrateX * transrateXArrow, delayTime * transrateY * transrateYArrow, 0);
		delayTime += Time.deltaTime;
	}
}
