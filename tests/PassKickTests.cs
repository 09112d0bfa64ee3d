/*
 * Checks passing and kicking by scripting a Match and reading the shared GameSetup through Game or
 * scene objects through Session. It covers the user's pass circle, throw, catch, drop, deflection
 * and interception, the computer quarterback's reads and throws, the kick meter, kickoffs, onside
 * kicks, punts and field goals. Helpers such as Offense, DropBack, Throw, Meet, ComputerPass,
 * OnlyWide, FieldGoal and Kicked set up a situation and return the same Match, so each test chains
 * further Do, Move, Snap and Tackle steps onto it. Scenarios inside one test always start again
 * from a new Match.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PassKickTests
{
	/// <summary>
	/// Reads through to Match.Game on every access rather than holding its own copy.
	/// </summary>
	static GameSetup Game { get { return Match.Game; } }

	/// <summary>
	/// Starts a match in which the user chose to receive and plays out the kickoff return to
	/// returnedTo, 30 by default; later snaps build on the spot this leaves.
	/// </summary>
	static Match Offense(float returnedTo = 30f) { return new Match().Do("click SelectKickReturn").ReceiveKickoff(returnedTo); }

	/// <summary>
	/// Returns the most recent recorded line that starts with prefix, or null when none does; used
	/// to check which announcer or crowd clip played last.
	/// </summary>
	static string Last(Match m, string prefix) { return m.Lines.LastOrDefault(l => l.StartsWith(prefix)); }

	/// <summary>
	/// Builds the "userN" name the Match steps expect from the object's index in curUserPlayers.
	/// </summary>
	static string Slot(GameObject go) { return "user" + Game.curUserPlayers.IndexOf(go); }

	/// <summary>Shotgun, fly away: the QB takes the snap and the pass circle follows the pointer.</summary>
	static Match DropBack(Match m) { return m.Snap(5, 3).Do("collide ball user5"); }

	/// <summary>Aims at a screen point, clicks, and the QB reaches the end of his throwing animation.</summary>
	static Match Throw(Match m, float x, float y) { return m.Do("mouse " + x + " " + y, "wait 0.1", "mousedown", "mouseup", "anim user5 QBThrowEnd", "wait 0.02"); }

	[Fact]
	public void ThePassCircleFollowsThePointerAndGrowsWhileTheQuarterbackMoves()
	{
		// Settles the circle at a near pointer position before sampling its z and scale as the
		// baseline.
		Match m = DropBack(Offense()).Do("mouse 512 450", "wait 0.5");
		Transform circle = Session.Object("passCircle").transform;
		float near = circle.position.z, still = circle.localScale.x;
		// Moving the pointer from y 450 to y 560 must carry the circle more than 3 units further
		// along z within 0.1 seconds.
		m.Do("mouse 512 560", "wait 0.1");
		Assert.True(circle.position.z > near + 3f);
		// Back at the first pointer position with the QB in Locomotion, the circle's scale must
		// grow by more than 0.5, so movement widens it.
		m.Do("mouse 512 450", "anim user5 Locomotion", "wait 0.5");
		Assert.True(circle.localScale.x > still + 0.5f);
	}

	[Fact]
	public void AClickThrowsInsideTheCircleAndTheNearestReceiverCatchesIt()
	{
		Match m = DropBack(Offense()).Do("mouse 512 540", "wait 0.5");
		Vector3 aim = Session.Object("passCircle").transform.position;
		// Half the scale is the radius, so a circle of scale 4 allows the destination up to 2.01
		// units from its centre.
		float radius = Session.Object("passCircle").transform.localScale.x / 2f;
		m.Do("mousedown", "mouseup", "wait 0.02");
		Assert.True(Vector3.Distance(aim, Game.passDestination) <= radius + 0.01f);
		Assert.Equal(Game.passDestination, Session.Object("passDestAnim").transform.position);
		// The attempt is not counted on the click but only once the throw animation ends.
		Assert.Equal(0, Game.qbAtt);
		m.Do("anim user5 QBThrowEnd", "wait 0.02");
		Assert.Equal(2, Game.ballState);
		Assert.Equal(1, Game.qbAtt);
		// The receiver nearest the landing point goes for it.
		string receiver = Slot(Game.passTarget);
		Assert.True(Enumerable.Range(6, 5).All(i => Vector3.Distance(Game.curUserPlayers[i].transform.position, Game.passDestination)
			>= Vector3.Distance(Game.passTarget.transform.position, Game.passDestination)));
		Vector3 d = Game.passDestination;
		// The rating is raised before the ball arrives so that the catch animation starts, as
		// checked next; the ball comes in 2 units short of the spot at height 1.2.
		Match.Ai(receiver).catching = 100;
		m.Move(receiver, d.x, d.z).Do("anim " + receiver + " Idle").Move("ball", d.x, d.z - 2f, 1.2f).Do("wait 0.04");
		Assert.True(Match.Ai(receiver).caughtAnim);
		m.Do("collide ball " + receiver);
		Assert.Same(Game.passTarget, Game.ballHolder);
		Assert.Equal(1, Game.qbComp);
		int row = Match.Ai(receiver).statsIndex;
		Assert.Equal(1, Game.receptions[row]);
		Match.Sure(receiver);
		m.Tackle("comp8", receiver).Do("wait 2.6");
		// Expected yards rescale the distance from 18.06 by 50 / 24 and round: a ball spotted at
		// 30.06 gives 12 / 24 * 50 = 25 yards, and the same number must appear in the receiver's
		// row and the user's passing total.
		int yards = Mathf.RoundToInt((Game.ballOn - 18.06f) / 24f * 50f);
		Assert.Equal(yards, Game.recYards[row]);
		Assert.Equal(yards, Game.uPassYards);
	}

	[Fact]
	public void ABallThatReachesTheGroundIsIncomplete()
	{
		Match m = Throw(DropBack(Offense()), 512, 540);
		Vector3 d = Game.passDestination;
		// Bringing the ball to the destination at height 0.1 ends the play at once; after the 2.6
		// second pause it is second and ten with no completion.
		m.Move("ball", d.x, d.z, 0.1f).Do("wait 0.04");
		Assert.False(Game.playActive);
		m.Do("wait 2.6");
		Assert.Equal(2, Game.down);
		Assert.Equal(0, Game.qbComp);
		Assert.Equal("2nd & 10", Session.Text("downAndDist"));
	}

	/// <summary>Puts a player where the pass comes down, in the Idle state, and brings the ball to him.</summary>
	static Match Meet(Match m, string player)
	{
		Vector3 d = Game.passDestination;
		// The player is put on the spot in Idle, the ball starts 2 units short at height 1.2, and
		// the collision is sent after 0.04 seconds, so the outcome turns on the rating set
		// beforehand.
		return m.Move(player, d.x, d.z).Do("anim " + player + " Idle").Move("ball", d.x, d.z - 2f, 1.2f).Do("wait 0.04", "collide ball " + player);
	}

	[Fact]
	public void AReceiverByHisRatingDropsItAndADefenderKnocksItDownOrIntercepts()
	{
		Match m = Throw(DropBack(Offense()), 512, 540);
		string receiver = Slot(Game.passTarget);
		// A catching rating of -60 gives a drop: no holder, ballState stays 2 and droppedPass is
		// the last announcer clip; the 2 second wait lets the play run first.
		Match.Ai(receiver).catching = -60;
		Meet(m.Do("wait 2"), receiver);
		Assert.Null(Game.ballHolder);
		Assert.Equal(2, Game.ballState);
		Assert.StartsWith("audio Announcer(Clone) droppedPass", Last(m, "audio Announcer"));

		m = Throw(DropBack(Offense()), 512, 540);
		// With the same low rating the defender comp9 deflects the pass; with 100 in the next
		// scenario he intercepts, which sets turnover and counts against the user.
		Match.Ai("comp9").catching = -60;
		Meet(m, "comp9");
		Assert.Null(Game.ballHolder);
		Assert.StartsWith("audio Announcer(Clone) deflectedPass", Last(m, "audio Announcer"));

		m = Throw(DropBack(Offense()), 512, 540);
		Match.Ai("comp9").catching = 100;
		Meet(m, "comp9");
		Assert.Same(Game.curCompPlayers[9], Game.ballHolder);
		Assert.True(Game.turnover);
		Assert.Equal(1, Game.qbInts);
		Assert.Equal(1, Game.uTurnovers);
		Assert.Equal("INTERCEPTION", Session.Text("staticText"));
		// After the turnover the user tackles with the player he was given.
		Match.Sure("comp9");
		m.Tackle(Slot(Game.userPlayer), "comp9");
		Assert.False(Game.playActive);
	}

	[Fact]
	public void ACatchCarriedIntoTheEndZoneCountsATouchdownForTheQuarterbackAndReceiver()
	{
		Match m = Throw(DropBack(Offense()), 512, 540);
		string receiver = Slot(Game.passTarget);
		Match.Ai(receiver).catching = 100;
		// Carrying the caught ball to z 48.5 credits the touchdown to the QB and to the receiver's
		// stats row; after key p the labels show 1 touchdown and 100% from one attempt and one
		// completion.
		Meet(m, receiver).Move(receiver, 0f, 48.5f).Do("wait 0.04");
		Assert.Equal(1, Game.qbTDs);
		Assert.Equal(1, Game.tds[Match.Ai(receiver).statsIndex]);
		m.Do("wait 2.6", "key p");
		Assert.Equal("1", Session.Text("qbTDs"));
		Assert.Equal("100%", Session.Text("qbAccur"));
	}

	[Fact]
	public void AQuarterbackWhoRunsPastTheLineBecomesARunnerAndTheDefenceConverges()
	{
		Match m = DropBack(Offense()).Do("wait 0.1");
		Assert.True(Session.Active("passCircle"));
		// One unit past ballOn counts as crossing the line: the play converges on the ball, the
		// circle hides and every user player looks for blockers.
		m.Move("user5", 0f, Game.ballOn + 1f).Do("wait 0.04");
		Assert.True(Game.convergeOnBall);
		Assert.False(Session.Active("passCircle"));
		Assert.All(Game.curUserScriptRef, p => Assert.True(p.lookForBlockers));
	}

	static Match ComputerPass(float returnedTo = 25f)
	{
		Match m = null;
		// Retries with seeds 1 to 19 until the computer calls a pass; if none does, the last match
		// is returned anyway.
		for (int seed = 1; seed < 20 && (m == null || Game.playType != "pass"); seed++)
			m = new Match(seed).Do("click SelectKickoff").KickOff(returnedTo).Defend().Do("collide ball comp5");
		return m;
	}

	/// <summary>Leaves one receiver wide at the spot, the others in the middle, where the QB does not look, and clears the user's defenders but user0.</summary>
	static Match OnlyWide(Match m, int receiver, float x, float z)
	{
		// The chosen receiver goes to (x, z) and the other computer receivers among slots 6 to 10
		// stand at x 0 just behind ballOn; user players 1 to 10 go to x 12, 31 to 40 units past
		// ballOn, leaving user0 as the only defender nearby.
		for (int r = 6; r < 11; r++) m.Move("comp" + r, r == receiver ? x : 0f, r == receiver ? z : Game.ballOn - 1f);
		for (int i = 1; i < 11; i++) m.Move("user" + i, 12f, Game.ballOn + 30f + i);
		return m;
	}

	[Fact]
	public void TheComputersQuarterbackStepsAwayFromARusherAndThrowsToAnOpenReceiver()
	{
		Match m = ComputerPass();
		Vector3 qb = Session.Object("comp5").transform.position;
		// A rusher one unit to the QB's right must make him aim for a point to his left.
		m.Move("user1", qb.x + 1f, qb.z).Do("wait 0.04");
		Assert.True(Match.Ai("comp5").target.x < qb.x);
		// With user0 half a unit from receiver 8 the QB holds the ball; once user0 moves 10 units
		// past ballOn the throw starts.
		OnlyWide(m, 8, -8f, Game.ballOn + 4f).Move("user0", -8f, Game.ballOn + 4.5f).Do("wait 0.4");
		Assert.False(Game.throwStarted);
		m.Move("user0", 0f, Game.ballOn + 10f).Do("wait 0.2");
		Assert.True(Game.throwStarted);
		// Led along his way by the distance, with an error that grows with difficulty.
		Assert.InRange(Vector3.Distance(Game.passDestination, new Vector3(-8f, 0f, Game.ballOn + 4f)), 3f, 7f);
		m.Do("anim comp5 QBThrowEnd", "wait 0.02");
		Assert.Equal(2, Game.ballState);
		Assert.Same(Game.curCompPlayers[8], Game.passTarget);
		// From a deep drop, a receiver near the goal line is led past the back of the end zone:
		// the throw is held at the back line, still out wide with him.
		m = ComputerPass(5f);
		// Returned to 5, the receiver is 2 past ballOn and the QB 12 behind it; after waiting up
		// to 2 seconds in 0.1 steps for the throw, the destination's x must still lie between 6
		// and 10.
		OnlyWide(m, 9, 8f, Game.ballOn + 2f).Move("user0", -10f, Game.ballOn - 5f).Move("comp5", 0f, Game.ballOn - 12f);
		for (int i = 0; i < 20 && !Game.throwStarted; i++) m.Do("wait 0.1");
		Assert.InRange(Game.passDestination.x, 6f, 10f);
	}

	[Fact]
	public void TheComputersQuarterbackWhoRunsPastTheLineHasHisTeammatesBlock()
	{
		// Once the computer QB crosses the line every computer player blocks with type 1 and every
		// user player with type 0.
		Match m = ComputerPass().Move("comp5", 0f, Game.ballOn + 1f).Do("wait 0.04");
		Assert.True(Game.convergeOnBall);
		Assert.All(Game.curCompScriptRef, p => Assert.Equal(1, p.blockType));
		Assert.All(Game.curUserScriptRef, p => Assert.Equal(0, p.blockType));
	}

	/// <summary>The computer throws to its one open receiver and the user's defender is under the ball.</summary>
	static Match UnderTheBall(int catching)
	{
		// Leaves receiver 9 alone out wide, waits up to 2 seconds for the throw, then stands user0
		// half a unit beyond the destination with the ball 1 unit short at height 1.2.
		Match m = OnlyWide(ComputerPass(), 9, 8f, Game.ballOn + 4f).Move("user0", 0f, Game.ballOn + 10f);
		for (int i = 0; i < 20 && !Game.throwStarted; i++) m.Do("wait 0.1");
		m.Do("anim comp5 QBThrowEnd", "wait 0.02");
		Match.Ai("user0").catching = catching;
		Vector3 d = Game.passDestination;
		return m.Move("user0", d.x, d.z + 0.5f).Do("anim user0 Idle").Move("ball", d.x, d.z - 1f, 1.2f).Do("wait 0.04");
	}

	[Fact]
	public void TheUsersDefenderGoesForTheInterceptionOrKnocksItDown()
	{
		// At -60 user0 still starts the catch animation, but the collision leaves the ball loose
		// and counts a knockdown on his stats row.
		Match m = UnderTheBall(-60);
		Assert.True(Match.Ai("user0").caughtAnim);
		m.Do("collide ball user0");
		Assert.Null(Game.ballHolder);
		Assert.Equal(1, Game.knockdowns[Match.Ai("user0").statsIndex]);

		m = UnderTheBall(100);
		// At 100 the same collision makes user0 the holder and records the interception for the
		// user and in his row, with the cheering crowd clip.
		m.Do("collide ball user0");
		Assert.Same(Game.curUserPlayers[0], Game.ballHolder);
		Assert.Equal(1, Game.userInts);
		Assert.Equal(1, Game.ints[Match.Ai("user0").statsIndex]);
		Assert.Equal("INTERCEPTION", Session.Text("staticText"));
		Assert.Contains("audio QBAudio crowdClips2", m.Lines);
	}

	[Fact]
	public void TheKickMeterFixesThePowerThenTheAimAndTheKickFollowsBoth()
	{
		// SelectPlay1 on a kickoff opens the meter; after 0.3 seconds the power bar must sit at
		// -234 + 48 = -186 and 0.6 seconds later at -122.
		Match m = new Match().Do("click SelectKickoff", "click SelectPlay1", "wait 0.3");
		Transform power = Session.Object("powerBar").transform, aim = Session.Object("aimBar").transform;
		KickControlScript meter = Session.Object("kickControlBG").GetComponent<KickControlScript>();
		Assert.True(Session.Active("kickBG"));
		Assert.Equal(-234f + 16 * 3f, power.localPosition.y);
		m.Do("wait 0.6");
		Assert.Equal(-110f - 4 * 3f, power.localPosition.y);
		// The first space fixes the power: the bar's y is stored here and must not move while the
		// aim bar swings.
		m.Do("key space");
		float y = power.localPosition.y, kickerPower = Game.curUserScriptRef[6].getKickingPower();
		Assert.True(Session.Active("aimBar"));
		m.Do("wait 0.2");
		Assert.Equal(y, power.localPosition.y);
		// The aim swings faster the less accurate the kicker: 1 + (100 - accuracy) / 50 degrees a frame.
		float step = 1f + (100 - Game.curUserScriptRef[6].getKickingAccuracy()) * 0.02f;
		// After 0.2 seconds the aim has turned 11 steps below 360; a kicker with accuracy 75 gives
		// a step of 1.5 and an angle of 343.5.
		Assert.Equal(360f - 11 * step, aim.eulerAngles.z, 2);
		m.Do("key space");
		Assert.True(Game.playActive);
		// The second space starts the play; the angle read here sets the landing x as angle / 3
		// plus the hash.
		float angle = meter.getKickAngle();
		m.Do("anim user6 KickBallEnd", "wait 0.02");
		Vector3 landing = Session.Object("landingSpot").transform.position;
		Assert.Equal(angle / 3f + Game.ballOnHash, landing.x, 3);
		// With y at -122 the bar gives (124 - 12) / 1.24 = 90.32, and a kicker power of 88 then
		// lands the kick (88 + 90.32) / 2 / 3.5 + 2, about 27.47, past ballOn.
		Assert.Equal(Game.ballOn + (kickerPower + (124f - (Mathf.Abs(y) - 110f)) / 1.24f) / 2f / 3.5f + 2f, landing.z, 2);
		Assert.False(Session.Active("kickBG"));
	}

	[Fact]
	public void AnOnsideKickStartsFromTheOnsideAngleAndGoesOnTheFirstPress()
	{
		Match m = new Match().Do("click SelectKickoff", "click SelectPlay3", "wait 0.3");
		Assert.True(Game.onsideKick);
		// An onside kick starts its aim at 317 degrees and the first space already starts the
		// play, with no power step.
		Assert.Equal(317f, Session.Object("aimBar").transform.eulerAngles.z, 2);
		m.Do("key space");
		Assert.True(Game.playActive);
	}

	/// <summary>Fourth down after three sacks from the user's 38, then the field goal unit.</summary>
	static Match FieldGoal(float returnedTo)
	{
		Match m = Offense(returnedTo);
		// Three pass plays on which comp0 tackles the QB lead to fourth down; then the two spaces
		// kick, user5 takes the snap and user6 finishes the kick.
		for (int i = 0; i < 3; i++)
		{
			m.Snap(5, 3).Do("collide ball user5");
			Match.Sure("user5");
			m.Tackle("comp0", "user5").Do("wait 2.6");
		}
		return m.Do("click SelectPlay1", "wait 0.3", "key space", "key space", "collide ball user5", "anim user6 KickBallEnd", "wait 0.02");
	}

	[Fact]
	public void AFieldGoalBetweenThePostsAndHighEnoughScoresThreeAndTheBallChangesHands()
	{
		Match m = FieldGoal(5f);
		Assert.Equal(5, Game.ballState);
		// At x 1 and z 53.1 a height of 1.7 is good for 3 points; at height 1.5 it is no good and
		// the ball goes over at 48 - spot, so a spot of 20 gives 28.
		m.Move("ball", 1f, 53.1f, 1.7f).Do("wait 0.04");
		Assert.Equal("IT'S GOOD", Session.Text("staticText"));
		m.Do("wait 2.6");
		Assert.Equal(3, Game.userScore);
		Assert.True(Game.userOnOffense && Session.Active("offPlayGraphics8"));

		m = FieldGoal(5f);
		float spot = Game.ballOn;
		m.Move("ball", 1f, 53.1f, 1.5f).Do("wait 0.04");
		Assert.Equal("NO GOOD", Session.Text("staticText"));
		m.Do("wait 2.6");
		Assert.Equal(0, Game.userScore);
		Assert.False(Game.userOnOffense);
		Assert.Equal(48f - spot, Game.ballOn, 2);

		// A ball grounded at z 40, short of the posts, is no good as well.
		m = FieldGoal(5f).Move("ball", 0f, 40f, 0.1f).Do("wait 0.04");
		Assert.Equal("NO GOOD", Session.Text("staticText"));
	}

	/// <summary>The user's opening kickoff, kicked.</summary>
	static Match Kicked(int play = 1, string pause = "wait 0.3")
	{
		// The pause between the play choice and the first space can be lengthened, as the
		// first-kickoff test does with 2.1 seconds.
		return new Match().Do("click SelectKickoff", "click SelectPlay" + play, pause, "key space", "key space", "anim user6 KickBallEnd", "wait 0.02");
	}

	[Fact]
	public void AKickoffShowsWhereItComesDownAndTheReturnerTakesItThere()
	{
		// Once the kickoff call is over, the first kickoff of the game has its own.
		Match m = Kicked(1, "wait 2.1");
		Vector3 landing = Session.Object("landingSpot").transform.position;
		Assert.True(Game.landingSpot.renderer.enabled);
		// The returner comp9 stands exactly on the landing spot; catching there is a turnover, and
		// a tackle at z 30 gives the computer the ball at 48 - 30 = 18.
		Assert.Equal(landing, Session.Object("comp9").transform.position);
		Assert.Contains(m.Lines, l => l.StartsWith("audio Announcer(Clone) firstKickoff"));
		m.Move("ball", landing.x, landing.z, 1.5f).Do("collide ball comp9");
		Assert.Same(Game.curCompPlayers[9], Game.ballHolder);
		Assert.True(Game.turnover);
		Match.Sure("comp9");
		m.Move("comp9", 0f, 30f).Tackle("user3", "comp9").Do("wait 2.6");
		Assert.False(Game.userOnOffense);
		Assert.Equal(18f, Game.ballOn, 0);
	}

	[Fact]
	public void AKickNobodyCatchesGoesLiveWhereItLandsForAPlayerOnHisFeet()
	{
		Match m = Kicked();
		Vector3 landing = Session.Object("landingSpot").transform.position;
		// An uncaught ball reaching the landing spot at height 0.1 sets ballState 6 and hides the
		// marker; comp2 in Idle can then pick it up.
		m.Move("ball", landing.x, landing.z, 0.1f).Do("wait 0.04");
		Assert.Equal(6, Game.ballState);
		Assert.False(Game.landingSpot.renderer.enabled);
		m.Do("anim comp2 Idle", "collide ball comp2");
		Assert.Same(Game.curCompPlayers[2], Game.ballHolder);
	}

	[Fact]
	public void AKickoffOutOfBoundsOrAPuntPastFortyEightEndsThePlay()
	{
		// x 13 is past the sideline, so the kick ends the play and the computer starts at 16.8.
		Match m = Kicked().Move("ball", 13f, 30f, 1f).Do("wait 0.04");
		Assert.False(Game.playActive);
		m.Do("wait 2.6");
		Assert.False(Game.userOnOffense);
		Assert.Equal(16.8f, Game.ballOn);

		m = Offense();
		for (int i = 0; i < 3; i++)
		{
			m.Snap(5, 3).Do("collide ball user5");
			Match.Sure("user5");
			m.Tackle("comp0", "user5").Do("wait 2.6");
		}
		// SelectPlay2 on fourth down is the punt; a punt at z 48.5 ends the play and the computer
		// takes over at 9.6.
		m.Do("click SelectPlay2", "wait 0.3", "key space", "key space", "collide ball user6", "anim user6 KickBallEnd", "wait 0.02").Move("ball", 0f, 48.5f, 1f).Do("wait 0.04");
		Assert.False(Game.playActive);
		m.Do("wait 2.6");
		Assert.False(Game.userOnOffense);
		Assert.Equal(9.6f, Game.ballOn, 2);
	}

	[Fact]
	public void TheComputersPuntPutsTheUsersReturnerUnderIt()
	{
		Match m = new Match().Do("click SelectKickoff").KickOff(25f);
		// Forcing down to 3 before the computer's play makes the tackle bring fourth down, on
		// which the computer shows its punt formation.
		Game.down = 3;
		m.ComputerCarrier();
		Match.Sure(Match.Carrier());
		m.Move(Match.Carrier(), 0f, Game.ballOn).Tackle("user3", Match.Carrier()).Do("wait 2.6");
		Assert.Equal("OFFENSE: PUNT", Session.Text("formationHelpTxt"));
		m.Do("click SelectPlay3").UntilSnap().Do("collide ball comp6", "anim comp6 KickBallEnd", "wait 0.02");
		Vector3 landing = Session.Object("landingSpot").transform.position;
		Assert.Same(Game.curUserPlayers[9], Game.userPlayer);
		// The returner user9 is put at the landing z plus 0.5, capped at 43.1: a landing at 45
		// places him at 43.1.
		Assert.Equal(Mathf.Min(landing.z + 0.5f, 43.1f), Session.Object("user9").transform.position.z, 3);
		m.Move("ball", landing.x, landing.z, 1.5f).Do("collide ball user9");
		Assert.Same(Game.curUserPlayers[9], Game.ballHolder);
	}

	[Fact]
	public void EitherSideRecoversAnOnsideKick()
	{
		Match m = Kicked(3).Do("collide ball user3");
		Assert.Same(Game.curUserPlayers[3], Game.ballHolder);
		Assert.False(Game.turnover);
		Match.Sure("user3");
		m.Tackle("comp3", "user3").Do("wait 2.6");
		Assert.True(Game.userOnOffense && Session.Active("offPlayHeader"));
		Assert.Equal(1, Game.down);

		m = Kicked(3).Do("collide ball comp3");
		// The computer's recovery may end with comp3 holding the ball on a turnover or with the
		// ball loose in ballState 6, so either passes.
		Assert.True(Game.ballHolder == Game.curCompPlayers[3] && Game.turnover || Game.ballState == 6);
	}

	[Fact]
	public void TheComputerKicksOnsideWhenItTrailsInTheLastMinute()
	{
		Match m = Offense();
		// A clock of 298 lets one play close the half before StartSecondHalf; at 250 a tackle of
		// the computer carrier at z -0.5 gives the user 2 points, and trailing 0 to 2 the
		// computer's kick after SelectPlay2 is onside.
		Game.clockTimer = 298f;
		m.Snap(5, 3).Do("collide ball user5");
		Match.Sure("user5");
		m.Tackle("comp0", "user5").Do("wait 2.6", "wait 1", "click StartSecondHalf").KickOff(46f);
		Game.clockTimer = 250f;
		m.ComputerCarrier();
		Match.Sure(Match.Carrier());
		m.Move(Match.Carrier(), 0f, -0.5f).Tackle("user3", Match.Carrier()).Do("wait 2.6");
		Assert.Equal((2, 0), (Game.userScore, Game.compScore));
		Assert.True(Session.Active("defPlayGraphics8"));
		m.Do("click SelectPlay2");
		Assert.True(Game.onsideKick);
	}
}
