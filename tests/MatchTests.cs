using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests
{
	static GameSetup Game { get { return Match.Game; } }

	static string Jersey(PlayerAI p) { return p.transform.FindChild("Player").renderer.material.mainTexture.name; }

	[Fact]
	public void SetUpBuildsBothTeamsFromTheRostersShowsTheMatchupAndPlaysTheIntro()
	{
		Match m = new Match();
		TeamRosterScript roster = new TeamRosterScript();
		string[,] userNames = roster.GetTeamNames(0), compNames = roster.GetTeamNames(1);
		short[,] compStats = roster.GetTeamStats(1);
		for (int i = 0; i < 30; i++)
		{
			Assert.Equal(userNames[i + 1, 0], Game.userScriptRef[i].playerName);
			Assert.Equal(compNames[i + 1, 1], Game.compScriptRef[i].position);
			// The user is at home: home shirts for the user, the away set for the computer, by jersey number.
			string set = userNames[i + 1, 2] == "b" ? "blackJersey" : "whiteJersey";
			Assert.Equal(set + Game.userScriptRef[i].number, Jersey(Game.userScriptRef[i]));
			set = compNames[i + 1, 2] == "b" ? "altBlackJersey" : "altWhiteJersey";
			Assert.Equal(set + compStats[i + 1, 10], Jersey(Game.compScriptRef[i]));
		}
		Assert.Null(Game.userScriptRef[30]);
		Assert.True(Session.Active("matchupLogos0") && Session.Active("matchupLogos1"));
		Assert.True(Session.Object("HUDLogos1").activeSelf);
		// Team 0 rates 3 passing stars, team 1 rates 4 rushing stars.
		Assert.True(Session.Active("passingStars2") && !Session.Active("passingStars3"));
		Assert.True(Session.Active("rushingStars8") && !Session.Active("rushingStars9"));
		Assert.Equal("\tK. Wasin\t", Session.Text("namesOff0"));
		Assert.Equal("#" + Game.userScriptRef[16].number, Session.Text("numsDef0"));
		m.Do("wait 1.4");
		Assert.DoesNotContain(m.Lines, l => l.Contains("gameIntro"));
		m.Do("wait 0.2");
		Assert.Contains(m.Lines, l => l.StartsWith("audio Announcer(Clone) gameIntro"));
	}

	[Fact]
	public void TheCoinChoiceClosesTheMatchupShowsTheScoreboardAndOffersKickoffOrReturnPlays()
	{
		new Match().Do("click SelectKickoff");
		Assert.False(Session.Active("matchupMenu"));
		Assert.True(Session.Active("HUD"));
		Assert.True(Session.Active("offPlayGraphics8") && Session.Active("offPlayHeader"));
		Assert.True(Session.Active("tee") && Session.Active("playsBG"));
		Assert.True(Game.userOnOffense && Game.getBallAtHalf);
		new Match().Do("click SelectKickReturn");
		Assert.True(Session.Active("HUD") && Session.Active("defPlayGraphics8"));
		Assert.False(Game.userOnOffense || Game.getBallAtHalf);
	}

	[Fact]
	public void CallingAPlayLinesBothTeamsUpAtTheBallHidesTheMenuAndOffersTheAudible()
	{
		Match m = new Match().ReceiveKickoff();
		Assert.True(Session.Active("playsBG"));
		m.Do("click SelectFormation4", "click SelectPlay1");
		float ballOn = Game.ballOn, hash = Game.ballOnHash;
		Assert.Equal(18f, ballOn, 1);
		// Single back: the centre over the ball, the QB behind him, the split end 8 wide.
		Assert.Equal(new Vector3(hash, 0f, ballOn - 0.3f), Game.curUserPlayers[2].transform.position);
		Assert.Equal(ballOn - 1.3f, Game.curUserPlayers[5].transform.position.z, 3);
		Assert.Equal(hash - 8f, Game.curUserPlayers[8].transform.position.x, 3);
		Assert.All(Game.curCompPlayers, p => Assert.True(p.transform.position.z > ballOn));
		Assert.Equal("run", Game.playType);
		Assert.False(Session.Active("playsBG"));
		Assert.True(Session.Active("audiblesBtn"));
	}

	[Fact]
	public void AFlippedPlayMirrorsTheLineUp()
	{
		Match m = new Match().ReceiveKickoff().Do("click SelectFormation4", "click ToggleFlip");
		Assert.True(Session.Active("flippedPlayGraphics3") && !Session.Active("offPlayGraphics3"));
		m.Do("click SelectPlay1");
		Assert.Equal(Game.ballOnHash + 8f, Game.curUserPlayers[8].transform.position.x, 3);
	}

	[Fact]
	public void AnAudibleChangesThePlayWithoutANewLineUpAndThePlayerHearsTheCall()
	{
		Match m = new Match().ReceiveKickoff().Do("click SelectFormation4", "click SelectPlay1", "click ShowAudibles");
		Vector3[] before = Game.curUserPlayers.Select(p => p.transform.position).ToArray();
		Assert.True(Session.Active("playsBG") && Session.Active("audiblesBG") && !Session.Active("audiblesBtn"));
		m.Do("click SelectPlay4");
		Assert.Equal("pass", Game.playType);
		Assert.Equal(before, Game.curUserPlayers.Select(p => p.transform.position));
		Assert.StartsWith("audio QBAudio audibleClips", m.Lines.Last(l => l.StartsWith("audio QBAudio")));
		Assert.False(Session.Active("playsBG") || Session.Active("audiblesBG"));
	}

	[Fact]
	public void OnDefenceTheComputersFormationIsNamedBeforeTheChoice()
	{
		new Match().KickOff();
		Assert.False(Game.userOnOffense);
		Assert.True(Session.Active("formationHelp") && Session.Active("defPlayGraphics3"));
		Assert.StartsWith("OFFENSE: ", Session.Text("formationHelpTxt"));
	}

	/// <summary>How many of the next calls of the same play meet eight defenders within a yard of the line.</summary>
	static int EightInTheBox(Match m, string play, int calls)
	{
		int count = 0;
		for (int i = 0; i < calls; i++)
		{
			m.Do(play);
			if (Game.curCompPlayers.Count(p => p.transform.position.z < Game.ballOn + 2.4f) == 8) count++;
		}
		return count;
	}

	[Fact]
	public void TheComputersDefenceReadsTheUsersTendency()
	{
		// Single back: play 1 is a run, play 4 a pass. Against a user who keeps running, the
		// computer picks a run defence three times in four, and those front eight more often.
		int againstRuns = EightInTheBox(new Match().ReceiveKickoff().Do("click SelectFormation4"), "click SelectPlay1", 200);
		int againstPasses = EightInTheBox(new Match().ReceiveKickoff().Do("click SelectFormation4"), "click SelectPlay4", 200);
		Assert.InRange(againstRuns, 47, 200);
		Assert.InRange(againstPasses, 0, 45);
	}
}
