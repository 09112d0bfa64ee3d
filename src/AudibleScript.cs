/*
 * Toggles the NGUI widgets used to call an audible and sets or clears the GameSetup allowSnap
 * flag. ShowAudibles hides PlaySelection's flip buttons, shows the plays panel and its background,
 * hides the audible button and sets playScript.audible. The other methods each switch a single
 * widget or the snap flag.
 */
using UnityEngine;

public class AudibleScript : MonoBehaviour {

	public GameObject plays;
	public GameObject audibleBG;
	public GameObject audibleBtn;
	public PlaySelection playScript;
	BoxCollider box;
	GameSetup gameScript;
	
	// Use this for initialization
	void Start () {
		// This call needs only the inspector-assigned audibleBtn, so it can run before the
		// GameSetup lookup.
		HideAudibleBtn();
		box = GetComponent<BoxCollider>();
		gameScript = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameSetup>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void ShowAudibles(){
	   playScript.HideFlipBtns();
	   NGUITools.SetActive(plays,true);
	   NGUITools.SetActive(audibleBG,true);
	   NGUITools.SetActive(audibleBtn,false);
	   playScript.audible = true;
	}
	
	public void ShowAudibleBtn(){
	   NGUITools.SetActive(audibleBtn,true);
	}

	public void HideAudibleBtn(){
	   NGUITools.SetActive(audibleBtn,false);
	}
	
	public void HideAudibleBG(){
	   NGUITools.SetActive(audibleBG,false);
	}
	
	public BoxCollider getCollider(){
	   return box;
	}

	public void AllowSnap () {
		gameScript.allowSnap = true;
	}

	public void DisallowSnap () {
		gameScript.allowSnap = false;
	}
}
