/*
 * Runs the title menu: the play buttons record game type and version in PersistentData.pd and fade
 * to the matching scene, while the menu buttons slide panels on and off screen with half-second
 * tweens.
 */
using UnityEngine;

public class TitleScreenScript : MonoBehaviour {

	private PersistentData pdScript;
	public GameObject logos;
	public GameObject navigation;
	public GameObject credits, rules;
	private SceneFadeScript fadeScript;
	private string version;
	
	private void Start () {
		
		version = "SollaNex";
		
		// Keeps the menu music object alive across scene loads; the team selection screen destroys
		// it when returning here.
		DontDestroyOnLoad (GameObject.FindGameObjectWithTag ("PersistentSound"));
		
		fadeScript = GameObject.FindGameObjectWithTag("ScreenFader").GetComponent<SceneFadeScript>();
	}
	
	public void PlayQuickMatch () {
		
		PersistentData.pd.gameType = "Quick Match";
		// Quick Match always puts the user at home; Season Mode leaves userIsHome untouched.
		PersistentData.pd.userIsHome = true;
		PersistentData.pd.version = version;
	
		if (version == "SollaNex") {
			fadeScript.FadeToBlack ("Team Selection");
		} else if (version == "956Local") {
			fadeScript.FadeToBlack ("Team Selection 956 Local");
		} else if (version == "956State") {
			fadeScript.FadeToBlack ("Team Selection 956 State");
		}
	}
	
	public void PlaySeasonMode () {
		
		PersistentData.pd.gameType = "Season Mode";
		PersistentData.pd.version = version;
		
		if (version == "SollaNex") {
			fadeScript.FadeToBlack ("Season Select");
		} else if (version == "956Local") {
			fadeScript.FadeToBlack ("Season Select 956 Local");
		} else if (version == "956State") {
			fadeScript.FadeToBlack ("Season Select 956 State");
		}
		
	}
	
	public void ShowCredits () {
		// Logos slide 1000 units left and navigation 1000 right from where they are, and the
		// credits panel moves to (0, -45).
		TweenPosition.Begin (logos, 0.5f, new Vector3(logos.transform.localPosition.x - 1000, logos.transform.localPosition.y, 0.0f));
		TweenPosition.Begin (navigation, 0.5f, new Vector3(navigation.transform.localPosition.x + 1000, navigation.transform.localPosition.y, 0.0f));
		TweenPosition.Begin (credits, 0.5f, new Vector3(0.0f, -45, 0.0f));
	}
	
	public void ShowRules () {
		TweenPosition.Begin (logos, 0.5f, new Vector3(logos.transform.localPosition.x - 1000, logos.transform.localPosition.y, 0.0f));
		TweenPosition.Begin (navigation, 0.5f, new Vector3(navigation.transform.localPosition.x + 1000, navigation.transform.localPosition.y, 0.0f));
		TweenPosition.Begin (rules, 0.5f, new Vector3(0.0f, -45, 0.0f));
	}
	
	public void ShowMainMenu () {
		// Restores logos and navigation to fixed x positions -153 and 163 and parks both panels at
		// y = -800.
		TweenPosition.Begin (logos, 0.5f, new Vector3(-153, logos.transform.localPosition.y, 0.0f));
		TweenPosition.Begin (navigation, 0.5f, new Vector3(163, navigation.transform.localPosition.y, 0.0f));
		TweenPosition.Begin (rules, 0.5f, new Vector3(0.0f, -800, 0.0f));
		TweenPosition.Begin (credits, 0.5f, new Vector3(0.0f, -800, 0.0f));
	}
	
	public void PlayMoreGames () {
		// ExternalEval runs JavaScript in the page hosting a web build, opening the page in a new
		// tab.
		Application.ExternalEval("window.open('http://games.example/MoreGames','_blank')");
	}
	
	public void LinkToFacebook () {
		Application.ExternalEval("window.open('http://www.facebook.com/ExamplePublisher','_blank')");
	}
	
	public void LinkToSollaNex () {
		Application.OpenURL("http://www.studio.example/");
	}
}
