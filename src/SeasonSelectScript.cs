/*
 * Drives a three-slot save menu whose state lives in PlayerPrefs under keys prefixed "s1-", "s2-"
 * and "s3-". Start fills each slot's labels from its saved keys, treating the presence of the
 * TeamIndex key as the sign that the slot holds a season. Start also caches the scene fader and
 * the persistent music object that the button handlers use later. The delete handlers erase a
 * slot's keys and reset its labels. The select handlers record the chosen slot in PersistentData
 * and fade to either a season home scene or a team selection scene, depending on whether that slot
 * is used.
 */
using UnityEngine;

public class SeasonSelectScript : MonoBehaviour {
	
	/// <summary>
	/// The four label arrays and deleteBtn are indexed by slot number minus one, so each needs at
	/// least three elements assigned in the Inspector.
	/// </summary>
	public UILabel[] weekTxt;
	
	public UILabel[] recordTxt;
	
	public UILabel[] diffTxt;
	
	public UILabel[] emptySlotTxt;
	
	public GameObject[] deleteBtn;
	
	/// <summary>
	/// Each logo array is indexed by the slot's saved TeamIndex; Start turns on the matching object
	/// and the delete handler turns it off again.
	/// </summary>
	public GameObject[] slot1Logos;
	public GameObject[] slot2Logos;
	public GameObject[] slot3Logos;
	
	SceneFadeScript fadeScript;
	GameObject persistentSound;
	
	void Start() {
		
		// A slot counts as used only when its TeamIndex key exists; the other keys are read
		// without checks, so a missing Week reads as 0 and shows "WEEK 0".
		if (PlayerPrefs.HasKey("s1-TeamIndex") == true) {  //Save Slot 1
			
			emptySlotTxt[0].text = string.Empty;
			NGUITools.SetActive(slot1Logos[PlayerPrefs.GetInt("s1-TeamIndex")], true);
			diffTxt[0].text =  "DIFFICULTY: " + PlayerPrefs.GetString("s1-Difficulty");
			recordTxt[0].text = string.Empty;
			weekTxt[0].text = string.Empty;
			int week = PlayerPrefs.GetInt("s1-Week");
			
			// The season state is tested before the week, so a finished season shows SEASON OVER
			// whatever week was saved; for example, week 14 with "Lost In Playoffs" shows SEASON
			// OVER rather than PLAYOFF ROUND 2.
			if (PlayerPrefs.GetString("s1-SeasonState") == "Lost In Playoffs" || PlayerPrefs.GetString("s1-SeasonState") == "Didn't Make Playoffs") {
				recordTxt[0].text = "SEASON OVER";
			} else if (week < 13) {
				weekTxt[0].text = "WEEK " + week;
				recordTxt[0].text = "RECORD: " + PlayerPrefs.GetInt("s1-Wins") + "-" + PlayerPrefs.GetInt("s1-Losses");
			} else if (week == 13) {
				recordTxt[0].text = "PLAYOFF ROUND 1";
			} else if (week == 14) {
				recordTxt[0].text = "PLAYOFF ROUND 2";
			} else if (week == 15) {
				recordTxt[0].text = "AXIS BOWL";
			} else {
				recordTxt[0].text = "SEASON OVER";
			}
			
		} else {  //Save Slot 1
			
			weekTxt[0].text = string.Empty;
			recordTxt[0].text = string.Empty;
			diffTxt[0].text =  string.Empty;
			// An empty slot has nothing to delete, so its delete button is hidden.
			NGUITools.SetActive(deleteBtn[0], false);
			
		}
		
		// Same display logic as slot 1, reading the "s2-" keys into index 1 of each array.
		if (PlayerPrefs.HasKey("s2-TeamIndex") == true) {  //Save Slot 2
			
			emptySlotTxt[1].text = string.Empty;
			NGUITools.SetActive(slot2Logos[PlayerPrefs.GetInt("s2-TeamIndex")], true);
			diffTxt[1].text =  "DIFFICULTY: " + PlayerPrefs.GetString("s2-Difficulty");
			weekTxt[1].text = string.Empty;
			recordTxt[1].text = string.Empty;
			int week = PlayerPrefs.GetInt("s2-Week");
			
			if (PlayerPrefs.GetString("s2-SeasonState") == "Lost In Playoffs" || PlayerPrefs.GetString("s2-SeasonState") == "Didn't Make Playoffs") {
				recordTxt[1].text = "SEASON OVER";
			} else if (week < 13) {
				weekTxt[1].text = "WEEK " + week;
				recordTxt[1].text = "RECORD: " + PlayerPrefs.GetInt("s2-Wins") + "-" + PlayerPrefs.GetInt("s2-Losses");
			} else if (week == 13) {
				recordTxt[1].text = "PLAYOFF ROUND 1";
			} else if (week == 14) {
				recordTxt[1].text = "PLAYOFF ROUND 2";
			} else if (week == 15) {
				recordTxt[1].text = "AXIS BOWL";
			} else {
				recordTxt[1].text = "SEASON OVER";
			}
			
		} else {  //Save Slot 2
			
			weekTxt[1].text = string.Empty;
			recordTxt[1].text = string.Empty;
			diffTxt[1].text =  string.Empty;
			NGUITools.SetActive(deleteBtn[1], false);
			
		}
		
		// Same display logic as slot 1, reading the "s3-" keys into index 2 of each array.
		if (PlayerPrefs.HasKey("s3-TeamIndex") == true) { //Save Slot 3
			
			emptySlotTxt[2].text = string.Empty;
			NGUITools.SetActive(slot3Logos[PlayerPrefs.GetInt("s3-TeamIndex")], true);
			diffTxt[2].text =  "DIFFICULTY: " + PlayerPrefs.GetString("s3-Difficulty");
			weekTxt[2].text = string.Empty;
			recordTxt[2].text = string.Empty;
			int week = PlayerPrefs.GetInt("s3-Week");
			
			if (PlayerPrefs.GetString("s3-SeasonState") == "Lost In Playoffs" || PlayerPrefs.GetString("s3-SeasonState") == "Didn't Make Playoffs") {
				recordTxt[2].text = "SEASON OVER";
			} else if (week < 13) {
				weekTxt[2].text = "WEEK " + week;
				recordTxt[2].text = "RECORD: " + PlayerPrefs.GetInt("s3-Wins") + "-" + PlayerPrefs.GetInt("s3-Losses");
			} else if (week == 13) {
				recordTxt[2].text = "PLAYOFF ROUND 1";
			} else if (week == 14) {
				recordTxt[2].text = "PLAYOFF ROUND 2";
			} else if (week == 15) {
				recordTxt[2].text = "AXIS BOWL";
			} else {
				recordTxt[2].text = "SEASON OVER";
			}
			
		} else { //Save Slot 3
			
			weekTxt[2].text = string.Empty;
			recordTxt[2].text = string.Empty;
			diffTxt[2].text =  string.Empty;
			NGUITools.SetActive(deleteBtn[2], false);
			
		}
		
		// These lookups run once here, and FadeToTitleScreen and the select handlers use the
		// cached results, so those handlers depend on Start having run in a scene with both tagged
		// objects.
		fadeScript = GameObject.FindGameObjectWithTag("ScreenFader").GetComponent<SceneFadeScript>();		
		persistentSound = GameObject.FindGameObjectWithTag("PersistentSound");
		
	}
	
	public void FadeToTitleScreen() {
		
		// The persistent music object is destroyed outright before fading back to the title
		// screen.
		Destroy(persistentSound);
		fadeScript.FadeToBlack("Title Screen");
		
	}
	
	public void DeleteSlot1() {
		
		// The logo is hidden before TeamIndex is deleted because the index is needed to find it;
		// once the key is gone, GetInt would return 0 and target the first logo.
		NGUITools.SetActive(slot1Logos[PlayerPrefs.GetInt("s1-TeamIndex")], false);
		// Removing TeamIndex is what makes Start and SelectSlot1 treat this slot as empty.
		PlayerPrefs.DeleteKey("s1-TeamIndex");
		PlayerPrefs.DeleteKey("s1-Wins");
		PlayerPrefs.DeleteKey("s1-Losses");		
		PlayerPrefs.DeleteKey("s1-SeasonState");
		weekTxt[0].text = string.Empty;
		recordTxt[0].text = string.Empty;
		diffTxt[0].text =  string.Empty;
		NGUITools.SetActive(deleteBtn[0], false);
		emptySlotTxt[0].text = "EMPTY SLOT";
		
	}
	
	/// <summary>
	/// Same steps as DeleteSlot1, using the "s2-" keys and index 1.
	/// </summary>
	public void DeleteSlot2() {
		
		NGUITools.SetActive(slot2Logos[PlayerPrefs.GetInt("s2-TeamIndex")], false);
		PlayerPrefs.DeleteKey("s2-TeamIndex");
		PlayerPrefs.DeleteKey("s2-Wins");
		PlayerPrefs.DeleteKey("s2-Losses");		
		PlayerPrefs.DeleteKey("s2-SeasonState");
		weekTxt[1].text = string.Empty;
		recordTxt[1].text = string.Empty;
		diffTxt[1].text =  string.Empty;
		NGUITools.SetActive(deleteBtn[1], false);
		emptySlotTxt[1].text = "EMPTY SLOT";
		
	}
	
	/// <summary>
	/// Same steps as DeleteSlot1, using the "s3-" keys and index 2.
	/// </summary>
	public void DeleteSlot3() {
		
		NGUITools.SetActive(slot3Logos[PlayerPrefs.GetInt("s3-TeamIndex")], false);
		PlayerPrefs.DeleteKey("s3-TeamIndex");
		PlayerPrefs.DeleteKey("s3-Wins");
		PlayerPrefs.DeleteKey("s3-Losses");		
		PlayerPrefs.DeleteKey("s3-SeasonState");
		weekTxt[2].text = string.Empty;
		recordTxt[2].text = string.Empty;
		diffTxt[2].text =  string.Empty;
		NGUITools.SetActive(deleteBtn[2], false);
		emptySlotTxt[2].text = "EMPTY SLOT";
		
	}
	
	public void SelectSlot1() {
		
		// The slot number is stored as a string on the shared PersistentData instance before
		// either branch runs, so it is set for both new and saved slots.
		PersistentData.pd.saveSlot = "1";
		if (PlayerPrefs.HasKey("s1-TeamIndex") == true) {
			// Only a saved slot fades out the persistent music; choosing an empty slot leaves it
			// playing on the way to team selection.
			persistentSound.GetComponent<AudioFadeScript>().FadeOut();
			// The target scene is picked by exact match on the version string, and a value
			// matching none of the three starts no fade.
			if (PersistentData.pd.version == "SollaNex") {
				fadeScript.FadeToBlack("Season Home");
			} else if (PersistentData.pd.version == "956Local") {
				fadeScript.FadeToBlack("Season Home 956 Local");		
			} else if (PersistentData.pd.version == "956State") {
				fadeScript.FadeToBlack("Season Home 956 State");					
			}
		} else {
			if (PersistentData.pd.version == "SollaNex") {
				fadeScript.FadeToBlack("Team Selection");
			} else if (PersistentData.pd.version == "956Local") {
				fadeScript.FadeToBlack("Team Selection 956 Local");		
			} else if (PersistentData.pd.version == "956State") {
				fadeScript.FadeToBlack("Team Selection 956 State");					
			}
		}
		
	}
	
	/// <summary>
	/// Same flow as SelectSlot1, using the "s2-" keys and slot "2".
	/// </summary>
	public void SelectSlot2() {
		
		PersistentData.pd.saveSlot = "2";	
		if (PlayerPrefs.HasKey("s2-TeamIndex") == true) {
			persistentSound.GetComponent<AudioFadeScript>().FadeOut();
			if (PersistentData.pd.version == "SollaNex") {
				fadeScript.FadeToBlack("Season Home");
			} else if (PersistentData.pd.version == "956Local") {
				fadeScript.FadeToBlack("Season Home 956 Local");		
			} else if (PersistentData.pd.version == "956State") {
				fadeScript.FadeToBlack("Season Home 956 State");					
			}
		} else {
			if (PersistentData.pd.version == "SollaNex") {
				fadeScript.FadeToBlack("Team Selection");
			} else if (PersistentData.pd.version == "956Local") {
				fadeScript.FadeToBlack("Team Selection 956 Local");		
			} else if (PersistentData.pd.version == "956State") {
				fadeScript.FadeToBlack("Team Selection 956 State");					
			}
		}
		
	}
	
	/// <summary>
	/// Same flow as SelectSlot1, using the "s3-" keys and slot "3".
	/// </summary>
	public void SelectSlot3() {
		
		PersistentData.pd.saveSlot = "3";
		if (PlayerPrefs.HasKey("s3-TeamIndex") == true) {
			persistentSound.GetComponent<AudioFadeScript>().FadeOut();
			if (PersistentData.pd.version == "SollaNex") {
				fadeScript.FadeToBlack("Season Home");
			} else if (PersistentData.pd.version == "956Local") {
				fadeScript.FadeToBlack("Season Home 956 Local");		
			} else if (PersistentData.pd.version == "956State") {
				fadeScript.FadeToBlack("Season Home 956 State");					
			}
		} else {
			if (PersistentData.pd.version == "SollaNex") {
				fadeScript.FadeToBlack("Team Selection");
			} else if (PersistentData.pd.version == "956Local") {
				fadeScript.FadeToBlack("Team Selection 956 Local");		
			} else if (PersistentData.pd.version == "956State") {
				fadeScript.FadeToBlack("Team Selection 956 State");					
			}
		}
		
	}
	
}
