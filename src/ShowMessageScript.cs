/*
 * Shows a message as two labels: one copy swells and fades while a static copy holds, then the
 * static copy fades, all timed in frames by Update.
 */
using UnityEngine;

public class ShowMessageScript : MonoBehaviour {
	
	public UILabel staticText;
	public UILabel fadingText;
	
	private int showTimer;
	private float alphaAdjust;
	private bool showingText;
	
	void Awake() {
		
		alphaAdjust = 0.02f;
		showingText = false;
		
	}
	
	public void ShowMessage(string m) {
		
		// Calls made while a message is still showing are ignored, not queued.
		if (showingText == false) {
			showingText = true;
			// Over 90 frames, the fading copy grows from 60 to 178 points; the static copy then
			// fades to 0.25 alpha before both labels are cleared.
			showTimer = 90;
			staticText.text = m;
	        fadingText.fontSize = 60;
	        fadingText.alpha = 1.0f;
	        staticText.alpha = 1.0f;
	        fadingText.text = m;
		}
		
	}
	
	//Animation for Message
	void Update() {
		
		if (showTimer > 0) {
			showTimer -= 1;
			if (showTimer > 30) {
				fadingText.alpha -= alphaAdjust;
				fadingText.fontSize += 2;
			} else if (showTimer == 30) {
				fadingText.text = string.Empty;
			} else if (showTimer < 30)	{
		     	staticText.alpha -= 0.025f;		
			}
			if (showTimer == 0) {
				showingText = false;
				fadingText.text = string.Empty;
				staticText.text = string.Empty;
			}
		}
		
	}
	
}
