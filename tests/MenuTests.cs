/*
 * Tests the menu scenes that come before a match: the splash fade, the title screen's buttons,
 * camera and music, team and difficulty selection, and the season save slots. Each test builds a
 * Session at a scene, drives it with clicks and waits, and reads tween values, positions, labels
 * and printed lines. Season slots are stored in PlayerPrefs under keys beginning with s and the
 * slot number. Save writes these keys, and a later Session given the prefs file reads them, so the
 * write has to happen before the Session that displays them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// The current value of the object's alpha tween, from 0 to 1.
	/// </summary>
	static float Alpha(string name) { return Session.Object(name).GetComponent<TweenAlpha>().value; }

	[Fact]
	public void SplashFadesTheTitleInAndOutThenLoadsTheTitleScreen()
	{
		// At 0.4 s the title is halfway through fading in, fully shown by 2.4 s and fading out at
		// 3.4 s. The title screen loads by 3.8 s.
		Session s = new Session().Do("wait 0.4");
		Assert.InRange(Alpha("title"), 0.3f, 0.7f);
		s.Do("wait 2");
		Assert.Equal(1f, Alpha("title"));
		s.Do("wait 1");
		Assert.InRange(Alpha("title"), 0.1f, 0.8f);
		Assert.DoesNotContain("scene Title Screen", s.Lines);
		s.Do("wait 0.4");
		// Lines[1] is the line right after the splash's own scene line.
		Assert.Equal("scene Title Screen", s.Lines[1]);
	}

	[Fact]
	public void QuickMatchMakesTheUserTheHomeTeamAndFadesToTeamSelection()
	{
		// By 0.5 s after the click the fader is mostly opaque; the scene changes by 0.8 s.
		Session s = new Session("Title Screen").Do("click PlayQuickMatch", "wait 0.5");
		Assert.Equal("Quick Match", PersistentData.pd.gameType);
		Assert.True(PersistentData.pd.userIsHome);
		Assert.InRange(Alpha("ScreenFader"), 0.6f, 1f);
		s.Do("wait 0.3");
		Assert.Equal("scene Team Selection", s.Lines.Last(l => l.StartsWith("scene")));
	}

	[Fact]
	public void SeasonModeFadesToSeasonSelect()
	{
		Session s = new Session("Title Screen").Do("click PlaySeasonMode", "wait 0.8");
		Assert.Equal("Season Mode", PersistentData.pd.gameType);
		Assert.Contains("scene Season Select", s.Lines);
	}

	[Fact]
	public void CreditsAndRulesSlideInAndTheMainMenuSlidesEverythingBack()
	{
		new Session("Title Screen").Do("click ShowCredits", "wait 0.6");
		// Credits moves logos and navigation 1000 units outward (from -153 to -1153 and from 163
		// to 1163) and slides the credits into view.
		Assert.Equal(new Vector3(-1153f, 0f, 0f), Session.Object("logos").transform.localPosition);
		Assert.Equal(new Vector3(1163f, 0f, 0f), Session.Object("navigation").transform.localPosition);
		Assert.Equal(new Vector3(0f, -45f, 0f), Session.Object("credits").transform.localPosition);
		// After 0.25 s of sliding back, the rules panel is between its shown and hidden y. After
		// 0.6 s it is at -800 and the others are back home.
		new Session("Title Screen").Do("click ShowRules", "wait 0.6", "click ShowMainMenu", "wait 0.25");
		Assert.InRange(Session.Object("rules").transform.localPosition.y, -700f, -100f);
		new Session("Title Screen").Do("click ShowRules", "wait 0.6", "click ShowMainMenu", "wait 0.6");
		Assert.Equal(new Vector3(-153f, 0f, 0f), Session.Object("logos").transform.localPosition);
		Assert.Equal(new Vector3(163f, 0f, 0f), Session.Object("navigation").transform.localPosition);
		Assert.Equal(new Vector3(0f, -800f, 0f), Session.Object("rules").transform.localPosition);
	}

	[Fact]
	public void LinksPrintThePagesABrowserWouldOpen()
	{
		Session s = new Session("Title Screen").Do("click PlayMoreGames", "click LinkToFacebook", "click LinkToSollaNex");
		Assert.Equal(new[] { "url http://games.example/MoreGames", "url http://www.facebook.com/ExamplePublisher", "url http://www.studio.example/" },
			s.Lines.Where(l => l.StartsWith("url")));
	}

	[Fact]
	public void TheCameraSwingsFromSunriseToSunsetAndTheMusicOutlivesTheTitleScreen()
	{
		new Session("Title Screen").Do("wait 0.02");
		Transform cam = Session.Object("MainCamera").transform;
		// The camera's yaw starts near 30°, passes 0° at 0.5 s and reaches about 330° (that is,
		// -30°) at 1.5 s.
		Assert.InRange(cam.eulerAngles.y, 29f, 31f);
		// Neither sky renderer is enabled at the start.
		Assert.False(Session.Object("sunrise").GetComponent<Renderer>().enabled);
		Assert.False(Session.Object("sunset").GetComponent<Renderer>().enabled);
		new Session("Title Screen").Do("wait 0.5");
		Assert.True(Session.Object("MainCamera").transform.eulerAngles.y < 5f || Session.Object("MainCamera").transform.eulerAngles.y > 355f);
		Session s = new Session("Title Screen").Do("wait 1.5");
		Assert.InRange(Session.Object("MainCamera").transform.eulerAngles.y, 329f, 331f);
		s.Do("click PlayQuickMatch", "wait 1");
		// The menu music keeps playing after the title screen is left.
		Assert.True(Session.Object("MenuMusic").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void HoveringATeamShowsItsLogoMovesTheIndicatorAndLightsItsStars()
	{
		// After hovering 9 and then 26, only the last hovered team's logo stays shown, and it
		// becomes the user's team index.
		new Session("Title Screen").Do("click PlayQuickMatch", "wait 1", "click Hover9", "click Hover26");
		Assert.False(Session.Active("logos9"));
		Assert.True(Session.Active("logos26"));
		Assert.Equal(Session.Object("hitAreas26").transform.localPosition, Session.Object("userTeamInd").transform.localPosition);
		// Team 26 rates 5, 5, 5, 5 and 4 stars.
		foreach (string stars in new[] { "passingStars", "rushingStars", "rushDefStars", "passDefStars" })
			Assert.True(Enumerable.Range(0, 5).All(i => Session.Active(stars + i)));
		// Special teams shows its four stars as 0 to 3 lit and 4 dark.
		Assert.True(Enumerable.Range(0, 4).All(i => Session.Active("specialStars" + i)));
		Assert.False(Session.Active("specialStars4"));
		Assert.Equal(26, PersistentData.pd.userTeamIndex);
	}

	[Fact]
	public void QuickMatchPicksAnOpponentOtherThanTheUserThenADifficultyAndLoadsTheMatch()
	{
		// Nothing is chosen until a team is hovered.
		Session s = new Session("Title Screen").Do("click PlayQuickMatch", "wait 1", "click SetTeamChoice");
		Assert.Equal("SELECT YOUR TEAM", Session.Text("instructions"));
		// Hovering team 3 and confirming picks the user's team.
		s.Do("click Hover3", "click SetTeamChoice");
		Assert.Equal("SELECT YOUR OPPONENT", Session.Text("instructions"));
		// Picking the user's own team again as the opponent is refused.
		s.Do("click Hover3", "click SetTeamChoice");
		Assert.Equal("SELECT YOUR OPPONENT", Session.Text("instructions"));
		s.Do("click Hover12", "click SetTeamChoice");
		Assert.Equal("SELECT YOUR DIFFICULTY", Session.Text("instructions"));
		// The opponent's logo moves to the opponent's side; passingStars5 is the first of the
		// opponent's stars, counted after the user's five.
		Assert.Equal(new Vector3(345f, 150f, 0f), Session.Object("logos12").transform.localPosition);
		Assert.True(Session.Active("passingStars5"));
		// The loading image and a music fade-out (fadeDir -1) begin before the match scene loads.
		s.Do("click SelectDifficulty3", "wait 0.5");
		Assert.InRange(Alpha("loadingImage"), 0.6f, 0.8f);
		Assert.Equal(-1, Session.Object("MenuMusic").GetComponent<AudioFadeScript>().fadeDir);
		s.Do("wait 0.3");
		Assert.Equal("scene AFL 2014", s.Lines.Last(l => l.StartsWith("scene")));
		GameSetup game = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameSetup>();
		// SelectDifficulty3 gives a difficulty of 4, one higher.
		Assert.Equal((3, 12, 4), (game.userTeamIndex, game.compTeamIndex, game.difficulty));
	}

	[Fact]
	public void SeasonModeWritesANewSeasonThatSeasonSelectShowsInTheNextRun()
	{
		// A temp file holds the PlayerPrefs, so the second Session can read what the first one
		// wrote.
		string prefs = System.IO.Path.GetTempFileName();
		Session s = new Session("Title Screen", prefs).Do("click PlaySeasonMode", "wait 1", "click SelectSlot3", "wait 1",
			"click Hover20", "click SetTeamChoice", "click SelectDifficulty4", "wait 1");
		Assert.Contains("scene Season Home", s.Lines);
		// The host prints that it has no Season Home scene; the test only checks that the load was
		// requested.
		Assert.Contains(s.Lines, l => l.Contains("no scene \"Season Home\""));
		Assert.Equal(20, PlayerPrefs.GetInt("s3-TeamIndex"));
		Assert.Equal("Regular Season", PlayerPrefs.GetString("s3-SeasonState"));
		// A new season's records string is 128 characters long, and playoff round 3 starts as four
		// zeros.
		Assert.Equal(128, PlayerPrefs.GetString("s3-TeamRecords").Length);
		Assert.Equal("0000", PlayerPrefs.GetString("s3-PlayoffR3"));
		Assert.True(PlayerPrefs.HasKey("s3-PlusMinus31"));

		// Slot 3 appears under the labels with index 2; labels are numbered from the slot minus
		// one.
		new Session("Title Screen", prefs).Do("click PlaySeasonMode", "wait 1");
		Assert.True(Session.Active("slot3Logos20"));
		// SelectDifficulty4 is shown as HALL OF FAME.
		Assert.Equal("DIFFICULTY: HALL OF FAME", Session.Text("diffTxt2"));
		Assert.Equal("WEEK 1", Session.Text("weekTxt2"));
		Assert.Equal("RECORD: 0-0", Session.Text("recordTxt2"));
		Assert.Equal("EMPTY SLOT", Session.Text("emptySlotTxt0"));
		Assert.False(Session.Active("deleteBtn0"));
	}

	[Fact]
	public void BackToTheTitleDestroysTheMenuMusicSoItIsNotDoubled()
	{
		Session s = new Session("Title Screen").Do("click PlayQuickMatch", "wait 1", "click FadeToTitleScreen", "wait 1");
		Assert.Equal("scene Title Screen", s.Lines.Last(l => l.StartsWith("scene")));
		// Going back to the title does not add a second PersistentSound object.
		Assert.Single(Engine.Objects, o => o.tag == "PersistentSound");
		s.Do("click PlaySeasonMode", "wait 1", "click FadeToTitleScreen", "wait 1");
		Assert.Single(Engine.Objects, o => o.tag == "PersistentSound");
	}

	static void Save(int slot, int team, int week, string state)
	{
		// Wins are week - 3 and losses are 2, so week 5 shows a 2-2 record.
		PlayerPrefs.SetInt("s" + slot + "-TeamIndex", team);
		PlayerPrefs.SetString("s" + slot + "-Difficulty", "PRO");
		PlayerPrefs.SetInt("s" + slot + "-Week", week);
		PlayerPrefs.SetString("s" + slot + "-SeasonState", state);
		PlayerPrefs.SetInt("s" + slot + "-Wins", week - 3);
		PlayerPrefs.SetInt("s" + slot + "-Losses", 2);
	}

	[Fact]
	public void SlotsShowTheWeekAndRecordThePlayoffRoundOrTheEndOfTheSeason()
	{
		// A regular season shows the week and the record. In the playoffs, week 13 is round 1,
		// week 14 is round 2 and week 15 is the bowl. Every finished state shows SEASON OVER.
		var cases = new[] { (5, "Regular Season", "WEEK 5", "RECORD: 2-2"), (13, "Playoffs", "", "PLAYOFF ROUND 1"), (14, "Playoffs", "", "PLAYOFF ROUND 2"),
			(15, "Playoffs", "", "AXIS BOWL"), (16, "Won", "", "SEASON OVER"), (9, "Didn't Make Playoffs", "", "SEASON OVER"), (14, "Lost In Playoffs", "", "SEASON OVER") };
		foreach (var (week, state, weekText, recordText) in cases)
		{
			new Session("Title Screen");
			Save(2, 17, week, state);
			// The next Session reads prefs from the file named by PLAYERPREFS_FILE, and slot 2
			// appears under the labels with index 1.
			new Session("Season Select", System.Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")).Do("wait 0.1");
			Assert.Equal(weekText, Session.Text("weekTxt1"));
			Assert.Equal(recordText, Session.Text("recordTxt1"));
			Assert.True(Session.Active("slot2Logos17"));
			Assert.Equal("DIFFICULTY: PRO", Session.Text("diffTxt1"));
		}
	}

	[Fact]
	public void DeletingASlotEmptiesItAndHidesItsLogoAndButton()
	{
		new Session("Title Screen");
		Save(1, 4, 6, "Regular Season");
		// DeleteSlot1 removes slot 1's keys and empties its labels, which have index 0.
		new Session("Title Screen", System.Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")).Do("click PlaySeasonMode", "wait 1", "click DeleteSlot1");
		Assert.False(PlayerPrefs.HasKey("s1-TeamIndex"));
		Assert.False(Session.Active("slot1Logos4"));
		Assert.False(Session.Active("deleteBtn0"));
		Assert.Equal("EMPTY SLOT", Session.Text("emptySlotTxt0"));
		Assert.Equal("", Session.Text("recordTxt0"));
	}

	[Fact]
	public void AFilledSlotFadesTheMusicToSeasonHomeAndAnEmptyOneOpensTeamSelectionForIt()
	{
		new Session("Title Screen");
		Save(2, 8, 3, "Regular Season");
		string prefs = System.Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
		// A filled slot fades out the menu music and goes to Season Home; saveSlot holds the slot
		// number as a string.
		Session s = new Session("Title Screen", prefs).Do("click PlaySeasonMode", "wait 1", "click SelectSlot2", "wait 1");
		Assert.Equal("2", PersistentData.pd.saveSlot);
		Assert.Equal(-1, Session.Object("MenuMusic").GetComponent<AudioFadeScript>().fadeDir);
		Assert.Equal("scene Season Home", s.Lines.Last(l => l.StartsWith("scene")));
		// Slot 1 is empty here, so it opens team selection and leaves the music playing (fadeDir
		// 0).
		s = new Session("Title Screen", prefs).Do("click PlaySeasonMode", "wait 1", "click SelectSlot1", "wait 1");
		Assert.Equal("1", PersistentData.pd.saveSlot);
		Assert.Equal("scene Team Selection", s.Lines.Last(l => l.StartsWith("scene")));
		Assert.Equal(0, Session.Object("MenuMusic").GetComponent<AudioFadeScript>().fadeDir);
	}
}
