/*
 * Moves the football and decides who ends up holding it. Snapping, kicking, throwing and tossing
 * each detach the ball from its parent, enable gravity and collisions, and start it moving. Kicks
 * and throws use a ballistic solution for a chosen launch angle. OnCollisionEnter reads play state
 * from GameSetup (ballState, playType, onsideKick, userOnOffense) to award onside recoveries,
 * loose-ball pickups, catches and interceptions, and it updates stats and triggers announcer and
 * crowd audio. FixedUpdate keeps a thrown ball's nose along its arc and steers a toss toward its
 * receiver.
 */
using UnityEngine;

public class BallScript : MonoBehaviour {
	private GameSetup mainScript;
	private SollaNexScript axisScript;
	public Vector3 passTarget;
	private float passDist;
	private float passAngle;
	public float passVelocity;
	public float ballRotation;
	public GameObject ballChild;
	private bool toss;
	private GameObject tossTarget;
	private HashIDs hash;	
	/// <summary>
	/// This class plays indices 0, 1 and 2 (Random.Range(2,3) with ints always yields 2), so at
	/// least three clips must be assigned.
	/// </summary>
	public AudioClip[] ballSounds;
				
	// Use this for initialization
	void Start () {
		mainScript = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameSetup>();
		axisScript = GameObject.FindGameObjectWithTag("GameController").GetComponent<SollaNexScript>();
		hash = GameObject.FindGameObjectWithTag("GameController").GetComponent<HashIDs>();
	}
	
	public void PlayBallSound(int i){
		if(mainScript.soundOn){
		audio.clip = ballSounds[i];
		audio.Play();
		}
	}	
	
	void OnCollisionEnter(Collision collisionInfo){
		GameObject g = collisionInfo.gameObject;
		
		// In the onside case, the player's team decides recovery. A touch by a player on the
		// offense's team recovers outright. Otherwise 15 of 100 rolls push the ball back one unit
		// on x and z, reset collision ignores and set ballState 6 so the ball stays loose; the
		// remaining rolls give the ball to the touching player.
		if(mainScript.onsideKick && !mainScript.playOver && g.tag == "Player"){//onside kick scenario
			bool onsideRecovery;
			if(mainScript.userOnOffense && g.GetComponent<PlayerAI>().onUserTeam){
			  onsideRecovery = true;
			}else if(!mainScript.userOnOffense && !g.GetComponent<PlayerAI>().onUserTeam){
				onsideRecovery = true;
			}else if(Random.Range(0,100) < 15){//bounces over their head
				mainScript.resetCatchTypes();
				onsideRecovery = false;
				transform.position = new Vector3(transform.position.x-1,transform.position.y,transform.position.z-1);
				mainScript.resetIgnoreCollision();
				mainScript.ballState = 6;
			}else{//other team recovers
				onsideRecovery = true;
			}
		  if(onsideRecovery){ mainScript.setBallHolder(g);}
		}else if(mainScript.ballState == 6 && g.tag == "Player" && !mainScript.playOver){
			PlayerAI p = g.GetComponent<PlayerAI>();
			int playerState = p.getAnimator().GetCurrentAnimatorStateInfo(0).nameHash;
			if(playerState == hash.locomotionState || playerState == hash.idleState){ 
				if(p.onOffense && mainScript.playType == "punt"){
					mainScript.endPlay("oob");
				}else if(mainScript.playType == "punt" || mainScript.playType == "kickoff" || mainScript.fumbleTimer > 15){ // fumble pickup
					// A recovery counts toward the user's fumRec stat only on a run or pass play
					// where the computer had the ball.
					if(mainScript.playType == "run" || mainScript.playType == "pass"){
						if(!mainScript.userOnOffense && p.onUserTeam){ //onUser fumble recovery, not a punt
						   mainScript.fumRec[p.statsIndex]++;
						}
					}
				  mainScript.setBallHolder(g);
				}
			}
		}else if(mainScript.ballState != 1 && mainScript.ballState == 2 && g.tag == "Player"){ // player touched ball
		    PlayerAI ppai = g.GetComponent<PlayerAI>();
			if(ppai.caughtAnim){ //player is is catching anim
		      bool playerCaught;
				if(mainScript.userOnOffense){
                  if(ppai.onUserTeam){ //userOffense, user player, check if PLAYER dropped the ball
				    playerCaught = determineCatch(ppai.getCatching(),"player","offense");
					}else{//userOffense pass denfended by comp player, check if COMP dropped ball
					playerCaught = determineCatch(ppai.getCatching(),"comp","defense");
					}
				}else{
					if(ppai.onUserTeam){//user defended, defensive player was user controlled, check if PLAYER dropped
				    playerCaught = determineCatch(ppai.getCatching(),"player","defense");
					}else{ // user defended, defensive player was comp controlled, check if comp drop
					 playerCaught = determineCatch(ppai.getCatching(),"comp","offense");
					}
				}
				// Any successful catch on a pass play reaches this block. Only catches by the team
				// without the ball record interception stats, messages and audio; a catch by the
				// offense simply makes that player the holder.
				if(playerCaught && mainScript.playType == "pass"){//player interception
				   if(!mainScript.userOnOffense && ppai.onUserTeam){ // user data
					   mainScript.ints[ppai.statsIndex]++;	   
					   if(mainScript.soundOn && mainScript.userIsHomeTeam){mainScript.qbAudioScript.playCrowdCheer();}
					   mainScript.ShowMessage("INTERCEPTION");
					   mainScript.announcerScript.PlayInterception();
					   if(ppai.gameObject == mainScript.userPlayer){
						   	mainScript.userInts++;
					   }					   
				    }else if(mainScript.userOnOffense && !ppai.onUserTeam){ //cpu data
					   if(mainScript.soundOn && !mainScript.userIsHomeTeam){mainScript.qbAudioScript.playCrowdCheer();}
					   mainScript.qbInts++;
					   mainScript.announcerScript.PlayInterception();			
					   mainScript.ShowMessage("INTERCEPTION");	
				    }
				mainScript.setBallHolder(g);			
				PlayBallSound(Random.Range(2,3));	
				}else if(mainScript.playType == "pass"){//no recovery
				   if(mainScript.userOnOffense && !ppai.onUserTeam){
					mainScript.announcerScript.PlayDeflectedPass();}
				   if(!mainScript.userOnOffense && ppai.onUserTeam){
					mainScript.announcerScript.PlayDeflectedPass();
					mainScript.knockdowns[ppai.statsIndex]++;}
				PlayBallSound(0);
				if(mainScript.soundOn && (ppai.onUserTeam && mainScript.userIsHomeTeam || !ppai.onUserTeam && !mainScript.userIsHomeTeam)){mainScript.qbAudioScript.playCrowdBoo();}
				   if(mainScript.userOnOffense && ppai.onUserTeam || !mainScript.userOnOffense && !ppai.onUserTeam){mainScript.announcerScript.PlayDroppedPass();}
				}	
			}			
		}else if(mainScript.ballState == 3 || mainScript.playType == "punt" || mainScript.playType == "kickoff"){	// ball in air, kicked
			if(g.tag == "Player"){ 
				mainScript.setBallHolder(g);
				toss = false;
			}
        }
	}
	
	/// <summary>
	/// Returns whether the touching player secures the ball. dropChance arrives as the player's
	/// catching value and is inverted, and a roll in [0, catchBase) must exceed it. catchBase rises
	/// with difficulty for user-controlled players and falls for computer ones. Example: catching
	/// 70, user offense, difficulty 2 gives dropChance 30 and catchBase 136, so rolls 31 to 135
	/// succeed, 105 of 136. On runningPat the two listed cases return false before any roll.
	/// </summary>
	bool determineCatch(int dropChance, string pType, string side){
		if(mainScript.runningPat){
			if(pType == "player" && !mainScript.userOnOffense){
				return false; //cannot intercept balls headed to back in CPU run
			}else if(pType == "comp" && mainScript.userOnOffense){
				return false; // cannot intercept balls used to block DB from user receiver in user run
			}
		}
		dropChance = 100-dropChance;
		int catchBase;
		if(pType == "player"){
			catchBase=130+(mainScript.difficulty*3);
			if(side == "defense"){
				catchBase = 90 + (mainScript.difficulty*3);
			}
		}else{
			catchBase=150-(mainScript.difficulty*3);
			if(side == "defense"){
				catchBase=80 - (mainScript.difficulty*3);
			}
		}

		int catchChance = Random.Range(0,catchBase);

		return catchChance > dropChance;
	}
	
	/// <summary>
	/// Sets ballState 3 so OnCollisionEnter gives the ball to the first player it hits. Then it
	/// pushes the ball backward with force 500 and up with 100.
	/// </summary>
	public void snapBall(){
	   transform.parent = null;
	   rigidbody.useGravity = true;
	   rigidbody.detectCollisions = true;
	   mainScript.ballState = 3;
	   rigidbody.AddForce(Vector3.back * 500);
	   rigidbody.AddForce(Vector3.up * 100);
	}
	
	/// <summary>
	/// Solves the launch speed that lands the ball at target, with y forced to 1, for the given
	/// angle. The vertical part of direction is set to the horizontal distance times tan(angle), so
	/// the normalized vector leans at that angle. The height difference adjusts the range, and
	/// speed = sqrt(range * g / sin(2*angle)). The speed is stored in passVelocity, and the
	/// velocity is cut to 70% when ballState is 3.
	/// </summary>
	Vector3 BallisticVel(Vector3 target, float angle){
		Vector3 yTarget = new Vector3(target.x,1,target.z); //so it contacts ground
		Vector3 direction = yTarget - transform.position;
		
		float height = direction.y;
		direction.y = 0;
		float dist = direction.magnitude;
		float radAngle = angle * Mathf.Deg2Rad;
		direction.y = dist * Mathf.Tan(radAngle);
		dist += height/Mathf.Tan(radAngle);
		
		passVelocity = Mathf.Sqrt(dist*Physics.gravity.magnitude/Mathf.Sin(2*radAngle));
		Vector3 vel = passVelocity * direction.normalized;

		if(mainScript.ballState == 3){vel *= .7f;}
		return vel;
	}
	
	public void kickBall(Vector3 target){
	   PlayBallSound(1);
	   transform.parent = null;
	   rigidbody.useGravity = true;
	   rigidbody.detectCollisions = true;
	   passAngle = 55f;
	   // Onside kicks fly flat at 20 degrees instead of the lofted 55-degree kick.
	   if(mainScript.onsideKick){passAngle = 20f;}
	   rigidbody.velocity = BallisticVel(target,passAngle);
	   Vector3 xzTurnTowards = new Vector3(target.x,0,target.z);
	   Quaternion rotation = Quaternion.LookRotation(xzTurnTowards - transform.position);
	   transform.rotation = rotation;
	}
	
	public void throwBall(Vector3 target, float passD, bool bulletPass){
	   transform.parent = null;
	   rigidbody.useGravity = true;
	   rigidbody.detectCollisions = true;
	   passTarget = target;
	   passDist = passD;
	   // The launch angle grows with the square root of distance. It drops 7 for a bullet pass and
	   // drops further under 30 units, with a floor of 15; run plays always use 15. Example: passD
	   // 16 gives 39, minus 14 = 25; passD 100 gives 45, or 38 as a bullet.
	   passAngle = 35 +(Mathf.Sqrt(passDist));
	   if(bulletPass){passAngle-=7;}
	   if(passDist < 30f){
		   passAngle-= 30-passDist;
		   if(passAngle < 15){
			   passAngle = 15;
		   }
	   }
	   if(mainScript.playType == "run"){
			passAngle = 15f;
	  	}
	   rigidbody.velocity = BallisticVel(target,passAngle);
	   Vector3 xzTurnTowards = new Vector3(passTarget.x,0,passTarget.z);
	   Quaternion rotation = Quaternion.LookRotation(xzTurnTowards - transform.position);
	   // ballRotation keeps only the yaw toward the target; FixedUpdate sets the ball's actual
	   // rotation each physics step.
	   ballRotation = rotation.eulerAngles.y;

	}
		
	/// <summary>
	/// Unlike throwBall, no velocity is set here. FixedUpdate steers the ball while toss is true
	/// and ballState is 3, and FaceDirection turns the ball toward tossTarget first.
	/// </summary>
	public void tossBall(GameObject trgt){

	   transform.parent = null;
	   rigidbody.useGravity = true;
	   rigidbody.detectCollisions = true;
	   tossTarget = trgt;
	   mainScript.ballState = 3;
	   toss = true;
	   axisScript.FaceDirection(gameObject,tossTarget.transform.position);

	}
	
	void FixedUpdate(){
		if(mainScript.ballState == 2){//ball in air after pass
			float dist = Vector3.Distance(transform.position,passTarget); 
			float fracJourney = dist/passDist;
			// The aim point's height shrinks with the remaining distance, so the ball points
			// upward early and levels out as it nears passTarget. passDist must be nonzero.
			float arcHeight = Mathf.Tan(passAngle * Mathf.Deg2Rad) * (passDist * .5f)  * fracJourney;
			Vector3 lookTowardHeight = new Vector3(passTarget.x,arcHeight,passTarget.z);
			Quaternion rotation = Quaternion.LookRotation(lookTowardHeight-transform.position);
			transform.rotation = rotation;
		}else if(toss && mainScript.ballState == 3){ 
		    float dist = Vector3.Distance(transform.position,tossTarget.transform.position);
			// Aims half the current gap ahead of the receiver along its facing, which leads a
			// moving target, at a constant speed of 10 on every physics step.
			Vector3 tossTrgt = tossTarget.transform.position + tossTarget.transform.forward * dist * .5f;
			Vector3 dir = tossTrgt - transform.position;
			rigidbody.velocity = dir.normalized * 10;
		}
	}
}
