/*
 * Drives a team selection screen in two modes: in Quick Match the player picks their own team and
 * then an opponent, in Season Mode only their own team, then a difficulty in both. Hover callbacks
 * pass an index to ShowLogo, which records it in PersistentData.pd, moves an indicator and shows
 * that team's star ratings. SetTeamChoice advances the selectingTeam stage once a team is set, and
 * the difficulty buttons call SelectDifficulty, which stores the choice and fades to the next
 * scene.
 */
using UnityEngine;
using System.Collections;

public class TeamSelectionScript : MonoBehaviour {
	
	public GameObject[] logos, hitAreas;
	public GameObject userTeamInd, compTeamInd;
	public GameObject[] passingStars, rushingStars, rushDefStars, passDefStars, specialStars;
	/// <summary>
	/// One row per team, indexed like logos and hitAreas; the five columns are star counts read by
	/// ShowStars for passingStars, rushingStars, rushDefStars, passDefStars and specialStars in
	/// that order.
	/// </summary>
	private short[,] teamRatings;
	/// <summary>
	/// Stage 1 picks the user's team and stage 2 the opponent; 3 and 4 mark a finished choice in
	/// Quick Match and Season Mode, where ShowLogo no longer acts.
	/// </summary>
	private int selectingTeam = 1;
	public UILabel instructions;
	private bool finished;
	private GameObject persistentSound;
	public GameObject smallLogos, diffBG;
	public GameObject loadingImage;
	public SceneFadeScript fadeScript;
	
	private void Start () {
		
		// A zero-length tween to alpha 0 hides the loading image at once; SelectDifficulty fades
		// it back in for Quick Match.
		TweenAlpha.Begin (loadingImage, 0.0f, 0.0f);
		
		fadeScript = GameObject.FindGameObjectWithTag("ScreenFader").GetComponent<SceneFadeScript>();
		persistentSound = GameObject.FindGameObjectWithTag("PersistentSound");
		
		teamRatings = new short[32, 5] { 
			{3,2,2,2,1},
			{3,4,4,4,2},
			{4,4,4,5,4},
			{2,2,1,2,2}, 
			{3,4,3,3,3},
			{3,5,4,4,3},
			{3,4,4,3,3},
			{2,2,2,2,2}, 
			{4,3,2,3,2},
			{5,4,4,5,4},
			{2,3,3,3,2},
			{5,4,4,4,3}, 
			{2,3,3,3,2},
			{4,4,3,4,2},
			{2,2,1,2,1},
			{3,4,2,2,2}, 
			{3,3,2,3,2},
			{2,5,2,2,1},
			{5,4,4,4,5},
			{4,4,3,4,4},
			{5,4,4,4,3}, 
			{2,2,2,2,2},
			{2,3,2,2,2},
			{3,4,3,2,1},
			{4,4,4,4,3},
			{3,2,2,2,2}, 
			{5,5,5,5,4},
			{4,5,4,5,4},
			{2,3,2,3,2},
			{2,3,3,3,2},
			{2,2,2,2,2}, 
			{3,4,4,5,4},
		};
		
		// -1 means no team chosen; ShowLogo and SetTeamChoice test for it, so Quick Match starts
		// with both picks empty.
		if (PersistentData.pd.gameType == "Quick Match") {
			PersistentData.pd.userTeamIndex = -1;
			PersistentData.pd.compTeamIndex = -1;
		}
	
	}
	
	/// <summary>
	/// Parameterless wrappers so each of the 32 hit areas can call ShowLogo with its own index.
	/// </summary>
	public void Hover0() {
		ShowLogo (0);
	}
	public void Hover1() {
		ShowLogo (1);
	}
	public void Hover2() {
		ShowLogo (2);
	}
	public void Hover3() {
		ShowLogo (3);
	}
	public void Hover4() {
		ShowLogo (4);
	}
	public void Hover5() {
		ShowLogo (5);
	}
	public void Hover6() {
		ShowLogo (6);
	}
	public void Hover7() {
		ShowLogo (7);
	}
	public void Hover8() {
		ShowLogo (8);
	}
	public void Hover9() {
		ShowLogo (9);
	}
	public void Hover10() {
		ShowLogo (10);
	}
	public void Hover11() {
		ShowLogo (11);
	}
	public void Hover12() {
		ShowLogo (12);
	}
	public void Hover13() {
		ShowLogo (13);
	}
	public void Hover14() {
		ShowLogo (14);
	}
	public void Hover15() {
		ShowLogo (15);
	}
	public void Hover16() {
		ShowLogo (16);
	}
	public void Hover17() {
		ShowLogo (17);
	}
	public void Hover18() {
		ShowLogo (18);
	}
	public void Hover19() {
		ShowLogo (19);
	}
	public void Hover20() {
		ShowLogo (20);
	}
	public void Hover21() {
		ShowLogo (21);
	}
	public void Hover22() {
		ShowLogo (22);
	}
	public void Hover23() {
		ShowLogo (23);
	}
	public void Hover24() {
		ShowLogo (24);
	}
	public void Hover25() {
		ShowLogo (25);
	}
	public void Hover26() {
		ShowLogo (26);
	}
	public void Hover27() {
		ShowLogo (27);
	}
	public void Hover28() {
		ShowLogo (28);
	}
	public void Hover29() {
		ShowLogo (29);
	}
	public void Hover30() {
		ShowLogo (30);
	}
	public void Hover31() {
		ShowLogo(31);
	}
	
	/// <summary>
	/// The persistent sound object is destroyed here because the title screen's Start marks a new
	/// one to survive scene loads.
	/// </summary>
	public void FadeToTitleScreen() {
		Destroy(persistentSound);
		fadeScript.FadeToBlack ("Title Screen");
	}
	
	public void ShowDifficultySelect () {
		StartCoroutine(FadeLogos());
		TweenPosition.Begin(diffBG, 0.75f, new Vector3 (0.0f, 100.0f, 0.0f));
		instructions.text = "SELECT YOUR DIFFICULTY";
	}
	
	IEnumerator FadeLogos () {
		
		TweenAlpha.Begin(smallLogos, 0.5f, 0.0f);
		TweenAlpha.Begin(userTeamInd, 0.5f, 0.0f);
		TweenAlpha.Begin(compTeamInd, 0.5f, 0.0f);
		yield return new WaitForSeconds(0.75f);
	}
	
	/// <summary>
	/// The four buttons pass 10, 7, 4 and 1, which SelectDifficulty saves for a season as ROOKIE,
	/// PRO, ALL STAR and HALL OF FAME.
	/// </summary>
	public void SelectDifficulty1 () {
		SelectDifficulty(10);
	}
	
	public void SelectDifficulty2 () {
		SelectDifficulty(7);
	}
	
	public void SelectDifficulty3 () {
		SelectDifficulty(4);
	}
	
	public void SelectDifficulty4 () {
		SelectDifficulty(1);
	}
	
	private void SelectDifficulty (int i) {
		
		PersistentData.pd.difficulty = i;
		
		persistentSound.GetComponent<AudioFadeScript>().FadeOut();
	
		if (PersistentData.pd.gameType == "Quick Match") {
			
			TweenAlpha.Begin(loadingImage, 0.7f, 1.0f);
			
			// The scene name depends on PersistentData.pd.version, set by the title screen.
			if (PersistentData.pd.version == "SollaNex") {
				fadeScript.FadeToBlack ("AFL 2014");
			} else if (PersistentData.pd.version == "956Local") {
				fadeScript.FadeToBlack ("AFL 2014 956 Local");
			} else if (PersistentData.pd.version == "956State") {
				fadeScript.FadeToBlack ("AFL 2014 956 State");
			}
		} else {
			
			// Save difficulty
			if (i == 10) {
				// Keys carry the save slot as a prefix, so slot 2 writes "s2-Difficulty"; every
				// key below follows this pattern, keeping each slot's season apart.
				PlayerPrefs.SetString("s" + PersistentData.pd.saveSlot + "-Difficulty", "ROOKIE");
			} else if (i == 7) {
				PlayerPrefs.SetString("s" + PersistentData.pd.saveSlot + "-Difficulty", "PRO");
			} else if (i == 4) {
				PlayerPrefs.SetString("s" + PersistentData.pd.saveSlot + "-Difficulty", "ALL STAR");
			} else if (i == 1) {
				PlayerPrefs.SetString("s" + PersistentData.pd.saveSlot + "-Difficulty", "HALL OF FAME");
			}
			
			// Save game details 
			PersistentData.pd.seasonWeek = 1;
			// A new season starts at week 1 of the regular season with records and every playoff
			// round reset.
			PlayerPrefs.SetInt("s" + PersistentData.pd.saveSlot + "-Week", 1);
			
			PlayerPrefs.SetString("s" + PersistentData.pd.saveSlot + "-SeasonState", "Regular Season");
			
			PlayerPrefs.SetString("s" + PersistentData.pd.saveSlot + "-TeamRecords", "00000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000");
			PlayerPrefs.SetString("s" + PersistentData.pd.saveSlot + "-PlayoffR1", "0000000000000000");
			PlayerPrefs.SetString("s" + PersistentData.pd.saveSlot + "-PlayoffR2", "00000000");
			PlayerPrefs.SetString("s" + PersistentData.pd.saveSlot + "-PlayoffR3", "0000");
			PlayerPrefs.SetInt("s" + PersistentData.pd.saveSlot + "-PlayoffR4", 0);
			
			// One counter per team, PlusMinus0 through PlusMinus31, matching the 32 rows of
			// teamRatings.
			for (int j = 0; j < 32; j++) {
				PlayerPrefs.SetInt("s" + PersistentData.pd.saveSlot + "-PlusMinus" + j, 0);
			}
			
			if (PersistentData.pd.version == "SollaNex") {
				fadeScript.FadeToBlack ("Season Home");
			} else if (PersistentData.pd.version == "956Local") {
				fadeScript.FadeToBlack ("Season Home 956 Local");
			} else if (PersistentData.pd.version == "956State") {
				fadeScript.FadeToBlack ("Season Home 956 State");
			}
		}
		
	}
	
	public void SetTeamChoice () {
		
		// In season mode only one team is chosen, so the team index is saved and the opponent step
		// is skipped. Neither step finishes until a team is hovered.
		if (selectingTeam == 1 && PersistentData.pd.userTeamIndex != -1) {
			if (PersistentData.pd.gameType == "Quick Match") {
				selectingTeam = 2;
				instructions.text = "SELECT YOUR OPPONENT";
			} else {
				selectingTeam = 4;
				PlayerPrefs.SetInt ("s" + PersistentData.pd.saveSlot + "-TeamIndex", PersistentData.pd.userTeamIndex);
				ShowDifficultySelect();
			}
		} else if (selectingTeam == 2 && PersistentData.pd.compTeamIndex != -1) {
			selectingTeam = 3;
			ShowDifficultySelect();
		}
	}
	
	// Star functions
	private void ClearStars () {
		// The user's stars use indexes 0 to 4 of each star array and the opponent's 5 to 9, so
		// only the current side's five are cleared.
		int a = 0;
		if (selectingTeam == 2) {
			a = 5;
		}
		for (int i = a; i < a + 5; i++) {
			passingStars[i].SetActive (false);
			rushingStars[i].SetActive (false);
			rushDefStars[i].SetActive (false);
			passDefStars[i].SetActive (false);
			specialStars[i].SetActive (false);
		}
	}
	
	private void ShowStars (int i) {
		ClearStars ();
		int a = 0;
		if (selectingTeam == 2) {
			a = 5;
		}
		// Lights the first N stars of the current side, N being the rating; for opponent team 2
		// with passing 4, indexes 5 to 8 turn on.
		for (int j = a; j < teamRatings[i,0] + a; j++) {
			passingStars[j].SetActive (true);
		}
		for (int j = a; j < teamRatings[i,1] + a; j++) {
			rushingStars[j].SetActive (true);
		}
		for (int j = a; j < teamRatings[i,2] + a; j++) {
			rushDefStars[j].SetActive (true);
		}
		for (int j = a; j < teamRatings[i,3] + a; j++) {
			passDefStars[j].SetActive (true);
		}
		for (int j = a; j < teamRatings[i,4] + a; j++) {
			specialStars[j].SetActive (true);
		}
	}
	
	public void ShowLogo (int i) {
		
		if (selectingTeam == 1) {
			if (PersistentData.pd.userTeamIndex != -1) {
				logos[PersistentData.pd.userTeamIndex].SetActive (false);
			}
			PersistentData.pd.userTeamIndex = i;
			userTeamInd.transform.localPosition = hitAreas[i].transform.localPosition;
			logos[i].SetActive(true);
			ClearStars ();
			ShowStars (i);
		} else if (selectingTeam == 2 && i != PersistentData.pd.userTeamIndex) {
			// Reached only in stage 2 for a team other than the user's, so hovering the user's own
			// team leaves the opponent pick as it was.
			if (PersistentData.pd.compTeamIndex != -1) {
				logos[PersistentData.pd.compTeamIndex].SetActive (false);
			}
			PersistentData.pd.compTeamIndex = i;
			compTeamInd.transform.localPosition = hitAreas[i].transform.localPosition;
			// The opponent's logo moves to x = 345, keeping its height, so it sits apart from the
			// user's logo.
			logos[i].transform.localPosition = new Vector3 (345.0f, logos[i].transform.localPosition.y, 0.0f);
			logos[i].SetActive(true);
			ClearStars();
			ShowStars(i);
		}
	}
	
}
