/*
 * Tests the match scene end to end through the Match helper. Each test starts a fresh match and
 * drives it with clicks, keys, waits and faked engine events. It then checks GameSetup fields,
 * which named objects are active, label text and the host's printed lines. Helpers such as Sack,
 * EightInTheBox and HoldToZeroAndTackle chain Match calls into whole plays. Several tests write
 * clock or stat fields on Game directly to reach late-game states without playing them out. Game
 * is looked up by tag on every use rather than stored, so once a test builds a second Match, later
 * reads see the new game.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests
{
	/// <summary>
	/// Goes through Match.Game, so it finds the GameController again on each access instead of
	/// holding one instance.
	/// </summary>
	static GameSetup Game { get { return Match.Game; } }

	/// <summary>
	/// Reads the texture name on the player's child object named Player; the jersey checks compare
	/// it with a set name followed by a number.
	/// </summary>
	static string Jersey(PlayerAI p) { return p.transform.FindChild("Player").renderer.material.mainTexture.name; }

	[Fact]
	public void SetUpBuildsBothTeamsFromTheRostersShowsTheMatchupAndPlaysTheIntro()
	{
		// Building the Match loads the match scene, which creates both teams before any command
		// runs.
		Match m = new Match();
		TeamRosterScript roster = new TeamRosterScript();
		// Roster row i + 1 belongs to script slot i, so row 0 is never compared. Column 0 holds
		// the name, column 1 the position and column 2 the shirt colour code.
		string[,] userNames = roster.GetTeamNames(0), compNames = roster.GetTeamNames(1);
		short[,] compStats = roster.GetTeamStats(1);
		// Thirty players per side, in slots 0 to 29.
		for (int i = 0; i < 30; i++)
		{
			Assert.Equal(userNames[i + 1, 0], Game.userScriptRef[i].playerName);
			Assert.Equal(compNames[i + 1, 1], Game.compScriptRef[i].position);
			// The user is at home: home shirts for the user, the away set for the computer, by jersey number.
			string set = userNames[i + 1, 2] == "b" ? "blackJersey" : "whiteJersey";
			Assert.Equal(set + Game.userScriptRef[i].number, Jersey(Game.userScriptRef[i]));
			set = compNames[i + 1, 2] == "b" ? "altBlackJersey" : "altWhiteJersey";
			// The computer's jersey number is taken from stats column 10, not from its script.
			Assert.Equal(set + compStats[i + 1, 10], Jersey(Game.compScriptRef[i]));
		}
		// Slot 30 stays null, so each side has exactly thirty players.
		Assert.Null(Game.userScriptRef[30]);
		Assert.True(Session.Active("matchupLogos0") && Session.Active("matchupLogos1"));
		Assert.True(Session.Object("HUDLogos1").activeSelf);
		// Team 0 rates 3 passing stars, team 1 rates 4 rushing stars.
		Assert.True(Session.Active("passingStars2") && !Session.Active("passingStars3"));
		// For the counts above to hold, team 0's stars are indices 0 to 4 and team 1's are 5 to 9.
		// Three lit stars end at passingStars2, and four lit stars starting at 5 end at
		// rushingStars8.
		Assert.True(Session.Active("rushingStars8") && !Session.Active("rushingStars9"));
		// The offensive name label carries a tab on each side of the name.
		Assert.Equal("\tK. Wasin\t", Session.Text("namesOff0"));
		// Defensive number label 0 shows the user's slot 16, prefixed with a hash.
		Assert.Equal("#" + Game.userScriptRef[16].number, Session.Text("numsDef0"));
		// The intro is not printed by 1.4 s but is printed by 1.6 s, so it starts inside that
		// window.
		m.Do("wait 1.4");
		Assert.DoesNotContain(m.Lines, l => l.Contains("gameIntro"));
		m.Do("wait 0.2");
		Assert.Contains(m.Lines, l => l.StartsWith("audio Announcer(Clone) gameIntro"));
	}

	[Fact]
	public void TheCoinChoiceClosesTheMatchupShowsTheScoreboardAndOffersKickoffOrReturnPlays()
	{
		// Kicking off makes the user the offence with play group 8 and the tee shown, and sets
		// getBallAtHalf.
		new Match().Do("click SelectKickoff");
		Assert.False(Session.Active("matchupMenu"));
		Assert.True(Session.Active("HUD"));
		Assert.True(Session.Active("offPlayGraphics8") && Session.Active("offPlayHeader"));
		Assert.True(Session.Active("tee") && Session.Active("playsBG"));
		Assert.True(Game.userOnOffense && Game.getBallAtHalf);
		// A second Match is a fresh game. Choosing the return shows the defensive group 8 and
		// leaves both flags false.
		new Match().Do("click SelectKickReturn");
		Assert.True(Session.Active("HUD") && Session.Active("defPlayGraphics8"));
		Assert.False(Game.userOnOffense || Game.getBallAtHalf);
	}

	[Fact]
	public void CallingAPlayLinesBothTeamsUpAtTheBallHidesTheMenuAndOffersTheAudible()
	{
		// ReceiveKickoff's default tackle at z 30 puts the ball on 48 - 30 = 18, which is checked
		// below.
		Match m = new Match().Do("click SelectKickReturn").ReceiveKickoff();
		Assert.True(Session.Active("playsBG"));
		m.Do("click SelectFormation4", "click SelectPlay1");
		// The line-up is placed relative to the ball's z and its hash x, so both are read once
		// here.
		float ballOn = Game.ballOn, hash = Game.ballOnHash;
		Assert.Equal(18f, ballOn, 1);
		// Single back: the centre over the ball, the QB behind him, the split end 8 wide.
		Assert.Equal(new Vector3(hash, 0f, ballOn - 0.3f), Game.curUserPlayers[2].transform.position);
		Assert.Equal(ballOn - 1.3f, Game.curUserPlayers[5].transform.position.z, 3);
		Assert.Equal(hash - 8f, Game.curUserPlayers[8].transform.position.x, 3);
		// Every defender starts on the far side of the ball, at a greater z.
		Assert.All(Game.curCompPlayers, p => Assert.True(p.transform.position.z > ballOn));
		// Play 1 of single back is a run.
		Assert.Equal("run", Game.playType);
		Assert.False(Session.Active("playsBG"));
		// Calling the play closes the menu; only the audible button stays up.
		Assert.True(Session.Active("audiblesBtn"));
	}

	[Fact]
	public void AFlippedPlayMirrorsTheLineUp()
	{
		// Flipping before a play is called switches the menu to the flipped graphics set.
		Match m = new Match().Do("click SelectKickReturn").ReceiveKickoff().Do("click SelectFormation4", "click ToggleFlip");
		Assert.True(Session.Active("flippedPlayGraphics3") && !Session.Active("offPlayGraphics3"));
		m.Do("click SelectPlay1");
		// Mirrored, the split end moves from hash - 8 to hash + 8.
		Assert.Equal(Game.ballOnHash + 8f, Game.curUserPlayers[8].transform.position.x, 3);
	}

	[Fact]
	public void AnAudibleChangesThePlayWithoutANewLineUpAndThePlayerHearsTheCall()
	{
		// ShowAudibles reopens the play menu with the audible panel over the play that is already
		// lined up.
		Match m = new Match().Do("click SelectKickReturn").ReceiveKickoff().Do("click SelectFormation4", "click SelectPlay1", "click ShowAudibles");
		// Positions are taken before the audible so the test can show that no new line-up happens.
		Vector3[] before = Game.curUserPlayers.Select(p => p.transform.position).ToArray();
		Assert.True(Session.Active("playsBG") && Session.Active("audiblesBG") && !Session.Active("audiblesBtn"));
		m.Do("click SelectPlay4");
		Assert.Equal("pass", Game.playType);
		Assert.Equal(before, Game.curUserPlayers.Select(p => p.transform.position));
		// The QB's latest audio must come from the audible clips rather than the snap clips.
		Assert.StartsWith("audio QBAudio audibleClips", m.Lines.Last(l => l.StartsWith("audio QBAudio")));
		Assert.False(Session.Active("playsBG") || Session.Active("audiblesBG"));
	}

	[Fact]
	public void OnDefenceTheComputersFormationIsNamedBeforeTheChoice()
	{
		// After the user's kickoff and the tackle, the computer has the ball and the user defends.
		new Match().Do("click SelectKickoff").KickOff();
		Assert.False(Game.userOnOffense);
		Assert.True(Session.Active("formationHelp") && Session.Active("defPlayGraphics3"));
		// The help text names the computer's formation before the user picks a defence.
		Assert.StartsWith("OFFENSE: ", Session.Text("formationHelpTxt"));
	}

	[Fact]
	public void AFormationForcedOntoTheMenuOffersItsOwnPlays()
	{
		// Shotgun's third play is a pass; single back's, which the menu opens with, a run.
		Match m = new Match().Do("click SelectKickReturn").ReceiveKickoff();
		// Forcing formation 4 changes which plays the menu offers without any formation button
		// being clicked; play 3 then comes out as a pass.
		Game.playsSelection.ForceOffFormation(4);
		m.Do("click SelectPlay3");
		Assert.Equal("pass", Game.playType);
		// Slot 3 is the fourth lineman, at 2.5, in the 4-3 the menu opens with, and a linebacker, at -3, in the 3-4.
		m = new Match().Do("click SelectKickoff").KickOff();
		Game.playsSelection.ForceDefFormation(4);
		m.Do("click SelectPlay1");
		// The user's slot 3 ends up at hash - 3, not hash + 2.5, which shows the 3-4 line-up was
		// used.
		Assert.Equal(Game.ballOnHash - 3f, Game.curUserPlayers[3].transform.position.x, 3);
	}

	/// <summary>How many of the next calls of the same play meet eight defenders within a yard of the line.</summary>
	static int EightInTheBox(Match m, string play, int calls)
	{
		// A defender is in the box when his z is below ballOn + 2.4. Each call lets the computer
		// choose a defence again.
		int count = 0;
		for (int i = 0; i < calls; i++)
		{
			m.Do(play);
			// The count must be exactly eight; nine in the box does not count.
			if (Game.curCompPlayers.Count(p => p.transform.position.z < Game.ballOn + 2.4f) == 8) count++;
		}
		return count;
	}

	[Fact]
	public void TheComputersDefenceReadsTheUsersTendency()
	{
		// Single back: play 1 is a run, play 4 a pass. Against a user who keeps running, the
		// computer picks a run defence three times in four, and those front eight more often.
		int againstRuns = EightInTheBox(new Match().Do("click SelectKickReturn").ReceiveKickoff().Do("click SelectFormation4"), "click SelectPlay1", 200);
		int againstPasses = EightInTheBox(new Match().Do("click SelectKickReturn").ReceiveKickoff().Do("click SelectFormation4"), "click SelectPlay4", 200);
		// Against runs the count must be at least 47 of 200, and against passes at most 45. The
		// ranges do not overlap, so the two results must differ.
		Assert.InRange(againstRuns, 47, 200);
		Assert.InRange(againstPasses, 0, 45);
	}

	/// <summary>A pass play on which the QB is sacked where he took the snap.</summary>
	static Match Sack(Match m)
	{
		// Formation 5, play 3 is the pass play used throughout. The QB, user5, takes the snap, and
		// comp0 tackles him where he stands.
		m.Snap(5, 3).Do("collide ball user5");
		// Rules out a broken tackle or a fumble, so every sack ends the play.
		Match.Sure("user5");
		// The 2.6 s wait lets the play end and the next menu open.
		return m.Tackle("comp0", "user5").Do("wait 2.6");
	}

	[Fact]
	public void FourthDownAndATryForceTheSpecialTeamsFormationAndATryRefusesThePunt()
	{
		Match m = new Match().Do("click SelectKickReturn").ReceiveKickoff();
		// Three sacks use downs 1 to 3, so the next down is fourth.
		Sack(Sack(Sack(m)));
		Assert.Equal(4, Game.down);
		Assert.StartsWith("4th & ", Session.Text("downAndDist"));
		// Fourth down forces group 7, the special teams plays, and hides the flip buttons and play
		// button 1.
		Assert.True(Session.Active("offPlayGraphics7"));
		Assert.False(Session.Active("flipBtns0") || Session.Active("playBtn1"));
		// Play 2 of that group is the punt.
		m.Do("click SelectPlay2");
		Assert.Equal("punt", Game.playType);

		// Carrying the ball to z 48.5 scores, so the next snap is a try from ballOn 47.
		m = new Match().Do("click SelectKickReturn").ReceiveKickoff().Snap(5, 3).Do("collide ball user5").Move("user5", 0f, 48.5f).Do("wait 2.6");
		Assert.True(Game.runningPat);
		Assert.Equal(47f, Game.ballOn);
		Assert.True(Session.Active("offPlayGraphics7"));
		// On a try, play 2 does not go through: the menu stays open and playType still reads pass.
		// Play 1 is the field goal.
		m.Do("click SelectPlay2");
		Assert.True(Session.Active("playsBG"));
		Assert.Equal("pass", Game.playType);
		m.Do("click SelectPlay1");
		Assert.Equal("fg", Game.playType);
	}

	[Fact]
	public void TheSnapWaitsForTheMenuAndTheClockRunsTenSecondsPastATackleInBounds()
	{
		// Space before any play is called does not snap.
		Match m = new Match().Do("click SelectKickReturn").ReceiveKickoff().Do("key space");
		Assert.False(Game.playActive);
		m.Do("click SelectFormation5", "click SelectPlay3", "key space");
		// Space straight after calling the play also does nothing, because the menu has not
		// finished closing.
		Assert.False(Game.playActive);
		// After 0.3 s the same key snaps the ball, and the snap call is the last line printed.
		m.Do("wait 0.3", "key space");
		Assert.True(Game.playActive);
		Assert.StartsWith("audio QBAudio snapClips", m.Lines.Last());
		m.Do("collide ball user5", "wait 3");
		// Three seconds into the play the clock reads 4:56, so it has been running since the snap.
		Assert.Equal("4:56", Session.Text("clock"));
		Match.Sure("user5");
		m.Tackle("comp0", "user5").Do("wait 9");
		// It reads 4:47 after 9 s more, but only 4:45 after a further 5 s. The clock therefore
		// stopped partway through that last wait, after the tackle.
		Assert.Equal("4:47", Session.Text("clock"));
		m.Do("wait 5");
		Assert.Equal("4:45", Session.Text("clock"));
	}

	[Fact]
	public void AnIncompletePassOrARunOutOfBoundsStopsTheClockAtOnce()
	{
		// The pass play is ended as incomplete by putting the ball at x 19.5, height 1, two
		// seconds after the snap.
		Match m = new Match().Do("click SelectKickReturn").ReceiveKickoff().Snap(5, 3).Do("wait 2").Move("ball", 19.5f, 20f, 1f).Do("wait 0.04");
		Assert.False(Game.playActive);
		string stopped = Session.Text("clock");
		m.Do("wait 3");
		Assert.Equal(stopped, Session.Text("clock"));
		// The incomplete pass used up down 1.
		Assert.Equal(2, Game.down);
		// The QB hands off to user6, who is moved to x 13, out of bounds, ending the run.
		m.Snap(4, 1).Do("collide ball user5", "wait 0.6", "collide ball user6").Move("user6", 13f, 20f).Do("wait 0.04");
		Assert.False(Game.playActive);
		stopped = Session.Text("clock");
		m.Do("wait 3");
		Assert.Equal(stopped, Session.Text("clock"));
	}

	/// <summary>After the computer's snap its carrier holds the ball until the clock runs out, then a user defender tackles him.</summary>
	static Match HoldToZeroAndTackle(Match m)
	{
		// Until the clock shows 0:00, a tossed ball is caught by its target; otherwise the carrier
		// keeps it for another second. The loop is capped at 100 rounds.
		m.Do("collide ball comp5");
		for (int i = 0; i < 100 && Session.Text("clock") != "0:00"; i++)
			if (Game.ballHolder == null) m.Do("collide ball " + Match.Carrier()); else m.Do("wait 1");
		Match.Sure(Match.Carrier());
		// user3 tackles whoever has the ball, ending the play after time has run out.
		return m.Tackle("user3", Match.Carrier()).Do("wait 3");
	}

	[Fact]
	public void TheFirstHalfEndsAfterThePlayAtZeroAndTheSecondEndsTheGame()
	{
		// The user's icons are timeouts0 to 2 and the computer's timeouts3 to 5. Spending a
		// timeout between plays hides the top one lit.
		Match m = new Match().Do("click SelectKickReturn").ReceiveKickoff().Do("key t");
		Assert.False(Session.Active("timeouts2"));
		// The QB runs in for a touchdown, then is sacked on the try. The score stays at 6, so the
		// try added nothing.
		m.Snap(5, 3).Do("collide ball user5").Move("user5", 0f, 48.5f).Do("wait 2.6", "click SelectFormation5", "click SelectPlay3", "wait 0.3", "key space", "collide ball user5");
		Match.Sure("user5");
		m.Tackle("comp0", "user5").Do("wait 2.6").KickOff();
		Assert.Equal(6, Game.userScore);
		// Fast-forward to 1:02 of the first half; the computer's QB holds the ball past 0:00.
		Game.clockTimer = 238f;
		// With 300 s halves, 238 s gone leaves 1:02, so this defended play crosses one minute and
		// shows the warning.
		m.Defend().Do("wait 2.5");
		Assert.Equal("1:00 WARNING", Session.Text("staticText"));
		Assert.False(Session.Active("halftimeBG"));
		// The play runs past 0:00, and the half ends only after the tackle.
		HoldToZeroAndTackle(m);
		Assert.True(Session.Active("halftimeBG") && Session.Active("gameStats"));
		Assert.Equal("START 2nd HALF", Session.Text("halftimeTxt"));
		Assert.Equal("6", Session.Text("uScore"));
		m.Do("click StartSecondHalf");
		// The second half restores all six timeout icons.
		Assert.True(Enumerable.Range(0, 6).All(i => Session.Active("timeouts" + i)));
		Assert.False(Session.Active("halftimeBG"));
		// The computer kicked off the first half, so the user kicks off the second.
		Assert.True(Game.userOnOffense && Session.Active("offPlayGraphics8"));

		m.KickOff();
		// 295 s leaves 5 s, which the held ball runs out.
		Game.clockTimer = 295f;
		HoldToZeroAndTackle(m.Defend());
		Assert.Equal("END GAME", Session.Text("halftimeTxt"));
		Assert.True(Session.Active("endGamePSBtn") && Game.hudScript.gameIsOver);
		Assert.StartsWith("audio Announcer(Clone) endGame", m.Lines.Last(l => l.Contains("Announcer")));
		// The same button, now labelled END GAME, returns to the title screen.
		m.Do("click StartSecondHalf", "wait 1");
		Assert.Equal("scene Title Screen", m.Lines.Last(l => l.StartsWith("scene")));
	}

	[Fact]
	public void ATieAtTheEndOfTheSecondHalfPutsFiftyNineSecondsBack()
	{
		Match m = new Match().Do("click SelectKickReturn").ReceiveKickoff();
		// 297 s leaves 3 s, so the sack ends the first half with no score for either side.
		Game.clockTimer = 297f;
		// The user kicks off the second half.
		Sack(m).Do("wait 1", "click StartSecondHalf").KickOff();
		Game.clockTimer = 295f;
		HoldToZeroAndTackle(m.Defend());
		// A tie at the end of the second half puts the clock back into the fifties and reopens the
		// play menu instead of the end screen.
		Assert.StartsWith("0:5", Session.Text("clock"));
		Assert.False(Session.Active("halftimeBG"));
		Assert.True(Session.Active("playsBG"));
	}

	[Fact]
	public void TheUserCallsATimeoutBetweenPlaysOnceASnapAndNotAtTheSentinelTimes()
	{
		// Pressing t before the kickoff has been received does not spend a timeout.
		Match m = new Match().Do("click SelectKickReturn", "key t");
		Assert.Equal(3, Game.userTimeouts);
		// Nor does pressing it during a live play.
		m.ReceiveKickoff().Snap(5, 3).Do("key t");
		Assert.Equal(3, Game.userTimeouts);
		m.Do("collide ball user5");
		Match.Sure("user5");
		// Between plays it does: 3 drops to 2 and timeouts2 goes dark.
		m.Tackle("comp0", "user5").Do("wait 2.6", "key t");
		Assert.Equal(2, Game.userTimeouts);
		Assert.False(Session.Active("timeouts2"));
		Assert.True(Session.Active("timeouts1") && Session.Active("playsBG"));
		Assert.Equal("TIMEOUT", Session.Text("staticText"));
		// Clicking CallTimeout straight afterwards does not spend a second timeout.
		m.Do("click CallTimeout");
		Assert.Equal(2, Game.userTimeouts);
		string stopped = Session.Text("clock");
		// The clock stays stopped while the timeout is on.
		m.Do("wait 5");
		Assert.Equal(stopped, Session.Text("clock"));
	}

	[Fact]
	public void TheComputerSpendsATimeoutLateInTheHalfWhenItsPlayEndsInBounds()
	{
		Match m = new Match().Do("click SelectKickoff").KickOff();
		// 250 s leaves 50 s, late enough in the half for the computer to use a timeout.
		Game.clockTimer = 250f;
		m.Defend().Do("collide ball comp5");
		// On a run the QB has already tossed the ball, so its target catches it 0.6 s later.
		if (Game.ballHolder == null) m.Do("wait 0.6", "collide ball " + Match.Carrier());
		Match.Sure(Match.Carrier());
		m.Tackle("user3", Match.Carrier());
		// The computer is left with 2 timeouts, and its icon timeouts5 goes dark.
		Assert.Equal(2, Game.compTimeouts);
		Assert.False(Session.Active("timeouts5"));
		Assert.Equal("TIMEOUT", Session.Text("staticText"));
	}

	[Fact]
	public void KeysOpenTheGameStatsPlayerStatsAndMainMenu()
	{
		Match m = new Match().Do("click SelectKickReturn").ReceiveKickoff();
		// Game stats already count the called run: one play, one rushing play.
		m.Do("click SelectFormation4", "click SelectPlay1", "key g");
		Assert.True(Session.Active("gameStats"));
		Assert.Equal("1", Session.Text("uTotalPlays"));
		Assert.Equal("1", Session.Text("uRushingPlays"));
		m.Do("key g");
		Assert.False(Session.Active("gameStats"));
		m.Do("key p");
		Assert.True(Session.Active("playerStatsOff"));
		m.Do("click ShowDefPlayerStats");
		Assert.True(Session.Active("playerStatsDef") && !Session.Active("playerStatsOff"));
		m.Do("key p");
		Assert.False(Session.Active("playerStatsDef"));
		m.Do("key m");
		Assert.True(Session.Active("mainMenu"));
		m.Do("key g");
		// With the main menu open, g switches to game stats and closes the menu.
		Assert.True(Session.Active("gameStats") && !Session.Active("mainMenu"));
	}

	[Fact]
	public void PlayerStatsShowTheCompletionPercentageAndThePasserRating()
	{
		// Each case lists attempts, completions, yards, touchdowns and interceptions, then the
		// expected accuracy and rating. The ratings match the standard passer rating formula: 6 of
		// 10 for 80 yards and 1 TD gives 1.5 + 1.25 + 2 + 2.375 = 7.125, and times 100 / 6 that is
		// 118.75, shown as 119. Zero attempts shows 0% and 0.
		var cases = new[] { (0, 0, 0, 0, 0, "0%", "0"), (10, 6, 80, 1, 0, "60%", "119"), (4, 4, 200, 4, 0, "100%", "158"), (10, 1, 10, 0, 3, "10%", "0") };
		Match m = new Match().Do("click SelectKickReturn");
		foreach (var (att, comp, yards, tds, ints, accuracy, rating) in cases)
		{
			Game.qbAtt = att;
			Game.qbComp = comp;
			Game.uPassYards = yards;
			Game.qbTDs = tds;
			Game.qbInts = ints;
			// The stats are written first, then p opens the panel; the second p closes it before
			// the next case.
			m.Do("key p");
			Assert.Equal(accuracy, Session.Text("qbAccur"));
			Assert.Equal(rating, Session.Text("qbRating"));
			Assert.Equal(yards.ToString(), Session.Text("qbYards"));
			m.Do("key p");
		}
	}

	[Fact]
	public void TheSoundAndAnnouncerTogglesSilenceTheStadiumAndTheCommentary()
	{
		// Sound off stops the stadium crowd. Turning it on again restarts the crowd and prints its
		// audio line.
		Match m = new Match().Do("click ToggleSound");
		Assert.False(Session.Object("Stadium").GetComponent<AudioSource>().isPlaying);
		Assert.Equal("OFF", Session.Text("soundLbl"));
		m.Do("click ToggleSound");
		Assert.True(Session.Object("Stadium").GetComponent<AudioSource>().isPlaying);
		Assert.Equal("audio Stadium stadiumCrowd", m.Lines.Last());
		// With the announcer off, no announcer audio is printed, not even the intro that otherwise
		// starts at about 1.5 s.
		m.Do("click ToggleAnnouncer", "wait 2");
		Assert.Equal("OFF", Session.Text("announcerLbl"));
		Assert.DoesNotContain(m.Lines, l => l.Contains("Announcer"));
	}

	[Fact]
	public void ExitGameReturnsToTheTitleOrInSeasonModeToSeasonHomeWithTheFinalScore()
	{
		Match m = new Match().Do("click ExitGame", "wait 1");
		Assert.Equal("scene Title Screen", m.Lines.Last(l => l.StartsWith("scene")));
		m = new Match();
		// In season mode, leaving before the game is over returns to Season Home with simulateWeek
		// false.
		PersistentData.pd.gameType = "Season Mode";
		m.Do("click ExitGame", "wait 1");
		Assert.Equal("scene Season Home", m.Lines.Last(l => l.StartsWith("scene")));
		Assert.False(PersistentData.pd.simulateWeek);
		m = new Match();
		PersistentData.pd.gameType = "Season Mode";
		Game.userScore = 21;
		Game.compScore = 17;
		// Once the game is over, exiting sets simulateWeek and passes the final score on.
		Game.hudScript.gameIsOver = true;
		m.Do("click ExitGame", "wait 1");
		Assert.Equal("scene Season Home", m.Lines.Last(l => l.StartsWith("scene")));
		Assert.True(PersistentData.pd.simulateWeek);
		Assert.Equal((21, 17), (PersistentData.pd.userScore, PersistentData.pd.compScore));
	}

	[Fact]
	public void TheStudioAndStoreLinksPrintTheirPages()
	{
		// Each link click prints a url line instead of opening a browser. The HUD's PlayMoreGames
		// is named together with its class.
		Match m = new Match().Do("click OpenSollaNex", "click HUDScript.PlayMoreGames", "click OpenGreenlight");
		Assert.Equal(new[] { "url http://www.studio.example/", "url http://publisher.example/MoreGames", "url http://steamcommunity.com/sharedfiles/filedetails/?id=308451595" },
			m.Lines.Where(l => l.StartsWith("url")));
	}
}
