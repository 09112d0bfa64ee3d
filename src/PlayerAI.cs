/*
 * Steers one football player each frame. init caches the player's ratings and the shared game,
 * ball and helper scripts. setupOffPlay or setupDefPlay then loads a short[] play path, and each
 * frame runOffense, runOffenseBH or runDefense picks a target and ends by calling
 * MovementManagement, which turns the rigidbody toward that target and sets the animator's speed
 * values. Players act on each other directly through public fields such as isBlocking,
 * inBlockWith, isTackled and stunDur, and through game state held on GameSetup such as ballHolder,
 * ballState, turnover and playType. setPlayInfo resets per-play flags and sets tackleTimer to 30,
 * the value that collisions test before they start a block.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerAI : MonoBehaviour {

	//component variables
	//animator component of each player, for controlling animations
	private Animator anim;
	//script that goes on the game controller object, which control overall gameplay
	private GameSetup mainScript;
	//script on the ball, attached to the ball
	private BallScript ballScript;
	/// <summary>
	/// Helper script on the game controller, used here for FaceDirection and for the slope lookups
	/// in setCatchType.
	/// </summary>
	private SollaNexScript axisScript;
	//default speed
	float speed = 1f;

	/// <summary>
	/// Ratings copied in by init. breakTackle, getBlockDuration and checkForFumble read them, often
	/// from another player's script through the getters.
	/// </summary>
	public int tackleBreaking;
	public int fumbling;
	public int catching;
	public int blocking;
	public int throwingAccuracy;
	public int kickingPower;
	public int kickingAccuracy;
	public int blockBreaking;
	public int tackling;
	public int number;
	public string playerName;
	public string position;

	//variables
	float v;
	/// <summary>
	/// Index into path. On offense it starts at 1 and moves in steps of 3 over (x, z, speed)
	/// triples, because path[0] holds blockType.
	/// </summary>
	int pathIndex;
	/// <summary>
	/// Added to speed to give the animator playback speed. It comes from a path entry divided by
	/// 10, or from the quarterback pass-rush formula in runOffenseBH.
	/// </summary>
	float speedMod;
	/// <summary>
	/// When true, MovementManagement stops rotating the player, and on offense the player stops
	/// moving. The distance checks and several events set or clear it.
	/// </summary>
	public bool reachedGoal;
	/// <summary>
	/// Slot of this player in mainScript's sacks and tackles stat arrays.
	/// </summary>
	public int statsIndex;
	/// <summary>
	/// Lerp factor per second in setRotation. The ball holder uses 8 instead, so it turns more
	/// slowly.
	/// </summary>
	float turnSmoothing = 20f;
	float speedDampTime = 0.1f;
	/// <summary>
	/// Set by gotoCatchPos. runOffense then looks for a catch, and on arrival holds position
	/// instead of moving to the next path point. setupOffPlay clears it.
	/// </summary>
	bool forceMove;
	/// <summary>
	/// On run plays this makes findHole get called only once per play. setPlayInfo clears it.
	/// </summary>
	bool foundHole;
	/// <summary>
	/// A dive only lands inside this distance, which is tighter than the 1.2 distance needed to
	/// start one.
	/// </summary>
	float distToAllowTackle = 0.7f;

	/// <summary>
	/// Play data. On offense it is [blockType, x, z, speedMod, x, z, speedMod...]. On defense
	/// path[0] is defType and the rest depends on it. Coordinates are usually in half units,
	/// relative to ballOnHash and ballOn.
	/// </summary>
	short[] path;
	/// <summary>
	/// Point the player steers toward. setRotation uses only its x and z.
	/// </summary>
	public Vector3 target;
	/// <summary>
	/// Only its rotation is used: the carrier turns it off the line to a threat and then reads its
	/// forward vector as a one-unit sidestep.
	/// </summary>
	public GameObject pivotPoint; //for tackling - directing the char

	//GO Handles
	HashIDs hash;

	//Tackling Animations
	public bool caughtAnim;
	/// <summary>
	/// Catch windows grow with pass speed: passVelocity 15 gives distAdj 1.5 and heightAdj 1.
	/// </summary>
	float distAdj;
	float heightAdj;

	/// <summary>
	/// While nonzero, runOffense slides the player toward it each frame. setCatchType sets it for
	/// dives and setupOffPlay clears it.
	/// </summary>
	Vector3 shiftPos; //for position shifting for the catches

	/// <summary>
	/// Chooses which roster counts as opponents and which way the difficulty terms lean.
	/// </summary>
	public bool onUserTeam;

	/// <summary>
	/// Set on the ball holder by a successful tackler. It blocks further tackle starts and pursuit.
	/// </summary>
	public bool isTackled;
	/// <summary>
	/// On offense, once the path is used up or a block begins, runOffense hunts defenders with
	/// findBlockTarget.
	/// </summary>
	public bool lookForBlockers;
	/// <summary>
	/// Always set on both players together in OnCollisionEnter, and cleared on both in runOffense.
	/// </summary>
	public bool isBlocking;
	/// <summary>
	/// Frames left in the block. Both partners get the same value, and runOffense counts it down.
	/// </summary>
	public int blockDuration;

	/// <summary>
	/// Mirror of the animator's TackleType integer, kept in sync by setTackleType. 1 means this
	/// player is diving. 2 to 5, set on the ball holder, choose the fall by hit direction.
	/// findBlockTarget only picks players at 0.
	/// </summary>
	public int tackleType;
	/// <summary>
	/// Block partner, with its script cached below. The partner's fields point back here.
	/// </summary>
	public GameObject inBlockWith;
	public PlayerAI inBlockWithScript;

	//bh stuff
	bool killBH;
	/// <summary>
	/// Found and hidden in init.
	/// </summary>
	public Transform circle;
	public bool onOffense;
	public int sprint;

	//blocking stuff
	public int stunDur;
	/// <summary>
	/// Receiver marked in man coverage (defType 1).
	/// </summary>
	public GameObject coverageOn;
	/// <summary>
	/// Set on a receiver to point to its covering defender. The receiver stuns that defender each
	/// time it advances a path point past the line.
	/// </summary>
	public PlayerAI coveringPlayerScript;

	/// <summary>
	/// OnCollisionEnter starts blocks only when this is nonzero, and setupDefPlay sets it to 0.
	/// </summary>
	public int blockType; //0 - not on active play, 1 - run play, 2 - pass play

	/// <summary>
	/// Frames since a dive began, which stops at 30. At 30 runDefense clears the dive, and only
	/// players at 30 can be pulled into a block.
	/// </summary>
	int tackleTimer;
	/// <summary>
	/// Frames left before pursuit starts, set by detectHandoff.
	/// </summary>
	int reactionTimer;

	/// <summary>
	/// 1 or -1. It mirrors the x of play coordinates.
	/// </summary>
	int flipVal;

	/// <summary>
	/// Speed given to a quarterback on run plays in place of the rated speed.
	/// </summary>
	float runPlaySpeed;

	/// <summary>
	/// Speed from init, restored at each offensive play.
	/// </summary>
	float savedSpeed;
	/// <summary>
	/// Dot product of the carrier's forward with the unit vector from carrier to tackler, taken
	/// when the dive starts. Near 1 means head-on and near -1 means from behind.
	/// </summary>
	float savedDot;
	/// <summary>
	/// Y headings of tackler and carrier at dive start, used to pick the side hit type.
	/// </summary>
	float savedTackleAng;
	float savedBHAng;

	/// <summary>
	/// Speed rating rounded up.
	/// </summary>
	public int normSpeed;

	//AUDIO
	public AudioClip[] playerSounds;


	//defensive stuff
	Vector3 homePos;
	/// <summary>
	/// Zone corners in field space, built by setupDefPlay. findRecInZone uses topLeft.x,
	/// topRight.x, topLeft.z and botLeft.z as a box.
	/// </summary>
	Vector3 topLeft;
	Vector3 topRight;
	Vector3 botLeft;
	Vector3 botRight;
	int coverageTarget;
	/// <summary>
	/// Defensive role from path[0]: 1 man coverage, 2 zone, 3 go to a spot and then pursue. On
	/// kickoffs, 4 marks players who chase the ball itself.
	/// </summary>
	public int defType;

	/// <summary>
	/// Must run before any other method, because the rest depend on mainScript, hash, ballScript
	/// and anim. It looks up objects by the GameController and Ball tags.
	/// </summary>
	public void init(float spd, int tlkbrk, int fum, int ctch, int blk, int thracc, int kckpwr, int kckacc, int blkbrk, int tkl, int num, string nam, string pos)
	{
		circle = transform.FindChild("PlayerCircle");
		circle.renderer.enabled = false;

		flipVal = 1;

		// For example spd 80 gives normSpeed 80 and speed 80 × 0.0125 = 1.0, the base animator
		// playback speed.
		normSpeed = Mathf.CeilToInt(spd);

		speed = spd * .01f + spd * .0025f;
		savedSpeed = speed;

		runPlaySpeed = .875f;

		tackleBreaking = tlkbrk;
		fumbling = fum;
		catching = ctch;
		blocking = blk;
		throwingAccuracy = thracc;
		kickingPower = kckpwr;
		kickingAccuracy = kckacc;
		blockBreaking = blkbrk;
		tackling = tkl;
		number = num;
		playerName = nam;
		position = pos;

		tackleType = 0;

		caughtAnim = false;

		mainScript = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameSetup>();
		hash = GameObject.FindGameObjectWithTag("GameController").GetComponent<HashIDs>();
		axisScript = GameObject.FindGameObjectWithTag("GameController").GetComponent<SollaNexScript>();

		ballScript = GameObject.FindGameObjectWithTag("Ball").GetComponent<BallScript>();

		anim = GetComponent<Animator>();

		// With v at 0 the player stands still until a setup method gives it a target.
		v = 0f;
		pathIndex = 0;
	}

	//play sounds
	public void PlaySound(int i)
	{
		// Plays only during an active play with sound on. Callers use index 0 for big hits, 1 to 4
		// for tackles and 6 to 13 for blocks, because the integer Random.Range excludes its upper
		// bound.
		if(mainScript.soundOn && mainScript.playActive)
		{
			audio.clip = playerSounds[i];
			audio.Play();
		}
	}

	/// <summary>
	/// velocity only decides move or stop. Above 0, the speed float eases toward 5.5; otherwise it
	/// is set to 0. The method rotates and sets animator values, and sets no position.
	/// </summary>
	void MovementManagement(float velocity)
	{
		if(velocity > 0f)
		{
			// No turning while arrived, catching or tackling, tackled or blocking, so those
			// animations keep their facing.
			if(!reachedGoal && !caughtAnim && !isTackled && !isBlocking)
				setRotation();				//player is rotating towards goal position unless he's in position

			anim.SetFloat(hash.speedFloat, 5.5f, speedDampTime, Time.deltaTime); //move player towards desired animation
		}
		else
			anim.SetFloat(hash.speedFloat, 0f); //move player toward idle animation

		// Difficulty bonus. With difficulty 7, computer defenders against a user offense and user
		// defenders against a computer offense both get 6/13 × 0.1 ≈ 0.046.
		float aiMod = 0f;
		if(!onUserTeam && mainScript.userOnOffense && !mainScript.turnover)
			aiMod = (13-mainScript.difficulty)/13f * .1f;
		else if(onUserTeam && !mainScript.userOnOffense && !mainScript.turnover)
			aiMod = (mainScript.difficulty-1f)/13f * .1f;

		// A carrier after a turnover plays at 1 and a kick in flight at 1.3. Otherwise, for
		// example, speed 1.0 + speedMod 0.2 + aiMod 0.046 gives 1.246.
		if(mainScript.turnover && mainScript.ballHolder != null && mainScript.ballHolder == gameObject)
			anim.speed = 1f;
		else if(mainScript.playType == "punt" && mainScript.ballHolder == null && mainScript.ballThrown)
			anim.speed = 1.3f;
		else
			anim.speed = speed + speedMod + aiMod;
	}

	void setRotation()
	{
		// The target is flattened to y = 0. The zero check keeps LookRotation away from a zero
		// direction.
		Vector3 front = new Vector3(target.x, 0f, target.z);
		Vector3 targetDir = front - transform.position;

		if(targetDir != Vector3.zero)
		{
			Quaternion targetRotation = Quaternion.LookRotation(targetDir, Vector3.up);
			float newSmoothing = turnSmoothing;
			if(mainScript.ballHolder == gameObject)
				newSmoothing = 8f;
			
			// At 60 fps, 20 × 0.0167 covers about a third of the remaining turn each frame. The
			// ball holder's 8 covers about an eighth.
			Quaternion newRotation = Quaternion.Lerp(rigidbody.rotation, targetRotation, newSmoothing * Time.deltaTime);
			rigidbody.MoveRotation(newRotation);
		}
	}

	//COLLISION DETECTION
	void OnCollisionEnter(Collision collisionInfo)
	{
		// Starts a block when this player touches an opponent.
		GameObject go = collisionInfo.gameObject;
		if(go.tag == "Player")
		{
			// Gives the other player a small push on each contact, whether or not a block starts.
			go.rigidbody.AddForce (Vector3.forward);
			go.rigidbody.AddForce (Vector3.right);

			PlayerAI script = go.GetComponent<PlayerAI> ();

			// Requires all of these: ball not loose (state 6); this player has a block assignment;
			// the other player is not mid-dive (tackleTimer 30); opposite teams; neither carries
			// the ball; neither is blocking; and not the current partner.
			if(mainScript.ballState != 6 && blockType != 0 && script.tackleTimer == 30 && onUserTeam != script.onUserTeam && mainScript.ballHolder != gameObject && !isBlocking && !script.isBlocking && go != inBlockWith && mainScript.ballHolderScript != this && mainScript.ballHolderScript != script)
			{
				PlaySound(Random.Range(6,14));
				lookForBlockers = true;
				isBlocking = true;
				// Stops this player's turning toward its old target.
				reachedGoal = true;
				script.isBlocking = true;
				inBlockWith = go;
				inBlockWithScript = inBlockWith.GetComponent<PlayerAI>();
				inBlockWithScript.inBlockWithScript = gameObject.GetComponent<PlayerAI>();
				script.inBlockWith = gameObject;
				script.getAnimator().SetBool(hash.isBlockingBool, true);
				anim.SetBool(hash.isBlockingBool, true);
				// Computed once from this blocker's side and copied, so both partners release on
				// the same frame.
				blockDuration = getBlockDuration(script);
				script.blockDuration = blockDuration;
			}
		}
	}




	//DEFENSIVE PLAY
	public void runDefense()
	{
		// Move flag for MovementManagement. Its final value comes from the distance check and stun
		// check near the end.
		float aiMod = 0f;

		// Counts up after a dive. On reaching 30 the dive type and caughtAnim are cleared.
		if(tackleTimer < 30)
		{
			tackleTimer++;
			if(tackleTimer == 30)
			{
				setTackleType (0);
				caughtAnim = false;
			}
		}

		if(reactionTimer > 0)
		{
			reactionTimer --;
			if(reactionTimer == 0)
				killBH = true;
		}

		// After a turnover, defenders carry and block.
		if(mainScript.turnover)
		{
			if(mainScript.ballHolder == gameObject)
			{			
				caughtAnim = false;
				// The carrier evades. findPotTacklers gives zero when no threat is near or threats
				// are on both sides, and then the carrier runs straight toward z −2.
				Vector3 enemyPos = findPotTacklers ();

				if(enemyPos != Vector3.zero)
				{
					Vector3 targetDir = enemyPos - transform.position;

					if(targetDir != Vector3.zero)
					{
						// Faces the pivot at the threat, then turns it 80 degrees to one side,
						// chosen by which side of the threat the carrier is on. The target is one
						// unit along that heading.
						pivotPoint.transform.rotation = Quaternion.LookRotation(targetDir, Vector3.up);
						if(transform.position.x > enemyPos.x)
							pivotPoint.transform.rotation = pivotPoint.transform.rotation * Quaternion.Euler (0f, -80f, 0f);
						else
							pivotPoint.transform.rotation = pivotPoint.transform.rotation * Quaternion.Euler (0f, 80f, 0f);

						target = new Vector3(transform.position.x + pivotPoint.transform.forward.x, 0f, transform.position.z + pivotPoint.transform.forward.z);
					}
					else
						target = new Vector3(transform.position.x, 0f, -2f);
				}
				else
					target = new Vector3(transform.position.x, 0f, -2f);
			}
			else
			{
				// Other players block. With no block target they trail the carrier by 3 in z, or
				// go to the ball if nobody holds it.
				target = findBlockTarget();
				if(target == Vector3.zero)
				{
					if(mainScript.ballHolder != null)
						target = mainScript.ballHolder.transform.position - new Vector3(0f, 0f, 3f);
					else
						target = mainScript.ball.transform.position;
				}
			}
		}
		else
		{
			// A loose ball, or a punt in the air, draws every defender except kickoff chasers, who
			// take the next branch along with everyone on an onside kick.
			if((defType != 4 && mainScript.playType != "kickoff") && ((mainScript.ballState == 6) || (mainScript.playType == "punt" && mainScript.ballThrown)))
				target = mainScript.ball.transform.position;
			else if((mainScript.ballState == 6) && ((defType == 4 && mainScript.playType == "kickoff") ||mainScript.onsideKick))
				target = mainScript.ball.transform.position;
			else if(checkForBeginTackle())
				{}
			else if(checkForApplyTackle())
				{}
			else if(killBH && mainScript.ballHolder != null && !isBlocking)
			{
				float dist = Vector3.Distance(transform.position, mainScript.ballHolder.transform.position);
				if(mainScript.ballHolder.rigidbody.velocity == Vector3.zero)
				{
					target = mainScript.ballHolder.transform.position;
				}
				else
				{
					Vector3 dir = transform.position - mainScript.ballHolder.transform.position;
					if(Vector3.Dot(mainScript.ballHolder.transform.forward, dir) < 0f)
					{
						target = mainScript.ballHolder.transform.position + (mainScript.ballHolder.transform.forward * dist * .4f) + (Vector3.forward * dist *.5f);
					}
					else
					{
						target = mainScript.ballHolder.transform.position + (mainScript.ballHolder.transform.forward * dist * .6f);
					}
										
				}

				//check for bounds
				if(target.x > 12.7f)
					target = new Vector3(12.7f, 0f, target.z);
				else if(target.x < -12.7f)
					target = new Vector3(-12.7f, 0f, target.z);
				
				if(target.z > 52.5f)
					target = new Vector3(target.x, 0f, 52.5f);
				else if(target.z < -4.5f)
					target = new Vector3(target.x, 0f, -4.5f);

				// Once the carrier is down, the defender holds position.
				if(mainScript.ballHolderScript.isTackled)
					target = transform.position;
			}
			else if((mainScript.ballState == 2 && mainScript.passDestination.z > mainScript.ballOn) || (mainScript.ballState == 5 && (mainScript.playType == "punt" || mainScript.playType == "kickoff")))
			{
				if(mainScript.playType == "kickoff")
				{
					if(defType == 4 || mainScript.onsideKick)
					{
						target = mainScript.passDestination;
					}
					else
						target = new Vector3(mainScript.passDestination.x + path[1], 0f, mainScript.passDestination.z - 3f);
				}
				else
					target = mainScript.passDestination;

				if((mainScript.playType == "punt" || mainScript.playType == "kickoff"))
				{
					// These clamps are else-if, so a punt clamped in z is not also clamped in x.
					if(target.z > 43f && mainScript.playType == "punt")
						target = new Vector3(target.x, 0f, 43f);
					else if(target.x < -12.75f)
						target = new Vector3(-12.75f, 0f, target.z);
					else if(target.x > 12.75f)
						target = new Vector3(12.75f, 0f, target.z);
				}

				if(mainScript.ballState == 2 || mainScript.ballState == 5)
				{
					// Snaps onto the spot within 0.2 and faces the ball to wait for it.
					if(Vector3.Distance (transform.position, target) < .2f)
					{
						transform.position = target;
						axisScript.FaceDirection(gameObject, mainScript.ball.transform.position);
					}
				}
				// Tries for an interception every frame while the ball is in the air.
				CheckForInt();
			}
			else if(!mainScript.ballThrown)
			{
				if(defType == 1)
				{
					if(Vector3.Distance(transform.position, coverageOn.transform.position) < .4f)
					{
						aiMod = 0f;
						target = transform.position;
					}
					else
					{
						// A man target still behind the line is shadowed at its x, 3 past the
						// line, until it crosses.
						if(coverageOn.transform.position.z < mainScript.ballOn)
						{
							Vector3 eligTarget = new Vector3(coverageOn.transform.position.x, 0f, mainScript.ballOn + 3f);

							if(Vector3.Distance(transform.position, eligTarget) < .1f)
							{
								aiMod = 0f;
								target = transform.position;
								axisScript.FaceDirection(gameObject, coverageOn.transform.position);
							}
							else
							{
								aiMod = 1f;
								target = eligTarget;
							}
						}
						else
						{
						
							target = coverageOn.transform.position;
							aiMod = 1f;
						}
					}
				}
				else if(defType == 2)
				{
					// Zone: follow the chosen player in the zone, or return to homePos and face
					// the ball when the zone is empty.
					int playerInZone = findRecInZone ();

					if(playerInZone == -1)
					{
						if(Vector3.Distance(transform.position, homePos) < .2f)
						{
							transform.position = homePos;
							axisScript.FaceDirection(gameObject, mainScript.ball.transform.position);
							reachedGoal = true;
							aiMod = 0f;
						}
						else
						{
							target = homePos;
							reachedGoal = false;
							aiMod = 1f;
						}
					}
					else
					{
						if(onUserTeam)
							target = mainScript.curCompPlayers[playerInZone].transform.position;
						else
							target = mainScript.curUserPlayers[playerInZone].transform.position;
					}
				}
				else if(defType == 3)
				{
					// Spot rushers switch to pursuit once they reach their spot.
					if(Vector3.Distance(transform.position, target) < .1f)
					{
						killBH = true;
						target = mainScript.ball.transform.position;
					}
				}
			}
		}


		// A block overrides any target chosen above.
		if(isBlocking)
		{
			target = inBlockWith.transform.position;
			axisScript.FaceDirection(gameObject, inBlockWith.transform.position);
		}

		// Final move flag: arrived within 0.2 means stop.
		if(Vector3.Distance (transform.position, target) < .2f)
		{
			aiMod = 0f;
			reachedGoal = true;
		}
		else
		{
			aiMod = 1f;
			reachedGoal = false;
		}


		// While stunned the player stands still. The count goes one below zero before it stops.
		if(stunDur >= 0)
		{
			stunDur--;
			aiMod = 0f;
		}


		MovementManagement(aiMod);
	}


	/// <summary>
	/// Catch attempt for a defender within 1.5 of the pass destination and with the ball within 4 +
	/// distAdj. The animator state and ball height pick the type: standing 1 low or 2 high, moving
	/// 5 or 6. At passVelocity 15, a standing low catch needs ball y &lt; 2.5 within 5.5.
	/// </summary>
	public void CheckForInt()
	{
		if(!caughtAnim)
		{		
			float ballDist = Vector3.Distance(transform.position, mainScript.ball.transform.position);
			float destDist = Vector3.Distance(transform.position, mainScript.passDestination);

			distAdj = ballScript.passVelocity/10f;
			heightAdj = ballScript.passVelocity/15f;

			if(destDist < 1.5f)
			{
				if(anim.GetCurrentAnimatorStateInfo(0).nameHash == hash.idleState)
				{
					if(ballDist < 4f + distAdj )
					{
						if(mainScript.ball.transform.position.y < 1.5f + heightAdj)
						{
							setCatchType(1);
						}
						else if(mainScript.ball.transform.position.y < 2.5f + heightAdj)
						{
							setCatchType(2);
						}
					}
				}
				else if(anim.GetCurrentAnimatorStateInfo(0).nameHash == hash.locomotionState)
				{
					if(ballDist < 4f + distAdj)
					{
						if(mainScript.ball.transform.position.y < 1.7f + heightAdj)
						{
							setCatchType(5);
						}
						else if(mainScript.ball.transform.position.y < 2.5f + heightAdj)
						{
							setCatchType(6);
						}
					}
				}
			}
		}
		else if(anim.GetInteger(hash.catchTypeInt) != 0 && mainScript.ballState == 4)
		{
			anim.SetInteger(hash.catchTypeInt, 0);
			reachedGoal = true;
		}
	}


	public bool checkForBeginTackle()
	{
		if(!isBlocking && !caughtAnim)
		{
			// Starts a dive within 1.2 of an untackled carrier, unless already in the tackle
			// state.
			if(anim.GetCurrentAnimatorStateInfo(0).nameHash != hash.tackleState && mainScript.ballHolder != null && !mainScript.ballHolderScript.isTackled && Vector3.Distance (transform.position, mainScript.ballHolder.transform.position) < 1.2f)
			{
				caughtAnim = true;
				setTackleType(1);
				tackleTimer = 0;
				axisScript.FaceDirection(gameObject, mainScript.ballHolder.transform.position);
				// The diver stops colliding with the ball so the dive does not knock it.
				Physics.IgnoreCollision(collider, mainScript.ball.collider);

				if(anim.GetCurrentAnimatorStateInfo(0).nameHash == hash.locomotionState)
				{
					Vector3 dir = transform.position - mainScript.ballHolder.transform.position;
					if(Vector3.Dot(mainScript.ballHolder.transform.forward, dir) < 0f)
					{
						// From behind, the lunge adds the carrier's heading at full strength (15)
						// so the diver keeps up. From in front it adds only 8.
						rigidbody.velocity = transform.forward * 15f + mainScript.ballHolder.transform.forward*15f;
					}
					else
					{
						rigidbody.velocity = transform.forward * 15f + mainScript.ballHolder.transform.forward *8f;
					}
				}

				// These values, taken now, later choose the carrier's fall animation in
				// checkForApplyTackle.
				Vector3 dirA = (transform.position - mainScript.ballHolder.transform.position).normalized;
				savedDot = Vector3.Dot(mainScript.ballHolder.transform.forward, dirA);
				savedTackleAng = transform.rotation.eulerAngles.y;
				savedBHAng = mainScript.ballHolder.transform.rotation.eulerAngles.y;


				return true;
			}
		}
		return false;
	}



	/// <summary>
	/// Lands a dive within 30 frames, in the tackle state, within 0.7. It returns true whether the
	/// tackle holds or is broken.
	/// </summary>
	public bool checkForApplyTackle()
	{
		if(tackleTimer < 30 && !isBlocking && mainScript.ballHolder != null && !mainScript.ballHolderScript.isTackled)
		{
			if(anim.GetCurrentAnimatorStateInfo(0).nameHash == hash.tackleState && Vector3.Distance (transform.position, mainScript.ballHolder.transform.position) < distToAllowTackle) //close enough to tackle with more lenience b/c it isn't accurate
			{			
				if(!breakTackle(mainScript.ballHolderScript.getTackleBreaking(), getTackling()))
				{
					caughtAnim = true;
					mainScript.ballHolderScript.isTackled = true;
					
					// Below −0.9 means hit from behind (type 4); above 0.9 means head-on (type 5)
					// with the big-hit effects.
					if(savedDot < -.9f)
					{
						mainScript.ballHolderScript.setTackleType(4);
						PlaySound(Random.Range (1, 5));
					}
					else if(savedDot > .9f)
					{
						mainScript.announcerScript.PlayBigHit();
						mainScript.shakeCamera();
						PlaySound(0);
						mainScript.ballHolderScript.setTackleType(5);
					}
					else
					{
						PlaySound(Random.Range(1, 5));
						// A side hit counts as type 2 when the tackler's heading falls within 10
						// to 180 degrees past the carrier's heading, and type 3 otherwise. A
						// window that wraps past 360 ends below its start.
						float foreStart = savedBHAng + 10f;
						// Example: carrier heading 300 gives foreStart 310 and foreEnd 480 − 360 =
						// 120. The window wraps, so a tackler heading of 350 or 60 gives type 2,
						// and 200 gives type 3.
						if(foreStart > 360f)
							foreStart -= 360f;

						float foreEnd = savedBHAng + 180f;
						if(foreEnd > 360f)
							foreEnd -= 360f;

						if(foreStart < foreEnd ? savedTackleAng > foreStart && savedTackleAng <= foreEnd : savedTackleAng > foreStart || savedTackleAng <= foreEnd)
						{
							mainScript.ballHolderScript.setTackleType(2);
						}
						else
						{
							mainScript.ballHolderScript.setTackleType(3);
						}
					}
					// On a fumble the ball drops near its spot with up to ±0.5 jitter, becomes
					// loose (state 6), detaches and gets a random push. fumbleOcc keeps the
					// message to once per play.
					if(checkForFumble(mainScript.ballHolderScript.getFumbling()))
					{
						if(!mainScript.fumbleOcc)
						{
							mainScript.ShowMessage("FUMBLE");
							mainScript.fumbleOcc = true;
							mainScript.announcerScript.PlayFumble();
						}
						mainScript.passCircle.SetActive(false);
						mainScript.announcerScript.PlayBigHit();
						mainScript.shakeCamera();
						mainScript.fumbleTimer = 0;
						mainScript.ball.rigidbody.velocity = Vector3.zero;
						mainScript.ball.rigidbody.angularVelocity = Vector3.zero;
						mainScript.ball.transform.eulerAngles = Vector3.forward;
						mainScript.ball.transform.position = new Vector3(mainScript.ball.transform.position.x + Random.Range(-.5f, .5f), 0f, mainScript.ball.transform.position.z + Random.Range(-.5f, .5f));
						mainScript.ballState = 6;
						mainScript.ballAnim.SetInteger("BallState", 6);
						mainScript.ballHolder = null;
						mainScript.ball.transform.parent = null;
						mainScript.ball.rigidbody.detectCollisions = true;
						mainScript.ball.rigidbody.AddForce (new Vector3(Random.Range(-10f, 10f), 0f, Random.Range(-10f, 10f)));
						mainScript.resetIgnoreCollision();
						mainScript.ballHolderScript.getAnimator().SetBool(hash.hasBallBool, false);
					}
					else
					{
						// A sack is a pass play tackle, before the throw, behind the line.
						if(mainScript.playType == "pass" && !mainScript.ballThrown)
						{
							if(mainScript.ballHolder.transform.position.z < mainScript.ballOn)
							{
								if(onUserTeam)
								{
									if(mainScript.userIsHomeTeam)
									{
										mainScript.qbAudioScript.playCrowdCheer();
									}

									mainScript.uSacks++;
									mainScript.sacks[statsIndex]++;
									if(mainScript.userPlayer == gameObject)
										mainScript.userSacks++;
								}
								else
								{
									if(!mainScript.userIsHomeTeam)
									{
										mainScript.qbAudioScript.playCrowdCheer();
									}

									mainScript.cSacks++;
								}
								mainScript.announcerScript.PlaySacked();

							}
						}

						// Tackle stats count only for the user team, and not after a turnover.
						if(onUserTeam && !mainScript.turnover)
						{
							mainScript.tackles[statsIndex]++;
						}

						mainScript.endPlay("tackle");

					}
				}
				else
				{
					mainScript.announcerScript.PlayTackleBroken();
					// Set to 29 so runDefense's next increment reaches 30 and clears the dive,
					// while the carrier runs on.
					tackleTimer = 29;
				}
				return true;
			}
		}
		return false;
	}



	/// <summary>
	/// Returns the index of the chosen opponent in the zone box, checking only list slots 6 through
	/// 10, or −1 if none. The nearest wins, except that a DB skips a nearer player who is not
	/// deeper than its current pick.
	/// </summary>
	int findRecInZone()
	{
		int foundPlayer = -1;
		float tooClose = 10000f;
		List<GameObject> players;

		if(onUserTeam)
			players = mainScript.curCompPlayers;
		else
			players = mainScript.curUserPlayers;

		for(int i = 6; i < 11; i ++)
		{
			Vector3 pos = players[i].transform.position;

			if(pos.x > topLeft.x && pos.z < topLeft.z && pos.x < topRight.x && pos.z > botLeft.z)
			{
				float dist = Vector3.Distance (players[i].transform.position, transform.position);

				if(dist < tooClose)
				{
					if(foundPlayer != -1 && players[i].transform.position.z <= players[foundPlayer].transform.position.z && position == "DB")
					{}
					else
					{
						foundPlayer = i;
						tooClose = dist;
					}
				}
			}
		}
		return foundPlayer;
	}


	/// <summary>
	/// Loads a defensive assignment. defType 1 reads [1, receiver index, own roster index]. defType
	/// 2 reads eleven values: corner pairs and a home spot. defType 3 reads a spot in half units.
	/// </summary>
	public void setupDefPlay(short[] p, int flip)
	{
		flipVal = flip;

		sprint = 60;
		caughtAnim = false;
		onOffense = false;
		speedMod = 0f;

		defType = p[0];
		killBH = false;
		path = p;
		blockType = 0; //no blocking on defense
		reactionTimer = 0;
	
		if(defType == 1)
		{
			if(mainScript.userOnOffense)
			{
				// Links the receiver back to this defender so the receiver's route can stun it.
				coverageOn = mainScript.curUserPlayers[p[1]];
				mainScript.curUserScriptRef[p[1]].coveringPlayerScript = mainScript.curCompScriptRef[p[2]];
			}
			else
			{
				coverageOn = mainScript.curCompPlayers[p[1]];
				mainScript.curCompScriptRef[p[1]].coveringPlayerScript = mainScript.curUserScriptRef[p[2]];
			}
		}
		else if(defType == 2)
		{
			// Zone corners come from path pairs in whole units relative to the ball, not halved
			// like the other path data, so the zones reach the sidelines. x is mirrored by flip,
			// so left and right are swapped back afterward.
			topLeft = new Vector3(p[1] * flipVal + mainScript.ballOnHash, 0f, p[2] + mainScript.ballOn);
			topRight = new Vector3(p[3] * flipVal + mainScript.ballOnHash, 0f, p[4] + mainScript.ballOn);
			botLeft = new Vector3(p[5] * flipVal + mainScript.ballOnHash, 0f, p[6] + mainScript.ballOn);
			botRight = new Vector3(p[7] * flipVal + mainScript.ballOnHash, 0f, p[8] + mainScript.ballOn);
			homePos = new Vector3(p[9] * flipVal + mainScript.ballOnHash, 0f, p[10] + mainScript.ballOn);

			if(flipVal == -1) //if flip is true, reverse left and right
			{
				Vector3 oldTopLeft = topLeft;
				topLeft = topRight;
				topRight = oldTopLeft;

				Vector3 oldBotLeft = botLeft;
				botLeft = botRight;
				botRight = oldBotLeft;
			}
		}
		else if(defType == 3)
		{
			// Example: p[1] 4, p[2] 10, flip −1, ballOnHash 2, ballOn 20 gives x 4 × 0.5 × −1 + 2
			// = 0 and z 25.
			target = new Vector3(p[1] * .5f * flipVal + mainScript.ballOnHash, 0f, p[2] * .5f + mainScript.ballOn);
		}
	}


	//defenders determine this, once the ball is handed off
	public void detectHandoff()
	{
		// Pass plays start pursuit at once. A defender already within 1 of the line reacts next
		// frame. User defenders wait 14 − difficulty frames. Computer defenders wait the total
		// passes + 2 × consecutive passes + 2 × difficulty, capped at 20: for 3, 1 and 5 that is
		// 15.
		if(mainScript.playType == "pass")
			killBH = true;
		else if(transform.position.z < mainScript.ballOn + 1f)
			reactionTimer = 1;
		else if(onUserTeam)
			reactionTimer = 14 - mainScript.difficulty;
		else
			reactionTimer = Mathf.Min(20, (mainScript.totalPassPlays + (mainScript.conseqPassPlays*2) + (mainScript.difficulty*2)));
	}

	//OFFENSIVE PLAY
	public void runOffense()
	{
		// Slides toward a dive's shifted position at twice deltaTime per frame.
		if(shiftPos != Vector3.zero)
			transform.position = Vector3.Lerp(transform.position, shiftPos, Time.deltaTime * 2f);

		// Clears a leftover dive type at once.
		if(anim.GetInteger("TackleType") == 1)
			setTackleType(0);

		// After a turnover, offensive players defend. Blocks still count down, and tackles land
		// without the break or fumble rolls.
		if(mainScript.turnover)
		{
			if(isBlocking)
			{
				axisScript.FaceDirection(gameObject, inBlockWith.transform.position);
				blockDuration --;
				
				// A block ends when its time runs out or the partners drift more than 1.5 apart,
				// and both sides are released.
				if(blockDuration == 0 || Vector3.Distance(transform.position, inBlockWith.transform.position) > 1.5f)
				{
					isBlocking = false;
					reachedGoal = false;
					inBlockWithScript.isBlocking = false;
					inBlockWithScript.getAnimator().SetBool(hash.isBlockingBool, false);
					anim.SetBool(hash.isBlockingBool, false);
				}
			}
			else
			{
				if(!isBlocking && anim.GetCurrentAnimatorStateInfo(0).nameHash != hash.tackleState && mainScript.ballHolder != null && !mainScript.ballHolderScript.isTackled && Vector3.Distance (transform.position, mainScript.ballHolder.transform.position) < 1.2f)
				{
					setTackleType(1);
					rigidbody.velocity = transform.forward * 15f;
					// As checkForBeginTackle, the facing is kept from the start of the dive.
					savedDot = Vector3.Dot(mainScript.ballHolder.transform.forward, (transform.position - mainScript.ballHolder.transform.position).normalized);
					savedTackleAng = transform.rotation.eulerAngles.y;
					savedBHAng = mainScript.ballHolder.transform.rotation.eulerAngles.y;
				}
				else if(mainScript.ballHolder != null && !mainScript.ballHolderScript.isTackled && anim.GetCurrentAnimatorStateInfo(0).nameHash == hash.tackleState && Vector3.Distance (transform.position, mainScript.ballHolder.transform.position) < distToAllowTackle) //close enough to take
				{
					caughtAnim = true;
					mainScript.ballHolderScript.isTackled = true;
					
					if(savedDot < -.9f)
					{
						//tackle from behind
						PlaySound(Random.Range (1, 5));
						mainScript.ballHolderScript.setTackleType(4);
					}
					else if(savedDot > .9f)
					{
						//tackle from head on
						PlaySound(0);
						mainScript.announcerScript.PlayBigHit();
						mainScript.shakeCamera();
						mainScript.ballHolderScript.setTackleType(5);
					}
					else
					{
						PlaySound(Random.Range (1, 5));
						float foreStart = savedBHAng + 10f;
						if(foreStart > 360f)
							foreStart -= 360f;
						
						float foreEnd = savedBHAng + 180f;
						if(foreEnd > 360f)
							foreEnd -= 360f;
						
						if(foreStart < foreEnd ? savedTackleAng > foreStart && savedTackleAng <= foreEnd : savedTackleAng > foreStart || savedTackleAng <= foreEnd)
						{
							mainScript.ballHolderScript.setTackleType(2);
						}
						else
						{
							mainScript.ballHolderScript.setTackleType(3);
						}
					}
					mainScript.endPlay("tackle");
				}
				else if(mainScript.ballHolder != null)
				{
					float distToTarget = Vector3.Distance(transform.position, mainScript.ballHolder.transform.position);

					if(mainScript.ballHolder.rigidbody.velocity == Vector3.zero)
					{
						target = mainScript.ballHolder.transform.position;
					}
					else
					{
						Vector3 dir = transform.position - mainScript.ballHolder.transform.position;
						if(Vector3.Dot(mainScript.ballHolder.transform.forward, dir) < 0f)
						{
							target = mainScript.ballHolder.transform.position + (mainScript.ballHolder.transform.forward * distToTarget * .4f) + (Vector3.back * distToTarget *.5f);
						}
						else
						{
							target = mainScript.ballHolder.transform.position + (mainScript.ballHolder.transform.forward * distToTarget * .6f);
						}
					}

				
					//check for bounds
					if(target.x > 12.7f)
						target = new Vector3(12.7f, 0f, target.z);
					else if(target.x < -12.7f)
						target = new Vector3(-12.7f, 0f, target.z);
					
					if(target.z > 52.5f)
						target = new Vector3(target.x, 0f, 52.5f);
					else if(target.z < -4.5f)
						target = new Vector3(target.x, 0f, -4.5f);
					
					if(mainScript.ballHolderScript.isTackled)
						target = transform.position;
				}
				else//this should never happen
					target = mainScript.ball.transform.position;
			}

			// Arrived within 0.2 means stop.
			float dist = Vector3.Distance(transform.position, target);

			if(dist > .2f)
				v = 1f;
			else
				v = 0f;

		}
		else if(forceMove && !caughtAnim && mainScript.ballState != 4)
		{
			float ballDist = Vector3.Distance(transform.position, mainScript.ball.transform.position);
			float destDist = Vector3.Distance(target, transform.position);

			if(anim.GetCurrentAnimatorStateInfo(0).nameHash == hash.idleState)
			{
				if(ballDist < 4f + distAdj && mainScript.ball.transform.position.y < 1.5f + heightAdj)
				{
					setCatchType(1);
				}
				else if(ballDist < 4f + distAdj && mainScript.ball.transform.position.y < 2.5f + heightAdj)
				{
					setCatchType(2);
				}
				else if(target.z == 52.5f && ballDist < 8f + distAdj && destDist < .5f)
				{
					setCatchType(3); //going for ball coming in short
				}
			}
			else if(anim.GetCurrentAnimatorStateInfo(0).nameHash == hash.locomotionState)
			{
				if(ballDist < 4f + distAdj && mainScript.ball.transform.position.y < 1.7f + heightAdj)
				{
					setCatchType(5);
				}
				else if(ballDist < 4f + distAdj && mainScript.ball.transform.position.y < 2.5f + heightAdj)
				{
					setCatchType(6);
				}
				else if(target.z == 52.5f && ballDist < 8f + distAdj && destDist < .5f)
				{
					setCatchType(3); //going for ball coming in short
				}
			}
		}
		else if(anim.GetInteger(hash.catchTypeInt) != 0 && mainScript.ballState == 4)
		{
			anim.SetInteger(hash.catchTypeInt, 0);
			reachedGoal = true;
		}
		else if(isBlocking)
		{
			axisScript.FaceDirection(gameObject, inBlockWith.transform.position);
			blockDuration --;

			if(blockDuration == 0 || Vector3.Distance(transform.position, inBlockWith.transform.position) > 1.5f)
			{
				isBlocking = false;
				reachedGoal = false;
				inBlockWithScript.isBlocking = false;
				inBlockWithScript.getAnimator().SetBool(hash.isBlockingBool, false);
				anim.SetBool(hash.isBlockingBool, false);
			}

		}
		else if(mainScript.ballState == 6 || ((mainScript.playType == "punt" || mainScript.onsideKick) && mainScript.ballThrown))
		{
			target = mainScript.ball.transform.position;
		}
		else if(lookForBlockers)
		{
			target = findBlockTarget();
			if(target == Vector3.zero)
			{
				// Run blockers with nobody to block lead 2 ahead of the carrier. Pass blockers
				// stay put.
				if(blockType == 1)
				{
					if(mainScript.ballHolder != null)
					{
						target = mainScript.ballHolder.transform.position + new Vector3(0f, 0f, 2f);

						if(Vector3.Distance(transform.position, target) < .2f)
						{
							reachedGoal = true;
						}
						else
						{
							reachedGoal = false;
						}
					}
					else
						target = mainScript.ball.transform.position;
				}
				else
					target = transform.position;
			}
		}

		if(!reachedGoal && !mainScript.turnover)
		{
			float distToTarget = Vector3.Distance(transform.position, target);

			// Arriving within 0.25 advances the route. Catchers instead hold and face roster slot
			// 5.
			if(distToTarget > .25f)
				v = 1f;
			else
			{
				if(forceMove)
				{
					reachedGoal = true;
					if(mainScript.userOnOffense)
						axisScript.FaceDirection(gameObject, mainScript.curUserPlayers[5].transform.position);
					else
						axisScript.FaceDirection(gameObject, mainScript.curCompPlayers[5].transform.position);
				}
				else
				{
					// Next triple. With a path of length 7 the points at 1 and 4 are run, then 7 ≥
					// 7 switches the player to blocking.
					pathIndex +=3;

					if(path != null && pathIndex >= path.Length)
					{
						v = 1f;
						lookForBlockers = true;
					}
					else
					{
						v = 1f;
						
						if(coveringPlayerScript != null)
						{
							if(transform.position.z > mainScript.ballOn) //don't cover for OL - too hacky, different type of animation
								coveringPlayerScript.stunDur = getStunDuration();
						}
						
						// A path value of 3 gives speedMod 0.3.
						speedMod = path[pathIndex + 2] * .1f;
						target = new Vector3(path[pathIndex] * .5f * flipVal + mainScript.ballOnHash, 0f, path[pathIndex + 1] *.5f + mainScript.ballOn);
					}
				}
			}
		}
		else if(!mainScript.turnover)
		{
			v = 0f;
		}

		MovementManagement(v);

		// On pass plays a runner past the back line or a sideline is sent across the field. Past
		// the back line, z is pulled back to between 47.7 and 52.
		if(!forceMove && !mainScript.turnover && mainScript.playType == "pass")
		{
			if(transform.position.z > 52.5f)
			{
				if(transform.position.x < 0f)
					target = new Vector3(18f, 0f, 52f - Random.Range (0f, 4.3f));
				else
					target = new Vector3(-18f, 0f, 52f - Random.Range (0f, 4.3f));
			}
			else if(transform.position.x < -12.7f)
			{
				float futPosZ = Mathf.Max(mainScript.ballOn, transform.position.z + Random.Range (0f, 10f));
				
				target = new Vector3(18f, 0f, futPosZ);
			}
			else if(transform.position.x > 12.7f)
			{
				float futPosZ = Mathf.Max(mainScript.ballOn, transform.position.z + Random.Range (0f, 10f));
				target = new Vector3(-18f, 0f, futPosZ);
			}
		}
	}


	//RUN BALL HOLDER
	public void runOffenseBH()
	{
		float aiMod = 1f;

		// The quarterback behind the line asks for an open receiver every 10 frames of playTimer.
		if(position == "QB" && mainScript.playType == "pass" && transform.position.z < mainScript.ballOn - .4f)
		{
			if(mainScript.playTimer % 10 == 0)
			{
				mainScript.findOpenReceiver();
			}
	
			Vector3 rushers = findPassRushers();			

			// With no rusher in range, the quarterback stands and faces +z. Vector3.back means
			// rushers on both sides, and the quarterback steps up toward z 52.
			if(rushers == Vector3.zero)
			{
				aiMod = 0f;
				transform.rotation = Quaternion.LookRotation(new Vector3(0f, 0f, 52f));
			}
			else if(rushers != Vector3.back)
			{
				// A sidestep away from the rusher slows over time. At difficulty 5, max is 1000,
				// so at playTimer 200 speedMod is 0.4 − 0.2 = 0.2, and it stays at the 0.1 floor
				// from frame 300. Beyond |x| 7.5 the step also moves forward.
				float max = 1300 - (mainScript.difficulty * 60);
				speedMod = .4f - (mainScript.playTimer/max);
				if(speedMod < .1f)
					speedMod = .1f;

				if(rushers.x > transform.position.x)
				{
					target = transform.position + Vector3.left;
				}
				else
				{
					target = transform.position + Vector3.right;
				}

				if(Mathf.Abs(transform.position.x) > 7.5f)
					target = target + Vector3.forward;
			}
			else
				target = new Vector3(transform.position.x, 0f, 52f);
		}
		else if(position != "QB" && mainScript.playType == "run" && transform.position.z < mainScript.ballOn - .1f)
		{
			// A runner behind the line takes the hole from findHole once.
			if(!foundHole)
			{
				target = mainScript.findHole();
				foundHole = true;
			}
		}
		else
		{
			speedMod = 0f;
			// Past the line the carrier evades as in the turnover branch, with the turn sides
			// reversed, and heads for z 52 when clear.
			Vector3 enemyPos = findPotTacklers ();
			
			if(enemyPos != Vector3.zero)
			{
				Vector3 targetDir = enemyPos - transform.position;
				
				if(targetDir != Vector3.zero)
				{
					pivotPoint.transform.rotation = Quaternion.LookRotation(targetDir, Vector3.up);
					if(transform.position.x > enemyPos.x)
						pivotPoint.transform.rotation = pivotPoint.transform.rotation * Quaternion.Euler (0f, 80f, 0f);
					else
						pivotPoint.transform.rotation = pivotPoint.transform.rotation * Quaternion.Euler (0f, -80f, 0f);
					
					target = new Vector3(transform.position.x + pivotPoint.transform.forward.x, 0f, transform.position.z + pivotPoint.transform.forward.z);
					Debug.DrawLine(transform.position, target, Color.cyan);
					Debug.DrawLine(transform.position, enemyPos, Color.red);
				}
				else
					target = new Vector3(transform.position.x, 0f, 52f);
			}
			else
				target = new Vector3(transform.position.x, 0f, 52f);
		}

		MovementManagement(aiMod);
	}


	/// <summary>
	/// Looks only at curUserPlayers that are not blocking, within 3 and no more than 0.2 past the
	/// line. Returns the first such player's position, Vector3.back once one appears on each side
	/// of this player, or zero for none.
	/// </summary>
	Vector3 findPassRushers()
	{
		float tooClose = 3f;
		
		Vector3 foundPlayer = Vector3.zero;
		
		for(int i = 0; i < 11; i ++)
		{
			if(!mainScript.curUserScriptRef[i].isBlocking)
			{
				if(mainScript.curUserPlayers[i].transform.position.z < mainScript.ballOn + .2f)
				{
					float dist = Vector3.Distance (mainScript.curUserPlayers[i].transform.position, transform.position);
					
					if(dist < tooClose)
					{
						if(foundPlayer == Vector3.zero)
						{
							foundPlayer = mainScript.curUserPlayers[i].transform.position;
						}
						else
						{
							Vector3 newPos = mainScript.curUserPlayers[i].transform.position;

							if(foundPlayer.x < transform.position.x)
							{
								if(newPos.x > transform.position.x)
									return Vector3.back;
							}
							if(foundPlayer.x > transform.position.x)
							{
								if(newPos.x < transform.position.x)
									return Vector3.back;
							}
						}
					}
				}
			}
		}
		return foundPlayer;
	}
	
	/// <summary>
	/// The same scan for threats ahead in z, or behind after a turnover. Here threats on both sides
	/// return zero, as if none were near.
	/// </summary>
	Vector3 findPotTacklers()
	{
		float tooClose = 3f;
		
		Vector3 foundPlayer = Vector3.zero;
		
		for(int i = 0; i < 11; i ++)
		{
			if(!mainScript.curUserScriptRef[i].isBlocking)
			{
				if(mainScript.curUserPlayers[i].transform.position.z > transform.position.z && !mainScript.turnover || mainScript.curUserPlayers[i].transform.position.z < transform.position.z && mainScript.turnover)
				{
					float dist = Vector3.Distance (mainScript.curUserPlayers[i].transform.position, transform.position);
					
					if(dist < tooClose)
					{
						if(foundPlayer == Vector3.zero)
						{
							foundPlayer = mainScript.curUserPlayers[i].transform.position;
						}
						else
						{
							Vector3 newPos = mainScript.curUserPlayers[i].transform.position;
			
							if(foundPlayer.x < transform.position.x)
							{
								if(newPos.x > transform.position.x)
									return Vector3.zero;
							}
							if(foundPlayer.x > transform.position.x)
							{
								if(newPos.x < transform.position.x)
									return Vector3.zero;
							}
						}
					}
				}
			}
		}
		return foundPlayer;
	}
	

	/// <summary>
	/// Chooses the opposing roster from userOnOffense and turnover. Picks the nearest free player
	/// within 3 who is not diving, and only if that player is a defType 3 rusher or convergeOnBall
	/// is set. Returns zero when there is none.
	/// </summary>
	Vector3 findBlockTarget()
	{
		List<GameObject> defendingPlayers;
		if(mainScript.userOnOffense)
		{
			if(mainScript.turnover)
				defendingPlayers = mainScript.curUserPlayers;
			else
				defendingPlayers = mainScript.curCompPlayers;
		}
		else
		{
			if(mainScript.turnover)
				defendingPlayers = mainScript.curCompPlayers;
			else
				defendingPlayers = mainScript.curUserPlayers;
		}
		
		float tooClose = 3f;

		float closestDist = 100f;
		GameObject newTarget = null;

		for(int i =0; i < 11; i ++)
		{
			GameObject player = defendingPlayers[i];
			float dist = Vector3.Distance(transform.position, player.transform.position);


			PlayerAI script = player.GetComponent<PlayerAI>();
			if(dist < tooClose && dist < closestDist && player != inBlockWith && !script.isBlocking)
			{
				if(script.defType == 3 || mainScript.convergeOnBall)
				{
					if(script.tackleType == 0)
					{
						newTarget = player;
						closestDist = dist;
					}
				}
			}
		}


		if(newTarget == null)
		{
			return Vector3.zero;
		}

		// Aims 0.8 × distance ahead of the defender along its facing, to meet it on its way.
		return newTarget.transform.position + newTarget.transform.forward.normalized * closestDist * .8f;
	}

	/// <summary>
	/// Block length in frames. Example: blocking 60 + 10 + 20 = 90 against blockBreaking 50 + 20 =
	/// 70. A user offense at difficulty 5 with equal scores adds 10, and a pass play adds 20, for
	/// 120. Early in the play startTime might be 15 + 12 = 27, giving 27 + (120 − 70) × 2 = 127.
	/// </summary>
	int getBlockDuration(PlayerAI defScript)
	{
		int te = blocking + Random.Range(0, 25) + 20;
		int def = defScript.getBlockBreaking() + Random.Range(0, 25);

		if(mainScript.turnover)
			def += 25;

		int startTime = 0;

		if(mainScript.userOnOffense)
		{
			te += (mainScript.difficulty * 2) + (mainScript.compScore - mainScript.userScore);
			if(mainScript.playType == "run")
			{
				te += mainScript.difficulty;
				te += (mainScript.conseqPassPlays * 4);
				te += ((mainScript.totalPassPlays - mainScript.totalRunPlays) * 3);
			}
			else
			{
				te += (mainScript.difficulty * 4);
				te += (mainScript.conseqRunPlays * 7);
				te += ((mainScript.totalRunPlays - mainScript.totalPassPlays) * 3);
			}

			if(mainScript.playTimer < 200)
				startTime = mainScript.difficulty * 3 + Random.Range(10, 20);
		}
		else
		{
			te += (14-mainScript.difficulty);
			if(mainScript.playTimer < 200)
				startTime = Random.Range (10, 15);
		}

		// te is raised to at least def + 1, so the result is at least startTime + 2.
		if(te < def)
			te = def + 1;

		return startTime + ((te - def) * 2);
	}


	bool breakTackle(int tackleBreak, int tackle)
	{
		int chance;
		if(onUserTeam)
		{
			// Percent chance out of 100. Tackle break 60 against tackling 50 gives max(10, 25) =
			// 25, minus difficulty 5, so 20%. A computer carrier gets 25 + (5 − 7) = 23, plus the
			// score gap divided by 1.5.
			chance = (int)Mathf.Max((tackleBreak / 6f), (tackleBreak - tackle) * 2.5f) - mainScript.difficulty;
		}
		else
		{
			chance = (int)Mathf.Max((tackleBreak / 6f), (tackleBreak - tackle) * 2.5f) + ((mainScript.difficulty-7));
			chance += (int)((mainScript.compScore - mainScript.userScore) / 1.5f);
		}
		return (Random.Range(0, 100) < chance);
	}

	int getStunDuration()
	{

		// Integer results: difficulty 5 gives (int)(6.25 − 1) = 5 on user offense, and 4 − 5/3 = 3
		// otherwise.
		if(mainScript.userOnOffense)
		{
			return (int)((mainScript.difficulty*1.25 - 1));
		}
		else
		{
			return (4 - mainScript.difficulty/3);
		}
	}

	bool checkForFumble(int fum)
	{
		// There is no fumble on a point-after attempt, a punt or a turnover.
		if(mainScript.runningPat || mainScript.playType == "punt" || mainScript.turnover)
		{
			return false;
		}
		else
		{
			if(mainScript.ballHolderScript.position == "QB")
			{
				if(mainScript.ballHolder.transform.position.z > mainScript.ballOn)
				{
					print("QB SCrammbling - inc fumb chance");
					fum = fum - 15;
				}
			}

			// A fumble happens only on a roll of exactly 1 from [0, fum), about 1 in fum. For
			// example fumbling 40 gives 1/40, and a quarterback past the line rolls against 25.
			int fumCheck = Random.Range (0, fum);
			return (fumCheck == 1);
		}
	}

	public void setCatchType(int i)
	{
		caughtAnim = true;
		// Types below 4 turn non-quarterbacks toward roster slot 5. Types above 4 enable animator
		// layer 1 and face the target if it is over 1 away. Type 4 does neither.
		anim.SetInteger(hash.catchTypeInt, i);

		if(i < 4 && getPosition() != "QB")
		{
			if(mainScript.userOnOffense)
				axisScript.FaceDirection(gameObject, mainScript.curUserPlayers[5].transform.position);
			else
				axisScript.FaceDirection(gameObject, mainScript.curCompPlayers[5].transform.position);
		}
		else if(i > 4)
		{
			anim.SetLayerWeight(1, 1f);
			if(Vector3.Distance(target, transform.position) > 1f && getPosition() != "QB")
				axisScript.FaceDirection(gameObject, target);
		}

		//shift for diving catches
		if(i == 3)
		{
			// A diving catch raises and widens the collider. setupOffPlay restores it to 0.9 and
			// 0.2.
			GetComponent<CapsuleCollider>().center = new Vector3(0f, 1.65f, 0f);
			GetComponent<CapsuleCollider>().radius = .4f;
			reachedGoal = true;
			if(Vector3.Distance(transform.position, target) < 1f)
				transform.position = target;
			float rot = transform.rotation.eulerAngles.y;
			float horiMod = axisScript.GetXSlope(rot) * .462f;
			float vertMod = axisScript.GetZSlope(rot) * .284f;

			// The slide point lies ahead of the player, scaled 0.462 in x and 0.284 in z from the
			// helper's slopes for the current heading.
			shiftPos = new Vector3(transform.position.x + horiMod, 0f, transform.position.z + vertMod);
		}
	}

	/// <summary>
	/// Sends a receiver to a catch point. A point outside the field is moved to the boundary where
	/// the ball's flight line crosses it. v 0.5 only counts as moving.
	/// </summary>
	public void gotoCatchPos(Vector3 dest)
	{
		forceMove = true;
		reachedGoal = false;

		//reset speed
		speedMod = 0f;

		//if going outside bounds, need to compensate
		target = dest;
		v = .5f; 

		distAdj = ballScript.passVelocity/10f;
		heightAdj = ballScript.passVelocity/15f;

		//check bounds
		if(dest.x > 12.7f)
		{
			//find angle
			float catchAng = 90f - ballScript.ballRotation;
			
			//distance to side
			float distFromSide = 12.7f - mainScript.ball.transform.position.x;
			
			// Example: ballRotation 60 gives catchAng 30, and ball x 2.7 gives distFromSide 10, so
			// z = ball z + 5.77 + 0.2.
			float distFromFront = Mathf.Tan(catchAng * Mathf.Deg2Rad) * distFromSide;
			
			target = new Vector3(12.7f, 0f, distFromFront + mainScript.ball.transform.position.z + .2f);
		}
		else if(dest.x < -12.7f)
		{
			float catchAng = ballScript.ballRotation - 270f;
			
			//distance to side
			float distFromSide = 12.7f + mainScript.ball.transform.position.x;
			
			float distFromFront = Mathf.Tan(catchAng * Mathf.Deg2Rad) * distFromSide;
			target = new Vector3(-12.7f, 0f, distFromFront + mainScript.ball.transform.position.z + .2f);
		}
		else if(dest.z > 52.5f)
		{
			if(dest.x > 0f)
			{
				float catchAng = ballScript.ballRotation;
				// The back-line case measures from roster slot 5 in curUserPlayers.
				float distFromBack = 52.5f - mainScript.curUserPlayers[5].transform.position.z;
				float distFromSide = Mathf.Tan(catchAng * Mathf.Deg2Rad) * distFromBack;
				target = new Vector3(mainScript.curUserPlayers[5].transform.position.x + distFromSide, 0f, 52.5f);
			}
			else
			{
				float catchAng = 360f - ballScript.ballRotation;
				float distFromBack = 52.5f - mainScript.curUserPlayers[5].transform.position.z;
				float distFromSide = Mathf.Tan(catchAng * Mathf.Deg2Rad) * distFromBack;
				target = new Vector3(mainScript.curUserPlayers[5].transform.position.x - distFromSide, 0f, 52.5f);
			}
		}
	}



	/// <summary>
	/// Loads an offensive path. path[0] is blockType and path[1..3] is the first point and speed.
	/// It also restores speed and the standing collider after any dive.
	/// </summary>
	public void setupOffPlay(short[] p, int flip)
	{

		if(position == "QB" && mainScript.playType == "run")
		{
			speed = runPlaySpeed;
		}
		else
		{
			speed = savedSpeed;
		}

		flipVal = flip;
		lookForBlockers = false;

		sprint = 60;
		onOffense = true;
		forceMove = false;
		reachedGoal = false;
		path = p;
		pathIndex = 1;
		shiftPos = Vector3.zero;
		
		blockType = p[0];
		
		target = new Vector3(path[1] * .5f * flipVal + mainScript.ballOnHash, 0f, path[2] *.5f + mainScript.ballOn);
		speedMod = path[3] * .1f;

		caughtAnim = false;

		GetComponent<CapsuleCollider>().center = new Vector3(0f, .9f, 0f);
		GetComponent<CapsuleCollider>().radius = .2f;
		anim.SetLayerWeight(1, 1f);
	}

	public float getSpeed()
	{
		return speed;
	}

	/// <summary>
	/// Plain accessors, read mostly by other players' scripts during tackles and blocks.
	/// </summary>
	public int getTackleBreaking()
	{
		return tackleBreaking;
	}

	public int getFumbling()
	{
		return fumbling;
	}

	public int getCatching()
	{
		return catching;
	}

	public int getBlocking()
	{
		return blocking;
	}

	public int getThrowingAccuracy()
	{
		return throwingAccuracy;
	}

	public int getKickingPower()
	{
		return kickingPower;
	}

	public int getKickingAccuracy()
	{
		return kickingAccuracy;
	}

	public int getBlockBreaking()
	{
		return blockBreaking;
	}

	public int getTackling()
	{
		return tackling;
	}

	public int getNumber()
	{
		return number;
	}

	public string getName()
	{
		return playerName;
	}

	public string getPosition()
	{
		return position;
	}

	public Animator getAnimator()
	{
		return anim;
	}

	public void resetSpeed()
	{
		// Drops any path or pass-rush speed bonus.
		speedMod = 0f;
	}

	public void setPlayInfo(int stance, int playType)
	{
		// Must run between plays. It clears every tackle, block and catch flag, and sets
		// tackleTimer to 30 so players can block again.
		foundHole = false;
		caughtAnim = false;
		anim.SetBool("PlayActive", false);
		anim.SetInteger("Stance", stance);
		anim.SetInteger("PlayType", playType);
		anim.SetBool("IsBlocking", false);
		anim.SetBool("HasBall", false);
		setTackleType(0);
		anim.SetInteger("CatchType", 0);
		lookForBlockers = false;
		isTackled = false;
		isBlocking = false;
		inBlockWith = null;
		inBlockWithScript = null;
		tackleTimer = 30;
	}

	public void setPlayActive(bool act)
	{
		anim.SetBool("PlayActive", act);
	}

	public void setTackleType(int t)
	{
		// Always use this rather than writing tackleType, so the field and the animator stay in
		// sync.
		tackleType = t;
		anim.SetInteger("TackleType", t);
	}
}
