/*
 * Steps the AudioSource volume by 0.0025 per frame toward 1 (fadeDir 1) or 0 (fadeDir -1), then
 * stops; a full fade takes 400 frames.
 */
using UnityEngine;

public class AudioFadeScript : MonoBehaviour {

	public int fadeDir;
	
	// Update is called once per frame
	void Update () {
	  if(fadeDir == 1){
		audio.volume += .0025f;
		if(audio.volume >= 1){
		fadeDir = 0;
		}
	  }else if(fadeDir == -1){
		audio.volume -= .0025f;
		if(audio.volume <= 0){
		fadeDir = 0;
		}
	  }
	}
	
	public void FadeIn(){
	  fadeDir = 1;
	}
	
	public void FadeOut () {
	  fadeDir = -1;
	}
}
