using UnityEngine;

public class CsAudioManager : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        SoundBGMPlay();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void SoundBGMPlay()
    {
        // Checked only once at start; turning sound on later won't start music.
        if (CsManager.isSound)
        {
            GetComponent<AudioSource>().Play();
        }
    }
}
