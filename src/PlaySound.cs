/*
 * Plays an optional clip once on start, then restarts the attached AudioSource's own clip whenever
 * it is found stopped, checking about once per second.
 */
using UnityEngine;
using System.Collections;

public class PlaySound : MonoBehaviour {
    public AudioClip PlayerDeatSound;
    bool isplaySound = true;

	// Use this for initialization
	void Start ()
    {
        isplaySound =true;
        if (PlayerDeatSound != null)
        {
            GetComponent<AudioSource>().PlayOneShot(PlayerDeatSound);
        }
	}
	
	// Update is called once per frame
	void Update ()
    {

        if (isplaySound)
        {
            if (GetComponent<AudioSource>() && !GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().Play();
            }
            StartCoroutine(delaySound());
            // The flag is cleared until delaySound sets it again one second later, so the check
            // and coroutine start happen once per second rather than every frame.
            isplaySound = false;
        }
	}
    IEnumerator delaySound()
    {
        yield return new WaitForSeconds(1f);
        isplaySound = true;
    }
}
