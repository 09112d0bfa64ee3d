/*
 * Runs one football match: Awake reads match settings from PersistentData, builds both 30-player
 * rosters and hides them. After that each play follows the same path. setPlay passes two plays to
 * setupPlay, which places 11 players per side from formation tables. snapBall starts the play,
 * from input or from the computer's countdown in Update. FixedUpdate drives the AI, passes, kicks
 * and play-ending checks until endPlay. Then, after a fixed afterPlayTimer delay, cleanUpPlay
 * updates down, distance, score and possession. Shared fields such as ballOn, ballHolder,
 * ballState, playType, turnover and the cur* lists must be set by setupPlay before a play runs.
 * Field z runs from 0 to 48 between the goal lines, with 24 units equal to 50 yards.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GameSetup : MonoBehaviour
{
    /// <summary>
    /// Each array has 31 slots, but the creation loops fill only indices 0..29 (roster rows 1..30
    /// are stored at i - 1). deactivatePlayers therefore walks Length - 1 entries.
    /// </summary>
    GameObject[] userTeam, compTeam;
    /// <summary>
    /// The 11 players on the field for the current play, in formation order. The code gives fixed
    /// roles to indices: 5 is the quarterback or holder, 6 the kicker or punter, 9 the kick
    /// returner, and 6..10 the pass receivers.
    /// </summary>
    public List<GameObject> curUserPlayers, curCompPlayers;
    /// <summary>
    /// Parallel to userTeam and compTeam: slot k holds the PlayerAI of the player in the same slot.
    /// </summary>
    public PlayerAI[] userScriptRef, compScriptRef;
    /// <summary>
    /// Parallel to curUserPlayers and curCompPlayers, so index i addresses the same player in both
    /// lists. setupPlay keeps that order when it refills them.
    /// </summary>
    public List<PlayerAI> curUserScriptRef, curCompScriptRef;

    public GameObject playerPrefab, football, userPlayer;
    /// <summary>
    /// Cached from getSpeed in setUserPlayer. MovementManagement uses it as the base animator speed
    /// for the controlled player.
    /// </summary>
    float userPlayerSpeed;
    /// <summary>
    /// True while space is held during an active play. MovementManagement only honours it on
    /// offense.
    /// </summary>
    bool userSprint;
    PlayerAI userPlayerScript;
    /// <summary>
    /// Null whenever nobody carries the ball: during a pass or handoff toss, after a kick and while
    /// the ball is loose. Several FixedUpdate branches test it before using ballHolderAnim or
    /// ballHolderScript.
    /// </summary>
    public GameObject ballHolder;
    public PlayerAI ballHolderScript;
    Transform ballHolderHand;
    Animator ballHolderAnim, anim;
    /// <summary>
    /// Values set in this class: 0 at setup and for a kick at the goal line, 1 when setBallHolder
    /// gives the ball to a player, 2 for a forward pass (executeThrow), 3 for a handoff toss, 4 for
    /// a dead or incomplete ball, 5 for a kick in flight, and 6 for a kick that landed and is
    /// loose. Every change is mirrored to the ball's "BallState" animator integer.
    /// </summary>
    public int ballState; //1-snap 2-forwardPass
    public Animator ballAnim;
    
    /// <summary>
    /// Counts of the user's offensive play calls, updated in setupPlay. getDefPlay weights them to
    /// predict the user's next call, and getOffPlay reads the same counters.
    /// </summary>
    public int totalRunPlays, totalPassPlays, conseqRunPlays, conseqPassPlays;
    /// <summary>
    /// Incremented by setupPlay when the computer runs or passes on offense.
    /// </summary>
    public int compTotalRunPlays, compTotalPassPlays, compConseqRunPlays, compConseqPassPlays;

    //stats
    public int uPassYards, uRushYards, cPassYards, cRushYards, uSacks, cSacks, uTurnovers, cTurnovers;
    public int userSacks, userInts;
    //pass info
    bool bulletPass;
    /// <summary>
    /// Index into curUserPlayers of the controlled player, or -1 for none. Update's pre-snap click
    /// cycling advances it.
    /// </summary>
    int userPlayerIndex;
    SollaNexScript axisScript;
    /// <summary>
    /// Receiver slot (6..10) chosen by findOpenReceiver. executeThrow sends that computer player to
    /// the catch spot.
    /// </summary>
    int compReceiver;
    public bool onsideKick;

    public Texture[] blackTextures, whiteTextures, altBlackTextures, altWhiteTextures;
    /// <summary>
    /// Multiplied by Time.deltaTime as the Lerp fraction in setRotation. At a 0.02 s fixed step
    /// that is 0.4 of the remaining turn per step.
    /// </summary>
    float turnSmoothing = 20f;
	float speedDampTime = 0.1f;
    public int userTeamIndex;
    public int compTeamIndex = 1;

    short[,] currentPlay;
    
    /// <summary>
    /// While true, the between-plays branch of FixedUpdate pins the ball to the tee every step.
    /// executeKick clears it.
    /// </summary>
    bool ballOnTee;

    /// <summary>
    /// HUD timeout icons. Slots 0..2 belong to the user and 3..5 to the computer, matching the
    /// index math in callTimeout.
    /// </summary>
    public GameObject[] timeouts;
    public int userTimeouts, compTimeouts;

    /// <summary>
    /// playTimer counts FixedUpdate steps since the snap; run handoffs, announcer cues and the
    /// blitz check are keyed to it. afterPlayTimer counts steps after endPlay: the ball is spotted
    /// at 30 and cleanUpPlay runs at 125.
    /// </summary>
    public int playTimer, afterPlayTimer;
    public bool playActive, pausedPlay;
    //run skills
    public GameObject ball;
    BallScript ballScript;
    KickControlScript kickScript;
    public GameObject kickControlBG;

    /// <summary>
    /// ballOn is the line of scrimmage on z, firstDown the z of the line to gain, and ballOnHash
    /// the ball's x at the snap. setupPlay places every player relative to ballOn and ballOnHash.
    /// </summary>
    public float ballOn, ballOnHash, firstDown;
    /// <summary>
    /// Ball z saved by endPlay. At afterPlayTimer 30 it bounds the spot: for the team in possession
    /// the spot is the larger of the ball z and this value, and after a turnover the smaller.
    /// </summary>
    float tempBallPos;
    /// <summary>
    /// cleanUpPlay increments this after each play. Reaching 5 means the offense failed on fourth
    /// down and possession changes.
    /// </summary>
    public int down;
    /// <summary>
    /// One of "run", "pass", "fg", "punt" or "kickoff", chosen in setupPlay from play[0][0] values
    /// 1 to 5. The kickoff case sets no play type of its own; it only arrives through other code.
    /// </summary>
    public string playType;
    public bool ballThrown, userOnOffense, userIsHomeTeam;
    
    //other scripts
    HashIDs hash;
    Plays plays;
    TeamRosterScript teamRosterScript;
    CameraMovement cameraScript;
    //pass skills
    bool mouseDown;
    public Vector3 passDestination;
    public GameObject handOffTarget;
    public GameObject passDestAnim;
    public GameObject landingSpot;
    /// <summary>
    /// For run plays, allowThrowAt is the playTimer step at which the quarterback hands off (from
    /// play[0][1]), and handOffTargetIndex the receiving slot (from play[0][2]). Every other play
    /// sets allowThrowAt to -1.
    /// </summary>
    int handOffTargetIndex, allowThrowAt;
    /// <summary>
    /// Becomes true once the ball passes to a non-quarterback or the quarterback crosses the line
    /// of scrimmage. It stops a throw from starting and lets the converge check in FixedUpdate fire
    /// only once.
    /// </summary>
    public bool convergeOnBall;
    public GameObject passTarget;
    public bool turnover;

    public GameObject lineOfScrimmage, firstDownLine;
    /// <summary>
    /// How the last play ended: "incomplete", "tackle", "oob", "touchdown", "madeFG" or "safety".
    /// cleanUpPlay and changePossession use it to decide scoring and possession.
    /// </summary>
    string playEndType;
    public bool throwStarted;
    public int difficulty;
    /// <summary>
    /// Between plays UIVisibleTimer counts Update frames up to 99. Snap input is accepted only
    /// while it is between 1 and 99. cleanUpPlay sets it to 101, which freezes it and blocks input
    /// until setPlay resets it to -10, so about ten frames pass before a snap is accepted.
    /// preSnapTimer is the computer's countdown to snap when the user defends.
    /// </summary>
    int UIVisibleTimer, preSnapTimer;
    public bool allowSnap, runningPat, playOver;
    /// <summary>
    /// Counts FixedUpdate steps while a non-kick ball lies loose in state 6.
    /// </summary>
    public int fumbleTimer;
    /// <summary>
    /// Holds 1 before halftime and 2 after it, so it counts halves. The end-of-clock logic in
    /// FixedUpdate moves it from 1 to 2.
    /// </summary>
    int quarter;
    public PlaySelection playsSelection;
    public AudibleScript audibleSelection;
    public HUDScript hudScript;

    //score and clock
    public UILabel lblYardline, downAndDist, clock;
    public UILabel lblHomeScore, lblAwayScore;
    UILabel lblUserScore, lblCompScore;
    public Transform yardlineArrow;
    public GameObject HUD;
    //timer
    bool runClock;
    /// <summary>
    /// Elapsed game seconds in the current half. The clock shows gameLength minus the ceiling of
    /// this value.
    /// </summary>
    public float clockTimer;
    /// <summary>
    /// Seconds-remaining value stored by endPlay when the clock keeps running after a play.
    /// FixedUpdate stops the clock once more than 10 further seconds have run off with no play
    /// active.
    /// </summary>
    int gameLength, endOfPlayTimer;
    
    public int userScore, compScore;

    //player names
    public GameObject nameHolder;
    public UILabel playerTxt;

    //rendering
    bool dayGame;
    public Material daySkybox, nightSkybox;
    public GameObject fgNets, fgUprights, tee, passCircle, stadium;

    /// <summary>
    /// The computer's offensive play, picked by getOffPlay in cleanUpPlay before the user chooses a
    /// defense. setPlay then pits it against the user's defensive call.
    /// </summary>
    short[][] savedOffPlay;

    //team stats
    public int[] rushes;
    public int[] rushYards;
    public int[] receptions;
    public int[] recYards;
    public int[] tds;
    public int[] tackles;
    public int[] sacks;
    public int[] knockdowns;
    public int[] ints;
    public int[] fumRec;
    
    //qb stats
    public int qbComp;
    public int qbAtt;
    public int qbTDs;
    public int qbInts;

    /// <summary>
    /// checkForEnd is false from the snap until cleanUpPlay, so an expired clock is only handled
    /// between plays. timeoutCalled allows one timeout per play cycle and is cleared by setupPlay.
    /// </summary>
    bool checkForEnd, timeoutCalled;
    /// <summary>
    /// extendTime is set when a touchdown is scored at 0:00. It lets the try after the touchdown
    /// run before the half ends, and changePossession clears it.
    /// </summary>
    public bool getBallAtHalf, extendTime;

    //HUD UI
    public ShowMessageScript showMessageScript;

    public bool soundOn, announcerOn, showedOneMinWarn, fumbleOcc;

    //Communication Window audio
    public QBAudioScript qbAudioScript;

    public SceneFadeScript fadeScript;

    //announcer (UI)
    public GameObject announcerPrefab;
    public AnnouncerScript announcerScript;

    /// <summary>
    /// Net difficulty adjustment applied by addScore, kept between -5 and 5. Positive values mean
    /// difficulty was raised because the computer pulled ahead; negative values mean it was lowered
    /// because the user pulled ahead.
    /// </summary>
    int dynamicDif;

    void Awake()
    {
		// Caps rendering at 80 fps. Update runs per frame, so pre-snap counters such as
		// preSnapTimer tick at this rate, not at the physics rate.
		Application.targetFrameRate = 80;
        //remove persistent music from main menu
        Destroy(GameObject.FindGameObjectWithTag("PersistentSound"));

        fadeScript = GameObject.FindGameObjectWithTag("ScreenFader").GetComponent<SceneFadeScript>();
        userTeamIndex = PersistentData.pd.userTeamIndex;
        compTeamIndex = PersistentData.pd.compTeamIndex;
        difficulty = PersistentData.pd.difficulty;

        //use same skybox for weeks 1-12, other skybox for bowl games
        if(PersistentData.pd.gameType == "Season Mode" && PersistentData.pd.seasonWeek > 12)
        {
            RenderSettings.skybox = nightSkybox;
        }
        else
            RenderSettings.skybox = daySkybox;

        //create array of user objs and comp objs
        userTeam = new GameObject[31];
        compTeam = new GameObject[31];
        userScriptRef = new PlayerAI[31];
        compScriptRef = new PlayerAI[31];
        curUserPlayers = new List<GameObject>();
        curCompPlayers = new List<GameObject>();
        curUserScriptRef = new List<PlayerAI>();
        curCompScriptRef = new List<PlayerAI>();

        // Offensive stat arrays get 8 slots and defensive ones 14, sized to the statsIndex ranges
        // that the team builders assign.
        rushes = new int[8]; rushYards = new int[8]; receptions = new int[8]; recYards = new int[8]; tds = new int[8];
        tackles = new int[14]; sacks = new int[14]; knockdowns = new int[14]; ints = new int[14]; fumRec = new int[14];
        qbComp = 0; qbAtt = 0; qbTDs = 0;
        uPassYards = 0; uRushYards = 0; cPassYards = 0; cRushYards = 0; uSacks = 0; cSacks = 0; uTurnovers = 0; cTurnovers = 0;
        userSacks = 0; userInts = 0;
        userTimeouts = 3; compTimeouts = 3;
        extendTime = false; timeoutCalled = false;
        soundOn = true; announcerOn = true; fumbleOcc = false;
        dynamicDif = 0;
        // ballOn 16.8 is 16.8 / 24 * 50 = 35 yards from the kicking team's goal line, the same
        // kickoff spot changePossession uses.
        ballOn = 16.8f; ballOnHash = 0f;
        playActive = false;
        runClock = false;
        ballOnTee = false;
        userOnOffense = true;
        // UIVisibleTimer 101 blocks snap input until setPlay. afterPlayTimer 1000 is past both the
        // 30 and 125 checks, so no after-play handling fires before the first play.
        UIVisibleTimer = 101; afterPlayTimer = 1000;
        allowSnap = true;
        runningPat = false;
        // 300 seconds per half, so the clock starts at 5:00. callTimeout refuses timeouts while
        // the clock shows that value.
        clockTimer = 0f; gameLength = 300;
        totalRunPlays = 0; totalPassPlays = 0; conseqRunPlays = 0; conseqPassPlays = 0;
        compTotalRunPlays = 0; compTotalPassPlays = 0; compConseqRunPlays = 0; compConseqPassPlays = 0;
        preSnapTimer = 100;
        userScore = 0; compScore = 0; quarter = 1;
        userIsHomeTeam = PersistentData.pd.userIsHome;
        playOver = false;
        checkForEnd = true;
        showedOneMinWarn = false;

        // The user's score is written to the home label and the computer's to the away label,
        // whatever userIsHomeTeam holds.
        lblUserScore = lblHomeScore;
        lblCompScore = lblAwayScore;

        // setFirstDown and setYardline need ballOn set just above and the serialized line and
        // label references. Running them here fills in the HUD before anything else.
        setFirstDown();
        setYardline();

        // HashIDs, Plays, SollaNexScript and TeamRosterScript are all read from the object tagged
        // GameController. The team builders need teamRosterScript, so these lookups must come
        // before CreateUserTeam.
        hash = GameObject.FindGameObjectWithTag("GameController").GetComponent<HashIDs>();
        plays = GameObject.FindGameObjectWithTag("GameController").GetComponent<Plays>();
        axisScript = GameObject.FindGameObjectWithTag("GameController").GetComponent<SollaNexScript>();
        teamRosterScript = GameObject.FindGameObjectWithTag("GameController").GetComponent<TeamRosterScript>();

        ballScript = ball.GetComponent<BallScript>();
        kickScript = kickControlBG.GetComponent<KickControlScript>();
        ballAnim = ballScript.ballChild.GetComponent<Animator>();
        // The ball starts half a unit past the line of scrimmage at the current hash.
        ball.transform.position = new Vector3(ballOnHash, 0f, ballOn + 0.5f);
        cameraScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraMovement>();
        cameraScript.init();
        cameraScript.setNewCamPos(ballOn);
        hudScript.init();
        hudScript.SetLogos(userTeamIndex, compTeamIndex);

        // Both rosters are instantiated once per match and reused for every play.
        // deactivatePlayers hides them all until setupPlay activates the 11 per side it needs.
        CreateUserTeam();
        CreateCompTeam();
        CreateAnnouncer();
        hudScript.SetNamesAndNumbers();
        deactivatePlayers();

        StartCoroutine(StartGameIntro());
    }

    /// <summary>
    /// Waits 1.5 s before the announcer speaks. Season weeks above 12 use the playoff intro indexed
    /// from week 13; for example, week 14 plays intro 1.
    /// </summary>
    IEnumerator<WaitForSeconds> StartGameIntro()
    {
        yield return new WaitForSeconds(1.5f);
        if(PersistentData.pd.gameType == "Quick Match")
        {
            announcerScript.PlayGameIntro();
        }
        else
        {
            if(PersistentData.pd.seasonWeek > 12)
            {
                announcerScript.PlayPlayoffIntro(PersistentData.pd.seasonWeek - 13);
            }
            else
            {
                announcerScript.PlayGameIntro();
            }
        }
    }

    void CreateAnnouncer()
    {
        // Spawns the announcer from a prefab and keeps its AnnouncerScript, which the rest of the
        // class calls for every commentary cue.
        GameObject t = Instantiate(announcerPrefab) as GameObject;
        announcerScript = t.GetComponent<AnnouncerScript>();
    }

    /// <summary>
    /// Row 0 of teamStats holds the team colour as 0..255 RGB, and rows 1..30 hold one player each.
    /// Columns 0..10 go to PlayerAI.init, and column 10 is also a 1-based index into the texture
    /// arrays. Name column 2 equal to "b" selects the black texture set. The home side uses the
    /// primary sets and the away side the alt sets.
    /// </summary>
    public void CreateUserTeam()
    {
        short[,] teamStats = teamRosterScript.GetTeamStats(userTeamIndex);
        string[,] teamNames = teamRosterScript.GetTeamNames(userTeamIndex);
        for(int i = 1; i < userTeam.Length; i++)
        {
            // Roster row i is stored at slot i - 1, so the array is 0-based while row 0 stays the
            // team header.
            userTeam[i - 1] = Instantiate(playerPrefab) as GameObject;

            if(teamNames[i, 2] == "b")
            {
                if(userIsHomeTeam)
                    userTeam[i - 1].transform.FindChild("Player").renderer.material.mainTexture = blackTextures[teamStats[i, 10] - 1];
                else
                    userTeam[i - 1].transform.FindChild("Player").renderer.material.mainTexture = altBlackTextures[teamStats[i, 10] - 1];
            }
            else
            {
                if(userIsHomeTeam)
                    userTeam[i - 1].transform.FindChild("Player").renderer.material.mainTexture = whiteTextures[teamStats[i, 10] - 1];
                else
                    userTeam[i - 1].transform.FindChild("Player").renderer.material.mainTexture = altWhiteTextures[teamStats[i, 10] - 1];
            }

            userScriptRef[i - 1] = userTeam[i - 1].GetComponent<PlayerAI>();
            userScriptRef[i - 1].init(teamStats[i, 0], teamStats[i, 1], teamStats[i, 2], teamStats[i, 3], teamStats[i, 4], teamStats[i, 5], teamStats[i, 6], teamStats[i, 7], teamStats[i, 8], teamStats[i, 9], teamStats[i, 10], teamNames[i, 0], teamNames[i, 1]);
            userScriptRef[i - 1].onUserTeam = true;
            
            //set stats index
            if(i < 17)
            {
                userScriptRef[i - 1].statsIndex = i - 2;
            }
            else
            {
                userScriptRef[i - 1].statsIndex = i - 17;
            }
            
            //set color
            float r = teamStats[0, 0] / 255f;
            float g = teamStats[0, 1] / 255f;
            float b = teamStats[0, 2] / 255f;
            userTeam[i - 1].transform.FindChild("Player").renderer.material.SetColor("_TeamColor", new Color(r, g, b, 0f));
        }
    }
    
    /// <summary>
    /// Mirrors CreateUserTeam for the opponent. The texture choice is inverted: when the user is
    /// home, the computer wears the alt sets. The loop bound reads userTeam.Length, which equals
    /// compTeam.Length since both are built with 31 slots.
    /// </summary>
    public void CreateCompTeam()
    {
        short[,] teamStats = teamRosterScript.GetTeamStats(compTeamIndex);
        string[,] teamNames = teamRosterScript.GetTeamNames(compTeamIndex);

        for(int i = 1; i < userTeam.Length; i++)
        {
            compTeam[i - 1] = Instantiate(playerPrefab) as GameObject;

            //set tex
            if(teamNames[i, 2] == "b")
            {
                if(userIsHomeTeam)
                    compTeam[i - 1].transform.FindChild("Player").renderer.material.mainTexture = altBlackTextures[teamStats[i, 10] - 1];
                else
                    compTeam[i - 1].transform.FindChild("Player").renderer.material.mainTexture = blackTextures[teamStats[i, 10] - 1];
            }
            else
            {
                if(userIsHomeTeam)
                    compTeam[i - 1].transform.FindChild("Player").renderer.material.mainTexture = altWhiteTextures[teamStats[i, 10] - 1];
                else
                    compTeam[i - 1].transform.FindChild("Player").renderer.material.mainTexture = whiteTextures[teamStats[i, 10] - 1];
            }
            
            //set color
            float r = teamStats[0, 0] / 255f;
            float g = teamStats[0, 1] / 255f;
            float b = teamStats[0, 2] / 255f;
            compTeam[i - 1].transform.FindChild("Player").renderer.material.SetColor("_TeamColor", new Color(r, g, b, 0f));
            
            compScriptRef[i - 1] = compTeam[i - 1].GetComponent<PlayerAI>();
            compScriptRef[i - 1].init(teamStats[i, 0], teamStats[i, 1], teamStats[i, 2], teamStats[i, 3], teamStats[i, 4], teamStats[i, 5], teamStats[i, 6], teamStats[i, 7], teamStats[i, 8], teamStats[i, 9], teamStats[i, 10], teamNames[i, 0], teamNames[i, 1]);
            compScriptRef[i - 1].onUserTeam = false;
            
            //set stats index
            if(i < 17)
            {
                compScriptRef[i - 1].statsIndex = i - 1;
            }
            else
            {
                compScriptRef[i - 1].statsIndex = i - 17;
            }
        }
    }
    
    /// <summary>
    /// Shows the in-game HUD root through NGUI.
    /// </summary>
    public void StartGame()
    {
        NGUITools.SetActive(HUD, true);
    }
    
    /// <summary>
    /// Allowed only between plays, once per play cycle, and not while the clock reads "0:00" or
    /// "5:00". "5:00" is both the untouched start of a half and the value written at halftime or
    /// game end. Each branch stops the clock and hides the audible and kick controls. It also
    /// reopens play selection if the last play has already been cleaned up.
    /// </summary>
    public void callTimeout(string player)
    {
        if(!playActive && !timeoutCalled && clock.text != "0:00" && clock.text != "5:00")
        {
            if(player == "user" && userTimeouts > 0)
            {
                timeoutCalled = true;
                // Decrement before hiding: with 3 timeouts left, the count drops to 2 and icon
                // slot 2 is hidden.
                userTimeouts--;
                runClock = false;
                if(checkForEnd) { playsSelection.showPlaysUI(); }
                if(playsSelection.offPlayGraphics[7].activeInHierarchy || playsSelection.offPlayGraphics[8].activeInHierarchy) { playsSelection.HideFlipBtns(); }
                NGUITools.SetActive(timeouts[userTimeouts], false);
                audibleSelection.HideAudibleBtn();
                audibleSelection.HideAudibleBG();
                kickScript.deactivate();
                ShowMessage("TIMEOUT");
            }
            else if(player == "comp" && compTimeouts > 0 && !userOnOffense)
            {
                timeoutCalled = true;
                compTimeouts--;
                runClock = false;
                if(checkForEnd) { playsSelection.showPlaysUI(); }
                audibleSelection.HideAudibleBtn();
                audibleSelection.HideAudibleBG();
                NGUITools.SetActive(timeouts[3 + compTimeouts], false);
                kickScript.deactivate();
                ShowMessage("TIMEOUT");
            }
        }
    }
    
    public void ShowMessage(string m)
    {
        showMessageScript.ShowMessage(m);
    }
    
    /// <summary>
    /// Resets the play menu to defensive kick-return plays and forces userOnOffense false before
    /// showing it.
    /// </summary>
    public void ShowKickReturnPlays()
    {
        playsSelection.init();
        userOnOffense = false;
        playsSelection.SetToDefense();
        playsSelection.ForceKickReturnPlays();
        playsSelection.showPlaysUI();
    }
    
    /// <summary>
    /// Counterpart of ShowKickReturnPlays for the kicking side: userOnOffense becomes true and
    /// kickoff plays are forced.
    /// </summary>
    public void ShowKickoffPlays()
    {
        playsSelection.init();
        userOnOffense = true;
        playsSelection.SetToOffense();
        playsSelection.ForceKickoffPlays();
        playsSelection.showPlaysUI();
    }
    
    /// <summary>
    /// Entry point from the play menu. On offense, the user's play is paired with getDefPlay; on
    /// defense, the user's play is the defense against savedOffPlay, and it is never flipped. The
    /// audible flag passes through to setupPlay, which then skips repositioning.
    /// </summary>
    public void setPlay(short[][] userPlay, bool flip, bool audible)
    {
        // During a try after a touchdown, a user offensive play whose formation index (play[0][4])
        // is 7 is ignored and the menu stays open. cleanUpPlay labels formation 7 "PUNT".
        if(runningPat && userOnOffense && userPlay[0][4] == 7)
        {
            return;
        }
        if(userOnOffense)
        {
            setupPlay(userPlay, getDefPlay(), flip, audible);
        }
        else
        {
            hudScript.HideFormationText();
            setupPlay(savedOffPlay, userPlay, false, audible);
        }
        
        playsSelection.hidePlaysUI();
        // -10 delays snap input by about ten Update frames after the menu closes (see the
        // UIVisibleTimer field).
        UIVisibleTimer = -10;
        // play[0][0] values 1 and 2 are run and pass, so only scrimmage plays offer an audible.
        if(userPlay[0][0] < 3 && userOnOffense)
        {
            audibleSelection.ShowAudibleBtn();
        }
        else
        {
            audibleSelection.HideAudibleBtn();
        }

        audibleSelection.HideAudibleBG();
    }
    
    void Update()
    {
        // Snaps the carried ball back onto the hand bone every frame, in case animation or physics
        // moved it since the last step.
        if(ballHolder != null)
        {
            ball.transform.localRotation = Quaternion.identity;
            ball.transform.localPosition = Vector3.zero;
        }
        if(!playActive)
        {
            // Stops at 99 so the timer stays inside the 1..99 snap window; a value of 101 set by
            // cleanUpPlay never increments.
            if(UIVisibleTimer < 99) { UIVisibleTimer++; }
            // The cadence clip plays once, 20 frames after the menu closes, and only for scrimmage
            // plays.
            if(UIVisibleTimer == 20 && allowSnap && soundOn)
            {
                if(playType == "run" || playType == "pass") { qbAudioScript.playCadenceClip(); }
            }
            if(UIVisibleTimer > 0 && UIVisibleTimer < 100)
            {
                // Clicks in the bottom 71 pixels of the screen, and any click while a menu or
                // stats panel is open, are not treated as snap input.
                if(Input.mousePosition.y > 71f && !playsSelection.playsBG.activeInHierarchy && !hudScript.gameStats.activeInHierarchy && !hudScript.mainMenu.activeSelf && !hudScript.playerStatsDef.activeInHierarchy && !hudScript.playerStatsOff.activeInHierarchy)
                {
                    if(allowSnap && userOnOffense && (playType == "fg" || playType == "punt" || playType == "kickoff"))
                    {
                        // Kicks take two presses. The first moves the kick meter from state 1 to 2
                        // and the second sets state 3 and snaps. An onside kick jumps straight to
                        // 3 and snaps on the first press.
                        if(Input.GetKeyDown("space") || Input.GetMouseButtonDown(0))
                        {
                            if(kickScript.getKickState() == 1)
                            {
                                kickScript.setKickState(2);
                                if(onsideKick)
                                {
                                    kickScript.setKickState(3);
                                    snapBall();
                                }
                            }
                            else
                            {
                                kickScript.setKickState(3);
                                snapBall();
                            }
                        }
                    }
                    else if(userOnOffense)
                    {
                        if(allowSnap)
                        {
                            if(Input.GetKeyDown("space") || Input.GetMouseButtonDown(0))
                            {
                                snapBall();
                            }
                        }
                    }
                    else if(!playOver)
                    {
                        // Computer snap countdown, in Update frames. setupPlay seeds it to
                        // 150..199.
                        preSnapTimer--;
                        if(preSnapTimer == 0) { snapBall(); }
                        if(Input.GetMouseButtonDown(0) && playType != "kickoff")
                        {
                            // Each click adds 20 frames to the countdown and cycles the controlled
                            // defender through slots 0,1,...,6,7,9,8,10 and back to 0.
                            preSnapTimer += 20;
                            if(userPlayerIndex == 10) { userPlayerIndex = 0; } else if(userPlayerIndex == 7) { userPlayerIndex = 9; }
                            else if(userPlayerIndex == 9) { userPlayerIndex = 8; }
                            else if(userPlayerIndex == 8) { userPlayerIndex = 10; }
                            else { userPlayerIndex++; }
                            setUserPlayer(userPlayerIndex);
                        }
                    }
                }
            }
        }
        else
        {
            if(Input.GetMouseButtonDown(0))
            {
                // During the play a click hands control to the user player nearest the ball, but
                // only on defense, after a turnover, or while a kick lies loose in state 6.
                if(!userOnOffense || turnover || ballState == 6)
                {
                    setUserPlayer(findClosestUserPlayer());
                }
            }
            // mouseDown is consumed by FixedUpdate, which calls initThrow on the next physics
            // step.
            if(playType == "pass" && Input.GetMouseButtonDown(0))
            {
                mouseDown = true;
            }
            if(throwStarted && Input.GetMouseButtonUp(0))
            {
                bulletPass = false;
            }
            if(Input.GetKeyDown("space")) { userSprint = true; } else if(Input.GetKeyUp("space")) { userSprint = false; }
        }
    }
    
    void FixedUpdate()
    {
        // Handled only between plays (checkForEnd) and not while a try after a touchdown is
        // pending (extendTime).
        if(checkForEnd && !extendTime && clock.text == "0:00") //at the end of the 2nd quarter or 4th quarter
        {
            // A tie after halftime rewinds clockTimer to leave 59 seconds. This branch can repeat
            // every time the clock runs out again with the score level.
            if(quarter > 1 && userScore == compScore)
            {
                // overtime
                clockTimer = gameLength - 59f;
                clock.text = "0:59";
            }
            else
            {
                // Otherwise the half or game ends. Play stops, and clock is set to "5:00" so
                // callTimeout refuses and this branch does not run again.
                deactivatePlayers();
                audibleSelection.HideAudibleBtn();
                allowSnap = false;
                playOver = true;
                Screen.showCursor = true;
                playerTxt.text = "";
                clock.text = "5:00"; //keep all plays after this until a new play starts from going off and changing the halftime or endgame screens
                if(quarter == 1)
                {
                    quarter = 2;
                    kickScript.deactivate();
                    hudScript.ShowHalftime();
                }
                else
                {
                    //stats
                    hudScript.gameIsOver = true;
                    kickScript.deactivate();
                    if(PersistentData.pd.seasonWeek == 15)
                    {
                        //axis bowl
                        announcerScript.PlayWonAxisBowl();
                    }
                    else
                    {
                        announcerScript.PlayEndGame();
                    }
                    hudScript.ShowEndOfGame();
                }
                
                runClock = false;
            }
        }

        if(userPlayer != null && !playOver)
        {
            playerTxt.transform.localEulerAngles = new Vector3(cameraScript.GetXRotation(), cameraScript.GetYRotation(), 0f);
            nameHolder.transform.position = userPlayer.transform.position;
            
            float horizontal = Input.GetAxis("Horizontal");
            float vertical = Input.GetAxis("Vertical");

            // Before the snap a defender cannot be steered toward the line (negative z) once
            // within 1.3 units of ballOn. With no sideways input he is turned to face the offense.
            if(!playActive && !userOnOffense)
            {
                if(vertical < 0f)
                {
                    if(userPlayer.transform.position.z < ballOn + 1.3f)
                    {
                        vertical = 0f;
                        if(horizontal == 0f) { userPlayer.transform.eulerAngles = new Vector3(0f, 180f, 0f); }
                    }
                }
            }

            MovementManagement(horizontal, vertical);
            
            // && binds tighter than ||, so the interception check runs for a forward pass aimed
            // past the line of scrimmage, or for any punt or kickoff in flight.
            if(ballState == 2 && passDestination.z > ballOn || ballState == 5 && (playType == "punt" || playType == "kickoff"))
            {
                userPlayerScript.CheckForInt();
            }
            
            if(!userOnOffense)
            {
                if(!playActive)
                {
                    //not allowed to go on the line of scrimmage
                    if(userPlayer.transform.position.z < ballOn + 0.8f)
                    {
                        userPlayer.transform.position = new Vector3(userPlayer.transform.position.x, 0f, ballOn + 0.8f);
                    }
                }
                else
                {
                    //user wants to tackle the computer controlled ball carrier
                    if(!turnover)
                    {
                        userPlayerScript.checkForBeginTackle();
                        userPlayerScript.checkForApplyTackle();
                    }
                }
            }
            else
            {
                // After a turnover the user's offense becomes the defense, so the same tackle
                // checks run for the controlled player.
                if(turnover)
                {
                    //user wants to tackle possessor after a turnover
                    userPlayerScript.checkForBeginTackle();
                    userPlayerScript.checkForApplyTackle();
                }
            }
        }

        if(runClock)
        {
            // Adds 0.02 per physics step, which equals real time only at Unity's default 0.02 s
            // fixed timestep.
            clockTimer += 0.02f;
            // Example: clockTimer 12.3 rounds up to 13, leaving 287 seconds, shown as "4:47".
            // Seconds below 10 get a leading zero, so 187 becomes "3:07".
            int sec = gameLength - Mathf.CeilToInt(clockTimer);
            // Lets the clock keep running between plays for up to 10 game seconds after a play
            // that ended in bounds.
            if(!playActive && endOfPlayTimer > (sec + 10)) { runClock = false; }
            if(clock.text == "1:00" && !showedOneMinWarn)
            {
                ShowMessage("1:00 WARNING");
                showedOneMinWarn = true;
            }
            float remainSec = sec % 60;
            float remainMin = (sec / 60) % 60;
            string txt = remainMin.ToString() + ":";
            if(remainSec > 9) { txt += remainSec.ToString(); }
            else { txt = txt + "0" + remainSec.ToString(); }
            clock.text = txt;
            if(remainMin <= 0 && remainSec <= 0)
            {
                clock.text = "0:00";
            }
        }
        
        if(playActive)
        {
            // Physics steps since the snap. The pass-start call fires at 5, the blitz check at 50
            // and the quarterback-in-pocket call at 200.
            playTimer++;
            if(playTimer == 5 && playType == "pass")
            {
                announcerScript.PlayPassPlayStart();
            }
            
            if(playTimer == 50 && playType == "pass")
            {
                checkForBlitzers();
            }
            
            if(playTimer == 200 && ballHolder != null)
            {
                if(ball.transform.position.z < ballOn)
                {
                    if(ballHolder == curUserPlayers[5] || ballHolder == curCompPlayers[5])
                    {
                        announcerScript.PlayQbInPocket();
                    }
                }
            }

            //hand ball off
            if(playType == "run")
            {
                // On run plays the handoff animation starts 5 steps before allowThrowAt, and the
                // ball is handed off at allowThrowAt itself.
                if(playTimer == (allowThrowAt - 5))
                {
                    ballHolderAnim.SetBool(hash.handBallBool, true);
                }
                else if(playTimer == allowThrowAt)
                {
                    ballHolderAnim.SetBool(hash.handBallBool, false);
                    handOffBall();
                }
            }
            
            // While the user's quarterback holds the ball on a pass play, the pass circle follows
            // the mouse. Its size shows how far a throw may stray.
            if(userOnOffense && playType == "pass" && ballHolder != null && passCircle.activeInHierarchy)
            {
                RaycastHit hit;
                Ray camRay = Camera.main.ScreenPointToRay(Input.mousePosition);
                int layer = -10;
                if(Physics.Raycast(camRay, out hit, 1000f, layer)) { passCircle.transform.position = new Vector3(hit.point.x, 0f, hit.point.z); }

                // Example, before the accuracy factor: at difficulty 10, facing the target from 10
                // units away while standing, the value is 0.5 + 10 * 0.085 = 1.35. Moving adds (14
                // - 10) * 0.15 = 0.6, and throwing backwards adds up to another 0.6 scaled by how
                // far behind. A higher difficulty gives a smaller circle.
                float difFactor = 0.5f;
                //if bouncing (locomotion) increase difficulty
                if(ballHolderAnim.GetCurrentAnimatorStateInfo(0).nameHash == hash.locomotionState) { difFactor += (14 - difficulty) * 0.15f; }
                Vector3 dir = (passCircle.transform.position - ballHolder.transform.position).normalized;
                float angle = Vector3.Dot(ballHolder.transform.forward, dir);
                if(angle < 0) { difFactor += ((14 - difficulty) * 0.15f) * Mathf.Abs(angle); }
                difFactor += Vector3.Distance(ballHolder.transform.position, passCircle.transform.position) * 0.085f;
                difFactor *= (1 + (99 - ballHolderScript.getThrowingAccuracy()) / 100);
                // The circle eases toward the target size by 0.085 per step and stops changing
                // once within 0.05.
                if(Mathf.Abs(difFactor - passCircle.transform.localScale.x) > 0.05f)
                {
                    if(difFactor > passCircle.transform.localScale.x) { passCircle.transform.localScale += new Vector3(0.085f, 0f, 0.085f); }
                    else { passCircle.transform.localScale -= new Vector3(0.085f, 0f, 0.085f); }
                }
                if(!throwStarted && !ballThrown && mouseDown && !convergeOnBall) { initThrow(); }
            }
            if(playType == "pass" && throwStarted)
            {
                // The ball leaves the hand only when the quarterback's animator reaches the
                // throw-end state and no tackle is in progress (TackleType 0).
                if(ballHolderAnim.GetCurrentAnimatorStateInfo(0).nameHash == hash.qbThrowEndState && !ballThrown && ballHolderAnim.GetInteger("TackleType") == 0)
                {
                    executeThrow();
                }
            }

            if(playType == "fg" || playType == "punt" || playType == "kickoff")
            {
                if(!ballThrown)
                {
                    Animator a;
                    // The kick is struck when the kicker in slot 6 of the kicking side finishes
                    // the kick animation.
                    if(userOnOffense) { a = curUserScriptRef[6].getAnimator(); }
                    else { a = curCompScriptRef[6].getAnimator(); }
                    if(a.GetCurrentAnimatorStateInfo(0).nameHash == hash.kickBallEnd) { executeKick(); }
                }
            }
            
            // A pass that comes down to 0.2 height is incomplete. A ball beyond x 19 or z 59 ends
            // the play as "incomplete" whatever ballState holds.
            if(((ballState == 2 && ball.transform.position.y <= 0.2f) || Mathf.Abs(ball.transform.position.x) > 19f || ball.transform.position.z > 59f))
            //incomplete pass
            {
                ballScript.PlayBallSound(0);
                if(!runningPat && ballState == 2)
                {
                    announcerScript.PlayIncomplete();
                }
                ballState = 4; ballAnim.SetInteger("BallState", ballState);
                endPlay("incomplete");
            }
            //end play for regular kick  fg, punt, kickoff
            else if(playType == "fg" && ballThrown)
            {
                // At z 53 the kick is judged: it is good if x lies inside plus or minus 1.56 and
                // height is at least 1.6. It scores 1 point on a try after a touchdown and 3
                // otherwise.
                if(ball.transform.position.z >= 53f)
                {
                    ballState = 0;
                    ballAnim.SetInteger("BallState", ballState);
                    if(ball.transform.position.x < 1.56f && ball.transform.position.x > -1.56f && ball.transform.position.y >= 1.6f)
                    {
                        if(runningPat)
                        {
                            addScore(1);
                            endPlay("madeFG");
                            ShowMessage("IT'S GOOD");
                        }
                        else
                        {
                            addScore(3);
                            endPlay("madeFG");
                            ShowMessage("IT'S GOOD");
                            announcerScript.PlayMadeFG();
                        }
                    }
                    else
                    {
                        ShowMessage("NO GOOD");
                        announcerScript.PlayMissedFG();
                        endPlay("incomplete");
                    }
                }
                
                // A kick that lands before reaching z 53 is no good.
                if(ball.transform.position.y <= 0.2f)
                {
                    ShowMessage("NO GOOD");
                    ballScript.PlayBallSound(0);
                    ballState = 4; ballAnim.SetInteger("BallState", ballState);
                    endPlay("incomplete");
                }
            }
            else if(playType == "punt" || playType == "kickoff")
            {
                if(ballThrown)
                {
                    // A kick with nobody holding it that goes past x 12.8, or a punt past z 48,
                    // ends the play as "oob". On a kickoff, going past x 12.8 also sets turnover.
                    if(((ballHolder == null && Mathf.Abs(ball.transform.position.x) > 12.8f) || (ball.transform.position.z > 48f && playType == "punt")))
                    {
                        if(playType == "kickoff")
                        {
                            if(Mathf.Abs(ball.transform.position.x) > 12.8f) { turnover = true; }
                        }
                        resetCatchTypes();
                        ballAnim.SetInteger("BallState", 6);
                        endPlay("oob");

                        //give the ball some extra momentum
                        ball.rigidbody.velocity *= 1.5f;
                    }
                    // A kick that lands more than 5 units past the line becomes a loose ball
                    // (state 6), and every player can touch it again.
                    if(ball.transform.position.y <= 0.2f)
                    {
                        if(ball.transform.position.z - ballOn > 5f)
                        {
                            if(ballState != 6)
                            {
                                for(int i = 0; i < 11; i++)
                                {
                                    Physics.IgnoreCollision(ball.collider, curUserPlayers[i].collider, false);
                                    Physics.IgnoreCollision(ball.collider, curCompPlayers[i].collider, false);
                                }
                            }
                            resetCatchTypes();
                            landingSpot.renderer.enabled = false;
                            ballState = 6;
                            ballAnim.SetInteger("BallState", ballState);
                        }
                    }
                }
            }
            else if(ballState == 6 && playType != "punt" && playType != "kickoff")
            {
                ball.transform.position = new Vector3(ball.transform.position.x, 0f, ball.transform.position.z);

                fumbleTimer++;
                
                if(Mathf.Abs(ball.transform.position.x) > 12.8f)
                {
                    endPlay("oob");
                }
            }
            
            
            //CONVERGE ON THE BALL AT A CERTAIN POINT
            if(!convergeOnBall && ballHolder != null)
            {
                if(ball.transform.position.z > ballOn)
                {
                    if(ballHolder == curUserPlayers[5] || ballHolder == curCompPlayers[5])
                    {
                        passCircle.SetActive(false);
                        convergeOnBall = true;

                        //loop through all players still in the field of play and allow them to converge on the ball
                        if(userOnOffense)
                        {
                            for(int i = 0; i < 11; i++)
                            {
                                curCompScriptRef[i].detectHandoff();
                            }
                        }
                        else
                        {
                            for(int i = 0; i < 11; i++)
                            {
                                curUserScriptRef[i].detectHandoff();
                            }
                        }
                        
                        announcerScript.PlayQbSccrambling();
                        ballHolderAnim.SetInteger(hash.stanceInt, 0);
                        enableAllBlockers(userOnOffense ? curUserScriptRef : curCompScriptRef);
                    }
                }
            }

            // Announces a run only between steps 50 and 200, and only once a non-quarterback
            // carrier is 1.5 units past the line.
            if(playTimer > 50 && playTimer < 200 && playType == "run" && ballHolder != null && ballHolder != curUserPlayers[5] && ballHolder != curCompPlayers[5])
            {
                if(ballHolder.transform.position.z > ballOn + 1.5f)
                {
                    announcerScript.PlayRunningWithBall();
                }
            }
            
            //SET PLAYER DESTINATIONS
            if(playTimer % 2 == 0)
            {
                for(int i = 0; i < 11; i++)
                {
                    if(userOnOffense)
                    {
                        if(userPlayer != curUserPlayers[i])
                        {
                            curUserScriptRef[i].runOffense();
                        }
                        curCompScriptRef[i].runDefense();
                    }
                    else
                    {
                        if(userPlayer != curUserPlayers[i])
                        {
                            curUserScriptRef[i].runDefense();
                        }
                        if(ballHolder != null && ballHolder == curCompPlayers[i])
                        {
                            curCompScriptRef[i].runOffenseBH();
                        }
                        else
                        {
                            curCompScriptRef[i].runOffense();
                        }
                    }
                }
            }

            if(ballHolder != null)
            {
                ball.transform.localRotation = Quaternion.identity;
                ball.transform.localPosition = Vector3.zero;

                // Past x 12.8 is out of bounds at the sideline. Below z -4.8 is behind the kicking
                // team's end line.
                if(Mathf.Abs(ballHolder.transform.position.x) > 12.8f)
                {
                    announcerScript.PlayRunningOOB();
                    endPlay("oob");
                }
                else if(ballHolder.transform.position.z < -4.8f)
                {
                    endPlay("oob");
                }
                
                // Without a turnover the offense scores at z 48 or beyond. After a turnover the
                // new carrier runs toward z 0, so the score comes at or below 0.
                if((ballHolder.transform.position.z >= 48f && !turnover) || (ballHolder.transform.position.z <= 0f && turnover))
                {
                    if(userOnOffense && !turnover)
                    {
                        if(runningPat)
                        {
                            //ignore touchdown stat
                        }
                        else
                        {
                            // Offensive touchdown stats are kept only for the user and not on a
                            // try after a touchdown. A receiving or rushing touchdown credits the
                            // carrier unless he is the quarterback in slot 5.
                            if(playType == "pass" && ballThrown) { qbTDs++; }
                            if(ballHolder != curUserPlayers[5]) { tds[ballHolderScript.statsIndex]++; }
                        }
                    }

                    ShowMessage("TOUCHDOWN");
                    if(!runningPat) { announcerScript.PlayTouchdown(); }

                    endPlay("touchdown");
                    
                    // The crowd cheers only when the home team scores: user home and the user's
                    // side scored, or user away and the computer's side scored.
                    if(userIsHomeTeam)
                    {
                        if(userOnOffense || (!userOnOffense && turnover)) { qbAudioScript.playCrowdCheer(); }
                    }
                    else
                    {
                        if(!userOnOffense || (userOnOffense && turnover)) { qbAudioScript.playCrowdCheer(); }
                    }
                }
            }
        }
        else
        {
            afterPlayTimer++;
            
            if(userPlayer != null)
            {
                playerTxt.transform.localEulerAngles = new Vector3(cameraScript.GetXRotation(), cameraScript.GetYRotation(), 0f);
                nameHolder.transform.position = userPlayer.transform.position;
            }
            
            //slow player down
            if(ballHolder != null)
            {
                // After the play the carrier's speed parameter drops by 0.055 per step from 5.5,
                // reaching 0 around step 100.
                if(ballHolderAnim.GetFloat(hash.speedFloat) > 0f)
                {
                    float speed = 5.5f - afterPlayTimer * 0.055f;
                    ballHolderAnim.SetFloat(hash.speedFloat, speed);
                }
            }
            
            // Thirty steps after the play the ball is spotted. This happens only if someone holds
            // the ball or the play was a punt or kickoff.
            if(afterPlayTimer == 30)
            {
                if(ballHolder != null || playType == "punt" || playType == "kickoff")
                {
                    float oldBallOn = ballOn;
                    if(Mathf.Abs(ball.transform.position.x) > 12.8f) //ball is out of bounds
                    {
                        ballOn = tempBallPos;
                    }
                    else
                    {
                        if(!turnover) //own team has the ball
                        {
                            // Example: a carrier downed at z 21.6 from a line at 16.8 gains 4.8
                            // units, which is (4.8 / 24) * 50 = 10 yards for the stats.
                            ballOn = Mathf.Max(ball.transform.position.z, tempBallPos);
                        }
                        else //turnover
                        {
                            ballOn = Mathf.Min(ball.transform.position.z, tempBallPos);
                        }
                    }

                    if(!turnover && !fumbleOcc)
                    {
                        if(playType == "run" || playType == "pass")
                        {
                            float b = ballOn;
                            // Touchdown yardage is measured to the goal line at 48, not to where
                            // the carrier stopped.
                            if(playEndType == "touchdown") { b = 48f; }
                            int yds = Mathf.RoundToInt((b - oldBallOn) / 24f * 50f);
                            if(yds > 35) { announcerScript.PlayPlayOverAfterLongGain(); }
                            // Rushing yards count only for non-quarterback carriers on runs.
                            // Passing yards need a thrown ball that was caught. Per-player entries
                            // are only kept for the user.
                            if(playType == "run" && ballHolderScript.position != "QB")
                            {
                                if(userOnOffense) { uRushYards += yds; rushYards[ballHolderScript.statsIndex] += yds; }
                                else { cRushYards += yds; }
                            }
                            else if(playType == "pass" && ballHolder != null && ballThrown)
                            {
                                if(userOnOffense) { uPassYards += yds; recYards[ballHolderScript.statsIndex] += yds; }
                                else { cPassYards += yds; }
                            }
                        }
                    }
                    
                    // The next snap's hash is the ball's x clamped to plus or minus 1.7.
                    if(ball.transform.position.x < -1.7f)
                    {
                        ballOnHash = -1.7f;
                    }
                    else if(ball.transform.position.x > 1.7f)
                    {
                        ballOnHash = 1.7f;
                    }
                    else
                    {
                        ballOnHash = ball.transform.position.x;
                    }
                    
                    // A punt, kickoff or turnover that ends past 48 is set to 38.4. cleanUpPlay
                    // then mirrors it to 48 - 38.4 = 9.6 for the receiving team, the 20-yard line.
                    // Otherwise a spot past 48 counts as a touchdown.
                    if(ballOn > 48f)
                    {
                        if(playType == "punt" || playType == "kickoff" || turnover)
                        {
                            ballOn = 38.4f;
                        }
                        else
                        {
                            playEndType = "touchdown";
                        }
                    }
                    else if(ballOn < 0f && turnover)
                    {
                        playEndType = "touchdown";
                    }
                }
            }

            //set new down and distance
            if(afterPlayTimer == 125 && !hudScript.halftimeBG.activeInHierarchy) { cleanUpPlay(); }

            if(ballOnTee)
            {
                ball.transform.position = new Vector3(-0.2f, 0.1485f, ballOn - 0.197f);
                ball.transform.eulerAngles = new Vector3(70f, 0f, 0f);
                ball.rigidbody.velocity = Vector3.zero;
                ball.rigidbody.angularVelocity = Vector3.zero;
            }
        }
    }
    
    /// <summary>
    /// Counts defenders with defType 3. More than 5 of the 11 triggers the blitz call.
    /// </summary>
    void checkForBlitzers()
    {
        int blitzers = 0;
        if(userOnOffense)
        {
            for(int i = 0; i < 11; i++)
            {
                if(curCompScriptRef[i].defType == 3) { blitzers++; }
            }
        }
        else
        {
            for(int i = 0; i < 11; i++)
            {
                if(curUserScriptRef[i].defType == 3) { blitzers++; }
            }
        }

        if(blitzers > 5)
        {
            announcerScript.PlayBlitz();
        }

    }
    
    /// <summary>
    /// Turns ball collisions back on for all 22 players on the field, undoing the pre-snap and
    /// throw exclusions.
    /// </summary>
    public void resetIgnoreCollision()
    {
        for(int i = 0; i < 11; i++)
        {
            Physics.IgnoreCollision(ball.collider, curUserPlayers[i].collider, false);
            Physics.IgnoreCollision(ball.collider, curCompPlayers[i].collider, false);
        }
    }
    
    /// <summary>
    /// Places the tee just behind ballOn and rests the ball on it at a 70-degree tilt with no
    /// motion. FixedUpdate keeps re-applying this pose while ballOnTee stays true.
    /// </summary>
    public void setBallOnTee()
    {
        ballOnTee = true;
        tee.SetActive(true);
        tee.transform.position = new Vector3(-0.2f, 0f, ballOn - 0.145f);
        ball.transform.position = new Vector3(-0.2f, 0.1485f, ballOn - 0.197f);
        ball.transform.eulerAngles = new Vector3(70f, 0f, 0f);
        ball.rigidbody.velocity = Vector3.zero;
        ball.rigidbody.angularVelocity = Vector3.zero;
    }
    
    /// <summary>
    /// amt -2 marks a safety and gives 2 points to the side not on offense. Any other amount goes
    /// to the side on offense.
    /// </summary>
    void addScore(int amt)
    {
        if(userOnOffense) //userteam is on offense
        {
            if(amt == -2)
            {
                compScore += 2; lblCompScore.text = compScore.ToString();
            }
            else
            {
                userScore += amt; lblUserScore.text = userScore.ToString();
            }
        }
        else //userteam is on defense
        {
            if(amt == -2)
            {
                userScore += 2; lblUserScore.text = userScore.ToString();
            }
            else
            {
                compScore += amt; lblCompScore.text = compScore.ToString();
            }
        }
        
        //dynamic difficulty
        if(dynamicDif > 0 && userScore > compScore) { difficulty -= dynamicDif; dynamicDif = 0; print("User came back - setting DDA back to 0. Difficulty is now: " + difficulty); }
        else if(difficulty > 1 && dynamicDif < 0 && compScore > userScore) { difficulty -= dynamicDif; dynamicDif = 0; print("Comp came back - setting DDA back to 0. Difficulty is now: " + difficulty); }
        // Scores above 2 points by a side leading by more than 7 move difficulty one step. In this
        // class a higher difficulty widens the computer's miss radius and narrows the user's pass
        // circle.
        if(amt > 2 && difficulty >= 1)
        {
            if(!userOnOffense && compScore > (userScore + 7) && dynamicDif < 5)
            {
                dynamicDif++;
                difficulty++;
                print("User needs help. Difficulty is now: " + difficulty);
            }
            if(userOnOffense && userScore > (compScore + 7) && dynamicDif > -5)
            {
                dynamicDif--;
                difficulty--;
                print("Comp needs help. Difficulty is now: " + difficulty);
            }
        }
    }
    
    /// <summary>
    /// Guesses the user's next call. The run weight is consecutive runs * 10 plus total runs, and
    /// the pass weight uses the same form. Example: 2 runs in a row, 5 runs and 3 passes in total
    /// give 25 against 3, so a run is predicted 3 times in 4. Ties predict a pass 3 times in 4.
    /// </summary>
    short[][] getDefPlay()
    {
        short[][][] formationPlays;
        float distToEZLine = firstDown - ballOn;
        int compAvgRunPlays, compAvgPassPlays;
        bool choiceRun;
        compAvgRunPlays = conseqRunPlays * 10 + totalRunPlays;
        compAvgPassPlays = conseqPassPlays * 10 + totalPassPlays;
        
        int c = UnityEngine.Random.Range(0, 4); //75% chance plays that skew towards a run will run
                                                //25% chance that prediction will be opposite of what the calculation says
        
        if(compAvgRunPlays > compAvgPassPlays)
        {
            if(c == 0) { choiceRun = false; } else { choiceRun = true; }
        }
        else
        {
            if(c == 0) { choiceRun = true; } else { choiceRun = false; }
        }

        int r = UnityEngine.Random.Range(0, 6);
        
        // The defensive family depends on the distance to the first-down line, with 1 unit being
        // about 2.08 yards. Under 1 unit, or with ballOn at 45 or more, goal-line sets are used 4
        // times in 6.
        if(distToEZLine < 1f || ballOn >= 45f)
        {
            if(r <= 1)  //8 formations
            {
                if(choiceRun) { formationPlays = plays.def_shortRun; }
                else { formationPlays = plays.def_shortPass; }
            }
            else { formationPlays = plays.def_goal; }
        }
        else if(distToEZLine < 2.4f)
        {
            switch(r)
            {
                case 0: formationPlays = plays.def_goal; break;
                case 1:
                    if(choiceRun) { formationPlays = plays.def_midRun; }
                    else { formationPlays = plays.def_midPass; }
                    break;
                default:
                    if(choiceRun) { formationPlays = plays.def_shortRun; }
                    else { formationPlays = plays.def_shortPass; }
                    break;
            }
        }
        else if(distToEZLine < 4.9f)
        {
            switch(r)
            {
                case 0:
                    if(choiceRun) { formationPlays = plays.def_shortRun; }
                    else { formationPlays = plays.def_shortPass; }
                    break;
                case 1: formationPlays = plays.def_long; break;
                default:
                    if(choiceRun) { formationPlays = plays.def_midRun; }
                    else { formationPlays = plays.def_midPass; }
                    break;
            }
        }
        else if(distToEZLine < 12f)
        {
            switch(r)
            {
                case 0:
                    if(choiceRun) { formationPlays = plays.def_midRun; }
                    else { formationPlays = plays.def_midPass; }
                    break;
                case 1: formationPlays = plays.def_prevent; break;
                default: formationPlays = plays.def_long; break;
            }
        }
        else
        {
            if(r == 0) { formationPlays = plays.def_long; } else { formationPlays = plays.def_prevent; }
        }
        
        // Any play within the chosen family is equally likely.
        int n = UnityEngine.Random.Range(0, formationPlays.Length);
        return formationPlays[n];
    }
    
    /// <summary>
    /// Picks the computer's offensive play. On a try after a touchdown it kicks unless the score
    /// gap suits a two-point try. On fourth down it punts at ballOn 26 or less and attempts a field
    /// goal beyond that, unless it must go for it late in the game.
    /// </summary>
    short[][] getOffPlay()
    {
        int scoreDif = userScore - compScore;
        int sec = gameLength - Mathf.CeilToInt(clockTimer);
        // Integer division yields whole minutes left: 119 seconds gives 1.
        float remainMin = (sec / 60) % 60;
        if(runningPat)
        {
            bool thirdOptionUsed = false;
            // scoreDif is user minus computer after the touchdown. A gap of 2 or 9 always falls
            // through to a regular play, which is the two-point try. A gap of 5, 12 or 13 does so
            // only in the second half with under 2 minutes left.
            if(scoreDif == 2 || scoreDif == 9) { thirdOptionUsed = true; }
            else if(quarter == 2 && remainMin < 2f)
            {
                if(scoreDif == 5 || scoreDif == 12 || scoreDif == 13) { thirdOptionUsed = true; }
            }
            if(!thirdOptionUsed)
            {
                return plays.spc_fieldGoal;
            }
        }
        else if(down == 4)
        {
            // The computer goes for it on fourth down only in the second half, trailing by 4 or
            // more, with under 2 minutes left.
            if(quarter != 2 || scoreDif < 4 || remainMin >= 2f)
            {
                if(ballOn <= 26f) { return plays.spc_punt; }
                else { return plays.spc_fieldGoal; }
            }
        }
        
        short[][][] formationPlays;
        float distToEZLine = firstDown - ballOn;
        int userAvgRunPlays, userAvgPassPlays;
        bool choiceRun;
        userAvgRunPlays = conseqRunPlays * 10 + totalRunPlays;
        // The pass weight starts at 5 and counts consecutive passes 15 times. When it exceeds the
        // run weight, a run is chosen 3 times in 4.
        userAvgPassPlays = 5 + conseqPassPlays * 15 + totalPassPlays;
        
        int c = UnityEngine.Random.Range(0, 4); //75% chance plays that skew towards a run will run
        
        if(userAvgPassPlays > userAvgRunPlays)
        { //this is dangerous since it gets static
            if(c == 0) { choiceRun = false; } else { choiceRun = true; }
        }
        else
        {
            if(c == 0) { choiceRun = true; } else { choiceRun = false; }
        }
        
        int r = UnityEngine.Random.Range(0, 6);
        
        if(distToEZLine < 1f || ballOn >= 45f)
        {
            if(r <= 1)  //8 formations
            {
                if(choiceRun) { formationPlays = plays.off_shortRun; }
                else { formationPlays = plays.off_shortPass; }
            }
            else { formationPlays = plays.off_goal; }
        }
        else if(distToEZLine < 2.4f)
        {
            switch(r)
            {
                case 0: formationPlays = plays.off_goal; break;
                case 1:
                    if(choiceRun) { formationPlays = plays.off_midRun; }
                    else { formationPlays = plays.off_midPass; }
                    break;
                default:
                    if(choiceRun) { formationPlays = plays.off_shortRun; }
                    else { formationPlays = plays.off_shortPass; }
                    break;
            }
        }
        else if(distToEZLine < 4.9f)
        {
            switch(r)
            {
                case 0:
                    if(choiceRun) { formationPlays = plays.off_shortRun; }
                    else { formationPlays = plays.off_shortPass; }
                break;
                case 1: formationPlays = plays.off_long; break;
                default:
                    if(choiceRun) { formationPlays = plays.off_midRun; }
                    else { formationPlays = plays.off_midPass; }
                break;
            }
        }
        else if(distToEZLine < 12f)
        {
            switch(r)
            {
                case 0:
                    if(choiceRun) { formationPlays = plays.off_midRun; }
                    else { formationPlays = plays.off_midPass; }
                    break;
                case 1: formationPlays = plays.off_bomb; break;
                default: formationPlays = plays.off_long; break;
            }
        }
        else
        {
            if(r == 0) { formationPlays = plays.off_long; } else { formationPlays = plays.off_bomb; }
        }

        int n = UnityEngine.Random.Range(0, formationPlays.Length);
        return formationPlays[n];
    }
    
    /// <summary>
    /// Builds a play. It matches special-teams defenses, picks both formations, places all 22
    /// players unless the play is an audible, gives each its duty, and sets playType and the
    /// collision rules. An audible reuses the current players and positions and only reassigns
    /// duties.
    /// </summary>
    void setupPlay(short[][] play, short[][] defPlay, bool flip, bool audible)
    {
        timeoutCalled = false;
        fumbleOcc = false;
        
        //if you select a special play manually, there are certain limitations, so you want to set the defender's playbook to accomodate
        if(play == plays.spc_fieldGoal)
        {
            if(!runningPat) { announcerScript.PlayFgSelection(); }
        }
        else if(play == plays.spc_punt || play == plays.spc_puntProtect)
        {
            announcerScript.PlayPuntSelection();
        }
        else if(play == plays.spc_kickoffMid || play == plays.spc_kickoffRight || play == plays.spc_onsideKick)
        {
            announcerScript.PlayKickoffSelection();
        }
        else if(runningPat)
        {
            announcerScript.PlayTwoPointConSel();
        }
        
        // When the user picks a kick, the computer's defense is forced to the matching block or
        // return. A normal kickoff gets a middle or right return with equal chance.
        if(userOnOffense) //user is on offense
        {
            if(play == plays.spc_fieldGoal)
            {
                defPlay = plays.dspc_fgBlock;
            }
            else if(play == plays.spc_punt || play == plays.spc_puntProtect)
            {
                defPlay = plays.dspc_puntBlock;
            }
            else if(play == plays.spc_kickoffMid || play == plays.spc_kickoffRight)
            {
                if(UnityEngine.Random.Range(0, 2) == 0)
                {
                    defPlay = plays.dspc_kickRetMid;
                }
                else
                {
                    defPlay = plays.dspc_kickRetRight;
                }
            }
            else if(play == plays.spc_onsideKick)
            {
                defPlay = plays.dspc_kickRetOnside;
            }
        }
        else //user is on defense
        {
            // When the user picks a kick return, the computer picks the kickoff. It goes onside
            // when trailing in the second half with under a minute left, and otherwise kicks
            // middle or right with equal chance.
            if(defPlay == plays.dspc_kickRetLeft || defPlay == plays.dspc_kickRetMid || defPlay == plays.dspc_kickRetRight)
            {
                int scoreDif = userScore - compScore;
                int sec = gameLength - Mathf.CeilToInt(clockTimer);
                float remainMin = (sec / 60) % 60;
                if(scoreDif > 0 && quarter == 2 && remainMin < 1f)
                {
                    play = plays.spc_onsideKick;
                    defPlay = plays.dspc_kickRetOnside;
                }
                else if(UnityEngine.Random.Range(0, 2) == 0)
                {
                    announcerScript.PlayKickoffSelection();
                    play = plays.spc_kickoffMid;
                }
                else
                {
                    announcerScript.PlayKickoffSelection();
                    play = plays.spc_kickoffRight;
                }
            }
        }
        
        if(play == plays.spc_onsideKick)
        {
            onsideKick = true;
            kickScript.setOnsideKickAngle();
        }
        else
        {
            onsideKick = false;
            kickScript.setNormalKickAngle();
        }

        // The goal nets and uprights at the near end are hidden while the line is within 4 units
        // of z 0.
        if(ballOn < 4f)
        {
            fgNets.renderer.enabled = false;
            fgUprights.renderer.enabled = false;
        }
        else
        {
            fgNets.renderer.enabled = true;
            fgUprights.renderer.enabled = true;
        }
        
        short[,] userFormation, compFormation;
        // The offense's formation comes from play[0][4]. The defense's comes from the defensive
        // play's own index together with the offensive play's play[0][3].
        if(userOnOffense)
        {
            userFormation = plays.offensiveFormations[play[0][4]];
            compFormation = plays.defensiveFormations[defPlay[0][0], play[0][3]];
        }
        else
        {
            compFormation = plays.offensiveFormations[play[0][4]];
            userFormation = plays.defensiveFormations[defPlay[0][0], play[0][3]];
        }

        // Flipping mirrors every x offset. For example, a formation x of 4 becomes -4 * 0.5 = -2
        // units from the hash.
        int xF = 1;
        if(flip) { xF = -1; }

        //setup formations
        
        if(!audible)
        {
            // Audibles skip the reset, so curUserPlayers and the other lists must still hold the
            // previous setupPlay's players.
            lineOfScrimmage.transform.position = new Vector3(0f, 0.01f, ballOn);
            
            playTimer = 0;
            deactivatePlayers();
            
            curUserPlayers.Clear();
            curCompPlayers.Clear();
            curUserScriptRef.Clear();
            curCompScriptRef.Clear();
        }
        else if(soundOn) { qbAudioScript.playAudibleClip(); }
        

        for(int i = 0; i < 11; i++)
        {
            // Formation row 0 is the roster slot, rows 1 and 2 are x and z in half-units, and row
            // 3 goes to setPlayInfo.
            int r = userFormation[0, i];

            if(!audible)
            {
                curUserPlayers.Add(userTeam[r]);
                curUserPlayers[i].SetActive(true);
                
                if(userOnOffense)
                {
                    // Offense lines up 0.3 behind ballOn facing +z. Defense lines up 0.3 beyond it
                    // facing -z, capped at z 52.5 so nobody starts past the back of the end zone.
                    curUserPlayers[i].transform.position = new Vector3(userFormation[1, i] * 0.5f * xF + ballOnHash, 0f, userFormation[2, i] * 0.5f + ballOn - 0.3f);
                    curUserPlayers[i].transform.eulerAngles = Vector3.zero;
                }
                else
                {
                    curUserPlayers[i].transform.position = new Vector3(userFormation[1, i] * 0.5f * xF + ballOnHash, 0f, Mathf.Min(userFormation[2, i] * 0.5f + ballOn + 0.3f, 52.5f));
                    curUserPlayers[i].transform.eulerAngles = new Vector3(0f, 180f, 0f);
                }
                curUserScriptRef.Add(userScriptRef[r]);
            }
        }

        for(int i = 0; i < 11; i++)
        {
            int r = compFormation[0, i];
            
            if(!audible)
            {
                curCompPlayers.Add(compTeam[r]);
                curCompPlayers[i].SetActive(true);
                
                if(userOnOffense)
                {
                    curCompPlayers[i].transform.position = new Vector3(compFormation[1, i] * 0.5f * xF + ballOnHash, 0f, Mathf.Min(compFormation[2, i] * 0.5f + ballOn + 0.3f, 52.5f));
                    curCompPlayers[i].transform.eulerAngles = new Vector3(0f, 180f, 0f);
                }
                else
                {
                    curCompPlayers[i].transform.position = new Vector3(compFormation[1, i] * 0.5f * xF + ballOnHash, 0f, compFormation[2, i] * 0.5f + ballOn - 0.3f);
                    curCompPlayers[i].transform.eulerAngles = Vector3.zero;
                }
                curCompScriptRef.Add(compScriptRef[r]);
            }
        }
        
        //tell each of the players what their duties are for the play
        for(int i = 0; i < 11; i++)
        {
            if(userOnOffense)
            {
                // Row i + 1 of each play is the duty for formation slot i. Row 0 is the play
                // header.
                curUserScriptRef[i].setupOffPlay(play[i + 1], xF);
                curCompScriptRef[i].setupDefPlay(defPlay[i + 1], xF);
            }
            else
            {
                curCompScriptRef[i].setupOffPlay(play[i + 1], xF);
                curUserScriptRef[i].setupDefPlay(defPlay[i + 1], xF);
            }
                curUserScriptRef[i].setPlayInfo(userFormation[3, i], play[0][0]);
                curCompScriptRef[i].setPlayInfo(compFormation[3, i], play[0][0]);
        }
        
        passCircle.SetActive(false);
        
        //start stats
        if(play[0][0] == 1)
        {
            playType = "run";
            
            if(userOnOffense)
            {
                conseqRunPlays++; conseqPassPlays = 0; totalRunPlays++;
                handOffTargetIndex = play[0][2];
                handOffTarget = curUserPlayers[handOffTargetIndex];
            }
            else
            {
                compConseqRunPlays++; compConseqPassPlays = 0; compTotalRunPlays++;
                
                handOffTargetIndex = play[0][2];
                handOffTarget = curCompPlayers[handOffTargetIndex];
            }
            allowThrowAt = play[0][1];
        }
        else if(play[0][0] == 2)
        {
            playType = "pass";
            allowThrowAt = -1;
            
            if(userOnOffense)
            {
                conseqRunPlays = 0; conseqPassPlays++; totalPassPlays++;
            }
            else
            {
                compConseqRunPlays = 0; compConseqPassPlays++; compTotalPassPlays++;
            }
        }
        //field goal
        else if(play[0][0] == 3)
        {
            if(userOnOffense)
            {
                // For a field goal the holder (slot 5) and kicker (slot 6) are angled toward each
                // other, and the holder moves to 0.2 right of slot 2.
                curUserPlayers[5].transform.eulerAngles = new Vector3(0f, -45f, 0f);
                curUserPlayers[6].transform.eulerAngles = new Vector3(0f, 45f, 0f);
                curUserPlayers[5].transform.position = new Vector3(curUserPlayers[2].transform.position.x + 0.2f, 0f, curUserPlayers[5].transform.position.z);
                kickScript.setAimSpeed(curUserScriptRef[6].getKickingAccuracy());
                kickScript.activate();
            }
            else
            {
                curCompPlayers[5].transform.eulerAngles = new Vector3(0f, -45f, 0f);
                curCompPlayers[6].transform.eulerAngles = new Vector3(0f, 45f, 0f);
                curCompPlayers[5].transform.position = new Vector3(curCompPlayers[2].transform.position.x + 0.2f, 0f, curCompPlayers[5].transform.position.z);
            }
            playType = "fg";
            allowThrowAt = -1;
        }
        //punt
        else if(play[0][0] == 4)
        {
            if(userOnOffense)
            {
                // The punter is kept no deeper than z -4.5. The returner in slot 9 is pulled up to
                // z 43, or to 52 when the user punts from beyond 43.
                if(curUserPlayers[6].transform.position.z < -4.5f) { curUserPlayers[6].transform.position = new Vector3(ballOnHash, 0f, -4.5f); }
            }
            if(!userOnOffense)
            {
                if(curCompPlayers[6].transform.position.z < -4.5f) { curCompPlayers[6].transform.position = new Vector3(ballOnHash, 0f, -4.5f); }
            }
            if(userOnOffense)
            {
                if(curCompPlayers[9].transform.position.z > 43f)
                {
                    if(ballOn > 43f) { curCompPlayers[9].transform.position = new Vector3(ballOnHash, 0f, 52f); }
                    else { curCompPlayers[9].transform.position = new Vector3(ballOnHash, 0f, 43f); }
                }
            }
            if(!userOnOffense)
            {
                if(curUserPlayers[9].transform.position.z > 43f) { curUserPlayers[9].transform.position = new Vector3(ballOnHash, 0f, 43f); }
            }
            if(userOnOffense)
            {
                kickScript.setAimSpeed(curUserScriptRef[6].getKickingAccuracy());
                kickScript.activate();
            }
            playType = "punt";
            allowThrowAt = -1;
        }
        //kickoff
        else if(play[0][0] == 5)
        {
            playType = "kickoff";
            if(userOnOffense)
            {
                curUserPlayers[6].transform.eulerAngles = new Vector3(0f, 30f, 0f);
            }
            else
            {
                curCompPlayers[6].transform.eulerAngles = new Vector3(0f, 30f, 0f);
            }
            
            if(userOnOffense)
            {
                kickScript.setAimSpeed(curUserScriptRef[6].getKickingAccuracy());
                kickScript.activate();
            }
            allowThrowAt = -1;
        }
        
        // These per-play flags and ballState 0 must be reset before the snap. FixedUpdate's throw,
        // kick and converge checks all read them.
        allowSnap = true;
        mouseDown = false; ballThrown = false; turnover = false; throwStarted = false; ballState = 0; ballAnim.SetInteger("BallState", ballState);
        playTimer = 0;
        convergeOnBall = false;
        playOver = false;

        passDestination = Vector3.zero;
        
        if(!audible)
        {
            // The ball first ignores all offensive players, or only slots 0..4 on passes.
            // Collisions are then restored for the handoff target on runs, the punter on punts,
            // and slot 5 on every play. Those are the only offensive players who can touch the
            // snapped ball.
            resetIgnoreCollision();
            
            if(userOnOffense) //user is on offense
            {
                if(play[0][0] < 3) { curUserPlayers[5].transform.position = new Vector3(curUserPlayers[2].transform.position.x + 0.1f, 0f, curUserPlayers[5].transform.position.z); }
                for(int i = 0; i < 11; i++)
                {
                    Physics.IgnoreCollision(ball.collider, curUserPlayers[i].collider);
                    if(i == 4 && playType == "pass") { break; }
                }
                
                if(playType == "run")
                {
                    Physics.IgnoreCollision(ball.collider, curUserPlayers[handOffTargetIndex].collider, false);
                }
                else if(playType == "punt")
                {
                    Physics.IgnoreCollision(ball.collider, curUserPlayers[6].collider, false);
                }
                Physics.IgnoreCollision(ball.collider, curUserPlayers[5].collider, false);
            }
            else
            {
                if(play[0][0] < 3) { curCompPlayers[5].transform.position = new Vector3(curCompPlayers[2].transform.position.x + 0.1f, 0f, curCompPlayers[5].transform.position.z); }
                for(int i = 0; i < 11; i++)
                {
                    Physics.IgnoreCollision(ball.collider, curCompPlayers[i].collider);
                    if(i == 4 && playType == "pass") { break; }
                }
                if(playType == "run")
                {
                    Physics.IgnoreCollision(ball.collider, curCompPlayers[handOffTargetIndex].collider, false);
                }
                else if(playType == "punt")
                {
                    Physics.IgnoreCollision(ball.collider, curCompPlayers[6].collider, false);
                }
                Physics.IgnoreCollision(ball.collider, curCompPlayers[5].collider, false);
            }
        }
        // On defense the user starts controlling slot 0 for scrimmage plays and nobody for kicks.
        // The computer snaps after 150..199 Update frames.
        if(!userOnOffense)
        {
            if(playType == "pass" || playType == "run") { setUserPlayer(0); }
            else { setUserPlayer(-1); }

            preSnapTimer = 150 + UnityEngine.Random.Range(0, 50);
        }
    }
    
    /// <summary>
    /// Launches the ball. Kick direction and power come from the kick meter for the user or from
    /// randomness for the computer. The landing spot is marked, the returner is placed and
    /// ballScript.kickBall flies the ball.
    /// </summary>
    void executeKick()
    {
        ballOnTee = false;
        ballState = 5; ballAnim.SetInteger("BallState", ballState);
        ballThrown = true;
        // The meter angle is scaled down by 3 and offset by the hash, giving a lateral landing x.
        float kickAngle = kickScript.getKickAngle() / 3f + ballOnHash;

        float kickPower;
        if(userOnOffense)
        {
            kickPower = curUserScriptRef[6].getKickingPower();
            curUserScriptRef[5].getAnimator().SetBool(hash.hasBallBool, false);
            // The user's power averages the kicker's rating with the meter reading.
            kickPower = (kickPower + kickScript.getKickPower()) / 2f;
        }
        else
        {
            kickPower = curCompScriptRef[6].getKickingPower();
            curCompScriptRef[5].getAnimator().SetBool(hash.hasBallBool, false);
            // Unity's integer Random.Range excludes the upper bound, so the computer's roll is 90
            // - difficulty up to 98 before averaging.
            int r = UnityEngine.Random.Range(90 - difficulty, 99);
            kickPower = (kickPower + r) / 2f;
            if(playType == "fg")
            {
                float t = difficulty / 20f;
                kickAngle = UnityEngine.Random.Range(-2f - t, 2f + t);
            }
            else
            {
                resetIgnoreCollision();
                kickAngle = UnityEngine.Random.Range(-8f, 8f);
                if(ballOn > 20f)
                {
                    // Punts and kickoffs from beyond ballOn 20 lose (ballOn - 20) * 4 power, plus
                    // or minus up to the difficulty, and are aimed about 11 units toward a random
                    // sideline. From ballOn 24 that is 16 power less.
                    kickPower -= (ballOn - 20f) * 4f + UnityEngine.Random.Range(difficulty * -1, difficulty);
                    if(UnityEngine.Random.Range(0, 2) == 0) //left
                    {
                        kickAngle = 11f + UnityEngine.Random.Range(-2f, 2f);
                    }
                    else //right
                    {
                        kickAngle = -11f + UnityEngine.Random.Range(-2f, 2f);
                    }
                }
            }
        }

        if(playType == "fg")
        {
            announcerScript.PlayFgAttempt();
        }
        
        Vector3 landingPos;
        if(playType == "kickoff")
        {
            if(quarter == 1 && userScore == 0 && compScore == 0)
            {
                //first kickoff of the game
                announcerScript.PlayFirstKickoff();
            }
            if(onsideKick)
            {
                // Example onside kick with power 80: it lands at x 5 and z ballOn + 5.
                landingPos = new Vector3(1f + kickPower / 20f, 0f, ballOn + 3f + kickPower / 40f);
                resetIgnoreCollision();
            }
            else
            {
                // A kickoff carries power / 3.5 + 2 units. At power 70 that is 22 units past the
                // tee. Field goals and punts omit the +2.
                landingPos = new Vector3(kickAngle, 0f, ballOn + kickPower / 3.5f + 2f);
            }
        }
        else
        {
            landingPos = new Vector3(kickAngle, 0f, ballOn + kickPower / 3.5f);
        }
        
        if(playType == "punt" || playType == "kickoff")
        {
            //show where ball is expected to land
            landingSpot.transform.position = landingPos;
            landingSpot.renderer.enabled = true;
            
            //get player ready to haul-ass in that direction
            if(playType == "punt" && !userOnOffense)
            {
                setUserPlayer(9);
                // The returner is placed just behind the landing spot, but never deeper than z
                // 43.1.
                if(landingPos.z < 43.1f) { curUserPlayers[9].transform.position = landingPos + new Vector3(0f, 0f, 0.5f); } else { curUserPlayers[9].transform.position = new Vector3(landingPos.x, 0f, 43.1f); }
                curUserPlayers[9].transform.eulerAngles = new Vector3(0f, 180f, 0f);
            }
            else if(playType == "kickoff" && !onsideKick)
            {
                if(!userOnOffense)
                {
                    curUserPlayers[9].transform.position = landingPos;
                    curUserPlayers[9].transform.eulerAngles = new Vector3(0f, 180f, 0f);
                    setUserPlayer(9);
                }
                else { curCompPlayers[9].transform.position = landingPos; curCompPlayers[9].transform.eulerAngles = new Vector3(0f, 180f, 0f); }
            }
        }
        
        if(userOnOffense)
        {
            curUserPlayers[6].transform.eulerAngles = new Vector3(0f, 25f, 0f);
        }
        else
        {
            curCompPlayers[6].transform.eulerAngles = new Vector3(0f, 25f, 0f);
            curCompScriptRef[6].circle.renderer.enabled = false;
        }
        ballHolder = null;
        ballScript.kickBall(landingPos);
        kickScript.deactivate();
        
        if(playType == "punt" || playType == "kickoff")
        {
            passDestination = landingPos;
            // On an onside kick every player of the kicking side heads for the landing spot.
            if(onsideKick)
            {
                if(userOnOffense)
                {
                    for(int i = 0; i < 11; i++)
                    {
                        curUserScriptRef[i].target = passDestination;
                    }
                }
                else
                {
                    for(int i = 0; i < 11; i++)
                    {
                        curCompScriptRef[i].target = passDestination;
                    }
                }
            }
        }
    }
    
    void snapBall()
    {
        //play cadence
        if(soundOn && playType != "kickoff") { qbAudioScript.playSnapClip(); }
        
        // Clearing checkForEnd makes FixedUpdate wait for cleanUpPlay before ending the half. A
        // try after a touchdown never starts the clock.
        checkForEnd = false;
        if(!runningPat) { runClock = true; }

        if(userOnOffense && playType == "pass")
        {
            RaycastHit hit;
            Ray camRay = Camera.main.ScreenPointToRay(Input.mousePosition);
            int layer = -10;
            if(Physics.Raycast(camRay, out hit, 1000f, layer)) { passCircle.transform.position = new Vector3(hit.point.x, 0f, hit.point.z); }
            // The pass circle starts at unit width each play, and FixedUpdate then resizes it
            // toward the throw difficulty.
            passCircle.transform.localScale = new Vector3(1f, 0.0125f, 1f);
            passCircle.SetActive(true);
        }
        if(!userOnOffense && playType == "kickoff")
        {
            setUserPlayer(9);
        }
        
        Screen.showCursor = false;
        audibleSelection.HideAudibleBtn();
        playActive = true;

        for(int i = 0; i < 11; i++)
        {
            curUserScriptRef[i].setPlayActive(true);
            curCompScriptRef[i].setPlayActive(true);
        }
        
        // A kickoff has no snap; the ball stays on the tee until executeKick.
        if(playType != "kickoff") { ballScript.snapBall(); }
        allowSnap = false;
    }
    
    /// <summary>
    /// Starts the user's throw at the clicked ground point. The target is moved in a random
    /// direction by up to half the circle's scale, so a circle of scale 2 can miss by up to 1 unit.
    /// Control is released, and the animator that is still stored starts the throw.
    /// </summary>
    void initThrow()
    {
        passCircle.SetActive(false);
        mouseDown = false;
        throwStarted = true;
        bulletPass = true;
        
        RaycastHit hit;
        Ray camRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        int layer = -10;
        if(Physics.Raycast(camRay, out hit, 1000f, layer))
        {
            setUserPlayer(-1);
            passCircle.transform.eulerAngles = new Vector3(0, UnityEngine.Random.Range(0f, 360f), 0f);
            float oppo = UnityEngine.Random.Range(0f, passCircle.transform.localScale.x) / 2;
            passDestination = hit.point + passCircle.transform.forward * oppo;
            passDestAnim.GetComponent<LandingSpotScript>().ShowPassLocation(passDestination);
            if(ballHolder != null) { axisScript.FaceDirection(ballHolder, passDestination); }
            Quaternion newRot = Quaternion.LookRotation(hit.point, Vector3.up);
            ballHolder.rigidbody.MoveRotation(newRot);
            // setUserPlayer(-1) clears userPlayer but not anim, so anim still points at the player
            // controlled until now.
            anim.SetBool(hash.throwBallBool, true);
        }
    }

    public void executeThrow()
    {
        Debug.DrawLine(passCircle.transform.position, passDestination, Color.cyan);

        // Runs when the throw animation finishes. It marks the pass in the air, picks commentary
        // and sends the intended receiver to the catch spot. The quarterback then switches to
        // blocking.
        ballThrown = true;
        ballState = 2; ballAnim.SetInteger("BallState", ballState);
        throwStarted = false;
        float distToPassDest = Vector3.Distance(ball.transform.position, passDestination);
        float yardsTravel = (passDestination.z - ballOn) / 24f * 50f;

        // One call in 6 is a plain "throwing" line. Three in 6 judge by distance first (long means
        // over 40 yards). Two in 6 favour the bullet call and treat over 25 yards as long.
        int i = UnityEngine.Random.Range(0, 6);
        if(i == 0) { announcerScript.PlayThrowingTheBall(); }
        else if(i < 4)
        {
            if(yardsTravel > 40f) { announcerScript.PlayLongPass(); }
            else if(yardsTravel < 0) { announcerScript.PlayScreenPass(); }
            else if(yardsTravel < 6) { announcerScript.PlayShortPass(); }
            else if(bulletPass) { announcerScript.PlayBulletPass(); }
            else { announcerScript.PlayThrowingTheBall(); }
        }
        else
        {
            if(bulletPass) { announcerScript.PlayBulletPass(); }
            else if(yardsTravel > 25f) { announcerScript.PlayLongPass(); }
            else if(yardsTravel < 0) { announcerScript.PlayScreenPass(); }
            else if(yardsTravel < 6) { announcerScript.PlayShortPass(); }
            else { announcerScript.PlayThrowingTheBall(); }
        }
        
        ballScript.throwBall(passDestination, distToPassDest, bulletPass);
        if(ballHolder != null) { axisScript.FaceDirection(ballHolder, passDestination); }
        
        Animator newAnim;
        Vector3 fixPassDestY = new Vector3(passDestination.x, 0f, passDestination.z);
        if(userOnOffense)
        {
            qbAtt++;
            newAnim = curUserScriptRef[5].getAnimator();
            newAnim.SetBool(hash.hasBallBool, false);
            newAnim.SetFloat(hash.speedFloat, 0f);
            // On user passes the receiver is whichever of slots 6..10 stands nearest the target.
            // The computer's receiver was fixed earlier by findOpenReceiver.
            int c = findUserReceiver();
            passTarget = curUserPlayers[c];
            curUserScriptRef[c].gotoCatchPos(fixPassDestY);

            curUserScriptRef[5].reachedGoal = true; curUserScriptRef[5].blockType = 1; curUserScriptRef[5].lookForBlockers = true; curUserScriptRef[5].caughtAnim = false;
        }
        else
        {
            newAnim = curCompScriptRef[5].getAnimator();
            newAnim.SetBool(hash.hasBallBool, false);
            newAnim.SetFloat(hash.speedFloat, 0f);
            passTarget = curCompPlayers[compReceiver];
            curCompScriptRef[compReceiver].gotoCatchPos(fixPassDestY);

            curCompScriptRef[5].reachedGoal = true; curCompScriptRef[5].blockType = 1; curCompScriptRef[5].lookForBlockers = true; curCompScriptRef[5].caughtAnim = false; curCompScriptRef[5].circle.renderer.enabled = false;
        }
        ballHolder = null;
    }
    
    /// <summary>
    /// Tosses the ball from the quarterback to handOffTarget: ball state 3, the ball raised to 0.8,
    /// and the quarterback turned toward the target. The quarterback no longer collides with the
    /// ball and switches to blocking.
    /// </summary>
    void handOffBall()
    {
        announcerScript.PlayHandoff();

        Animator newAnim;
        
        if(userOnOffense)
        {
            newAnim = curUserScriptRef[5].getAnimator();
            Physics.IgnoreCollision(ball.collider, curUserPlayers[5].collider);
            Quaternion newRot = Quaternion.LookRotation(handOffTarget.transform.position - curUserPlayers[5].transform.position, Vector3.up);
            curUserPlayers[5].rigidbody.MoveRotation(newRot);
            curUserScriptRef[5].reachedGoal = true; curUserScriptRef[5].blockType = 1; curUserScriptRef[5].lookForBlockers = true; curUserScriptRef[5].caughtAnim = false;
        }
        else
        {
            newAnim = curCompScriptRef[5].getAnimator();
            Physics.IgnoreCollision(ball.collider, curCompPlayers[5].collider);
            Quaternion newRot = Quaternion.LookRotation(handOffTarget.transform.position - curCompPlayers[5].transform.position, Vector3.up);
            curCompPlayers[5].rigidbody.MoveRotation(newRot);
            curCompScriptRef[5].lookForBlockers = true; curCompScriptRef[5].reachedGoal = true; curCompScriptRef[5].circle.renderer.enabled = false; curCompScriptRef[5].blockType = 1; curCompScriptRef[5].caughtAnim = false;
        }
        newAnim.SetLayerWeight(1, 1f);
        newAnim.SetBool(hash.hasBallBool, false);
        ball.transform.position = new Vector3(ball.transform.position.x, 0.8f, ball.transform.position.z);
        ballState = 3; ballAnim.SetInteger("BallState", ballState);
        ballHolder = null;
        ballThrown = true;
        
        ballScript.tossBall(handOffTarget);
    }
    
    /// <summary>
    /// Computer passing logic for when the user defends. It checks receivers 6..10 in order and
    /// throws to the first one that is clear at both his spot and his projected catch spot.
    /// </summary>
    public void findOpenReceiver()
    {
        // The required separation shrinks over time. Example at difficulty 5: at step 100, time is
        // 1.0 and minDist is 1.1 + 0.5 + 1.5 = 3.1. From step 167 on it stays 1.6.
        float time = 2.5f - playTimer * 0.015f;
        if(time < 0f) { time = 0f; }

        float minDist = 1.1f + 0.1f * difficulty + time * 1.5f;
        for(int r = 6; r < 11; r++)
        {
            //make sure the receiver is not blocking
            if(curCompScriptRef[r].blockType == 0)
            {
                // Only receivers running a route who are more than 4.5 units wide of the hash are
                // considered.
                if(Mathf.Abs(curCompPlayers[r].transform.position.x - ballOnHash) > 4.5f)
                {
                    float closestDist = 100f;
                    for(int n = 0; n < 11; n++)
                    {
                        if(!curUserScriptRef[n].isBlocking)
                        {
                            float defDist = Vector3.Distance(curCompPlayers[r].transform.position, curUserPlayers[n].transform.position);
                            Vector3 d = curUserPlayers[n].transform.position - curCompPlayers[r].transform.position;
                            // A defender behind the receiver's facing counts as 1.5 times as far
                            // away.
                            if(Vector3.Dot(curCompPlayers[r].transform.forward, d) < 0) { defDist *= 1.5f; }
                            if(defDist < closestDist)
                            {
                                closestDist = defDist;
                            }
                        }
                    }

                    //if defender is minDist from the receiver, then open
                    //AND make sure the receiver is open where the ball lands and not just where they are
                    if(closestDist > minDist)
                    {
                        float yardsTravel = Vector3.Distance(ballHolder.transform.position, curCompPlayers[r].transform.position);
                        // The ball is led by d * 0.4 + d * d * 0.008. For a receiver 10 units away
                        // that is 4.8 units ahead. Receivers behind the line get a fixed 1-unit
                        // lead.
                        float dif = yardsTravel * 0.4f + yardsTravel * yardsTravel * 0.008f;
                        if(curCompPlayers[r].transform.position.z < ballOn) { dif = 1f; }
                        Vector3 dest = curCompPlayers[r].transform.position + curCompPlayers[r].transform.forward * dif;
                        if(dest.z > 52.5f) { dest = new Vector3(dest.x, 0f, 52.5f); }

                        bool stillOpen = true;
                        for(int n = 0; n < 11; n++)
                        {
                            if(!curUserScriptRef[n].isBlocking)
                            {
                                float destDist = Vector3.Distance(dest, curUserPlayers[n].transform.position);
                                if(destDist < minDist)
                                {
                                    stillOpen = false;
                                    break;
                                }
                            }
                        }
                        
                        //check the QB's pass prediction level
                        //if the QB is jogging, then the difficulty will extend beyond the prediction level
                        //also there is a chance the QB will try to throw ahead of the recepient to the feet of a defender

                        //check player idle, not jogging
                        float missRadius = 0f;
                        // Scatter applies only to throws aimed downfield. It grows with running,
                        // throwing backwards, distance and difficulty, and is then halved.
                        if(dest.z > ballOn)
                        {
                            if(ballHolderAnim.GetCurrentAnimatorStateInfo(0).nameHash == hash.locomotionState) { missRadius += 0.1f + difficulty * 0.2f; }
                            //increase difficulty if throwing backwards
                            Vector3 dir = passCircle.transform.position - ballHolder.transform.position;
                            if(Vector3.Dot(ballHolder.transform.forward, dir) < 0) { missRadius += difficulty * 0.15f; }
                            missRadius += Vector3.Distance(ballHolder.transform.position, dest) * 0.075f;
                            missRadius *= (1 + (99 - ballHolderScript.getThrowingAccuracy()) / 100);
                            missRadius *= 0.8f + difficulty / 15f;
                            missRadius /= 2f;
                        }
                        Vector2 miss = UnityEngine.Random.insideUnitCircle * missRadius;
                        
                        //throw the ball at the open receiver
                        if(stillOpen && Mathf.Abs(dest.x) < 12f)
                        {
                            throwStarted = true;
                            bulletPass = false;
                            ballHolderAnim.SetBool(hash.throwBallBool, true);
                            passDestination = new Vector3(dest.x + miss.x, 0f, dest.z + miss.y);
                            compReceiver = r;
                            ballHolder.transform.rotation = Quaternion.LookRotation(passDestination);
                            break;
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Returns the receiver slot (6..10) nearest to passDestination.
    /// </summary>
    int findUserReceiver()
    {
        int index = -1;
        float minDist = 10000f;
        for(int i = 6; i < 11; i++)
        {
            float dif = Vector3.Distance(curUserPlayers[i].transform.position, passDestination);
            if(dif < minDist)
            {
                index = i;
                minDist = dif;
            }
        }
        return index;
    }
    
    public void shakeCamera()
    {
        cameraScript.shakeOnce(0.75f, 0.2f, 0.05f);
    }
    
    /// <summary>
    /// Freezes the play: it stops AI movement, decides whether the clock runs on and may call a
    /// computer timeout. It records the ball position for spotting, and afterPlayTimer restarts so
    /// FixedUpdate can spot the ball and later call cleanUpPlay.
    /// </summary>
    public void endPlay(string type)
    {
        if(runningPat)
        {
            if(type == "incomplete" || type == "tackle")
            {
                announcerScript.PlayFailedTwoPointCon();
            }
        }

        if(type == "tackle")
        {
            // A tackle behind z 0 is called a safety. Behind the line without a turnover it is a
            // tackle for loss.
            if(ballHolder.transform.position.z < 0f) { announcerScript.PlaySafety(); }
            else if(ballHolder.transform.position.z < ballOn && !turnover) { announcerScript.PlaytackledForLoss(); }
            else { announcerScript.PlayNormalTackle(); }
        }

        Screen.showCursor = true;
        
        // Incompletions, out-of-bounds plays, touchdowns, fourth-down plays and kicks stop the
        // clock. Otherwise the current seconds are saved so the clock keeps running between plays.
        if(type == "incomplete" || type == "oob" || type == "touchdown" || down == 4 || playType == "punt" || playType == "kickoff")
        {
            runClock = false;
            if(type == "touchdown" && clock.text == "0:00" && !runningPat) { extendTime = true; }
        }
        else
        {
            endOfPlayTimer = gameLength - Mathf.CeilToInt(clockTimer);
        }
        int scoreDif = userScore - compScore;
        int sec = gameLength - Mathf.CeilToInt(clockTimer);
        float remainMin = (sec / 60) % 60;
        passCircle.SetActive(false);
        playOver = true;
        playActive = false;
        playEndType = type;
        afterPlayTimer = 0;
        // With the clock still running, before fourth down and under a minute left, the computer
        // calls a timeout when the user leads or in the first half. callTimeout itself only allows
        // this while the user defends.
        if(runClock && down < 4 && remainMin < 1f)
        {
            if(userScore > compScore || quarter == 1)
            {
                callTimeout("comp");
            }
        }
        // Records the ball z only when someone holds it or a punt went out of bounds. Otherwise
        // the spot at afterPlayTimer 30 uses the previous value.
        if(ballHolder != null || (playType == "punt" && type == "oob"))
        {
            tempBallPos = ball.transform.position.z;
        }

        for(int i = 0; i < 11; i++)
        {
            curUserScriptRef[i].target = curUserPlayers[i].transform.position;
            curCompScriptRef[i].target = curCompPlayers[i].transform.position;
            
            if(ballHolder != curUserPlayers[i])
            {
                curUserScriptRef[i].getAnimator().SetFloat(hash.speedFloat, 0f);
                curUserScriptRef[i].getAnimator().SetInteger(hash.catchTypeInt, 0);
            }
            curCompScriptRef[i].getAnimator().SetFloat(hash.speedFloat, 0f);
            curCompScriptRef[i].getAnimator().SetInteger(hash.catchTypeInt, 0);
            
            //remove covered receivers from pass play to re-enable their blocking ability.
            if(userOnOffense)
            {
                curUserScriptRef[i].coveringPlayerScript = null;
            }
            else
            {
                curCompScriptRef[i].coveringPlayerScript = null;
            }
        }
    }
    
    /// <summary>
    /// Runs 125 steps after a play. It advances the down, handles safeties, touchdowns, tries,
    /// kicks and turnovers, then reopens the play menu. When the user defends, it also chooses the
    /// computer's next offense.
    /// </summary>
    public void cleanUpPlay()
    {
        checkForEnd = true;
        if(ballHolder != null)
        {
            ballHolderScript.circle.renderer.enabled = false;
        }
        
        if(playType == "kickoff")
        {
            tee.SetActive(false);
            firstDownLine.renderer.enabled = true;
            lineOfScrimmage.renderer.enabled = true;
        }
        
        //reset circles
        passCircle.SetActive(false);
        landingSpot.renderer.enabled = false;
        for(int i = 0; i < 11; i++)
        {
            curCompScriptRef[i].circle.renderer.enabled = false;
            curUserScriptRef[i].circle.renderer.enabled = false;
        }
        
        deactivatePlayers();

        setUserPlayer(-1);
        
        // The down goes up before the first-down check, so a gain to the line resets down to 1
        // through setFirstDown.
        down++;

        if(onsideKick && !turnover)
        {
            setFirstDown();
        }
        
        if(ballOn > 48f && turnover)
        {
            ballOn = 38.4f;
        }
        // A non-turnover spot behind z 0 is a safety. Two points go to the defence and the kickoff
        // comes from 12 (25 yards).
        if(ballOn < 0f && !turnover)
        {
            down = 1;
            addScore(-2);
            playEndType = "safety";
            changePossession("kickoff");
        }
        if(ballOn >= firstDown)
        {
            setFirstDown();
        }
        
        if(playEndType == "touchdown" && turnover)
        {
            if(userOnOffense) { playsSelection.SetToDefense(); } else { playsSelection.SetToOffense(); }
        }
        
        //change possession
        if(playEndType == "touchdown" || down == 5 || playType == "punt" || playType == "fg")
        {
            if(playEndType == "touchdown")
            {
                if(runningPat)
                {
                    addScore(2);
                    announcerScript.PlayMadeTwoPointCon();
                    changePossession("kickoff");
                }
                else
                {
                    addScore(6);
                    runningPat = true;
                    ballOn = 47f;
                    ballOnHash = 0f;
                }
                
            }
            else if(playEndType == "madeFG" || runningPat) //made fg or 2 pt con
            {
                changePossession("kickoff");
            }
            else //4th down, turnover
            {
                if(down == 5)
                {
                    if(playType == "run" || playType == "pass")
                    {
                        announcerScript.PlayFailed4thDownCon();
                    }
                }
                changePossession("atPos");
            }
        }
        else if(runningPat)
        {
            changePossession("kickoff");
        }
        else if(turnover)
        {
            changePossession("atPos");
        }
        
        if(!turnover && onsideKick)
        {
            if(userOnOffense) { playsSelection.SetToOffense(); } else { playsSelection.SetToDefense(); }
        }

        setYardline();
        
        ball.rigidbody.velocity = Vector3.zero;
        ball.rigidbody.angularVelocity = Vector3.zero;
        ball.transform.eulerAngles = Vector3.forward;
        ball.transform.parent = null;
        ballHolder = null;
        // The menu stays closed at 0:00 so FixedUpdate can end the half. The exceptions are a
        // pending try after a touchdown and a tie after halftime.
        if(clock.text != "0:00" || extendTime || (quarter > 1 && userScore == compScore))
        {
            playsSelection.showPlaysUI();
            // No down-and-distance call at the kickoff spots 16.8 and 12.
            if(!runningPat && ballOn != 16.8f && ballOn != 12f)
            {
                announcerScript.PlayDownAndDist();
            }
        }


        //OFFENSE INFO DURING PRE-SNAP
        if(!userOnOffense)
        {
            savedOffPlay = getOffPlay();
            int offFormIndex = savedOffPlay[0][4];
            // Tells the user the computer's offensive formation before he picks a defense.
            if(offFormIndex == 0 || offFormIndex == 1) { hudScript.SetFormationText("OFFENSE: 3WR, 1RB, 1TE"); }
            else if(offFormIndex == 2) { hudScript.SetFormationText("OFFENSE: 5WR"); }
            else if(offFormIndex == 3 || offFormIndex == 4) { hudScript.SetFormationText("OFFENSE: 2WR, 2RB, 1TE"); }
            else if(offFormIndex == 5) { hudScript.SetFormationText("OFFENSE: 4WR, 1RB"); }
            else if(offFormIndex == 6) { hudScript.SetFormationText("OFFENSE: 1WR, 2RB, 2TE"); }
            else if(offFormIndex == 7) { hudScript.SetFormationText("OFFENSE: PUNT"); }
            else if(offFormIndex == 8) { hudScript.SetFormationText("OFFENSE: FIELD GOAL"); }
            else { hudScript.SetFormationText(""); }
        }
        
        // 101 blocks snap input until setPlay sets -10 after a play is chosen.
        UIVisibleTimer = 101;
        ball.transform.position = new Vector3(ballOnHash + 0.1f, 0f, ballOn);
        cameraScript.resetCamera();

        // Fourth down and a try after a touchdown open the menu on formation 7 for the side
        // choosing.
        if(down == 4 || (playEndType == "touchdown" && runningPat))
        {
            if(userOnOffense)
            {
                playsSelection.ForceOffFormation(7);
            }
            else
            {
                playsSelection.ForceDefFormation(7);
            }
        }
    }
    
    /// <summary>
    /// For "kickoff" it sets the kicking spot and forces the kick menus for the current sides. For
    /// "atPos" it mirrors ballOn because each side drives toward +z: a ball at 30 becomes 48 - 30 =
    /// 18. Either way it clears try and extension flags and starts a new set of downs.
    /// </summary>
    void changePossession(string type)
    {
        if(type == "kickoff")
        {
            if(playEndType == "safety")
            {
                ballOn = 12f;
            }
            else
            {
                ballOn = 16.8f;
            }
            ballOnHash = 0.1f;
            
            if(userOnOffense) { playsSelection.ForceKickoffPlays(); } else { playsSelection.ForceKickReturnPlays(); }
        }
        else if(type == "atPos")
        {
            ballOn = 48f - ballOn;
            ballOnHash = 0f;
            // A kickoff that went out of bounds gives the receivers the ball at 9.6 (20 yards) if
            // the carrier crossed 48, or at 16.8 (35 yards) if nobody held it.
            if(playType == "kickoff" && playEndType == "oob")
            {
                if(ballHolder != null)
                {
                    if(ballHolder.transform.position.z > 48f)
                    {
                        ballOn = 9.6f;
                    }
                }
                else
                {
                    ballOn = 16.8f;
                }
            }
        }
        
        runningPat = false;
        extendTime = false;
        
        cameraScript.resetCamera();
        
        if(type != "kickoff") { if(userOnOffense) { playsSelection.SetToDefense(); } else { playsSelection.SetToOffense(); } }
        setFirstDown();
    }
    
    /// <summary>
    /// 4.8 units is 10 yards. When the line to gain reaches the goal line, firstDownLine is hidden,
    /// and setYardline then shows "Gl" instead of a distance.
    /// </summary>
    void setFirstDown()
    {
        down = 1;
        firstDown = ballOn + 4.8f;
        if(firstDown >= 48f)
        {
            firstDownLine.renderer.enabled = false;
        }
        else
        {
            firstDownLine.renderer.enabled = true;
            firstDownLine.transform.position = new Vector3(0f, 0.01f, firstDown);
        }
    }
    
    /// <summary>
    /// Shows yards from the nearest goal line, with the arrow flipped on the far half. Example:
    /// ballOn 30 gives 50 - 6 / 24 * 50 = 37.5, and Mathf.Round makes it 38.
    /// </summary>
    void setYardline()
    {
        float yds;
        if(ballOn < 24f)
        {
            yds = ballOn / 24f * 50f;
            yardlineArrow.localScale = new Vector3(1f, 1f, 1f);
        }
        else
        {
            yds = 50f - ((ballOn - 24f) / 24f * 50f);
            yardlineArrow.localScale = new Vector3(1f, -1f, 1f);
        }
        yds = Mathf.Round(yds);
        lblYardline.text = yds.ToString();
        
        // 0.4795 units is about one yard. Under 0.3 yards to go shows "In".
        float ydsToGo = (firstDown - ballOn) / 0.4795f;
        string txt;
        if(!firstDownLine.renderer.enabled) { txt = "Gl"; }
        else if(ydsToGo < 0.3f) { txt = "In"; }
        else
        {
            txt = Mathf.Round(ydsToGo).ToString();
        }
        
        string dwn = "1st & " + txt;
        if(down == 2) { dwn = "2nd & " + txt; }
        else if(down == 3) { dwn = "3rd & " + txt; }
        else if(down == 4) { dwn = "4th & " + txt; }
        
        downAndDist.text = dwn;
    }

    void deactivatePlayers()
    {
        // Walks the 30 filled slots; the last array slot is never set.
        for(int i = 0; i < userTeam.Length - 1; i++)
        {
            userTeam[i].SetActive(false);
            compTeam[i].SetActive(false);
        }
    }
    
    /// <summary>
    /// Probes 31 lanes 0.3 apart, spanning 4.5 units either side of the hash. Each ray starts 1.5
    /// ahead of the line at height 1 and runs 3 units back. It returns the best open lane near the
    /// carrier, at ballOn - 0.1.
    /// </summary>
    public Vector3 findHole()
    {
        float left = ballOnHash - 4.5f;
        int[] holes = new int[31];
        //draw ray from +1 above LOS, -2 behind
        //if it doesn't hit anything, viable hole, if it does hit, not viable hole
        for(int i = 0; i < holes.Length; i++)
        {
            Vector3 pos = new Vector3(left + i * 0.3f, 1f, ballOn + 1.5f);
            RaycastHit hit;
            if(Physics.Raycast(pos, -Vector3.forward, out hit, 3f))
            {
                holes[i] = 0;
                Debug.DrawLine(pos, new Vector3(left + i * 0.3f, 1f, ballOn - 1f), Color.red);
            }
            else
            {
                holes[i] = 1;
                Debug.DrawLine(pos, new Vector3(left + i * 0.3f, 1f, ballOn - 1f), Color.cyan);
            }
        }
        //find the hole size
        for(int i = 0; i < holes.Length; i++)
        {
            // Each open run is replaced by its length, so 0 1 1 1 0 becomes 0 3 3 3 0. The index
            // then jumps past the run; the loop's own increment also skips the next lane, which is
            // blocked.
            if(holes[i] == 0) { continue; }
            else
            {
                int j = i;
                while(j + 1 < holes.Length && holes[j + 1] != 0) { j++; }
                int range = j - i + 1;
                for(int k = i; k < i + range; k++) { holes[k] = range; }
                i = range + i;
            }
        }
        
        //pick up the biggest hole provided it is not miles away
        int carrierHoleIndex = Mathf.FloorToInt((ballHolder.transform.position.x - left) / 0.3f) + 1;
        int dis = 5;
        int start = carrierHoleIndex - dis; int end = carrierHoleIndex + dis;
        if(start < 0) { start = 0; }
        if(end > holes.Length - 1) { end = holes.Length - 1; }
        int bestIndex = 0;
        int bestScore = -1000;
        for(int i = start; i <= end; i++)
        {
            int score = dis - Mathf.Abs(carrierHoleIndex - i) + holes[i];
            if(score > bestScore) { bestScore = score; bestIndex = i; }
        }
        float holeX;
        // The x moves half the run length further from the carrier (integer division, so a run of
        // 3 shifts 0.3).
        if(bestIndex < carrierHoleIndex) { holeX = left + bestIndex * 0.3f - holes[bestIndex] / 2 * 0.3f; }
        else { holeX = left + bestIndex * 0.3f + holes[bestIndex] / 2 * 0.3f; }

        return new Vector3(holeX, 0f, ballOn - 0.1f);
    }

    /// <summary>
    /// Aims at the pass target while a pass is in the air, at the ball itself while it is loose, or
    /// at the carrier. Blockers are skipped, so -1 comes back when every user player is blocking.
    /// </summary>
    int findClosestUserPlayer()
    {
        int index = -1;
        float minDist = 10000f;
        Vector3 choicePos;
        //player finds nearest user player to predicted ball spot
        if(ballHolder == null)
        {
            if(ballState == 2) { choicePos = passDestination; }
            else { choicePos = ball.transform.position; }
        }
        else { choicePos = ballHolder.transform.position; }
        
        for(int i = 0; i < 11; i++)
        {
            if(!curUserScriptRef[i].isBlocking)
            {
                float dif = Vector3.Distance(curUserPlayers[i].transform.position, choicePos);
                if(dif < minDist)
                {
                    index = i;
                    minDist = dif;
                }
            }
        }
        return index;
    }

    /// <summary>
    /// Moves control and the highlight ring to slot index, or clears control with -1. Before the
    /// snap the old player's speed is zeroed so he does not keep running. anim is only replaced
    /// when a new player is chosen.
    /// </summary>
    void setUserPlayer(int index)
    {
        if(userPlayer != null)
        {
            userPlayerScript.circle.renderer.enabled = false;
            playerTxt.text = "";
            if(!playActive && !playOver) { anim.SetFloat(hash.speedFloat, 0f); }
        }
        userPlayerIndex = index;
        if(index != -1)
        {
            userPlayer = curUserPlayers[index];
            anim = curUserScriptRef[index].getAnimator();
            userPlayerScript = curUserScriptRef[index];
            userPlayerSpeed = userPlayerScript.getSpeed();
            //set the name
            playerTxt.text = userPlayerScript.getName();
            playerTxt.transform.localEulerAngles = new Vector3(cameraScript.GetXRotation(), 0f, 0f);
            nameHolder.transform.position = userPlayer.transform.position;
            //set the highlight
            userPlayerScript.circle.renderer.enabled = true;
        }
        else
        {
            userPlayer = null; playerTxt.text = "";
        }
    }

    /// <summary>
    /// Clears catch animations and the caught flag for all 22 players so nobody stays in a catching
    /// pose.
    /// </summary>
    public void resetCatchTypes()
    {
        for(int i = 0; i < 11; i++)
        {
            curUserScriptRef[i].getAnimator().SetInteger(hash.catchTypeInt, 0);
            curUserScriptRef[i].caughtAnim = false;
            curCompScriptRef[i].getAnimator().SetInteger(hash.catchTypeInt, 0);
            curCompScriptRef[i].caughtAnim = false;
        }
    }

    /// <summary>
    /// Gives the ball to slot index on the given side. It updates commentary and stats, attaches
    /// the ball to a hand bone without physics, and sets collision and blocking roles for the new
    /// situation. It may also move user control. Index -1 clears the holder.
    /// </summary>
    public void setBallHolder(int index, bool onUserTeam)
    {
        if(index != -1 && playActive)
        {
            if(playType == "pass" && ballThrown)
            {
                resetCatchTypes();
            }
            // Completed-pass yards are measured from the line to the ball's z at the catch. Over
            // 40 yards gets the long-completion call.
            float yardsTravel = (ball.transform.position.z - ballOn) / 24f * 50f;
            if(ballState == 2)
            {
                if(yardsTravel > 40f)
                {
                    announcerScript.PlayCompletedLong();
                }
                else
                {
                    announcerScript.PlayCompletedPass();
                }
            }
            //set new holder
            if(onUserTeam)
            {
                ballHolder = curUserPlayers[index];
                ballHolderScript = curUserScriptRef[index];
                // A rush is counted when a non-quarterback takes a handoff (state 3) on a run. A
                // reception is counted when a user player catches a pass on user offense.
                if(ballState == 3 && index != 5 && playType == "run") { rushes[ballHolderScript.statsIndex]++; }
                else if(ballState == 2 && userOnOffense) { qbComp++; receptions[ballHolderScript.statsIndex]++; }
            }
            else
            {
                if(ballHolder != null) { ballHolderScript.circle.renderer.enabled = false; }
                ballHolder = curCompPlayers[index];
                ballHolderScript = curCompScriptRef[index];
                ballHolderScript.circle.renderer.enabled = true;
            }
            ballHolderAnim = ballHolderScript.getAnimator();
            ballHolderScript.lookForBlockers = false; ballHolderScript.blockType = 0; ballHolderScript.setCatchType(0);
            // The quarterback taking the snap on a run play keeps his current animation state.
            if(index != 5 || playType == "pass")
            {
                ballHolderAnim.SetBool(hash.hasBallBool, true);
                ballHolderScript.reachedGoal = false; ballHolderScript.caughtAnim = false;
            }

            landingSpot.renderer.enabled = false;
            ballHolderAnim.SetLayerWeight(2, 1f);
            
            ballState = 1; ballAnim.SetInteger("BallState", ballState);
            
            ball.rigidbody.useGravity = false;
            ball.rigidbody.detectCollisions = false;
            // Carriers hold the ball in the right hand. On field goals the holder uses the left
            // hand.
            if(playType != "fg") { ball.transform.parent = ballHolder.transform.FindChild("Hips/Spine/Spine1/Spine2/RightShoulder/RightArm/RightForeArm/RightHand/RightHandMiddle1/RightHandMiddle2"); } else { ball.transform.parent = ballHolder.transform.FindChild("Hips/Spine/Spine1/Spine2/LeftShoulder/LeftArm/LeftForeArm/LeftHand/LeftHandMiddle1/LeftHandMiddle2"); }
            ball.transform.localPosition = Vector3.zero;
            ball.transform.localRotation = Quaternion.identity;
            ball.rigidbody.velocity = Vector3.zero;
            ball.rigidbody.angularVelocity = Vector3.zero;
            
            if(playType == "run" || playType == "punt")
            {
                // Once the handoff target or punter has the ball, collisions for his whole side
                // are restored.
                if(index == handOffTargetIndex)
                {
                    if(userOnOffense)
                    {
                        for(int i = 0; i < 11; i++)
                        {
                            Physics.IgnoreCollision(ball.collider, curUserPlayers[i].collider, false);
                        }
                    }
                    else
                    {
                        for(int i = 0; i < 11; i++)
                        {
                            Physics.IgnoreCollision(ball.collider, curCompPlayers[i].collider, false);
                        }
                    }
                }
            }
            
            Physics.IgnoreCollision(ballHolder.collider, ball.collider);
            // Any holder other than slot 5 makes the defense converge. After a turnover the new
            // possessing side blocks and the other stops blocking; after a pass catch the offense
            // blocks.
            if(index != 5)
            {
                convergeOnBall = true;
                if(userOnOffense)
                {
                    for(int i = 0; i < 11; i++)
                    {
                        curUserScriptRef[i].resetSpeed();
                        curCompScriptRef[i].detectHandoff();
                    }
                    if(turnover)
                    {
                        enableAllBlockers(curCompScriptRef);
                        disableAllBlockers(curUserScriptRef);
                    }
                    else if(playType == "pass")
                    {
                        enableAllBlockers(curUserScriptRef);
                    }
                }
                else
                {
                    for(int i = 0; i < 11; i++)
                    {
                        curCompScriptRef[i].resetSpeed();
                        curUserScriptRef[i].detectHandoff();
                    }
                    if(turnover)
                    {
                        enableAllBlockers(curUserScriptRef);
                        disableAllBlockers(curCompScriptRef);
                    }
                    else if(playType == "pass")
                    {
                        enableAllBlockers(curCompScriptRef);
                    }
                }
            }
            if(userOnOffense)
            {
                // The user takes control of the carrier, except the quarterback on non-pass plays.
                // On defense the user also takes over an onside-kick recovery.
                if(ballHolderScript.getPosition() != "QB" || playType == "pass") { setUserPlayer(index); }
            }
            if(!userOnOffense && onsideKick && turnover)
            {
                setUserPlayer(index);
            }
            
            if(!userOnOffense)
            {
                // A computer carrier on computer offense heads straight upfield to z 52.
                ballHolderScript.target = new Vector3(ballHolder.transform.position.x, 0f, 52f);
            }
        }
        else
        {
            ballHolder = null;
            ballHolderScript = null;
        }
    }
    
    void enableAllBlockers(List<PlayerAI> playersScripts)
    {
        for(int i = 0; i < 11; i++)
        {
            playersScripts[i].lookForBlockers = true;
            playersScripts[i].blockType = 1;
        }
    }
    
    void disableAllBlockers(List<PlayerAI> playersScripts)
    {
        for(int i = 0; i < 11; i++)
        {
            playersScripts[i].lookForBlockers = false;
            playersScripts[i].blockType = 0;
        }
    }
    
    /// <summary>
    /// getPlayerIndex runs first and may set turnover, which setBallHolder then reads to decide
    /// blocking and control.
    /// </summary>
    public void setBallHolder(GameObject go)
    {
        int index = getPlayerIndex(go);
        setBallHolder(index, go.GetComponent<PlayerAI>().onUserTeam);
    }
    
    /// <summary>
    /// Searches the user side, then the computer side. A match on the side that was defending also
    /// records a turnover, so this is not a pure lookup. Returns -1 when the object is on neither
    /// list.
    /// </summary>
    public int getPlayerIndex(GameObject go)
    {
        for(int i = 0; i < 11; i++)
        {
            // This local shadows the userPlayer field inside the loop.
            GameObject userPlayer = curUserPlayers[i];
            
            if(userPlayer == go)
            {
                if(!userOnOffense)
                {
                    setTurnover();
                }
                return i;
            }
        }
        for(int i = 0; i < 11; i++)
        {
            GameObject compPlayer = curCompPlayers[i];
            
            if(compPlayer == go)
            {
                if(userOnOffense)
                {
                    setTurnover();
                }
                return i;
            }
        }
        return -1;
    }
    
    /// <summary>
    /// Turnover stats count only on runs and passes. Catch state, goals and quarterback throw
    /// stances are cleared on both sides so the AI can react to the new possession.
    /// </summary>
    void setTurnover()
    {
        turnover = true;
        if(playType == "run" || playType == "pass")
        {
            if(userOnOffense) { uTurnovers++; } else { cTurnovers++; }
        }
        
        for(int i = 0; i < 11; i++)
        {
            curUserScriptRef[i].setCatchType(0);
            curUserScriptRef[i].caughtAnim = false;
            curUserScriptRef[i].reachedGoal = false; 
            
            curCompScriptRef[i].setCatchType(0);
            curCompScriptRef[i].caughtAnim = false;
            curCompScriptRef[i].reachedGoal = false;
        }
        curUserScriptRef[5].getAnimator().SetBool(hash.throwBallBool, false);
        curUserScriptRef[5].getAnimator().SetInteger(hash.stanceInt, 0);
        curCompScriptRef[5].getAnimator().SetBool(hash.throwBallBool, false);
        curCompScriptRef[5].getAnimator().SetInteger(hash.stanceInt, 0);
    }
    
    /// <summary>
    /// Sets the controlled player's animator speed parameter and playback speed from axis input.
    /// Turning is allowed before the snap or while in locomotion, but not during a throw windup.
    /// </summary>
    void MovementManagement(float horizontal, float vertical)
    {
        // If there is some axis input...
        if(horizontal != 0f || vertical != 0f)
        {
            // ... set the players rotation and set the speed parameter to 5.5f.
            if(!playActive || anim.GetCurrentAnimatorStateInfo(0).nameHash == hash.locomotionState)
            {
                if(!throwStarted) { setRotation(horizontal, vertical); }
            }
            anim.SetFloat(hash.speedFloat, 5.5f, speedDampTime, Time.deltaTime);
        }
        else
            // Otherwise set the speed parameter to 0.
            anim.SetFloat(hash.speedFloat, 0f);

        float sp = 0;
        // Defenders start slow after the snap: at step 10 the penalty is (40 / 50) * 0.35 = 0.28,
        // falling to 0 at step 50.
        if(!userOnOffense && playActive && playTimer < 50) { sp = (50 - playTimer) / 50f * 0.35f; }
        //sprint mechanic
        if(userOnOffense && userSprint && userPlayerScript.sprint > 0)
        {
            // Sprinting on offense adds 0.3 to playback speed, up to 1.1, and uses one sprint unit
            // per physics step while running.
            if(anim.GetCurrentAnimatorStateInfo(0).nameHash == hash.locomotionState)
            {
                anim.speed = Mathf.Min(userPlayerSpeed + 0.3f, 1.1f);
                userPlayerScript.sprint--;
            }
            else
            {
                anim.speed = userPlayerSpeed - sp;
            }
        }
        else
        {
            anim.speed = userPlayerSpeed - sp;
        }
    }

    /// <summary>
    /// Turns the controlled player's rigidbody part of the way toward the input direction each
    /// call. No input leaves the facing unchanged.
    /// </summary>
    void setRotation(float horizontal, float vertical)
    {
        // Create a new vector of the horizontal and vertical inputs.
        Vector3 targetDirection = new Vector3(horizontal, 0f, vertical);
        
        // Create a rotation based on this new vector assuming that up is the global y axis.
        if(targetDirection != Vector3.zero)
        {
            Quaternion targetRotation = Quaternion.LookRotation(targetDirection, Vector3.up);
            
            // Create a rotation that is an increment closer to the target rotation from the player's rotation.
            Quaternion newRotation = Quaternion.Lerp(userPlayer.rigidbody.rotation, targetRotation, turnSmoothing * Time.deltaTime);
            
            // Change the players rotation to this new rotation.
            userPlayer.rigidbody.MoveRotation(newRotation);
        }
    }
}
