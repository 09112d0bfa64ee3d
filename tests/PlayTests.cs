/*
 * Checks running plays, tackles, blocks, fumbles, ball spotting and downs, scoring and tries,
 * difficulty shifts, announcer calls, the camera and on-screen messages. Each test scripts a
 * seeded Match through its steps and reads the shared GameSetup or scene objects. Offense and
 * Defense start matches with the user receiving or kicking, RunTo and ComputerPass build the
 * common situations, and Shaking reads a private camera field by reflection. Tests that need a
 * computer run or pass retry seeds until playType matches.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
	static GameSetup Game { get { return Match.Game; } }

	/// <summary>
	/// Both starters take a seed so that tests can retry until the computer picks the play they
	/// need.
	/// </summary>
	static Match Offense(int seed = 1, float returnedTo = 30f) { return new Match(seed).Do("click SelectKickReturn").ReceiveKickoff(returnedTo); }

	static Match Defense(int seed = 1) { return new Match(seed).Do("click SelectKickoff").KickOff(); }

	static string Last(Match m, string prefix) { return m.Lines.LastOrDefault(l => l.StartsWith(prefix)); }

	[Fact]
	public void TheSnapStartsThePlayAndTheQuarterbackTakesTheBall()
	{
		// Snap(4, 1) is used as a run and Snap(5, 3) as a pass; only on the pass does the QB
		// become the user's player.
		Match m = Offense().Snap(4, 1);
		Assert.True(Game.playActive);
		Assert.Equal(3, Game.ballState);
		Assert.StartsWith("audio QBAudio snapClips", Last(m, "audio QBAudio"));
		m.Do("collide ball user5");
		Assert.Same(Game.curUserPlayers[5], Game.ballHolder);
		// On a run the QB keeps to his AI; on a pass the user takes him.
		Assert.Null(Game.userPlayer);
		m = Offense().Snap(5, 3).Do("collide ball user5");
		Assert.Same(Game.curUserPlayers[5], Game.userPlayer);
	}

	[Fact]
	public void TheQuarterbackHandsOffAtThePlaysTimeAndTheRunnerTakesTheBall()
	{
		// Single back, tail iso: the toss to slot 6 at tick 30.
		Match m = Offense().Snap(4, 1).Do("collide ball user5", "wait 0.5");
		Assert.Same(Game.curUserPlayers[5], Game.ballHolder);
		// The handoff comes between 0.5 and 0.6 seconds after the QB has the ball; it is then
		// loose in ballState 3 until user6 collides with it, which counts one rush in row 0.
		m.Do("wait 0.1");
		Assert.Null(Game.ballHolder);
		Assert.Equal(3, Game.ballState);
		// Tossed from hand height, the ball turns towards the runner without tipping.
		Assert.Equal(0f, Game.ball.transform.eulerAngles.x);
		m.Do("collide ball user6");
		Assert.Same(Game.curUserPlayers[6], Game.ballHolder);
		Assert.Same(Game.curUserPlayers[6], Game.userPlayer);
		Assert.Equal(1, Game.rushes[0]);
		Assert.Equal(1, Game.totalRunPlays);
	}

	[Fact]
	public void TheComputersRunnerAimsForAHoleInTheLineThenCutsAwayFromATackler()
	{
		Match m = null;
		// Retries seeds until the computer calls a run.
		for (int seed = 1; seed < 20 && (m == null || Game.playType != "run"); seed++) m = Defense(seed).ComputerCarrier();
		string runner = Match.Carrier();
		m.Do("wait 0.04");
		Vector3 hole = Match.Ai(runner).target;
		// The chosen lane lies 0.1 short of ballOn.
		Assert.Equal(Game.ballOn - 0.1f, hole.z, 3);
		// No player stands in the lane the runner picked.
		Assert.DoesNotContain(Game.curUserPlayers.Concat(Game.curCompPlayers), p => Mathf.Abs(p.transform.position.x - hole.x) < 0.2f
			&& Mathf.Abs(p.transform.position.z - Game.ballOn) < 1.5f);
		// Past the line, a defender ahead and to his right makes him cut left.
		m.Move(runner, -10f, Game.ballOn + 10f).Move("user9", -9f, Game.ballOn + 12f).Do("wait 0.04");
		// With user9 2 units ahead and 1 to the runner's right, the target goes left of -10.5;
		// moving user9 1 unit to the left swings it right of -9.5.
		Assert.True(Match.Ai(runner).target.x < -10.5f);
		m.Move("user9", -11f, Game.ballOn + 12f).Do("wait 0.04");
		Assert.True(Match.Ai(runner).target.x > -9.5f);
	}

	[Fact]
	public void DefendersReactToTheHandoffAfterTheirReactionTimeAndPursue()
	{
		Match m = null;
		for (int seed = 1; seed < 20 && (m == null || Game.playType != "run"); seed++) m = Defense(seed).ComputerCarrier();
		// A deep defender waits 14 - difficulty ticks of two frames each before he goes after the runner.
		PlayerAI deep = Game.curUserScriptRef.Last(p => p.transform.position.z > Game.ballOn + 1f && p.gameObject != Game.userPlayer);
		Vector3 before = deep.target;
		// At 0.2 seconds the defender is still waiting and his target is unchanged; by 0.3 it must
		// be closer to the carrier.
		m.Do("wait 0.2");
		Assert.Equal(before, deep.target);
		m.Do("wait 0.1");
		Assert.True(Vector3.Distance(deep.target, Game.ballHolder.transform.position) < Vector3.Distance(before, Game.ballHolder.transform.position));
	}

	[Fact]
	public void ADiveWithinReachBringsTheCarrierDownUnlessHisRatingsBreakIt()
	{
		Match m = Offense().Snap(4, 1).Do("collide ball user5", "wait 0.6", "collide ball user6");
		// A tackle-breaking rating of 400 makes comp3's dive fail; comp4, after 0.6 seconds in
		// Locomotion, brings him down once Sure has been called.
		Match.Ai("user6").tackleBreaking = 400;
		m.Tackle("comp3", "user6");
		Assert.True(Game.playActive);
		Assert.False(Match.Ai("user6").isTackled);
		Match.Sure("user6");
		m.Do("anim comp4 Locomotion", "wait 0.6").Tackle("comp4", "user6");
		Assert.False(Game.playActive);
		Assert.True(Match.Ai("user6").isTackled);
		Assert.StartsWith("audio Player(Clone) playerSounds", Last(m, "audio Player"));
		// A runner heading left (past 180 degrees), hit from behind on his left, goes down sideways (type 2).
		m = Offense().Snap(4, 1).Do("collide ball user5", "wait 0.6", "collide ball user6", "anim user6 Locomotion", "axis -1 0", "wait 1", "axis 0 0");
		Match.Sure("user6");
		Assert.InRange(Session.Object("user6").transform.eulerAngles.y, 260f, 280f);
		m.Tackle("comp4", "user6", -0.3f);
		Assert.Equal(2, Match.Ai("user6").getAnimator().GetInteger("TackleType"));
	}

	static bool Shaking()
	{
		// doShake is private, so it is read by reflection from the main camera's CameraMovement;
		// the call throws if the field is renamed.
		return (bool)typeof(CameraMovement).GetField("doShake", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.GetValue(Session.Object("MainCamera").GetComponent<CameraMovement>());
	}

	static Match ComputerPass()
	{
		Match m = null;
		for (int seed = 1; seed < 20 && (m == null || Game.playType != "pass"); seed++) m = Defense(seed).ComputerCarrier();
		return m;
	}

	[Fact]
	public void TheUserSacksTheQuarterbackBehindTheLineAndAHeadOnHitShakesTheCamera()
	{
		Match m = ComputerPass();
		Match.Sure("comp5");
		Assert.Same(Game.curUserPlayers[0], Game.userPlayer);
		Vector3 qb = Session.Object("comp5").transform.position;
		// The user's own defender comes from straight ahead of the QB, who faces downfield.
		m.Move("user0", qb.x, qb.z + 0.5f).Do("anim user0 Locomotion", "wait 0.04");
		Assert.False(Shaking());
		m.Do("anim user0 Tackle", "wait 0.04");
		Assert.False(Game.playActive);
		Assert.Equal(1, Game.uSacks);
		Assert.Equal(1, Game.userSacks);
		Assert.Equal(1, Game.sacks[Match.Ai("user0").statsIndex]);
		Assert.Contains("audio QBAudio crowdClips2", m.Lines);
		Assert.True(Shaking());
		Assert.StartsWith("audio Announcer(Clone) bigHits", Last(m, "audio Announcer"));
	}

	[Fact]
	public void OpponentsCollidingStartABlockThatLastsByTheRatingsAndEnds()
	{
		Match m = Offense().Snap(4, 1);
		// Blocking 99 against block-breaking 20 gives a long block shared by both players; moving
		// comp1 away ends it at once.
		Match.Ai("user2").blocking = 99;
		Match.Ai("comp1").blockBreaking = 20;
		m.Do("collide user2 comp1");
		Assert.True(Match.Ai("user2").isBlocking && Match.Ai("comp1").isBlocking);
		int strong = Match.Ai("user2").blockDuration;
		Assert.Equal(strong, Match.Ai("comp1").blockDuration);
		m.Move("comp1", 5f, Game.ballOn + 3f).Do("wait 0.04");
		Assert.False(Match.Ai("user2").isBlocking || Match.Ai("comp1").isBlocking);
		Match.Ai("user3").blocking = 20;
		Match.Ai("comp2").blockBreaking = 99;
		m.Do("collide user3 comp2");
		// The weak pairing must last at least one tick and at least 100 ticks less than the strong
		// one.
		Assert.InRange(Match.Ai("user3").blockDuration, 1, strong - 100);
		int ticks = Match.Ai("user3").blockDuration;
		// Waiting one tick less than the duration at 0.04 seconds a tick keeps the block, one more
		// ends it: 10 ticks wait 0.36 then 0.04; InvariantCulture keeps the decimal point.
		m.Do("wait " + (ticks * 0.04f - 0.04f).ToString(System.Globalization.CultureInfo.InvariantCulture));
		Assert.True(Match.Ai("user3").isBlocking);
		m.Do("wait 0.04");
		Assert.False(Match.Ai("user3").isBlocking);
	}

	[Fact]
	public void ATackleCanShakeTheBallLooseAndAPlayerOnHisFeetPicksItUp()
	{
		Match m = ComputerPass();
		// fumbling 2 with tackleBreaking 0 makes the tackle knock the ball loose.
		Match.Ai("comp5").fumbling = 2;
		Match.Ai("comp5").tackleBreaking = 0;
		m.Tackle("user3", "comp5");
		Assert.Equal(6, Game.ballState);
		Assert.Null(Game.ballHolder);
		Assert.Equal("FUMBLE", Session.Text("staticText"));
		Vector3 ball = Session.Object("Ball").transform.position;
		// A player in the Tackle animation cannot pick the ball up; in Idle he can, which counts a
		// recovery and a computer turnover.
		m.Move("user4", ball.x, ball.z).Do("anim user4 Tackle", "wait 0.4", "collide ball user4");
		Assert.Null(Game.ballHolder);
		m.Do("anim user4 Idle", "collide ball user4");
		Assert.Same(Game.curUserPlayers[4], Game.ballHolder);
		Assert.True(Game.turnover);
		Assert.Equal(1, Game.fumRec[Match.Ai("user4").statsIndex]);
		Assert.Equal(1, Game.cTurnovers);
	}

	[Fact]
	public void ALooseBallOverTheSidelineEndsThePlay()
	{
		Match m = ComputerPass();
		Match.Ai("comp5").fumbling = 2;
		Match.Ai("comp5").tackleBreaking = 0;
		// x 13 puts the loose ball over the sideline.
		m.Tackle("user3", "comp5").Move("ball", 13f, Game.ballOn).Do("wait 0.04");
		Assert.False(Game.playActive);
	}

	/// <summary>A run by slot 6 from the single back, tackled with the ball (in his hand) at x, z.</summary>
	static Match RunTo(Match m, float x, float z)
	{
		m.Snap(4, 1).Do("collide ball user5", "wait 0.6", "collide ball user6");
		Match.Sure("user6");
		// The ball's offset from the runner is subtracted so that the ball, not his position, ends
		// at (x, z).
		Vector3 hand = Session.Object("Ball").transform.position - Session.Object("user6").transform.position;
		return m.Move("user6", x - hand.x, z - hand.z).Tackle("comp3", "user6");
	}

	[Fact]
	public void TheBallIsSpottedAtForwardProgressBetweenTheHashesAndTheRunCounts()
	{
		Match m = Offense();
		float from = Game.ballOn;
		// 2.4 units forward is 5 yards at 24 units to 50 yards; the spot stays where the ball was
		// at the tackle although he is moved back, and x 6 is brought in to the hash at 1.7.
		RunTo(m, 6f, from + 2.4f);
		float spot = Session.Object("Ball").transform.position.z;
		m.Move("user6", 6f, from).Do("wait 2.6");
		Assert.Equal(spot, Game.ballOn, 3);
		Assert.Equal(1.7f, Game.ballOnHash);
		Assert.Equal(5, Game.rushYards[0]);
		Assert.Equal(5, Game.uRushYards);
		Assert.Equal(2, Game.down);
		Assert.Equal("2nd & 5", Session.Text("downAndDist"));
	}

	[Fact]
	public void DownAndDistanceReadFirstDownInchesAndGoalAndTheArrowTurnsPastMidfield()
	{
		Match m = Offense(1, 15f);
		// A return to 15 starts at ballOn 33, shown as the 31 with the arrow's y scale at -1.
		Assert.Equal(33f, Game.ballOn, 1);
		Assert.Equal("31", Session.Text("lblYardline"));
		Assert.Equal(-1f, Game.yardlineArrow.localScale.y);
		// Stopping 0.1 short of the line to gain reads "In"; reaching 44 gives a new first down
		// with goal to go and hides the first-down line.
		RunTo(m, 0f, Game.firstDown - 0.1f).Do("wait 2.6");
		Assert.Equal("2nd & In", Session.Text("downAndDist"));
		RunTo(m, 0f, 44f).Do("wait 2.6");
		Assert.Equal(1, Game.down);
		Assert.Equal("1st & Gl", Session.Text("downAndDist"));
		Assert.False(Game.firstDownLine.renderer.enabled);
	}

	[Fact]
	public void AFailedFourthDownTurnsTheBallOverOnDowns()
	{
		Match m = Offense();
		// After three runs stopped at the spot, the failed fourth down gives the computer the ball
		// at 48 - spot, so a spot of 30 gives 18.
		for (int i = 0; i < 3; i++) RunTo(m, 0f, Game.ballOn).Do("wait 2.6");
		Assert.Equal(4, Game.down);
		float spot = Game.ballOn;
		RunTo(m.Do("click SelectFormation4"), 0f, spot).Do("wait 2.6");
		Assert.False(Game.userOnOffense);
		Assert.Equal(48f - spot, Game.ballOn, 1);
		Assert.Equal(1, Game.down);
		Assert.Contains(m.Lines, l => l.StartsWith("audio Announcer(Clone) failed4thDownCon"));
	}

	[Fact]
	public void ATouchdownScoresSixThenTheTryKickOrPlayAndTheScorersKickOff()
	{
		Match m = Offense();
		// A tackle at 48.5 is a touchdown; after the pause the try is spotted at 47.
		RunTo(m, 0f, 48.5f);
		Assert.Equal("TOUCHDOWN", Session.Text("staticText"));
		Assert.Contains("audio QBAudio crowdClips2", m.Lines);
		m.Do("wait 2.6");
		Assert.Equal(6, Game.userScore);
		Assert.Equal("6", Session.Text("lblHomeScore"));
		Assert.True(Game.runningPat);
		Assert.Equal(47f, Game.ballOn);
		// The kicked try through z 53.2 at height 2 adds the seventh point.
		m.Do("click SelectPlay1", "wait 0.3", "key space", "key space", "collide ball user5", "anim user6 KickBallEnd", "wait 0.02").Move("ball", 0f, 53.2f, 2f).Do("wait 0.04");
		Assert.Equal(7, Game.userScore);
		Assert.Equal("IT'S GOOD", Session.Text("staticText"));
		m.Do("wait 2.6");
		Assert.False(Game.runningPat);
		Assert.True(Game.userOnOffense && Session.Active("offPlayGraphics8"));

		m = Offense();
		// A second touchdown with a run on the try, chosen by SelectFormation4, adds 2 for a total
		// of 8.
		RunTo(m, 0f, 48.5f).Do("wait 2.6", "click SelectFormation4");
		RunTo(m, 0f, 48.5f).Do("wait 2.6");
		Assert.Equal(8, Game.userScore);
		Assert.True(Session.Active("offPlayGraphics8"));
	}

	[Fact]
	public void ASafetyGivesTheDefenceTwoAndAFreeKickFromTwelve()
	{
		Match m = Offense(1, 45f);
		// Tackled at -0.5 the runner gives up a safety; the user is then set on offense with the
		// ball at 12.
		RunTo(m, 0f, -0.5f).Do("wait 2.6");
		Assert.Equal(2, Game.compScore);
		Assert.Equal("2", Session.Text("lblAwayScore"));
		Assert.Equal(12f, Game.ballOn);
		Assert.True(Game.userOnOffense && Session.Active("offPlayGraphics8"));
		Assert.Contains(m.Lines, l => l.StartsWith("audio Announcer(Clone) safety"));
	}

	[Fact]
	public void ALopsidedScoreShiftsTheDifficultyUntilTheTrailingSideComesBack()
	{
		Match m = Offense();
		// A 10-point head start plus the touchdown moves difficulty to 6; after resetting the
		// score to 0 and 5, the next touchdown moves it to 7.
		Game.userScore = 10;
		RunTo(m, 0f, 48.5f).Do("wait 2.6");
		Assert.Equal(6, Game.difficulty);
		Assert.Contains("log Comp needs help. Difficulty is now: 6", m.Lines);
		Game.userScore = 0;
		Game.compScore = 5;
		m.Do("click SelectFormation4");
		RunTo(m, 0f, 48.5f).Do("wait 2.6");
		Assert.Equal(7, Game.difficulty);
	}

	[Fact]
	public void OnFourthDownTheComputerPuntsOrKicksByFieldPositionAndKicksItsTries()
	{
		// With down forced to 3, returns to 25 and 10 lead to a punt and a field goal; then after
		// scoring from 5 the computer kicks its try with the user on 0 and goes for two at 8.
		foreach (var (returnedTo, call) in new[] { (25f, "OFFENSE: PUNT"), (10f, "OFFENSE: FIELD GOAL") })
		{
			Match m = new Match().Do("click SelectKickoff").KickOff(returnedTo);
			Game.down = 3;
			m.ComputerCarrier();
			Match.Sure(Match.Carrier());
			m.Move(Match.Carrier(), 0f, Game.ballOn).Tackle("user3", Match.Carrier()).Do("wait 2.6");
			Assert.Equal(4, Game.down);
			Assert.Equal(call, Session.Text("formationHelpTxt"));
			Assert.True(Session.Active("defPlayGraphics7"));
		}
		foreach (var (userScore, kicks) in new[] { (0, true), (8, false) })
		{
			Match m = new Match().Do("click SelectKickoff").KickOff(5f);
			Game.userScore = userScore;
			m.ComputerCarrier();
			m.Move(Match.Carrier(), 0f, 48.5f).Do("wait 2.7");
			Assert.True(Game.runningPat);
			Assert.Equal(kicks, Session.Text("formationHelpTxt") == "OFFENSE: FIELD GOAL");
		}
	}

	[Fact]
	public void TheAnnouncerCallsEachSituationAndTheCrowdCheersTheHomeSide()
	{
		// First and goal: the first-down line is hidden inside the ten.
		Match m = Offense(1, 4f);
		Assert.Equal("1st & Gl", Session.Text("downAndDist"));
		Assert.StartsWith("audio Announcer(Clone) firstGoal", Last(m, "audio Announcer"));
		m.Do("wait 2").Snap(4, 1).Do("collide ball user5", "wait 0.6", "collide ball user6");
		Assert.StartsWith("audio Announcer(Clone) handoff", Last(m, "audio Announcer"));
		m.Move("user6", 0f, 48.5f).Do("wait 0.04");
		Assert.StartsWith("audio Announcer(Clone) touchdown", Last(m, "audio Announcer"));
		Assert.Equal("audio QBAudio crowdClips2", Last(m, "audio QBAudio"));
		m.Do("wait 2.6").Snap(4, 1).Do("collide ball user5", "wait 0.6", "collide ball user6", "wait 2");
		Match.Sure("user6");
		m.Tackle("comp3", "user6");
		Assert.StartsWith("audio Announcer(Clone) failedTwoPointCon", Last(m, "audio Announcer"));

		// Moving the carrier 2 past the line and waiting 2.1 seconds brings runningWithBall; x 13
		// takes him out of bounds; a tackle 1 short of the line is called a loss.
		m = Offense().Do("wait 2").Snap(4, 1).Do("collide ball user5", "wait 0.6", "collide ball user6").Move("user6", 0f, Game.ballOn + 2f).Do("wait 2.1");
		Assert.StartsWith("audio Announcer(Clone) runningWithBall", Last(m, "audio Announcer"));
		m.Do("wait 2.1").Move("user6", 13f, Game.ballOn + 4f).Do("wait 0.04");
		Assert.StartsWith("audio Announcer(Clone) runningOOB", Last(m, "audio Announcer"));
		m.Do("wait 4.6").Snap(4, 1).Do("collide ball user5", "wait 0.6", "collide ball user6", "wait 2").Move("user6", 0f, Game.ballOn - 1f);
		Match.Sure("user6");
		m.Tackle("comp3", "user6");
		Assert.StartsWith("audio Announcer(Clone) tackledForLoss", Last(m, "audio Announcer"));
	}

	[Fact]
	public void TheCameraFollowsTheBallOrItsHolder()
	{
		Match m = Offense().Snap(4, 1);
		CameraMovement cam = Session.Object("MainCamera").GetComponent<CameraMovement>();
		// Before anyone holds the ball the camera targets it; once user6 carries it, it targets
		// him and closes more than 1 unit in a second.
		m.Do("wait 0.04");
		Assert.Same(Game.ball.transform, cam.target);
		m.Do("collide ball user5", "wait 0.6", "collide ball user6", "wait 0.04");
		Assert.Same(Game.ballHolder.transform, cam.target);
		m.Move("user6", 5f, Game.ballOn + 10f).Do("wait 0.04");
		float near = Vector3.Distance(cam.transform.position, Game.ballHolder.transform.position);
		m.Do("wait 1");
		Assert.True(Vector3.Distance(cam.transform.position, Game.ballHolder.transform.position) < near - 1f);
	}

	[Fact]
	public void AMessageGrowsAndFadesThenClears()
	{
		Match m = Offense();
		RunTo(m, 0f, 48.5f);
		// After 0.6 seconds the moving copy is 100 to 140 in size and half faded while the static
		// one is still opaque; by 1.4 the moving one is empty and the static fading, and by 1.8
		// both are cleared.
		UILabel moving = Session.Object("fadingText").GetComponent<UILabel>(), still = Session.Object("staticText").GetComponent<UILabel>();
		Assert.Equal("TOUCHDOWN", still.text);
		m.Do("wait 0.6");
		Assert.Equal("TOUCHDOWN", moving.text);
		Assert.InRange(moving.fontSize, 100, 140);
		Assert.InRange(moving.alpha, 0.3f, 0.7f);
		Assert.Equal(1f, still.alpha);
		m.Do("wait 0.8");
		Assert.Equal("", moving.text);
		Assert.InRange(still.alpha, 0.3f, 0.99f);
		m.Do("wait 0.4");
		Assert.Equal("", still.text);
	}
}
