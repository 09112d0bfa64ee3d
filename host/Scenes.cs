// The game's scenes as Unity would load them: the objects their scripts look up by tag or hold in
// public fields, wired as the scripts expect, with blank named placeholders for art and sound.
using UnityEngine;
using static Build;

/// <summary>
/// Builders run while Engine.LoadScene has loading set, so no Awake runs until the whole scene
/// exists and every public field the scripts read is already filled.
/// </summary>
static class Scenes
{
	public static void Register()
	{
		// Keys must match the names passed to LoadScene exactly, spaces and case included; the
		// match scene is registered as AFL 2014.
		Engine.Scenes["Splash"] = Splash;
		Engine.Scenes["Title Screen"] = TitleScreen;
		Engine.Scenes["Team Selection"] = TeamSelection;
		Engine.Scenes["Season Select"] = SeasonSelect;
		Engine.Scenes["AFL 2014"] = Match;
	}

	/// <summary>The curtain that SceneFadeScript finds by its tag and fades.</summary>
	static void Fader()
	{
		GameObject fader = Obj("ScreenFader");
		// SceneFadeScript finds its object only through this tag, so it must be set.
		fader.tag = "ScreenFader";
		fader.Add<SceneFadeScript>();
	}

	/// <summary>A copy the scripts keep only when no earlier scene left one behind.</summary>
	static void Persistent()
	{
		// Fixed values (team indices 0 and 1, difficulty 7, quick match, user at home) give the
		// match scene data when it is loaded directly, e.g. with the load command.
		PersistentData pd = Obj("PersistentData").Add<PersistentData>();
		pd.userTeamIndex = 0;
		pd.compTeamIndex = 1;
		pd.difficulty = 7;
		pd.gameType = "Quick Match";
		pd.userIsHome = true;
		pd.version = "SollaNex";
	}

	static void Splash()
	{
		// The title field points at a separate root object, not a child of Splash.
		Obj("Splash").Add<SplashScript>().title = Obj("title");
	}

	static void TitleScreen()
	{
		Fader();
		Persistent();
		GameObject music = Obj("MenuMusic");
		music.tag = "PersistentSound";
		// The music is playing before any script wakes, and the fade script sits on the same
		// object as its source.
		Sound(music, "menuMusic", 600f).Play();
		music.Add<AudioFadeScript>();

		TitleScreenScript title = Obj("TitleScreen").Add<TitleScreenScript>();
		// Local x, y positions: logos at -153 on the left, navigation at 163 on the right, credits
		// and rules 800 below the origin.
		title.logos = Obj("logos", null, -153f, 0f);
		title.navigation = Obj("navigation", null, 163f, 0f);
		title.credits = Obj("credits", null, 0f, -800f);
		title.rules = Obj("rules", null, 0f, -800f);

		GameObject cam = Obj("MainCamera");
		cam.tag = "MainCamera";
		cam.Add<Camera>();
		TitleScreenCameraScript swing = cam.Add<TitleScreenCameraScript>();
		// The swing anchors are renderer objects at (-40, 12, 40) and (40, 12, 40), mirrored
		// across x.
		swing.sunrise = Art("sunrise").transform;
		swing.sunrise.position = new Vector3(-40f, 12f, 40f);
		swing.sunset = Art("sunset").transform;
		swing.sunset.position = new Vector3(40f, 12f, 40f);
	}

	static void TeamSelection()
	{
		Fader();
		TeamSelectionScript ts = Obj("TeamSelection").Add<TeamSelectionScript>();
		// All 32 logos start inactive and are stacked at the same spot (-345, 150).
		ts.logos = Objs("logos", 32, null, false);
		ts.hitAreas = new GameObject[32];
		for (int i = 0; i < 32; i++)
		{
			ts.logos[i].transform.localPosition = new Vector3(-345f, 150f, 0f);
			// Hit areas form a grid of 8 columns by 4 rows: x = -350 + (i mod 8) * 100 and y = -50
			// - (i / 8) * 60, so index 9 sits at (-250, -110) and index 31 at (350, -230).
			ts.hitAreas[i] = Obj("hitAreas" + i, null, -350f + i % 8 * 100f, -50f - i / 8 * 60f);
		}
		ts.userTeamInd = Obj("userTeamInd");
		ts.compTeamInd = Obj("compTeamInd");
		// Five rating rows of 10 inactive star objects each.
		ts.passingStars = Objs("passingStars", 10, null, false);
		ts.rushingStars = Objs("rushingStars", 10, null, false);
		ts.rushDefStars = Objs("rushDefStars", 10, null, false);
		ts.passDefStars = Objs("passDefStars", 10, null, false);
		ts.specialStars = Objs("specialStars", 10, null, false);
		ts.instructions = Label("instructions", null, "SELECT YOUR TEAM");
		ts.smallLogos = Obj("smallLogos");
		// diffBG starts 600 below the origin.
		ts.diffBG = Obj("diffBG", null, 0f, -600f);
		ts.loadingImage = Obj("loadingImage");
	}

	static void SeasonSelect()
	{
		Fader();
		SeasonSelectScript ss = Obj("SeasonSelect").Add<SeasonSelectScript>();
		// Three of each, one per save slot; only the empty-slot labels start with text, and the
		// delete buttons start active.
		ss.weekTxt = Labels("weekTxt", 3, null);
		ss.recordTxt = Labels("recordTxt", 3, null);
		ss.diffTxt = Labels("diffTxt", 3, null);
		ss.emptySlotTxt = Labels("emptySlotTxt", 3, null, "EMPTY SLOT");
		ss.deleteBtn = Objs("deleteBtn", 3, null, true);
		// Each slot has its own 32 inactive logos, the same count as team selection.
		ss.slot1Logos = Objs("slot1Logos", 32, null, false);
		ss.slot2Logos = Objs("slot2Logos", 32, null, false);
		ss.slot3Logos = Objs("slot3Logos", 32, null, false);
	}

	static void Match()
	{
		Persistent();
		Fader();

		// HashIDs, GameSetup and the other game scripts share this tagged object, so anything
		// looking up the GameController tag, Host.Find included, reaches all of them on one
		// object.
		GameObject controller = Obj("GameController");
		controller.tag = "GameController";
		controller.Add<HashIDs>();
		controller.Add<Plays>();
		controller.Add<SollaNexScript>();
		controller.Add<TeamRosterScript>();
		GameSetup game = controller.Add<GameSetup>();

		GameObject field = Obj("Field");
		// The field sits on layer 8. Its box is 40 wide and 80 long; centre y -0.5 with height 1
		// puts the top face at y 0, and z spans -16 to 64.
		field.layer = 8;
		BoxCollider ground = field.Add<BoxCollider>();
		ground.center = new Vector3(0f, -0.5f, 24f);
		ground.size = new Vector3(40f, 1f, 80f);

		GameObject cam = Obj("MainCamera");
		cam.tag = "MainCamera";
		cam.Add<Camera>();
		cam.Add<CameraMovement>();

		// The ball is tagged Ball and has a capsule 0.3 high with radius 0.1; its Animator is on
		// the BallModel child, and football refers to the same object.
		game.ball = Obj("Ball");
		game.ball.tag = "Ball";
		game.ball.Add<Rigidbody>();
		CapsuleCollider ballShape = game.ball.Add<CapsuleCollider>();
		ballShape.radius = 0.1f;
		ballShape.height = 0.3f;
		game.ball.Add<AudioSource>();
		BallScript ballScript = game.ball.Add<BallScript>();
		ballScript.ballChild = Obj("BallModel", game.ball);
		ballScript.ballChild.Add<Animator>();
		ballScript.ballSounds = Clips("ballSounds", 3, 1f);
		game.football = game.ball;

		// MakePrefab takes the player and announcer templates out of the scene, so they neither
		// wake nor run frames themselves; scripts work on copies.
		game.playerPrefab = PlayerPrefab();
		GameObject announcer = Obj("Announcer");
		announcer.Add<AudioSource>();
		// FillClips runs after AnnouncerScript is added and fills every unset public clip field,
		// giving arrays 3 clips of the default length.
		FillClips(announcer.Add<AnnouncerScript>(), 3);
		Engine.MakePrefab(announcer);
		game.announcerPrefab = announcer;

		// Four jersey sets of 99 textures each, e.g. blackJersey1 to blackJersey99.
		game.blackTextures = Textures("blackJersey", 99);
		game.whiteTextures = Textures("whiteJersey", 99);
		game.altBlackTextures = Textures("altBlackJersey", 99);
		game.altWhiteTextures = Textures("altWhiteJersey", 99);
		game.daySkybox = new Material { name = "daySkybox" };
		game.nightSkybox = new Material { name = "nightSkybox" };
		game.stadium = Obj("Stadium");
		// The crowd sound starts playing during the build.
		Sound(game.stadium, "stadiumCrowd", 600f).Play();
		game.fgNets = Art("fgNets");
		game.fgUprights = Art("fgUprights");
		// The tee and pass circle start inactive; the other field markers start active.
		game.tee = Obj("tee", null, false);
		game.passCircle = Art("passCircle", null, false);
		game.lineOfScrimmage = Art("lineOfScrimmage");
		game.firstDownLine = Art("firstDownLine");
		game.landingSpot = Art("landingSpot");
		// The landing spot stays active with its renderer off, so scripts can use it while it
		// stays hidden.
		game.landingSpot.renderer.enabled = false;
		game.passDestAnim = Art("passDestAnim");
		// The pass destination marker starts far off at x 1000, with an Animation whose clip is
		// set by name.
		game.passDestAnim.transform.position = new Vector3(1000f, 0f, 0f);
		game.passDestAnim.Add<Animation>().clip = "ThrowLocationAnimation";
		game.passDestAnim.Add<LandingSpotScript>();

		KickControlScript kick = Obj("kickControlBG").Add<KickControlScript>();
		// kickBG is a child of the kick control object; powerBar (at 78, -234) and aimBar
		// (inactive) are children of kickBG.
		kick.kickBG = Obj("kickBG", kick.gameObject);
		kick.powerBar = Obj("powerBar", kick.kickBG, 78f, -234f);
		kick.aimBar = Obj("aimBar", kick.kickBG, false);
		game.kickControlBG = kick.gameObject;

		// The HUD starts inactive, so its labels and six timeout markers stay inactive in the
		// hierarchy until a script shows it; the clock reads 5:00 and both scores 0.
		game.HUD = Obj("HUD", null, false);
		game.lblYardline = Label("lblYardline", game.HUD);
		game.downAndDist = Label("downAndDist", game.HUD);
		game.clock = Label("clock", game.HUD, "5:00");
		game.lblHomeScore = Label("lblHomeScore", game.HUD, "0");
		game.lblAwayScore = Label("lblAwayScore", game.HUD, "0");
		game.yardlineArrow = Obj("yardlineArrow", game.HUD).transform;
		game.timeouts = Objs("timeouts", 6, game.HUD, true);
		// nameHolder is a root object rather than a child of the HUD, so its label's activity does
		// not follow the HUD's.
		game.nameHolder = Obj("nameHolder");
		game.playerTxt = Label("playerTxt", game.nameHolder);

		game.showMessageScript = Obj("Message").Add<ShowMessageScript>();
		// The message script owns two child labels, one static and one fading.
		game.showMessageScript.staticText = Label("staticText", game.showMessageScript.gameObject);
		game.showMessageScript.fadingText = Label("fadingText", game.showMessageScript.gameObject);

		GameObject qb = Obj("QBAudio");
		qb.Add<AudioSource>();
		game.qbAudioScript = qb.Add<QBAudioScript>();
		// Every quarterback clip field gets clips 1 long, arrays 3 each.
		FillClips(game.qbAudioScript, 3, 1f);

		// The play menu holds the same tee as GameSetup, and it must exist first: Hud takes its
		// playsBG, and the audible wiring takes its backgrounds and button.
		game.playsSelection = PlayMenu(game.tee);
		game.hudScript = Hud(game.playsSelection.playsBG, game.HUD);
		game.audibleSelection = Obj("Audible").Add<AudibleScript>();
		// The audible object gets a BoxCollider and shares the play menu's playsBG, audible
		// background and button, plus the PlaySelection itself.
		game.audibleSelection.gameObject.Add<BoxCollider>();
		game.audibleSelection.plays = game.playsSelection.playsBG;
		game.audibleSelection.audibleBG = game.playsSelection.audiblesBG;
		game.audibleSelection.audibleBtn = game.playsSelection.audiblesBtn;
		game.audibleSelection.playScript = game.playsSelection;
	}

	/// <summary>A player, tagged Player, with the children and bones the scripts find.</summary>
	static GameObject PlayerPrefab()
	{
		// The capsule is 1.8 high with its centre at y 0.9, so its bottom sits at the player's
		// origin.
		GameObject p = Obj("Player");
		p.tag = "Player";
		p.Add<Animator>();
		p.Add<Rigidbody>();
		CapsuleCollider body = p.Add<CapsuleCollider>();
		body.center = new Vector3(0f, 0.9f, 0f);
		body.radius = 0.2f;
		body.height = 1.8f;
		p.Add<AudioSource>();
		PlayerAI ai = p.Add<PlayerAI>();
		// Fourteen player sounds, each 0.5 long.
		ai.playerSounds = Clips("playerSounds", 14, 0.5f);
		// Two renderer children; the first has the same name as the root.
		Art("Player", p);
		Art("PlayerCircle", p);
		ai.pivotPoint = Obj("PivotPoint", p);
		// The chain is built by reassigning spine: Hips at (0, 1) holds Spine, which holds Spine1,
		// which holds Spine2; both shoulders hang off Spine2.
		GameObject spine = Obj("Hips", p, 0f, 1f);
		foreach (string bone in new[] { "Spine", "Spine1", "Spine2" }) spine = Obj(bone, spine);
		foreach (string side in new[] { "Right", "Left" })
		{
			// Shoulders sit at x 0.2 (right) and -0.2 (left), 0.4 up, each heading a chain of Arm,
			// ForeArm, Hand, HandMiddle1 and HandMiddle2, ending at e.g. RightHandMiddle2.
			GameObject bone = Obj(side + "Shoulder", spine, side == "Right" ? 0.2f : -0.2f, 0.4f);
			foreach (string part in new[] { "Arm", "ForeArm", "Hand", "HandMiddle1", "HandMiddle2" }) bone = Obj(side + part, bone);
		}
		// Called last, because MakePrefab takes out only the children that exist now; a child
		// added afterwards would stay in the scene.
		Engine.MakePrefab(p);
		return p;
	}

	/// <summary>The play menu: formation diagrams, play and flip buttons, the audible list.</summary>
	static PlaySelection PlayMenu(GameObject tee)
	{
		PlaySelection ps = Obj("PlaySelection").Add<PlaySelection>();
		ps.tee = tee;
		ps.playsUIFrame = Obj("playsUIFrame");
		ps.playsBG = Obj("playsBG");
		// Diagrams hang under playsBG: 9 offense, 9 defense and 7 flipped ones start inactive,
		// while the 6 flip buttons start active.
		ps.offPlayGraphics = Objs("offPlayGraphics", 9, ps.playsBG, false);
		ps.defPlayGraphics = Objs("defPlayGraphics", 9, ps.playsBG, false);
		ps.flippedPlayGraphics = Objs("flippedPlayGraphics", 7, ps.playsBG, false);
		ps.flipBtns = Objs("flipBtns", 6, ps.playsBG, true);
		ps.offPlayHeader = Obj("offPlayHeader", ps.playsUIFrame);
		ps.defPlayHeader = Obj("defPlayHeader", ps.playsUIFrame);
		ps.playBtn1 = Obj("playBtn1", ps.playsBG);
		ps.playBtn2 = Obj("playBtn2", ps.playsBG);
		ps.playBtn3 = Obj("playBtn3", ps.playsBG);
		ps.audiblesBtn = Obj("audiblesBtn");
		// The audible list starts inactive while its button is active.
		ps.audiblesBG = Obj("audiblesBG", null, false);
		return ps;
	}

	/// <summary>The matchup menu, stats panels, main menu and halftime screen.</summary>
	static HUDScript Hud(GameObject playsBG, GameObject scoreboard)
	{
		HUDScript hud = Obj("HUDScript").Add<HUDScript>();
		// This is the object the play menu built, not a new one.
		hud.playsBG = playsBG;
		hud.playSelectionBG = Obj("playSelectionBG");
		hud.closeBtn = Obj("closeBtn");
		hud.quarterIcon = Obj("quarterIcon", null, false);
		hud.endGamePSBtn = Obj("endGamePSBtn", null, false);
		// Scoreboard logos go under the HUD object passed in, so they start hidden with it.
		hud.HUDLogos = Objs("HUDLogos", 32, scoreboard, false);

		hud.matchupMenu = Obj("matchupMenu");
		hud.matchupLogos = Objs("matchupLogos", 32, hud.matchupMenu, false);
		// Five star rows of 10 under matchupMenu, like those on team selection.
		hud.passingStars = Objs("passingStars", 10, hud.matchupMenu, false);
		hud.rushingStars = Objs("rushingStars", 10, hud.matchupMenu, false);
		hud.rushDefStars = Objs("rushDefStars", 10, hud.matchupMenu, false);
		hud.passDefStars = Objs("passDefStars", 10, hud.matchupMenu, false);
		hud.specialStars = Objs("specialStars", 10, hud.matchupMenu, false);

		// The stats panels, main menu, halftime screen and formation help all start inactive, and
		// their labels are children, so each stays hidden until its panel is shown.
		hud.gameStats = Obj("gameStats", null, false);
		GameObject g = hud.gameStats;
		hud.gameStatsLogos = Objs("gameStatsLogos", 32, g, false);
		// Each stat gets a pair of labels, one for each prefix.
		hud.uScore = Label("uScore", g); hud.cScore = Label("cScore", g);
		hud.uTotalPlays = Label("uTotalPlays", g); hud.cTotalPlays = Label("cTotalPlays", g);
		hud.uRushingPlays = Label("uRushingPlays", g); hud.cRushingPlays = Label("cRushingPlays", g);
		hud.uPassingPlays = Label("uPassingPlays", g); hud.cPassingPlays = Label("cPassingPlays", g);
		hud.uTotalYards = Label("uTotalYards", g); hud.cTotalYards = Label("cTotalYards", g);
		hud.uRushingYards = Label("uRushingYards", g); hud.cRushingYards = Label("cRushingYards", g);
		hud.uPassingYards = Label("uPassingYards", g); hud.cPassingYards = Label("cPassingYards", g);
		hud.uSacks = Label("uSacks", g); hud.cSacks = Label("cSacks", g);
		hud.uTurnovers = Label("uTurnovers", g); hud.cTurnovers = Label("cTurnovers", g);
		hud.uUserSacks = Label("uUserSacks", g); hud.uUserInterceptions = Label("uUserInterceptions", g);

		hud.playerStatsOff = Obj("playerStatsOff", null, false);
		GameObject o = hud.playerStatsOff;
		// Nine number and name labels, but 8 labels for each rushing, receiving and touchdown
		// column.
		hud.numsOff = Labels("numsOff", 9, o); hud.namesOff = Labels("namesOff", 9, o);
		hud.rushes = Labels("rushes", 8, o); hud.rushYards = Labels("rushYards", 8, o);
		hud.receptions = Labels("receptions", 8, o); hud.recYards = Labels("recYards", 8, o);
		hud.touchdowns = Labels("touchdowns", 8, o);
		hud.qbRating = Label("qbRating", o); hud.qbComps = Label("qbComps", o); hud.qbAtt = Label("qbAtt", o);
		hud.qbAccur = Label("qbAccur", o); hud.qbYards = Label("qbYards", o); hud.qbTDs = Label("qbTDs", o);
		hud.qbInts = Label("qbInts", o);

		hud.playerStatsDef = Obj("playerStatsDef", null, false);
		GameObject d = hud.playerStatsDef;
		// Defensive stats use 14 labels for every column.
		hud.numsDef = Labels("numsDef", 14, d); hud.namesDef = Labels("namesDef", 14, d);
		hud.tackles = Labels("tackles", 14, d); hud.sacks = Labels("sacks", 14, d);
		hud.knockdowns = Labels("knockdowns", 14, d); hud.ints = Labels("ints", 14, d);
		hud.fumRec = Labels("fumRec", 14, d);

		hud.mainMenu = Obj("mainMenu", null, false);
		// Both sound toggles start reading ON.
		hud.soundLbl = Label("soundLbl", hud.mainMenu, "ON");
		hud.announcerLbl = Label("announcerLbl", hud.mainMenu, "ON");
		hud.halftimeBG = Obj("halftimeBG", null, false);
		hud.halftimeTxt = Label("halftimeTxt", hud.halftimeBG);
		hud.formationHelp = Obj("formationHelp", null, false);
		hud.formationHelpTxt = Label("formationHelpTxt", hud.formationHelp);
		return hud;
	}
}
