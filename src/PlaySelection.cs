/*
 * Runs the play-calling screen. It keeps one formation graphic visible at a time from parallel
 * arrays of offense, defense and flipped graphics, and tracks the current play table in formation.
 * When a play is picked, it passes that play, the flip flag and the audible flag to
 * GameSetup.setPlay. init must run first, then SetToOffense, SetToDefense or a Force method picks
 * a table and its graphic. Indices 0–6 are regular formations with play buttons, 7 is special and
 * 8 is kickoff or kick return.
 */
using UnityEngine;

public class PlaySelection : MonoBehaviour {
	private Plays plays;
	private GameSetup mainScript;
	public GameObject[] offPlayGraphics; // off formations
	public GameObject[] defPlayGraphics; // def formations
	public GameObject[] flippedPlayGraphics;
	public GameObject[] flipBtns;
	public GameObject offPlayHeader;
	public GameObject defPlayHeader;
	public GameObject audiblesBtn;
	public GameObject audiblesBG;
	public GameObject playsUIFrame;
	public GameObject playsBG;
	/// <summary>
	/// Last regular offensive formation index (0–6); the flip methods swap the graphics at this
	/// index, so it must match the graphic on screen.
	/// </summary>
	private int savedOffForm;
	private int savedDefForm;
	
	public GameObject playBtn1;
	public GameObject playBtn2;
	public GameObject playBtn3;
	
	public bool playFlipped;
	public bool audible;
	
	public GameObject tee;
	
	/// <summary>
	/// Current play table; the first index picks a play row (SelectPlay1–6 read rows 0–5), so it
	/// must be set by a Set, Force or Select method before any play is chosen.
	/// </summary>
	private short[][][] formation;
	
	/// <summary>
	/// Must run before any other method, since they all use plays and mainScript; both saved
	/// indices start at 3, the default that SetToOffense and SetToDefense pick.
	/// </summary>
	public void init() {
		plays = GameObject.FindGameObjectWithTag("GameController").GetComponent<Plays>();
		mainScript = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameSetup>();
		playFlipped = false;
		savedOffForm = 3;
		savedDefForm = 3;
		audible = false;
	}
	
	public void SetToOffense() {
		mainScript.userOnOffense = true;
		formation = plays.singleBackPlays;

		NGUITools.SetActive(defPlayHeader, false);
		NGUITools.SetActive(offPlayHeader, true);

		ShowFlipBtns();
		
		SelectOffFormation(3);
	}
	
	public void SetToDefense() {
		mainScript.userOnOffense = false;
		formation = plays.fourThreePlays;
		
		NGUITools.SetActive(defPlayHeader, true);
		NGUITools.SetActive(offPlayHeader, false);

		HideFlipBtns();
		
		SelectDefFormation(3);
	}
	
	public void HideAudibles() {
		NGUITools.SetActive(playsBG, false);
		NGUITools.SetActive(audiblesBG, false);
		NGUITools.SetActive(audiblesBtn, true);
		
		audible = false;
		// Flip buttons appear only for offense; every defensive path hides them.
		if (mainScript.userOnOffense) ShowFlipBtns();
	}
	
	public void ShowFlipBtns() {
		// Assumes flipBtns holds at least six entries.
		for (int i=0; i<6; i++) {
			NGUITools.SetActive(flipBtns[i], true);
		}
	}
	
	public void HideFlipBtns() {
		for (int i=0; i<6; i++) {
			NGUITools.SetActive(flipBtns[i], false);
		}
	}

	/// <summary>
	/// Swaps the normal and flipped graphic at savedOffForm and keeps playFlipped in step, since
	/// SelectPlay passes that flag to setPlay.
	/// </summary>
	public void ToggleFlip() {
		if (playFlipped) {
			playFlipped = false;
			NGUITools.SetActive(offPlayGraphics[savedOffForm], true);
			NGUITools.SetActive(flippedPlayGraphics[savedOffForm], false);
		} else {
			playFlipped = true;
			NGUITools.SetActive(offPlayGraphics[savedOffForm], false);
			NGUITools.SetActive(flippedPlayGraphics[savedOffForm], true);
		}
	}

	/// <summary>
	/// Does nothing when unflipped; callers run it before changing formation so the flipped graphic
	/// at the old savedOffForm is hidden first.
	/// </summary>
	private void UnFlipPlays() {
		if (playFlipped) {
			NGUITools.SetActive(flippedPlayGraphics[savedOffForm], false);
			NGUITools.SetActive(offPlayGraphics[savedOffForm], true);
			playFlipped = false;
		}
	}

	public void ForceOffFormation(int i) {
		UnFlipPlays();
		// 7 selects the special table and 8 the kickoff table; any other index of 7 or more leaves
		// formation unchanged.
		if (i == 7) {
			formation = plays.specialOffPlays;
		} else if (i == 8) {
			formation = plays.kickoffPlays;
		} else if (i < 7) {
			// The same tables as SelectFormation1-7.
			formation = new short[][][][] {plays.goalLinePlays, plays.iFormPlays, plays.splitBackPlays, plays.singleBackPlays, plays.shotgunPlays, plays.tripsPlays, plays.spreadPlays}[i];
		}

		SelectOffFormation(i);
		if (i > 6) {
			HideFlipBtns();
		} else {
			ShowFlipBtns();
		}
	}
	
	public void ForceDefFormation(int i) {
		UnFlipPlays();
		// There is no case for 8 here, so kick return goes through ForceKickReturnPlays instead.
		if (i == 7) {
			formation = plays.specialDefPlays;
		} else if (i < 7) {
			// The same tables as SelectFormation9-15.
			formation = new short[][][][] {plays.sixTwoPlays, plays.fiveThreePlays, plays.fourFourPlays, plays.fourThreePlays, plays.threeFourPlays, plays.nicklePlays, plays.dimePlays}[i];
		}
		
		SelectDefFormation(i);
		HideFlipBtns();
	}

	/// <summary>
	/// Hides the field lines, tees the ball and shows offense graphic 8; while that graphic is
	/// active, SelectFormation1–8 are ignored.
	/// </summary>
	public void ForceKickoffPlays() {
		mainScript.userOnOffense = true;
		
		NGUITools.SetActive(defPlayHeader, false);
		NGUITools.SetActive(offPlayHeader, true);
		
		HideFlipBtns();
		UnFlipPlays();
		
		setTee();
		ForceOffFormation(8);
	}
	
	public void ForceKickReturnPlays() {
		mainScript.userOnOffense = false;
		
		NGUITools.SetActive(defPlayHeader, true);
		NGUITools.SetActive(offPlayHeader, false);
		
		setTee();
		
		HideFlipBtns();
		UnFlipPlays();
		
		// Set directly because ForceDefFormation has no kick-return case; showing defense graphic
		// 8 then blocks SelectFormation9–16.
		formation = plays.kickReturnPlays;
		SelectDefFormation(8);
	}

	private void setTee() {
		mainScript.firstDownLine.renderer.enabled = false;
		mainScript.lineOfScrimmage.renderer.enabled = false;
		mainScript.setBallOnTee();
	}

	/// <summary>
	/// Hides all nine offense and nine defense graphics, plus the flipped graphic at savedOffForm
	/// when flipped; the loop assumes each array has at least nine entries.
	/// </summary>
	private void HidePlayGraphics() {
		if (playFlipped) {
			NGUITools.SetActive(flippedPlayGraphics[savedOffForm], false);
		}
		for (int i=0; i<9; i++) {
			NGUITools.SetActive(defPlayGraphics[i], false);
			NGUITools.SetActive(offPlayGraphics[i], false);
		}
	}
	
	private void SelectOffFormation(int i) {
		HidePlayGraphics();
		if (playFlipped) {
			NGUITools.SetActive(flippedPlayGraphics[savedOffForm], false);
		}
		// Each formation change starts unflipped.
		playFlipped = false;
		
		// Only 0–6 update savedOffForm; 7 and 8 leave it on the last regular formation, so later
		// flips still target that one.
		if (i<7) {
			savedOffForm = i;
			NGUITools.SetActive(playBtn1, true);
			NGUITools.SetActive(playBtn2, true);
			NGUITools.SetActive(playBtn3, true);
			
			ShowFlipBtns();
		} else {
			NGUITools.SetActive(playBtn1, false);
			NGUITools.SetActive(playBtn2, false);
			NGUITools.SetActive(playBtn3, false);
			HideFlipBtns();
		}
		
		// For example, i = 8 shows the kickoff graphic with all three play buttons and the flip
		// buttons hidden.
		NGUITools.SetActive(offPlayGraphics[i], true);
	}
	
	private void SelectDefFormation(int i) {
		HidePlayGraphics();
		
		if (i<7) {
			// Play buttons appear only for regular formations 0–6; 7 and 8 hide them.
			savedDefForm = i;
			
			NGUITools.SetActive(playBtn1, true);
			NGUITools.SetActive(playBtn2, true);
			NGUITools.SetActive(playBtn3, true);
		} else {
			NGUITools.SetActive(playBtn1, false);
			NGUITools.SetActive(playBtn2, false);
			NGUITools.SetActive(playBtn3, false);
		}
		
		NGUITools.SetActive(defPlayGraphics[i], true);
	}
	
	private void SelectFormation1() {
		// An active offense graphic 8 marks kickoff, so offensive formation picks do nothing until
		// another call replaces that graphic.
		if (!NGUITools.GetActive(offPlayGraphics[8])) {
			formation = plays.goalLinePlays;
			SelectOffFormation(0);
		}
	}
	
	private void SelectFormation2() {
		if (!NGUITools.GetActive(offPlayGraphics[8])) {
			formation = plays.iFormPlays;
			SelectOffFormation(1);
		}
	}
	
	private void SelectFormation3() {
		if (!NGUITools.GetActive(offPlayGraphics[8])) {
			formation = plays.splitBackPlays;
			SelectOffFormation(2);
		}
	}
	
	private void SelectFormation4() {
		if (!NGUITools.GetActive(offPlayGraphics[8])) {
			formation = plays.singleBackPlays;
			SelectOffFormation(3);
		}
	}
	
	private void SelectFormation5() {
		if (!NGUITools.GetActive(offPlayGraphics[8])) {
			formation = plays.shotgunPlays;
			SelectOffFormation(4);
		}
	}
	
	private void SelectFormation6() {
		if (!NGUITools.GetActive(offPlayGraphics[8])) {
			formation = plays.tripsPlays;
			SelectOffFormation(5);
		}
	}
	
	private void SelectFormation7() {
		if (!NGUITools.GetActive(offPlayGraphics[8])) {
			formation = plays.spreadPlays;
			SelectOffFormation(6);
		}
	}

	public void SelectFormation8() {
		if (!NGUITools.GetActive(offPlayGraphics[8])) {
			formation = plays.specialOffPlays;
			SelectOffFormation(7);
		}
	}
	
	public void SelectFormation9() {
		// An active defense graphic 8 marks kick return, so defensive formation picks do nothing
		// during it.
		if (!NGUITools.GetActive(defPlayGraphics[8])) {
			formation = plays.sixTwoPlays;
			SelectDefFormation(0);
		}
	}
	
	public void SelectFormation10() {
		if (!NGUITools.GetActive(defPlayGraphics[8])) {
			formation = plays.fiveThreePlays;
			SelectDefFormation(1);
		}
	}
	
	public void SelectFormation11() {
		if (!NGUITools.GetActive(defPlayGraphics[8])) {
			formation = plays.fourFourPlays;
			SelectDefFormation(2);
		}
	}
	
	public void SelectFormation12() {
		if (!NGUITools.GetActive(defPlayGraphics[8])) {
			formation = plays.fourThreePlays;
			SelectDefFormation(3);
		}
	}
	
	public void SelectFormation13() {
		if (!NGUITools.GetActive(defPlayGraphics[8])) {
			formation = plays.threeFourPlays;
			SelectDefFormation(4);
		}
	}
	
	public void SelectFormation14() {
		if (!NGUITools.GetActive(defPlayGraphics[8])) {
			formation = plays.nicklePlays;
			SelectDefFormation(5);
		}
	}
	
	public void SelectFormation15() {
		if (!NGUITools.GetActive(defPlayGraphics[8])) {
			formation = plays.dimePlays;
			SelectDefFormation(6);
		}
	}
	
	public void SelectFormation16() {
		if (!NGUITools.GetActive(defPlayGraphics[8])) {
			formation = plays.specialDefPlays;
			SelectDefFormation(7);
		}
	}
	
	private void SelectPlay1() {
		// SelectPlay1–6 pass rows 0–5 of the current table; a table with fewer rows throws
		// IndexOutOfRangeException.
		mainScript.setPlay(formation[0], playFlipped, audible);
	}
	
	private void SelectPlay2() {
		mainScript.setPlay(formation[1], playFlipped, audible);
	}
	
	private void SelectPlay3() {
		mainScript.setPlay(formation[2], playFlipped, audible);
	}
	
	private void SelectPlay4() {
		mainScript.setPlay(formation[3], playFlipped, audible);
	}
	
	private void SelectPlay5() {
		mainScript.setPlay(formation[4], playFlipped, audible);
	}
	
	private void SelectPlay6() {
		mainScript.setPlay(formation[5], playFlipped, audible);
	}

	public void hidePlaysUI() {
		NGUITools.SetActive(playsUIFrame, false);
		NGUITools.SetActive(playsBG, false);
	}

	/// <summary>
	/// Each time the panel opens, the audible flag is cleared and any flip is undone. Flip buttons
	/// return only on offense and while the tee object is inactive in the hierarchy.
	/// </summary>
	public void showPlaysUI() {
		NGUITools.SetActive(playsUIFrame, true);
		NGUITools.SetActive(playsBG, true);
		audible = false;
		UnFlipPlays();
		if (mainScript.userOnOffense && !tee.activeInHierarchy) ShowFlipBtns();
	}

	
}
