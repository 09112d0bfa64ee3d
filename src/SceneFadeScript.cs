using UnityEngine;
using System.Collections;

public class SceneFadeScript : MonoBehaviour {
	private GameObject curtain;
    
    private void Start()
    {
        // Finds the curtain before the fade-in, so a scene without a ScreenFader tag gets no
        // curtain.
        curtain = GameObject.FindGameObjectWithTag("ScreenFader");
        FadeToClear();
    }

    // To be called at some point when using the new scene
    public void FadeToClear()
    {
        TweenAlpha.Begin(curtain, 0.75f, 0f);
    }

    // To be called at some point when running a new scene
    public void FadeToBlack(string scene)
    {
        StartCoroutine(StartFade(scene));
    }

    private IEnumerator StartFade(string scene)
    {
        TweenAlpha.Begin(curtain, 0.7f, 1f);
        // Waits 0.75s, slightly past the 0.7s fade, so the screen is fully black before loading.
        yield return new WaitForSeconds(0.75f);
        
        Application.LoadLevel(scene);
    }
}
