/*
 * Fades the title object in, holds it, fades it out, then loads the title screen scene.
 */
using UnityEngine;
using System.Collections;

public class SplashScript : MonoBehaviour {
	
	public GameObject title;
	
	void Start() {
		
		TweenAlpha.Begin(title, 0f, 0f);
		FadeIn();
		
	}
	
	public void FadeIn() {

		TweenAlpha.Begin(title, 0.75f, 1f);
		StartCoroutine(StartDelay());
		
	}
	
	IEnumerator StartDelay() {
		
		// This wait starts together with the fade-in, so the three seconds include it.
		yield return new WaitForSeconds(3f);
		
		TweenAlpha.Begin(title, 0.7f, 0f);
		
		yield return new WaitForSeconds(0.75f);
		
		Application.LoadLevel("Title Screen");
		
	}
	
}
