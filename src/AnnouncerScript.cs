/*
 * Plays randomly chosen announcer voice clips for game events through the AudioSource on this
 * object. Each public Play method picks one clip from its inspector-assigned array, or uses a
 * single named clip, and passes it to PlayClip. PlayClip checks the announcerOn flag on the
 * GameSetup component, which Start finds on the GameController-tagged object. PlayClip skips any
 * clip while one is still playing, so only the methods that first call audio.Stop() can cut into a
 * line already in progress. PlayDownAndDist reads down, ballOn and firstDown from GameSetup to
 * choose a down-and-distance call.
 */
using UnityEngine;

public class AnnouncerScript: MonoBehaviour {

	private GameSetup mainScript;
	// Use this for initialization
	void Start () {
		// Start must run before any Play method, since each one reaches mainScript through
		// PlayClip.
		mainScript = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameSetup>();
	}
	
	/// <summary>
	/// Each array needs at least one entry. The methods index it with the int overload of
	/// Random.Range(0, Length), which yields 0 through Length-1, so an empty array throws
	/// IndexOutOfRangeException.
	/// </summary>
	public AudioClip[] bigHits;
	public AudioClip[] blitz;
	public AudioClip[] bulletPass;
	public AudioClip[] completedLong;
	public AudioClip[] completedPass;
	public AudioClip[] deflectedPass;
	public AudioClip[] droppedPass;
	public AudioClip[] endGame;
	public AudioClip[] fgAttempt;
	public AudioClip[] fgSelection;
	public AudioClip[] firstKickoff;
	public AudioClip[] fumble;
	public AudioClip[] handoff;
	public AudioClip[] incomplete;
	public AudioClip[] interception;
	public AudioClip[] kickoffSelection;
	public AudioClip[] longPass;
	public AudioClip[] madeFG;
	public AudioClip[] missedFG;
	public AudioClip[] normalTackle;
	public AudioClip[] passPlayStart;
	public AudioClip[] playOverAfterLongGain;
	public AudioClip[] puntSelection;
	public AudioClip[] qbInPocket;
	public AudioClip[] qbSccrambling;
	public AudioClip[] runningOOB;
	public AudioClip[] runningWithBall;
	public AudioClip[] sacked;
	public AudioClip[] safety;
	public AudioClip[] screenPass;
	public AudioClip[] shortPass;
	public AudioClip[] tackleBroken;
	public AudioClip[] tackledForLoss;
	public AudioClip[] throwingTheBall;
	public AudioClip[] touchdown;
	
	//SITUATIONS
	public AudioClip[] firstDown;
	public AudioClip[] secondDown;
	public AudioClip[] thirdDown;
	public AudioClip[] fourthDown;
	/// <summary>
	/// Single clips that PlayDownAndDist uses for the short, long and goal-to-go cases; PlayClip
	/// silently skips one that is left null.
	/// </summary>
	public AudioClip  firstGoal;
	public AudioClip  secondShort;
	public AudioClip  secondLong;
	public AudioClip  thirdShort;
	public AudioClip  thirdLong;
	public AudioClip  fourthShort;
	public AudioClip  fouthLong;
	public AudioClip[] gameIntro;
	public AudioClip[] twoPointConSel;
	public AudioClip[] playoffIntro;
	public AudioClip[] failedTwoPointCon;
	public AudioClip[] madeTwoPointCon;
	public AudioClip[] failed4thDownCon;
	
	//wonAxisBowl
	public AudioClip wonAxisBowl;
	
	/// <summary>
	/// All three gates must pass: the announcer is enabled, a clip is actually assigned, and the
	/// source is idle. A request that arrives while another line is playing is dropped, not queued.
	/// </summary>
	void PlayClip(AudioClip c){
		if(mainScript.announcerOn && c!=null && !audio.isPlaying){
			audio.clip = c;
			audio.Play();
		}
		
	}
	
	public void PlayGameIntro () {
		PlayClip(gameIntro[Random.Range(0,gameIntro.Length)]);
	}

	public void PlayPlayoffIntro (int round) {
		// Not random: round is used directly as the index, so playoffIntro needs an entry for
		// every round value a caller passes.
		PlayClip(playoffIntro[round]);
	}
	
	public void PlayDownAndDist(){
		// d is the gap to the first-down marker divided by 0.4795, and the 12 and 4 thresholds
		// below compare against this scaled value. Example: firstDown 14.385 and ballOn 9.59 give
		// a gap of 4.795 and d = 10. On second down that fires neither the long nor the short
		// clip, so a random secondDown clip plays.
		float d = (mainScript.firstDown - mainScript.ballOn)/.4795f;
		if(mainScript.down == 1){
			// A hidden first-down line selects the firstGoal clip instead of a generic first-down
			// call.
			if(mainScript.firstDownLine.renderer.enabled){
				PlayClip(firstDown[Random.Range(0,firstDown.Length)]);
			}else{
				PlayClip(firstGoal);
			}
			
		}else if(mainScript.down == 2){
			if(d > 12){
			PlayClip(secondLong);
			}else if(d < 4){
			PlayClip(secondShort);
			}else{
			PlayClip(secondDown[Random.Range(0,secondDown.Length)]);
			}
		}else if(mainScript.down == 3){
		   if(d > 12){
			PlayClip(thirdLong);
			}else if(d < 4){
			PlayClip(thirdShort);
			}else{
			PlayClip(thirdDown[Random.Range(0,thirdDown.Length)]);
			}
		}else{
		   // Any down other than 1, 2 or 3 lands here. Only the short case has its own clip;
		   // otherwise a random fourthDown clip plays.
		   if(d < 4){
			PlayClip(fourthShort);
			}else{
		    PlayClip(fourthDown[Random.Range(0,fourthDown.Length)]);
			}
		}
	}

	public void PlayTwoPointConSel(){
		PlayClip(twoPointConSel[Random.Range(0,twoPointConSel.Length)]);
	}

	public void PlayMadeTwoPointCon(){
		PlayClip(madeTwoPointCon[Random.Range(0,madeTwoPointCon.Length)]);
	}	

	public void PlayFailedTwoPointCon(){
		PlayClip(failedTwoPointCon[Random.Range(0,failedTwoPointCon.Length)]);
	}
	
	public void PlayFailed4thDownCon(){
		PlayClip(failed4thDownCon[Random.Range(0,failed4thDownCon.Length)]);
	}
	 
	public void PlayBigHit() {
		PlayClip(bigHits[Random.Range(0,bigHits.Length)]);
	}
	
	public void PlayBlitz () {
		PlayClip(blitz[Random.Range(0,blitz.Length)]);
	}
	
	public void PlayBulletPass () {
		PlayClip(bulletPass[Random.Range(0,bulletPass.Length)]);
	}
	
	public void PlayCompletedLong () {
		PlayClip(completedLong[Random.Range(0,completedLong.Length)]);
	}
	
	public void PlayCompletedPass () {
		PlayClip(completedPass[Random.Range(0,completedPass.Length)]);
	}
	
	public void PlayDeflectedPass () {
		// Stopping first lets this call interrupt a line in progress, because PlayClip will not
		// start while the source is playing. PlayWonAxisBowl, PlayFumble, PlaySafety and
		// PlayTouchdown use the same pattern.
		audio.Stop();
		PlayClip(deflectedPass[Random.Range(0,deflectedPass.Length)]);
	}
	
	public void PlayDroppedPass () {
		PlayClip(droppedPass[Random.Range(0,droppedPass.Length)]);
	}
	
	public void PlayEndGame () {
		PlayClip(endGame[Random.Range(0,endGame.Length)]);
	}

	public void PlayWonAxisBowl () {
		audio.Stop();
		PlayClip(wonAxisBowl);
	}
	
	public void PlayFgAttempt () {
		PlayClip(fgAttempt[Random.Range(0,fgAttempt.Length)]);
	}
	
	public void PlayFgSelection () {
		PlayClip(fgSelection[Random.Range(0,fgSelection.Length)]);
	}
	
	public void PlayFirstKickoff () {
		PlayClip(firstKickoff[Random.Range(0,firstKickoff.Length)]);
	}
	
	public void PlayFumble () {
		audio.Stop();
		PlayClip(fumble[Random.Range(0,fumble.Length)]);
	}
	
	public void PlayHandoff () {
		PlayClip(handoff[Random.Range(0,handoff.Length)]);
	}
	
	public void PlayIncomplete () {
		print("playing inc");
		PlayClip(incomplete[Random.Range(0,incomplete.Length)]);
	}
	
	public void PlayInterception () {
		print("playing int");
		PlayClip(interception[Random.Range(0,interception.Length)]);
	}
	
	public void PlayKickoffSelection () {
		PlayClip(kickoffSelection[Random.Range(0,kickoffSelection.Length)]);
	}
	
	public void PlayLongPass () {
		PlayClip(longPass[Random.Range(0,longPass.Length)]);
	}
	
	public void PlayMadeFG () {
		PlayClip(madeFG[Random.Range(0,madeFG.Length)]);
	}
	
	public void PlayMissedFG () {
		PlayClip(missedFG[Random.Range(0,missedFG.Length)]);
	}
	
	public void PlayNormalTackle () {
		PlayClip(normalTackle[Random.Range(0,normalTackle.Length)]);
	}
	
	public void PlayPassPlayStart () {
		PlayClip(passPlayStart[Random.Range(0,passPlayStart.Length)]);
	}
	
	public void PlayPlayOverAfterLongGain () {
		PlayClip(playOverAfterLongGain[Random.Range(0,playOverAfterLongGain.Length)]);
	}
	
	public void PlayPuntSelection () {
		PlayClip(puntSelection[Random.Range(0,puntSelection.Length)]);
	}
	
	public void PlayQbInPocket () {
		PlayClip(qbInPocket[Random.Range(0,qbInPocket.Length)]);
	}
	
	public void PlayQbSccrambling () {
		PlayClip(qbSccrambling[Random.Range(0,qbSccrambling.Length)]);
	}
	
	public void PlayRunningOOB () {
		PlayClip(runningOOB[Random.Range(0,runningOOB.Length)]);
	}
	
	public void PlayRunningWithBall () {
		PlayClip(runningWithBall[Random.Range(0,runningWithBall.Length)]);
	}
	
	public void PlaySacked () {
		PlayClip(sacked[Random.Range(0,sacked.Length)]);
	}
	
	public void PlaySafety () {
		audio.Stop();
		PlayClip(safety[Random.Range(0,safety.Length)]);
	}
	
	public void PlayScreenPass () {
		PlayClip(screenPass[Random.Range(0,screenPass.Length)]);
	}
	
	public void PlayShortPass () {
		PlayClip(shortPass[Random.Range(0,shortPass.Length)]);
	}
	
	public void PlayTackleBroken () {
		PlayClip(tackleBroken[Random.Range(0,tackleBroken.Length)]);
	}
	
	public void PlaytackledForLoss () {
		PlayClip(tackledForLoss[Random.Range(0,tackledForLoss.Length)]);
	}
	
	public void PlayThrowingTheBall () {
		PlayClip(throwingTheBall[Random.Range(0,throwingTheBall.Length)]);
	}
	
	public void PlayTouchdown () {
		audio.Stop();
		PlayClip(touchdown[Random.Range(0,touchdown.Length)]);
	}
	
}
