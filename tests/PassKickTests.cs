using System.Linq;
using UnityEngine;
using Xunit;

public class PassKickTests
{
	static GameSetup Game { get { return Match.Game; } }

	static Match Offense(float returnedTo = 30f) { return new Match().Do("click SelectKickReturn").ReceiveKickoff(returnedTo); }

	static string Last(Match m, string prefix) { return m.Lines.LastOrDefault(l => l.StartsWith(prefix)); }

	static string Slot(GameObject go) { return "user" + Game.curUserPlayers.IndexOf(go); }

	/// <summary>Shotgun, fly away: the QB takes the snap and the pass circle follows the pointer.</summary>
	static Match DropBack(Match m) { return m.Snap(5, 3).Do("collide ball user5"); }

	/// <summary>Aims at a screen point, clicks, and the QB reaches the end of his throwing animation.</summary>
	static Match Throw(Match m, float x, float y) { return m.Do("mouse " + x + " " + y, "wait 0.1", "mousedown", "mouseup", "anim user5 QBThrowEnd", "wait 0.02"); }

	[Fact]
	public void ThePassCircleFollowsThePointerAndGrowsWhileTheQuarterbackMoves()
	{
		Match m = DropBack(Offense()).Do("mouse 512 450", "wait 0.5");
		Transform circle = Session.Object("passCircle").transform;
		float near = circle.position.z, still = circle.localScale.x;
		m.Do("mouse 512 560", "wait 0.1");
		Assert.True(circle.position.z > near + 3f);
		m.Do("mouse 512 450", "anim user5 Locomotion", "wait 0.5");
		Assert.True(circle.localScale.x > still + 0.5f);
	}

	[Fact]
	public void AClickThrowsInsideTheCircleAndTheNearestReceiverCatchesIt()
	{
		Match m = DropBack(Offense()).Do("mouse 512 540", "wait 0.5");
		Vector3 aim = Session.Object("passCircle").transform.position;
		float radius = Session.Object("passCircle").transform.localScale.x / 2f;
		m.Do("mousedown", "mouseup", "wait 0.02");
		Assert.True(Vector3.Distance(aim, Game.passDestination) <= radius + 0.01f);
		Assert.Equal(Game.passDestination, Session.Object("passDestAnim").transform.position);
		Assert.Equal(0, Game.qbAtt);
		m.Do("anim user5 QBThrowEnd", "wait 0.02");
		Assert.Equal(2, Game.ballState);
		Assert.Equal(1, Game.qbAtt);
		// The receiver nearest the landing point goes for it.
		string receiver = Slot(Game.passTarget);
		Assert.True(Enumerable.Range(6, 5).All(i => Vector3.Distance(Game.curUserPlayers[i].transform.position, Game.passDestination)
			>= Vector3.Distance(Game.passTarget.transform.position, Game.passDestination)));
		Vector3 d = Game.passDestination;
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
		int yards = Mathf.RoundToInt((Game.ballOn - 18.06f) / 24f * 50f);
		Assert.Equal(yards, Game.recYards[row]);
		Assert.Equal(yards, Game.uPassYards);
	}

	[Fact]
	public void ABallThatReachesTheGroundIsIncomplete()
	{
		Match m = Throw(DropBack(Offense()), 512, 540);
		Vector3 d = Game.passDestination;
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
		return m.Move(player, d.x, d.z).Do("anim " + player + " Idle").Move("ball", d.x, d.z - 2f, 1.2f).Do("wait 0.04", "collide ball " + player);
	}

	[Fact]
	public void AReceiverByHisRatingDropsItAndADefenderKnocksItDownOrIntercepts()
	{
		Match m = Throw(DropBack(Offense()), 512, 540);
		string receiver = Slot(Game.passTarget);
		Match.Ai(receiver).catching = -60;
		Meet(m.Do("wait 2"), receiver);
		Assert.Null(Game.ballHolder);
		Assert.Equal(2, Game.ballState);
		Assert.StartsWith("audio Announcer(Clone) droppedPass", Last(m, "audio Announcer"));

		m = Throw(DropBack(Offense()), 512, 540);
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
	}

	[Fact]
	public void ACatchCarriedIntoTheEndZoneCountsATouchdownForTheQuarterbackAndReceiver()
	{
		Match m = Throw(DropBack(Offense()), 512, 540);
		string receiver = Slot(Game.passTarget);
		Match.Ai(receiver).catching = 100;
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
		m.Move("user5", 0f, Game.ballOn + 1f).Do("wait 0.04");
		Assert.True(Game.convergeOnBall);
		Assert.False(Session.Active("passCircle"));
		Assert.All(Game.curUserScriptRef, p => Assert.True(p.lookForBlockers));
	}

	static Match ComputerPass()
	{
		Match m = null;
		for (int seed = 1; seed < 20 && (m == null || Game.playType != "pass"); seed++)
			m = new Match(seed).Do("click SelectKickoff").KickOff().Defend().Do("collide ball comp5");
		return m;
	}

	/// <summary>Leaves one receiver wide at the spot, the others in the middle, where the QB does not look, and clears the user's defenders but user0.</summary>
	static Match OnlyWide(Match m, int receiver, float x, float z)
	{
		for (int r = 6; r < 11; r++) m.Move("comp" + r, r == receiver ? x : 0f, r == receiver ? z : Game.ballOn - 1f);
		for (int i = 1; i < 11; i++) m.Move("user" + i, 12f, Game.ballOn + 30f + i);
		return m;
	}

	[Fact]
	public void TheComputersQuarterbackStepsAwayFromARusherAndThrowsToAnOpenReceiver()
	{
		Match m = ComputerPass();
		Vector3 qb = Session.Object("comp5").transform.position;
		m.Move("user1", qb.x + 1f, qb.z).Do("wait 0.04");
		Assert.True(Match.Ai("comp5").target.x < qb.x);
		OnlyWide(m, 8, -8f, Game.ballOn + 4f).Move("user0", -8f, Game.ballOn + 4.5f).Do("wait 0.4");
		Assert.False(Game.throwStarted);
		m.Move("user0", 0f, Game.ballOn + 10f).Do("wait 0.2");
		Assert.True(Game.throwStarted);
		// Led along his way by the distance, with an error that grows with difficulty.
		Assert.InRange(Vector3.Distance(Game.passDestination, new Vector3(-8f, 0f, Game.ballOn + 4f)), 3f, 7f);
		m.Do("anim comp5 QBThrowEnd", "wait 0.02");
		Assert.Equal(2, Game.ballState);
		Assert.Same(Game.curCompPlayers[8], Game.passTarget);
	}

	[Fact]
	public void TheUsersDefenderGoesForTheInterception()
	{
		Match m = OnlyWide(ComputerPass(), 9, 8f, Game.ballOn + 4f).Move("user0", 0f, Game.ballOn + 10f);
		for (int i = 0; i < 20 && !Game.throwStarted; i++) m.Do("wait 0.1");
		m.Do("anim comp5 QBThrowEnd", "wait 0.02");
		Match.Ai("user0").catching = 100;
		Vector3 d = Game.passDestination;
		m.Move("user0", d.x, d.z + 0.5f).Do("anim user0 Idle").Move("ball", d.x, d.z - 1f, 1.2f).Do("wait 0.04");
		Assert.True(Match.Ai("user0").caughtAnim);
		m.Do("collide ball user0");
		Assert.Same(Game.curUserPlayers[0], Game.ballHolder);
		Assert.Equal(1, Game.userInts);
		Assert.Equal(1, Game.ints[Match.Ai("user0").statsIndex]);
		Assert.Equal("INTERCEPTION", Session.Text("staticText"));
		Assert.Contains("audio QBAudio crowdClips2", m.Lines);
	}
}
