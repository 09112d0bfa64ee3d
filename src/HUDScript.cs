/*
 * Drives the in-game heads-up display. It shows and hides the game-stats, player-stats and
 * main-menu panels through NGUITools.SetActive, from its public methods or the G, P, T and M keys.
 * Each time a panel opens, it copies counters from the GameSetup component into UILabels. It also
 * runs the halftime, end-of-game and opening kickoff-choice screens. Any method that reads
 * GameSetup needs init to have run first. While the matchup menu is active it blocks the stat and
 * menu toggles, and the halftime label text tells halftime apart from the end of the game.
 */
using UnityEngine;

public class HUDScript : MonoBehaviour
{
	/// <summary>
	/// Set only by init and null until then, so every method that reaches GameSetup depends on init
	/// having run.
	/// </summary>
	private GameSetup mainScript;
	public GameObject gameStats;
	public GameObject playerStatsOff;
	public GameObject playerStatsDef;
	public GameObject mainMenu;
	public GameObject matchupMenu;
	/// <summary>
	/// The player-stats panel, offense or defense, that ShowPlayerStats toggles. Awake points it at
	/// offense, and ShowOffPlayerStats and ShowDefPlayerStats switch it.
	/// </summary>
	private GameObject lastShown;
	/// <summary>
	/// Each logo array is indexed by team index, and SetLogos turns on the user's and the
	/// computer's entries.
	/// </summary>
	public GameObject[] HUDLogos;
	public GameObject[] gameStatsLogos;
	public GameObject[] matchupLogos;
	public GameObject halftimeBG;
	public GameObject closeBtn;
	public GameObject playSelectionBG;
	public GameObject playsBG;
	public GameObject formationHelp;
	public GameObject quarterIcon;
	public GameObject endGamePSBtn;
	/// <summary>
	/// Read by ExitGame to decide whether to record a season result. Nothing in this class sets it
	/// to true.
	/// </summary>
	public bool gameIsOver;
	public UILabel[] numsOff;
	public UILabel[] namesOff;
	public UILabel[] rushes;
	public UILabel[] rushYards;
	public UILabel[] receptions;
	public UILabel[] recYards;
	public UILabel[] touchdowns;
	public UILabel[] numsDef;
	public UILabel[] namesDef;
	public UILabel[] tackles;
	public UILabel[] sacks;
	public UILabel[] knockdowns;
	public UILabel[] ints;
	public UILabel[] fumRec;
	public UILabel uScore;
	public UILabel cScore;
	public UILabel uTotalPlays;
	public UILabel cTotalPlays;
	public UILabel uRushingPlays;
	public UILabel cRushingPlays;
	public UILabel uPassingPlays;
	public UILabel cPassingPlays;
	public UILabel uTotalYards;
	public UILabel cTotalYards;
	public UILabel uRushingYards;
	public UILabel cRushingYards;
	public UILabel uPassingYards;
	public UILabel cPassingYards;
	public UILabel uSacks;
	public UILabel cSacks;
	public UILabel uTurnovers;
	public UILabel cTurnovers;
	public UILabel uUserSacks;
	public UILabel uUserInterceptions;
	public UILabel qbRating;
	public UILabel qbComps;
	public UILabel qbAtt;
	public UILabel qbAccur;
	public UILabel qbYards;
	public UILabel qbTDs;
	public UILabel qbInts;
	public UILabel formationHelpTxt;
	public UILabel halftimeTxt;
	public UILabel soundLbl;
	public UILabel announcerLbl;
	/// <summary>
	/// Each star array holds the user's five stars at 0–4 and the computer's at 5–9, and SetLogos
	/// lights them.
	/// </summary>
	public GameObject[] passingStars;
	public GameObject[] rushingStars;
	public GameObject[] rushDefStars;
	public GameObject[] passDefStars;
	public GameObject[] specialStars;
	private Color red;
	private Color green;

	private void Awake()
	{
		this.gameIsOver = false;
		this.lastShown = this.playerStatsOff;
		this.red = new Color(0.827451f, 0.14509805f, 0.14509805f);
		this.green = new Color(0.22352941f, 0.8235294f, 0.14509805f);
	}

	private void Update()
	{
		// With the else-if chain at most one shortcut acts per frame. If several keys go down
		// together, G wins over P, T and M.
		if (Input.GetKeyDown(KeyCode.G))
		{
			this.ShowGameStats();
		}
		else if (Input.GetKeyDown(KeyCode.P))
		{
			this.ShowPlayerStats();
		}
		else if (Input.GetKeyDown(KeyCode.T))
		{
			this.CallTimeout();
		}
		else if (Input.GetKeyDown(KeyCode.M))
		{
			this.ShowMainMenu();
		}
	}

	public void OpenGreenlight()
	{
		Application.ExternalEval("window.open('http://steamcommunity.com/sharedfiles/filedetails/?id=308451595','_blank')");
	}

	public void OpenSollaNex()
	{
		Application.OpenURL("http://www.studio.example/");
	}

	public void PlayMoreGames()
	{
		Application.ExternalEval("window.open('http://publisher.example/MoreGames','_blank')");
	}

	public void init()
	{
		// If no object carries the GameController tag, the GetComponent call fails with a null
		// reference.
		this.mainScript = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameSetup>();
	}

	public void CallTimeout()
	{
		this.mainScript.callTimeout("user");
	}

	public void ToggleSound()
	{
		// Keeps soundOn, the stadium audio source and the label in step. Turning sound back on
		// restarts the stadium clip with Play.
		if (this.mainScript.soundOn)
		{
			this.mainScript.stadium.audio.Stop();
			this.mainScript.soundOn = false;
			this.soundLbl.text = "OFF";
			this.soundLbl.color = this.red;
		}
		else
		{
			this.mainScript.stadium.audio.Play();
			this.mainScript.soundOn = true;
			this.soundLbl.text = "ON";
			this.soundLbl.color = this.green;
		}
	}

	public void ToggleAnnouncer()
	{
		// Only flips the flag and the label; nothing here stops audio that is already playing.
		if (this.mainScript.announcerOn)
		{
			this.mainScript.announcerOn = false;
			this.announcerLbl.text = "OFF";
			this.announcerLbl.color = this.red;
		}
		else
		{
			this.mainScript.announcerOn = true;
			this.announcerLbl.text = "ON";
			this.announcerLbl.color = this.green;
		}
	}

	public void ExitGame()
	{
		// A finished season game stores both final scores and sets simulateWeek on the persistent
		// object, which outlives the scene change. A version string matching none of the three
		// branches starts no fade at all.
		if (this.gameIsOver && PersistentData.pd.gameType == "Season Mode")
		{
			PersistentData.pd.simulateWeek = true;
			PersistentData.pd.userScore = this.mainScript.userScore;
			PersistentData.pd.compScore = this.mainScript.compScore;
			if (PersistentData.pd.version == "SollaNex")
			{
				this.mainScript.fadeScript.FadeToBlack("Season Home");
			}
			else if (PersistentData.pd.version == "956Local")
			{
				this.mainScript.fadeScript.FadeToBlack("Season Home 956 Local");
			}
			else if (PersistentData.pd.version == "956State")
			{
				this.mainScript.fadeScript.FadeToBlack("Season Home 956 State");
			}
		}
		else if (PersistentData.pd.gameType == "Season Mode")
		{
			if (PersistentData.pd.version == "SollaNex")
			{
				this.mainScript.fadeScript.FadeToBlack("Season Home");
			}
			else if (PersistentData.pd.version == "956Local")
			{
				this.mainScript.fadeScript.FadeToBlack("Season Home 956 Local");
			}
			else if (PersistentData.pd.version == "956State")
			{
				this.mainScript.fadeScript.FadeToBlack("Season Home 956 State");
			}
		}
		else
		{
			this.mainScript.fadeScript.FadeToBlack("Title Screen");
		}
	}

	public void AllowSnap()
	{
		this.mainScript.allowSnap = true;
	}

	public void DisallowSnap()
	{
		this.mainScript.allowSnap = false;
	}

	public void ShowGameStats()
	{
		// Ignored while the matchup menu is open, so the kickoff choice can't be covered by a
		// stats panel.
		if (!this.matchupMenu.activeInHierarchy)
		{
			// Outside halftime this acts as a toggle. With the halftime panel up, a second press
			// refills the stats instead of hiding them.
			if (this.gameStats.activeInHierarchy && !this.halftimeBG.activeInHierarchy)
			{
				this.HideGameStats();
			}
			else
			{
				// With the halftime panel up, other panels are left as they are rather than
				// hidden, but for the end screen, where they all stand at one spot.
				if (!this.halftimeBG.activeInHierarchy || this.halftimeTxt.text == "END GAME")
				{
					this.HideAllMenus();
				}
				NGUITools.SetActive(this.gameStats, true);
				this.uScore.text = this.mainScript.userScore.ToString();
				this.cScore.text = this.mainScript.compScore.ToString();
				// Total plays add run and pass plays: 12 runs and 9 passes show 21. Total yards
				// add passing and rushing yards the same way.
				this.uTotalPlays.text = (this.mainScript.totalRunPlays + this.mainScript.totalPassPlays).ToString();
				this.cTotalPlays.text = (this.mainScript.compTotalRunPlays + this.mainScript.compTotalPassPlays).ToString();
				this.uRushingPlays.text = this.mainScript.totalRunPlays.ToString();
				this.cRushingPlays.text = this.mainScript.compTotalRunPlays.ToString();
				this.uPassingPlays.text = this.mainScript.totalPassPlays.ToString();
				this.cPassingPlays.text = this.mainScript.compTotalPassPlays.ToString();
				this.uTotalYards.text = (this.mainScript.uPassYards + this.mainScript.uRushYards).ToString();
				this.cTotalYards.text = (this.mainScript.cRushYards + this.mainScript.cPassYards).ToString();
				this.uRushingYards.text = this.mainScript.uRushYards.ToString();
				this.cRushingYards.text = this.mainScript.cRushYards.ToString();
				this.uPassingYards.text = this.mainScript.uPassYards.ToString();
				this.cPassingYards.text = this.mainScript.cPassYards.ToString();
				this.uSacks.text = this.mainScript.uSacks.ToString();
				this.cSacks.text = this.mainScript.cSacks.ToString();
				this.uTurnovers.text = this.mainScript.uTurnovers.ToString();
				this.cTurnovers.text = this.mainScript.cTurnovers.ToString();
				// Sack and interception counts credited to the user's own play exist only for the
				// user side.
				this.uUserSacks.text = this.mainScript.userSacks.ToString();
				this.uUserInterceptions.text = this.mainScript.userInts.ToString();
			}
		}
	}

	public void ShowPlayerStats()
	{
		if (!this.matchupMenu.activeInHierarchy)
		{
			// Toggles whichever panel lastShown names. The stats are refilled just before showing,
			// so they match GameSetup at that moment.
			if (this.lastShown.activeInHierarchy)
			{
				NGUITools.SetActive(this.lastShown, false);
			}
			else
			{
				this.SetPlayerStats();
				// Same halftime rule as in ShowGameStats.
				if (!this.halftimeBG.activeInHierarchy || this.halftimeTxt.text == "END GAME")
				{
					this.HideAllMenus();
				}
				NGUITools.SetActive(this.lastShown, true);
			}
		}
	}

	public void SetFormationText(string t)
	{
		// An empty string hides the help panel rather than showing a blank one; ShowHalftime and
		// ShowEndOfGame use this to clear it.
		if (t == string.Empty)
		{
			NGUITools.SetActive(this.formationHelp, false);
		}
		else
		{
			this.formationHelpTxt.text = t;
			NGUITools.SetActive(this.formationHelp, true);
		}
	}

	public void HideFormationText()
	{
		NGUITools.SetActive(this.formationHelp, false);
	}

	public void ShowOffPlayerStats()
	{
		// Unlike ShowPlayerStats, this skips the matchup-menu check and leaves game stats and the
		// main menu as they are.
		this.lastShown = this.playerStatsOff;
		this.HideDefPlayerStats();
		this.SetPlayerStats();
		NGUITools.SetActive(this.lastShown, true);
	}

	public void ShowDefPlayerStats()
	{
		this.lastShown = this.playerStatsDef;
		this.HideOffPlayerStats();
		this.SetPlayerStats();
		NGUITools.SetActive(this.lastShown, true);
	}

	public void ShowMainMenu()
	{
		if (!this.matchupMenu.activeInHierarchy)
		{
			// The menu can always be closed, but it won't open while the halftime or end-of-game
			// panel is up.
			if (this.mainMenu.activeInHierarchy)
			{
				NGUITools.SetActive(this.mainMenu, false);
			}
			else if (!this.halftimeBG.activeInHierarchy)
			{
				this.HideAllMenus();
				NGUITools.SetActive(this.mainMenu, true);
			}
		}
	}

	public void ShowHalftime()
	{
		// Clears every panel and the formation help first. The play pickers stay hidden until
		// StartSecondHalf turns them back on.
		this.HideAllMenus();
		this.SetFormationText(string.Empty);
		// Clears the one-minute-warning flag before the second half.
		this.mainScript.showedOneMinWarn = false;
		// StartSecondHalf checks this exact text to tell halftime from the end of the game.
		this.halftimeTxt.text = "START 2nd HALF";
		NGUITools.SetActive(this.quarterIcon, true);
		NGUITools.SetActive(this.closeBtn, false);
		NGUITools.SetActive(this.playsBG, false);
		NGUITools.SetActive(this.playSelectionBG, false);
		NGUITools.SetActive(this.halftimeBG, true);
		// Because halftimeBG is already active and the text isn't "END GAME", ShowGameStats fills
		// and shows the stats without hiding anything.
		this.ShowGameStats();
	}

	public void ShowEndOfGame()
	{
		this.HideAllMenus();
		this.SetFormationText(string.Empty);
		// "END GAME" makes StartSecondHalf leave the game, and makes ShowGameStats and
		// ShowPlayerStats hide the other panels before opening one.
		this.halftimeTxt.text = "END GAME";
		// Moves the three stat panels to one shared spot. No method here moves them back.
		this.halftimeBG.transform.localPosition = new Vector3(425f, -529f, 0f);
		this.gameStats.transform.localPosition = new Vector3(-319f, 370f, 0f);
		this.playerStatsDef.transform.localPosition = new Vector3(-319f, 370f, 0f);
		this.playerStatsOff.transform.localPosition = new Vector3(-319f, 370f, 0f);
		NGUITools.SetActive(this.endGamePSBtn, true);
		NGUITools.SetActive(this.quarterIcon, true);
		NGUITools.SetActive(this.closeBtn, false);
		NGUITools.SetActive(this.playsBG, false);
		NGUITools.SetActive(this.playSelectionBG, false);
		NGUITools.SetActive(this.halftimeBG, true);
		this.ShowGameStats();
	}

	public void StartSecondHalf()
	{
		// One handler serves both screens; the label text set by ShowHalftime or ShowEndOfGame
		// picks the branch.
		if (this.halftimeTxt.text == "START 2nd HALF")
		{
			this.HideAllMenus();
			// Each side gets three timeouts back and six timeout icons are re-enabled, so
			// GameSetup.timeouts must hold at least six entries.
			this.mainScript.userTimeouts = 3;
			this.mainScript.compTimeouts = 3;
			for (int i = 0; i < 6; i++)
			{
				NGUITools.SetActive(this.mainScript.timeouts[i], true);
			}
			this.mainScript.ballOnHash = 0f;
			this.mainScript.ballOn = 16.8f;
			NGUITools.SetActive(this.closeBtn, true);
			NGUITools.SetActive(this.playsBG, true);
			NGUITools.SetActive(this.playSelectionBG, true);
			NGUITools.SetActive(this.halftimeBG, false);
			this.mainScript.clockTimer = 0f;
			// getBallAtHalf, set by the opening kickoff choice, decides whether the user returns
			// or kicks.
			if (this.mainScript.getBallAtHalf)
			{
				this.mainScript.ShowKickReturnPlays();
			}
			else
			{
				this.mainScript.ShowKickoffPlays();
			}
		}
		else
		{
			// End-of-game branch: clears the panels and leaves through ExitGame's scene choice.
			this.HideAllMenus();
			this.ExitGame();
		}
	}

	public void SelectKickoff()
	{
		// The user kicks off now, so getBallAtHalf is true and the second half opens with
		// kick-return plays. StartGame runs before the plays are shown.
		NGUITools.SetActive(this.matchupMenu, false);
		this.mainScript.getBallAtHalf = true;
		this.mainScript.StartGame();
		this.mainScript.ShowKickoffPlays();
	}

	public void SelectKickReturn()
	{
		// Mirror of SelectKickoff: the user receives now and kicks off after halftime.
		NGUITools.SetActive(this.matchupMenu, false);
		this.mainScript.getBallAtHalf = false;
		this.mainScript.StartGame();
		this.mainScript.ShowKickReturnPlays();
	}

	public void HideGameStats()
	{
		NGUITools.SetActive(this.gameStats, false);
	}

	public void HideOffPlayerStats()
	{
		NGUITools.SetActive(this.playerStatsOff, false);
	}

	public void HideDefPlayerStats()
	{
		NGUITools.SetActive(this.playerStatsDef, false);
	}

	public void HideMainMenu()
	{
		NGUITools.SetActive(this.mainMenu, false);
	}

	public void HideAllMenus()
	{
		// Hides only the stat panels and the main menu; the matchup, halftime and formation-help
		// objects stay as they are.
		NGUITools.SetActive(this.gameStats, false);
		NGUITools.SetActive(this.playerStatsOff, false);
		NGUITools.SetActive(this.playerStatsDef, false);
		NGUITools.SetActive(this.mainMenu, false);
	}

	private void SetPlayerStats()
	{
		// Exactly eight offensive rows are read, so both the label arrays and the GameSetup arrays
		// need at least eight entries.
		for (int i = 0; i < 8; i++)
		{
			this.rushes[i].text = this.mainScript.rushes[i].ToString();
			this.rushYards[i].text = this.mainScript.rushYards[i].ToString();
			this.receptions[i].text = this.mainScript.receptions[i].ToString();
			this.recYards[i].text = this.mainScript.recYards[i].ToString();
			this.touchdowns[i].text = this.mainScript.tds[i].ToString();
		}
		this.qbAtt.text = this.mainScript.qbAtt.ToString();
		this.qbComps.text = this.mainScript.qbComp.ToString();
		int accuracy = 0;
		if (this.mainScript.qbAtt > 0)
		{
			// The float cast avoids integer division: 6 of 10 gives 60%. Zero attempts shows 0%.
			accuracy = Mathf.RoundToInt((float)this.mainScript.qbComp / this.mainScript.qbAtt * 100f);
		}
		this.qbAccur.text = accuracy.ToString() + "%";
		// The QB yards label shows the team's total passing yards.
		this.qbYards.text = this.mainScript.uPassYards.ToString();
		this.qbTDs.text = this.mainScript.qbTDs.ToString();
		this.qbInts.text = this.mainScript.qbInts.ToString();
		// Follows the NFL passer-rating formula. Each of four parts is clamped to 0..2.375, then
		// they are summed and scaled by 100/6. For 10 attempts, 6 completions, 80 yards, 1 TD and
		// 0 INT: completion 1.5, yards 1.25, TD 2, INT 2.375, total 7.125, rating 118.75, shown as
		// 119. The top is 158, and zero attempts show 0.
		float attempts = this.mainScript.qbAtt;
		float rating = 0f;
		if (attempts > 0f)
		{
			float compPart = this.mainScript.qbComp / attempts - 0.3f;
			compPart /= 0.2f;
			if (compPart > 2.375f)
			{
				compPart = 2.375f;
			}
			else if (compPart < 0f)
			{
				compPart = 0f;
			}
			float yardsPart = this.mainScript.uPassYards / attempts - 3f;
			yardsPart /= 4f;
			if (yardsPart > 2.375f)
			{
				yardsPart = 2.375f;
			}
			else if (yardsPart < 0f)
			{
				yardsPart = 0f;
			}
			float tdPart = this.mainScript.qbTDs / attempts / 0.05f;
			if (tdPart > 2.375f)
			{
				tdPart = 2.375f;
			}
			else if (tdPart < 0f)
			{
				tdPart = 0f;
			}
			// A lower interception rate raises this part, and a rate of 9.5% or more gives 0.
			float intPart = 0.095f - this.mainScript.qbInts / attempts;
			intPart /= 0.04f;
			if (intPart > 2.375f)
			{
				intPart = 2.375f;
			}
			else if (intPart < 0f)
			{
				intPart = 0f;
			}
			rating = (compPart + yardsPart + tdPart + intPart) * 100f;
			rating /= 6f;
		}
		this.qbRating.text = Mathf.RoundToInt(rating).ToString();
		// Fourteen defensive rows, so those arrays need at least fourteen entries.
		for (int j = 0; j < 14; j++)
		{
			this.tackles[j].text = this.mainScript.tackles[j].ToString();
			this.sacks[j].text = this.mainScript.sacks[j].ToString();
			this.knockdowns[j].text = this.mainScript.knockdowns[j].ToString();
			this.ints[j].text = this.mainScript.ints[j].ToString();
			this.fumRec[j].text = this.mainScript.fumRec[j].ToString();
		}
	}

	/// <summary>
	/// Both indices pick logos and rating rows, so each must be 0..31 and inside every logo array.
	/// If they are equal, the single logo is moved to the computer's position.
	/// </summary>
	public void SetLogos(int userTeamIndex, int compTeamIndex)
	{
		NGUITools.SetActive(this.HUDLogos[userTeamIndex], true);
		NGUITools.SetActive(this.HUDLogos[compTeamIndex], true);
		// Only the computer's HUD logo moves, to x −60 keeping its y; the user's stays where it
		// was.
		this.HUDLogos[compTeamIndex].transform.localPosition = new Vector3(-60f, this.HUDLogos[compTeamIndex].transform.localPosition.y, 0f);
		NGUITools.SetActive(this.gameStatsLogos[userTeamIndex], true);
		NGUITools.SetActive(this.gameStatsLogos[compTeamIndex], true);
		// The computer's game-stats logo x depends on the version string: 512 for one value, 510
		// otherwise.
		if (PersistentData.pd.version == "SollaNex")
		{
			this.gameStatsLogos[compTeamIndex].transform.localPosition = new Vector3(512f, -135f, 0f);
		}
		else
		{
			this.gameStatsLogos[compTeamIndex].transform.localPosition = new Vector3(510f, -135f, 0f);
		}
		NGUITools.SetActive(this.matchupLogos[userTeamIndex], true);
		NGUITools.SetActive(this.matchupLogos[compTeamIndex], true);
		this.matchupLogos[compTeamIndex].transform.localPosition = new Vector3(137f, 115f, 0f);
		// 32 rows, one per team index, each with five star counts from 1 to 5. The columns are
		// read in the order passing, rushing, rush defense, pass defense and special. The table is
		// rebuilt on every call.
		short[,] teamRatings = new short[,]
		{
			{
				3,
				2,
				2,
				2,
				1
			},
			{
				3,
				4,
				4,
				4,
				2
			},
			{
				4,
				4,
				4,
				5,
				4
			},
			{
				2,
				2,
				1,
				2,
				2
			},
			{
				3,
				4,
				3,
				3,
				3
			},
			{
				3,
				5,
				4,
				4,
				3
			},
			{
				3,
				4,
				4,
				3,
				3
			},
			{
				2,
				2,
				2,
				2,
				2
			},
			{
				4,
				3,
				2,
				3,
				2
			},
			{
				5,
				4,
				4,
				5,
				4
			},
			{
				2,
				3,
				3,
				3,
				2
			},
			{
				5,
				4,
				4,
				4,
				3
			},
			{
				2,
				3,
				3,
				3,
				2
			},
			{
				4,
				4,
				3,
				4,
				2
			},
			{
				2,
				2,
				1,
				2,
				1
			},
			{
				3,
				4,
				2,
				2,
				2
			},
			{
				3,
				3,
				2,
				3,
				2
			},
			{
				2,
				5,
				2,
				2,
				1
			},
			{
				5,
				4,
				4,
				4,
				5
			},
			{
				4,
				4,
				3,
				4,
				4
			},
			{
				5,
				4,
				4,
				4,
				3
			},
			{
				2,
				2,
				2,
				2,
				2
			},
			{
				2,
				3,
				2,
				2,
				2
			},
			{
				3,
				4,
				3,
				2,
				1
			},
			{
				4,
				4,
				4,
				4,
				3
			},
			{
				3,
				2,
				2,
				2,
				2
			},
			{
				5,
				5,
				5,
				5,
				4
			},
			{
				4,
				5,
				4,
				5,
				4
			},
			{
				2,
				3,
				2,
				3,
				2
			},
			{
				2,
				3,
				3,
				3,
				2
			},
			{
				2,
				2,
				2,
				2,
				2
			},
			{
				3,
				4,
				4,
				5,
				4
			}
		};
		// A user rating of 3 lights passingStars 0–2, and a computer rating of 3 lights 5–7. Stars
		// are only switched on here, never off.
		int starCount = teamRatings[userTeamIndex, 0];
		for (int i = 0; i < starCount; i++)
		{
			NGUITools.SetActive(this.passingStars[i], true);
		}
		starCount = teamRatings[compTeamIndex, 0];
		for (int j = 0; j < starCount; j++)
		{
			NGUITools.SetActive(this.passingStars[j + 5], true);
		}
		starCount = teamRatings[userTeamIndex, 1];
		for (int k = 0; k < starCount; k++)
		{
			NGUITools.SetActive(this.rushingStars[k], true);
		}
		starCount = teamRatings[compTeamIndex, 1];
		for (int l = 0; l < starCount; l++)
		{
			NGUITools.SetActive(this.rushingStars[l + 5], true);
		}
		starCount = teamRatings[userTeamIndex, 2];
		for (int m = 0; m < starCount; m++)
		{
			NGUITools.SetActive(this.rushDefStars[m], true);
		}
		starCount = teamRatings[compTeamIndex, 2];
		for (int n = 0; n < starCount; n++)
		{
			NGUITools.SetActive(this.rushDefStars[n + 5], true);
		}
		starCount = teamRatings[userTeamIndex, 3];
		for (int p = 0; p < starCount; p++)
		{
			NGUITools.SetActive(this.passDefStars[p], true);
		}
		starCount = teamRatings[compTeamIndex, 3];
		for (int q = 0; q < starCount; q++)
		{
			NGUITools.SetActive(this.passDefStars[q + 5], true);
		}
		starCount = teamRatings[userTeamIndex, 4];
		for (int r = 0; r < starCount; r++)
		{
			NGUITools.SetActive(this.specialStars[r], true);
		}
		starCount = teamRatings[compTeamIndex, 4];
		for (int s = 0; s < starCount; s++)
		{
			NGUITools.SetActive(this.specialStars[s + 5], true);
		}
	}

	public void SetNamesAndNumbers()
	{
		// Offensive labels come from userScriptRef 0–8, nine rows where SetPlayerStats fills
		// eight. Defensive labels come from 16–29, so entries 9–15 are skipped and userScriptRef
		// needs at least 30 entries.
		for (int i = 0; i < 9; i++)
		{
			this.numsOff[i].text = "#" + this.mainScript.userScriptRef[i].number.ToString();
			this.namesOff[i].text = this.mainScript.userScriptRef[i].playerName;
		}
		for (int j = 0; j < 14; j++)
		{
			this.numsDef[j].text = "#" + this.mainScript.userScriptRef[j + 16].number.ToString();
			this.namesDef[j].text = this.mainScript.userScriptRef[j + 16].playerName;
		}
	}
}
