/*
 * Plays a random clip from one of several pools through the object's single AudioSource. Each call
 * swaps the clip and restarts playback, except the cadence call, which skips while anything is
 * playing.
 */
using UnityEngine;

public class QBAudioScript : MonoBehaviour {
    public AudioClip[] audibleClips;
    public AudioClip[] snapClips;
    public AudioClip[] cadenceClips;
    public AudioClip[] crowdClips;

    public void playAudibleClip() {
        audio.clip = audibleClips[Random.Range(0, audibleClips.Length)];
        audio.Play();       
    }

    public void playSnapClip() {
        audio.clip = snapClips[Random.Range(0, snapClips.Length)];
        audio.Play();
    }

    public void playCadenceClip() {
        if (!audio.isPlaying)
        {
            audio.clip = cadenceClips [Random.Range (0, cadenceClips.Length)];
            audio.Play ();
        }
    }

    public void playCrowdBoo() {
        // Integer Random.Range excludes its upper bound, so boos use crowdClips 0 or 1, leaving
        // index 2 for the cheer.
        audio.clip = crowdClips [Random.Range (0, 2)];
        audio.Play ();
    }

    public void playCrowdCheer() {
        audio.clip = crowdClips [2];
        audio.Play ();
    }
}
