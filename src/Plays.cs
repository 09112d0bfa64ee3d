/*
 * Builds, once at Awake, fixed tables of player layouts and per-player play entries, all held as
 * short arrays in public fields for other components to read. setFormations fills layouts of four
 * rows by eleven columns and gathers them into offensiveFormations and defensiveFormations.
 * setOffPlays and setDefPlays fill jagged plays, each a header plus eleven entries, then gather
 * those plays into lists by situation and by formation family. A value in each play's header
 * equals the index of its family in the matching formation collection. Within each setter, every
 * table must be assigned before the lists that reference it are built.
 */
using UnityEngine;

/// <summary>
/// A MonoBehaviour, so Unity creates it on a GameObject and calls Awake; until then every table
/// field is null. All fields are public and hold references, so any component that reads a table
/// gets the same array object and can change it for every other reader.
/// </summary>
public class Plays : MonoBehaviour {

	/// <summary>
	/// Indexed 0 to 10 in the order set at the end of setFormations: singleBack, shotgun, spread,
	/// iForm, splitBack, trips, goalline, punt, fieldGoal, kickoff, onsideKick. The last header
	/// value of each offensive play holds this index, so reordering this array separates plays from
	/// their layouts.
	/// </summary>
	public short[][,] offensiveFormations;
	/// <summary>
	/// A rectangular 11 by 4 grid. The first index is the family row (0 fourThree, 1 threeFour, 2
	/// nickle, 3 dime, 4 fourFour, 5 fiveThree, 6 sixTwo, 7 fgBlock, 8 puntRet, 9 kickRet, 10
	/// kickRetOnside) and the second picks one of four variants. The one-value header of each
	/// defensive play equals its family's first index here.
	/// </summary>
	public short[,][,] defensiveFormations;
	//Offense
	public short[,] singleBack;
	/// <summary>
	/// Each offensive layout has four rows of eleven columns, so a change to one slot means editing
	/// the same column position in all four rows. The first five columns are identical in every
	/// offensive layout except kickoff and onsideKick: row 0 is 9 to 13, row 1 is -4,-2,0,2,4, and
	/// rows 2 and 3 are zero.
	/// </summary>
	public short[,] shotgun;
	public short[,] spread;
	public short[,] iForm;
	public short[,] splitBack;
	public short[,] trips;
	public short[,] goalline;
	public short[,] fieldGoal;
	public short[,] punt;
	/// <summary>
	/// Declared with the offense fields, but setFormations places fgBlock, puntRet, kickRet and
	/// kickRetOnside into rows 7 to 10 of defensiveFormations, not into offensiveFormations.
	/// </summary>
	public short[,] fgBlock;
	public short[,] puntRet;
	public short[,] kickoff;
	public short[,] onsideKick;
	public short[,] kickRet;
	public short[,] kickRetOnside;
	//Defense
	public short[,] threeFour1;
	/// <summary>
	/// Each family has four numbered variants. Within a family the variants mostly share rows 0, 2
	/// and 3 and differ in a few row-1 columns. For example, fourThree1 and fourThree2 differ only
	/// in columns 6 (4 becomes 8) and 8 (6 becomes 12).
	/// </summary>
	public short[,] threeFour2;
	public short[,] threeFour3;
	public short[,] threeFour4;
	public short[,] fourThree1;
	public short[,] fourThree2;
	public short[,] fourThree3;
	public short[,] fourThree4;
	public short[,] nickle1;
	public short[,] nickle2;
	public short[,] nickle3;
	public short[,] nickle4;
	public short[,] dime1;
	public short[,] dime2;
	public short[,] dime3;
	public short[,] dime4;
	public short[,] fourFour1;
	public short[,] fourFour2;
	public short[,] fourFour3;
	public short[,] fourFour4;
	public short[,] fiveThree1;
	public short[,] fiveThree2;
	public short[,] fiveThree3;
	public short[,] fiveThree4;
	public short[,] sixTwo1;
	public short[,] sixTwo2;
	public short[,] sixTwo3;
	public short[,] sixTwo4;

	/// <summary>
	/// Each element of a situation list is a whole play, and one list draws plays from several
	/// formation families. The header inside each play, not the list it sits in, ties the play to
	/// its layout. A play listed more than once is the same array object in every list.
	/// </summary>
	public short[][][] def_goal;
	public short[][][] def_shortPass;
	public short[][][] def_shortRun;
	public short[][][] def_midPass;
	public short[][][] def_midRun;
	public short[][][] def_long;
	public short[][][] def_prevent;
	/// <summary>
	/// Offensive situation lists mix formations the same way. The last header value of each play,
	/// not its position in the list, gives its offensiveFormations index.
	/// </summary>
	public short[][][] off_goal;
	public short[][][] off_shortPass;
	public short[][][] off_shortRun;
	public short[][][] off_midPass;
	public short[][][] off_midRun;
	public short[][][] off_long;
	public short[][][] off_bomb;
	/// <summary>
	/// The seven regular per-formation lists hold six plays each, in the order given at the end of
	/// setOffPlays; specialOffPlays and kickoffPlays hold three each.
	/// </summary>
	public short[][][] singleBackPlays;
	public short[][][] shotgunPlays;
	public short[][][] spreadPlays;
	public short[][][] splitBackPlays;
	public short[][][] iFormPlays;
	public short[][][] tripsPlays;
	public short[][][] goalLinePlays;
	public short[][][] specialOffPlays;
	public short[][][] kickoffPlays;
	
	/// <summary>
	/// The seven regular defensive family lists hold six plays each; specialDefPlays and
	/// kickReturnPlays hold three each.
	/// </summary>
	public short[][][] fourThreePlays;
	public short[][][] threeFourPlays;
	public short[][][] fourFourPlays;
	public short[][][] nicklePlays;
	public short[][][] dimePlays;
	public short[][][] fiveThreePlays;
	public short[][][] sixTwoPlays;
	public short[][][] specialDefPlays;
	public short[][][] kickReturnPlays;
	
	/// <summary>
	/// Each defensive play is twelve arrays. Element 0 is a one-value header equal to the family's
	/// first index in defensiveFormations; fourThree plays use new short[1], whose only value is
	/// the default 0. Elements 1 to 11 are player entries that start with a tag of 1, 2, 3 or 4.
	/// The 2-tagged entries carry eleven numbers and the others carry three.
	/// </summary>
	public short[][] fourThree_baseMan;
	public short[][] fourThree_weakBlitz;
	public short[][] fourThree_safeZone;
	public short[][] fourThree_pushStrong;
	public short[][] fourThree_cornerSlide;
	public short[][] fourThree_zoneFlood;
	public short[][] threeFour_baseMan;
	public short[][] threeFour_shortCover4;
	public short[][] threeFour_counterBlitz;
	public short[][] threeFour_cornerSweep;
	public short[][] threeFour_safetyDrive;
	public short[][] threeFour_zoneBlitz;
	public short[][] fourFour_baseMan;
	public short[][] fourFour_zoneSpike;
	public short[][] fourFour_avalanche;
	public short[][] fourFour_flare;
	public short[][] fourFour_flip;
	public short[][] fourFour_outsideDice;
	public short[][] nickle_baseMan;
	public short[][] nickle_backslide;
	public short[][] nickle_midCover;
	public short[][] nickle_deepCover;
	public short[][] nickle_splitsaw;
	public short[][] nickle_blink;
	public short[][] dime_baseMan;
	public short[][] dime_flatsCover;
	public short[][] dime_foil;
	public short[][] dime_doubleOuts;
	public short[][] dime_doubleDeep;
	public short[][] dime_deepZones;
	public short[][] fiveThree_baseMan;
	public short[][] fiveThree_outsideGaps;
	public short[][] fiveThree_pinch;
	public short[][] fiveThree_shortCover;
	public short[][] fiveThree_zoneGamble;
	public short[][] fiveThree_stuntSpike;
	public short[][] sixTwo_baseMan;
	public short[][] sixTwo_flatsCover;
	public short[][] sixTwo_splitfire;
	public short[][] sixTwo_slash;
	public short[][] sixTwo_stuntRush;
	public short[][] sixTwo_flipSwitch;
	public short[][] dspc_fgBlock;
	public short[][] dspc_puntBlock;
	public short[][] dspc_puntReturn;
	public short[][] dspc_kickRetLeft;
	public short[][] dspc_kickRetMid;
	public short[][] dspc_kickRetRight;
	public short[][] dspc_kickRetOnside;
	/// <summary>
	/// Each offensive play is twelve arrays: a five-value header whose last value is the play's
	/// index in offensiveFormations (sb_ 0, sho_ 1, spr_ 2, ifo_ 3, splt_ 4, tri_ 5, gln_ 6), then
	/// eleven entries. Each entry is a leading 0 or 1 followed by groups of three numbers, so its
	/// length is 4, 7, 10, 13 or 16.
	/// </summary>
	public short[][] sb_shortOuts;
	public short[][] sb_quickToss;
	public short[][] sb_tailIso;
	public short[][] sb_overload;
	public short[][] sb_slotReverse;
	public short[][] sb_PAFloodFake;
	public short[][] sho_flyAway;
	public short[][] sho_floodRight;
	public short[][] sho_quickFlip;
	public short[][] sho_clearUnder;
	public short[][] sho_RBPunch;
	public short[][] sho_xShadow;
	public short[][] spr_crossRight;
	public short[][] spr_WRScreen;
	public short[][] spr_slotShuffle;
	public short[][] spr_fakeShuffleFlats;
	public short[][] spr_swingOuts;
	public short[][] spr_seamAttack;
	public short[][] splt_crossToss;
	public short[][] splt_PASwitch;
	public short[][] splt_offTackleLead;
	public short[][] splt_tossCounter;
	public short[][] splt_TEScreen;
	public short[][] splt_RBCross;
	public short[][] ifo_pitchStrong;
	public short[][] ifo_RBScreen;
	public short[][] ifo_RBLead;
	public short[][] ifo_PAIns;
	public short[][] ifo_endAround;
	public short[][] ifo_TEUnder;
	public short[][] tri_tripsToss;
	public short[][] tri_ZScreen;
	public short[][] tri_yUnder;
	public short[][] tri_slotReverse;
	public short[][] tri_fakeReverse;
	public short[][] tri_deepCross;
	public short[][] gln_misdirection;
	public short[][] gln_corners;
	public short[][] gln_RBToss;
	public short[][] gln_PASeam;
	public short[][] gln_PABootOption;
	public short[][] gln_FBSmash;
	/// <summary>
	/// Special-team plays use the same layout. Their last header values are 8 for spc_fieldGoal, 7
	/// for both punts, 9 for spc_kickoffMid and spc_kickoffRight, and 10 for spc_onsideKick.
	/// </summary>
	public short[][] spc_fieldGoal;
	public short[][] spc_punt;
	public short[][] spc_puntProtect;
	public short[][] spc_kickoffMid;
	public short[][] spc_kickoffRight;
	public short[][] spc_onsideKick;

	// Use this for initialization
	void Awake () {
		
		// None of the three setters reads another's fields, so their order among themselves does
		// not matter; all three must finish before anything reads the tables. Unity runs Awake
		// once when the instance loads, before any Start, so reads from Start find the tables
		// filled, while reads from another object's Awake depend on script execution order.
		setFormations();		
		setOffPlays();
		setDefPlays();
	}
	
	/// <summary>
	/// Assigns every defensive play first, then builds the situation and family lists. An array
	/// initializer copies the reference a field holds at that moment, so a list built above a
	/// play's assignment would hold null, or the previous array if the method had already run.
	/// Calling this again replaces every field with new arrays; references obtained earlier keep
	/// the old ones.
	/// </summary>
	public void setDefPlays(){
		
		// Trace of fourThree_baseMan. The header new short[1] gives 0, which selects row 0
		// (fourThree1 to fourThree4). Entries 1 to 4 are 3-tagged {3,x,-1}. Entries 5 to 9 and 11
		// are 1-tagged, and their third value is their own zero-based slot: entry 5 {1,10,4} is
		// slot 4, and entry 11 {1,9,10} is slot 10. Entry 10 is the one 2-tagged entry.
		fourThree_baseMan = new short[][]{new short[1], new short[] {3,-4,-1},new short[] {3,-2,-1},new short[]{3,3,-1},new short[]{3,5,-1},
			new short[] {1,10,4},new short[]{1,5,5},new short[]{1,6,6},new short[]{1,8,7},new short[]{1,7,8},
			new short[]{2,-10,50,10,50,-10,5,10,5,0,7},new short[]{1,9,10}};

		// Compared with fourThree_baseMan, slots 4 and 5 change from 1-tagged to 3-tagged entries
		// ({3,-7,-1}, {3,0,-1}), and slot 9 changes from the 2-tagged entry to {1,10,9}. The
		// 1-tagged entries that remain keep their slot number as the third value.
		fourThree_weakBlitz = new short[][]{new short[1], new short[] {3,-4,-1},new short[]{3,-2,-1},new short[]{3,3,-1},new short[]{3,5,-1},
			new short[]{3,-7,-1},new short[]{3,0,-1},new short[]{1,6,6},new short[]{1,8,7},new short[]{1,7,8},
			new short[]{1,10,9},new short[]{1,9,10}};
		
		// Holds no 1-tagged entries: four 3-tagged entries use 0 as their third value instead of
		// -1, and the other seven are 2-tagged. The ten numbers after the 2 tag form five pairs.
		// In {2,-13,6,-5,6,-13,0,-5,0,-8,3}, the first four pairs (-13,6), (-5,6), (-13,0), (-5,0)
		// are built from two first values and two second values, and the fifth pair is (-8,3).
		fourThree_safeZone = new short[][]{new short[1], new short[] {3,-4,0},new short[]{3,-2,0},new short[]{3,2,0},new short[]{3,5,0},
			new short[] {2,-13,6,-5,6,-13,0,-5,0,-8,3},new short[]{2,-5,6,5,6,-5,0,5,0,0,4},new short[]{2,5,6,13,6,5,0,13,0,8,3},
			new short[]{2,-13,50,-6,50,-13,6,-6,6,-9,7},new short[]{2,0,50,8,50,0,6,8,6,3,8},new short[]{2,-8,50,0,50,-8,6,0,6,-3,8},new short[]{2,6,50,13,50,6,6,13,6,9,7}};
		
		// Slots 1 and 2 are 3-tagged with third value 2 ({3,-7,2}, {3,7,2}) instead of -1, and
		// slots 5 and 6 become 3-tagged. The 1-tagged entries still carry their own slot, such as
		// entry 8 {1,8,7}.
		fourThree_pushStrong = new short[][]{new short[1], new short[] {3,-4,-1},new short[]{3,-7,2},new short[]{3,7,2},new short[]{3,5,-1},
			new short[] {1,10,4},new short[]{3,0,-1},new short[]{3,7,-1},new short[]{1,8,7},new short[]{1,6,8},new short[]{1,7,9},new short[]{1,9,10}};
		
		fourThree_cornerSlide = new short[][]{new short[1], new short[] {3,-4,-1},new short[]{3,-7,2},new short[]{3,7,2},new short[]{3,5,-1},new short[] {3,-7,-1},
			new short[] {1,10,5},new short[]{1,6,6},new short[]{3,-8,-2},new short[]{1,7,8},new short[]{1,8,9},new short[]{1,9,10}};
		
		// Mixes all three tags. Entry 6 {3,0,-1} and entries 10 and 11 are 3-tagged, between
		// 2-tagged entries. Tags are read per entry, so their order need not follow any pattern.
		fourThree_zoneFlood = new short[][]{new short[1], new short[] {3,-4,0},new short[]{3,-2,0},new short[]{3,2,0},new short[]{3,5,0},
			new short[] {2,-5,6,5,6,-5,0,5,0,0,4},new short[]{3,0,-1},new short[]{2,5,6,13,6,5,0,13,0,8,3},new short[]{2,-13,6,-5,6,-13,0,-5,0,-8,3},new short[]{2,-10,50,10,50,-10,5,10,5,0,7},
			new short[]{3,-6,5},new short[]{3,8,-2}};
		
		// The header is written {1}, selecting row 1 (threeFour1 to threeFour4). In most plays of
		// a family, the number of leading 3-tagged entries equals the count of zeros at the start
		// of that family's row 3. Here that is three, against four for fourThree and six for
		// sixTwo.
		threeFour_baseMan = new short[][]{new short[]{1}, new short[] {3,-3,-1}, new short[] {3,0,-1}, new short[] {3,3,-1},
			new short[] {1,10,3}, new short[] {1,5,4},new short[]{1,6,5},new short[]{1,7,6},new short[]{1,8,7},
			new short[]{2,0,50,8,50,0,6,8,6,3,8},new short[]{2,-8,50,0,50,-8,6,0,6,-3,8}, new short[]{1,9,10}};
		
		// Apart from the header and the three leading 3-tagged entries, every entry is 2-tagged.
		// The fifth pairs (-9,3), (-3,3), (3,3), (9,3) sit between the first values of their own
		// four pairs.
		threeFour_shortCover4 = new short[][]{new short[]{1},new short[] {3,-3,-1}, new short[] {3,0,-1}, new short[] {3,3,-1},
			new short[]{2,-13,5,-6,5,-13,0,-6,0,-9,3},new short[]{2,-6,5,0,5,-6,0,0,0,-3,3},new short[]{2,0,5,6,5,0,0,6,0,3,3},new short[]{2,6,5,13,5,6,0,13,0,9,3},
			new short[]{2,-13,50,-6,50,-13,5,-6,5,-9,7},new short[]{2,0,50,8,50,0,5,8,5,3,8},new short[]{2,-8,50,0,50,-8,5,0,5,-3,8},new short[]{2,6,50,13,50,6,5,13,5,9,7}};
		
		threeFour_counterBlitz = new short[][]{new short[]{1}, new short[] {3,-3,-1}, new short[] {3,0,-1}, new short[] {3,3,-1},
			new short[] {1,10,3},new short[] {3,5,0},new short[] {3,-5,0},new short[] {3,1,0},
			new short[] {1,8,7},new short[]{1,7,8},new short[]{1,6,9},new short[]{1,9,10}};
		
		threeFour_cornerSweep = new short[][]{new short[]{1}, new short[] {3,-3,-1}, new short[] {3,0,-1}, new short[] {3,3,-1},
			new short[] {1,10,3},new short[] {3,-5,0},new short[]{1,6,5},new short[]{3,5,0},new short[]{3,-8,-2},
			new short[]{1,7,8},new short[]{1,8,9},new short[]{1,9,10}};
		
		threeFour_safetyDrive = new short[][]{new short[]{1}, new short[] {3,-3,-1}, new short[] {3,0,-1}, new short[] {3,3,-1},
			new short[] {1,10,3},new short[] {3,-2,0},new short[]{1,6,5},new short[]{1,7,6},new short[]{1,8,7},new short[] {3,5,5}, new short[] {3,-5,5},new short[]{1,9,10}};
		
		threeFour_zoneBlitz = new short[][]{new short[]{1}, new short[] {3,-3,-1}, new short[] {3,0,-1}, new short[] {3,3,-1},
			new short[] {3,-5,0},new short[]{2,-6,5,0,5,-6,0,0,0,-3,3},new short[] {3,1,0},new short[]{2,0,5,6,5,0,0,6,0,3,3},new short[]{2,-13,5,-6,5,-13,0,-6,0,-9,3},
			new short[]{2,0,50,8,50,0,6,8,6,3,8},new short[]{2,-8,50,0,50,-8,6,0,6,-3,8},new short[]{2,6,5,13,5,6,0,13,0,9,3}};
		
		// Header 4 points at row 4 of defensiveFormations, where fourFour sits after nickle and
		// dime. Header values therefore follow the collection's row order, not the order in which
		// families are written in this method.
		fourFour_baseMan = new short[][]{new short[]{4}, new short[] {3,-4,-1},new short[] {3,-2,-1},new short[]{3,3,-1},new short[]{3,5,-1},
			new short[] {1,10,4},new short[]{1,5,5},new short[]{1,6,6},new short[]{1,7,7},new short[]{1,8,8},
			new short[]{2,-8,50,8,50,-8,6,8,6,0,8},new short[]{1,9,10}};
		
		fourFour_zoneSpike = new short[][]{new short[]{4}, new short[] {3,-4,-1},new short[] {3,-2,-1},new short[]{3,3,-1},new short[]{3,5,-1},
			new short[] {2,-13,6,-5,6,-13,0,-5,0,-8,3},new short[]{3,-3,0},new short[]{2,-5,6,5,6,-5,0,5,0,0,4},new short[] {3,6,0},
			new short[]{2,-8,50,0,50,-8,6,0,6,-3,8},new short[]{2,0,50,8,50,0,6,8,6,3,8},new short[]{2,5,6,13,6,5,0,13,0,8,3}};
		
		fourFour_avalanche = new short[][]{new short[]{4}, new short[] {3,-4,-1},new short[] {3,-2,-1},new short[]{3,3,-1},new short[]{3,5,-1},
			new short[] {3,-5,0},new short[]{3,-3,0},
			new short[]{2,-5,6,5,6,-5,0,5,0,0,4},new short[] {3,6,0},new short[]{2,-13,6,-5,6,-13,0,-5,0,-8,3},new short[]{2,-10,50,10,50,-10,5,10,5,0,7},		
			new short[]{2,5,6,13,6,5,0,13,0,8,3}};
		
		fourFour_flare = new short[][]{new short[]{4}, new short[] {3,-4,-1},new short[] {3,-2,-1},new short[]{3,3,-1},new short[]{3,5,-1},
			new short[] {1,8,4},new short[]{1,10,5},new short[]{1,6,6},new short[]{1,7,7},new short[]{3,-8,-2},new short[]{1,9,9},new short[]{3,8,-2}};
		
		// Breaks the family's usual opening. Slot 0 is a 2-tagged entry with 50 as its second
		// values, and slot 2 {3,-2,1} uses third value 1, so a leading entry can take either tag.
		fourFour_flip = new short[][]{new short[]{4}, new short[]{2,-6,50,0,50,-6,0,0,0,-3,3},new short[] {3,-2,-1},new short[]{3,-2,1},
			new short[]{3,5,-1},new short[]{3,-5,0},new short[]{3,-1,0},new short[]{2,0,50,6,50,0,0,6,0,3,3},new short[] {3,2,0},
			new short[]{2,-13,50,-6,50,-13,0,-6,0,-9,3},new short[]{3,0,5},new short[]{2,6,50,13,50,6,0,13,0,9,3}};

		fourFour_outsideDice = new short[][]{new short[]{4}, new short[] {3,-4,-1},new short[] {3,-5,1},new short[]{3,5,1},new short[]{3,5,-1},
			new short[] {3,-6,0},new short[]{1,10,5},new short[]{1,6,6},new short[]{3,6,0},new short[]{1,8,8},new short[]{1,7,9},new short[]{1,9,10}};
		
		// Header 5 selects row 5. Five 3-tagged entries lead, matching the five zeros at the start
		// of row 3 in fiveThree1 to fiveThree4.
		fiveThree_baseMan = new short[][]{new short[]{5}, new short[] {3,-6,-1}, new short[] {3,-3,-1}, new short[] {3,0,-1},new short[] {3,3,-1}, new short[] {3,6,-1},
			new short[] {1,10,5}, new short[]{1,6,6},new short[]{1,7,7},new short[]{1,8,8},
			new short[]{2,-8,50,8,50,-8,6,8,6,0,8}, new short[]{1,9,10}};

		fiveThree_outsideGaps = new short[][]{new short[]{5},new short[] {3,-6,-1}, new short[] {3,-3,-1}, new short[] {3,0,-1}, new short[] {3,3,-1}, new short[] {3,6,-1},
			new short[] {3,-7,0},
			new short[]{2,-5,6,5,6,-5,0,5,0,0,4}, new short[] {3,7,0}, new short[]{2,-13,6,-5,6,-13,0,-5,0,-8,3},new short[]{2,-8,50,8,50,-8,6,8,6,0,8},new short[]{2,5,6,13,6,5,0,13,0,8,3}};
		
		fiveThree_pinch = new short[][]{new short[]{5}, new short[] {3,-6,-1}, new short[] {3,-3,-1}, new short[] {3,0,-1}, new short[] {3,3,-1}, new short[] {3,6,-1},
			new short[] {1,10,5}, new short[]{3,-1,0}, new short[]{1,7,7},new short[]{1,8,8},new short[]{1,6,9},
			new short[]{1,9,10}};

		fiveThree_shortCover = new short[][]{new short[]{5}, new short[]{2,-13,4,-5,4,-13,0,-5,0,-9,2},new short[] {3,-3,-1}, new short[] {3,0,-1}, new short[] {3,3,-1},
			new short[] {2,5,4,13,4,5,0,13,0,9,2},new short[]{2,-13,6,-5,6,-13,0,-5,0,-8,3},
			new short[]{2,-5,6,5,6,-5,0,5,0,0,4},new short[]{2,5,6,13,6,5,0,13,0,8,3},
			new short[]{1,8,8},new short[]{1,7,9},new short[]{1,9,10}};

		fiveThree_zoneGamble = new short[][]{new short[]{5}, new short[] {3,-6,-1}, new short[] {3,-3,-1}, new short[] {3,0,-1}, new short[] {3,3,-1}, new short[] {3,6,-1},
			new short[]{3,-7,0},new short[]{3,1,0},new short[] {3,7,0},
			new short[]{2,-13,50,-5,50,-13,0,-5,0,-8,3},new short[]{2,-5,50,5,50,-5,0,5,0,0,4},new short[]{2,5,50,13,50,5,0,13,0,8,3}};

		// Slots 0, 4 and 5 use third value 1 ({3,-2,1}, {3,2,1}, {3,7,1}) while slots 1 to 3 keep
		// -1. The 1-tagged entries start at slot 6 with {1,10,6}.
		fiveThree_stuntSpike = new short[][]{new short[]{5}, new short[] {3,-2,1},new short[] {3,-5,-1}, new short[] {3,0,-1}, new short[] {3,5,-1}, new short[] {3,2,1},new short[] {3,7,1},
			new short[] {1,10,6}, new short[]{1,7,7},new short[]{1,8,8},new short[]{1,6,9},
			new short[]{1,9,10}};

		// Header 6 selects row 6. Six 3-tagged entries lead, matching sixTwo layouts, whose row 3
		// opens with six zeros.
		sixTwo_baseMan = new short[][]{new short[]{6}, new short[] {3,-6,-1},new short[] {3,-4,-1}, new short[] {3,-1,-1}, new short[] {3,2,-1}, new short[] {3,5,-1},new short[] {3,8,-1},
			new short[] {1,6,6}, new short[] {1,7,7}, new short[]{1,8,8},
			new short[]{1,10,9},new short[]{1,9,10}};
		
		sixTwo_flatsCover = new short[][]{new short[]{6}, new short[]{2,-13,4,-5,4,-13,0,-5,0,-9,2},new short[] {3,-4,-1}, new short[] {3,-1,-1}, new short[] {3,2,-1}, new short[] {3,5,-1},
			new short[] {2,5,4,13,4,5,0,13,0,9,2},
			new short[] {1,6,6}, new short[]{1,7,7},new short[]{1,8,8}, new short[]{1,10,9},new short[]{1,9,10}};
		
		sixTwo_splitfire = new short[][]{new short[]{6}, new short[] {3,-6,-1},new short[] {3,-4,-1}, new short[] {3,-1,-1}, new short[] {3,2,-1}, new short[] {3,5,-1},new short[] {3,8,-1},
			new short[]{3,-2,0},new short[] {3,9,0},
			new short[]{2,-13,50,-5,50,-13,0,-5,0,-8,3},new short[]{2,-5,50,5,50,-5,0,5,0,0,4},new short[]{2,5,50,13,50,5,0,13,0,8,3}};
		
		sixTwo_slash = new short[][]{new short[]{6}, new short[] {3,-6,-1},new short[] {3,-4,-1}, new short[] {3,-1,-1}, new short[] {3,2,-1}, new short[] {3,5,-1},new short[] {3,8,-1},
			new short[]{3,-5,0},
			new short[]{2,-5,50,5,50,-5,0,5,0,0,4},new short[] {3,-8,-2}, new short[]{2,-13,50,-5,50,-13,0,-5,0,-8,3},new short[]{2,5,50,13,50,5,0,13,0,8,3}};
		
		// Slot 9 is 3-tagged as {3,10,3}, between 1-tagged slots 8 {1,8,8} and 10 {1,9,10}, so
		// slot 9 is absent from the 1-tagged sequence.
		sixTwo_stuntRush = new short[][]{new short[]{6}, new short[] {3,-1,1},new short[] {3,-6,-1}, new short[] {3,-3,-1}, new short[] {3,2,-1}, new short[] {3,5,-1},
			new short[] {1,6,5}, new short[]{1,10,6}, new short[]{1,7,7},new short[]{1,8,8},new short[] {3,10,3},
			new short[]{1,9,10}};
		
		sixTwo_flipSwitch = new short[][]{new short[]{6}, new short[]{2,-13,50,-5,50,-13,0,-5,0,-8,3},new short[] {3,-4,-1}, new short[] {3,-1,-1}, new short[] {3,2,-1}, new short[] {3,5,-1},
			new short[] {2,5,50,13,50,5,0,13,0,8,3},
			new short[] {3,-6,0},new short[] {3,7,0},new short[] {3,-8,-2},new short[]{2,-5,50,5,50,-5,0,5,0,0,4},new short[] {3,8,-2}};
		
		// Header 3 selects row 3, the dime row; nickle plays use 2 for row 2. This is the reverse
		// of the order in which nickle and dime fields are assigned below.
		dime_baseMan = new short[][]{new short[]{3}, new short[] {3,-4,-1},new short[] {3,-2,-1},new short[]{3,3,-1},new short[]{3,5,-1},
			new short[] {1,5,4}, new short[]{1,6,5},new short[]{1,10,6},new short[]{1,8,7},new short[]{1,7,8},
			new short[]{2,-8,50,8,50,-8,6,8,6,0,8},new short[]{1,9,10}};
		
		dime_flatsCover = new short[][]{new short[]{3}, new short[] {3,-4,-1},new short[] {3,-2,-1},new short[]{3,3,-1},new short[]{3,5,-1},
			new short[] {1,10,4},
			new short[]{2,5,4,13,4,5,0,13,0,9,2},new short[]{2,-13,4,-5,4,-13,0,-5,0,-9,2},new short[] {1,8,7},new short[] {1,6,8},new short[] {1,7,9},new short[]{1,9,10}};
		
		dime_foil = new short[][]{new short[]{3}, new short[] {3,-3,-1},new short[] {3,-4,2},new short[]{3,5,2},
			new short[]{3,4,-1},new short[] {3,-7,2},new short[] {3,8,0},
			new short[]{2,-5,50,5,50,-5,0,5,0,0,4},new short[]{2,-13,50,-5,50,-13,0,-5,0,-8,3},new short[]{2,0,50,8,50,0,6,8,6,3,8},new short[]{2,-8,50,0,50,-8,6,0,6,-3,8},
			new short[]{2,5,50,13,50,5,0,13,0,8,3}};
		
		dime_doubleOuts = new short[][]{new short[]{3}, new short[] {3,-3,-1},new short[] {3,-4,2},new short[]{3,5,2},new short[]{3,4,-1},
			new short[]{2,-5,50,5,50,-5,0,5,0,0,4},new short[]{1,9,5},new short[]{1,8,6},
			new short[]{2,-13,50,-5,50,-13,0,-5,0,-8,3},new short[]{2,0,50,8,50,0,6,8,6,3,8},new short[]{2,-8,50,0,50,-8,6,0,6,-3,8},new short[]{2,5,50,13,50,5,0,13,0,8,3}};

		dime_doubleDeep = new short[][]{new short[]{3}, new short[] {3,-4,-1},new short[] {3,-2,-1},new short[]{3,3,-1},new short[]{3,5,-1},
			new short[] {1,7,4}, new short[]{1,6,5},new short[]{1,10,6},new short[]{1,8,7},
			new short[]{2,0,50,8,50,0,6,8,6,3,8},new short[]{2,-8,50,0,50,-8,6,0,6,-3,8},
			new short[]{1,9,10}};
		
		// Entries 9 to 12 are 2-tagged with the same first eight numbers in pairs
		// ({2,-8,50,0,50,-8,6,0,6,...} and {2,0,50,8,50,0,6,8,6,...}), differing only in the fifth
		// pair. Those last two numbers alone separate the entries.
		dime_deepZones = new short[][]{new short[]{3}, new short[] {3,-3,-1},new short[] {3,-4,2},new short[]{3,5,2},new short[]{3,4,-1},
			new short[]{2,-5,50,5,50,-5,0,5,0,0,4},new short[]{2,5,50,13,50,5,0,13,0,8,3},new short[]{2,-13,50,-5,50,-13,0,-5,0,-8,3},
			new short[]{2,-8,50,0,50,-8,6,0,6,-8,8},new short[]{2,0,50,8,50,0,6,8,6,3,8},new short[]{2,-8,50,0,50,-8,6,0,6,-3,8},new short[]{2,0,50,8,50,0,6,8,6,8,8}};
		
		// Nickle plays use header 2, and nickle_baseMan has the same entries as dime_baseMan. Only
		// the header separates the two, so it decides which family's layouts go with the play.
		nickle_baseMan = new short[][]{new short[]{2}, new short[] {3,-4,-1},new short[] {3,-2,-1},new short[]{3,3,-1},new short[]{3,5,-1},
			new short[] {1,5,4}, new short[]{1,6,5},new short[]{1,10,6},new short[]{1,8,7},new short[]{1,7,8},
			new short[]{2,-8,50,8,50,-8,6,8,6,0,8},new short[]{1,9,10}};
		
		nickle_backslide = new short[][]{new short[]{2}, new short[] {3,-4,-1},new short[] {3,-2,-1},new short[]{3,3,-1},new short[]{3,5,-1},new short[] {3,-3,0},
			new short[] {1,6,5},new short[]{3,-6,0},new short[] {1,8,7},new short[]{1,7,8},new short[]{1,10,9},new short[]{1,9,10}};
		
		nickle_midCover = new short[][]{new short[]{2}, new short[] {3,-4,-1},new short[] {3,-2,-1},new short[]{3,3,-1},new short[]{3,5,-1},
			new short[]{2,-13,50,-5,50,-13,0,-5,0,-8,3},new short[]{2,5,50,13,50,5,0,13,0,8,3},new short[] {1,6,6},new short[] {1,8,7},new short[]{1,7,8},new short[]{1,10,9},new short[]{1,9,10}};
		
		nickle_deepCover = new short[][]{new short[]{2}, new short[] {3,-4,-1},new short[] {3,-2,-1},new short[]{3,3,-1},new short[]{3,5,-1},
			new short[] {1,6,4},new short[]{1,7,5},new short[]{1,10,6},new short[]{1,8,7},
			new short[]{2,0,50,8,50,0,6,8,6,3,8},new short[]{2,-8,50,0,50,-8,6,0,6,-3,8},
			new short[]{1,9,10}};
		
		nickle_splitsaw = new short[][]{new short[]{2}, new short[] {3,-4,-1},new short[] {3,-2,-1},new short[]{3,3,-1},new short[]{3,5,-1},
			new short[] {2,-5,50,5,50,-5,0,5,0,0,4},new short[] {3,7,0},new short[] {2,-13,50,-5,50,-13,0,-5,0,-8,3},new short[]{3,-8,0},
			new short[]{2,0,50,8,50,0,6,8,6,3,8},new short[]{2,-8,50,0,50,-8,6,0,6,-3,8},
			new short[]{2,5,50,13,50,5,0,13,0,8,3}};
		
		nickle_blink = new short[][]{new short[]{2}, new short[] {3,-4,-1},new short[] {3,3,-1},new short[]{3,-2,2},new short[]{3,5,-1},new short[] {3,-7,0},
			new short[] {3,7,0},new short[]{2,-5,50,5,50,-5,0,5,0,0,4},new short[] {2,-13,50,-5,50,-13,0,-5,0,-8,3},new short[] {2,5,50,13,50,5,0,13,0,8,3},
			new short[]{2,-8,50,8,50,-8,6,8,6,0,8},new short[] {3,9,0}};
		
		// Header 7 selects row 7, whose four columns all hold fgBlock. All eleven entries are
		// 3-tagged with third value -3.
		dspc_fgBlock = new short[][]{new short[]{7}, new short[]{3,-6,-3},new short[]{3,-4,-3},new short[]{3,-2,-3}, new short[] {3,0,-3},new short[]{3,2,-3},new short[]{3,4,-3},
			new short[]{3,-3,-3},new short[]{3,3,-3},new short[]{3,-9,-3},new short[]{3,6,-3},new short[]{3,9,-3}};
		
		// Header 8 selects row 8, the puntRet row. Slot 9 is the only 4-tagged entry.
		// dspc_puntReturn below differs from this play only in slots 6 and 7, where third value 0
		// becomes 20.
		dspc_puntBlock = new short[][]{new short[]{8}, new short[] {3,-6,-1},new short[] {3,-4,-1}, new short[] {3,-1,-1}, new short[] {3,2,-1}, new short[] {3,5,-1},new short[] {3,8,-1},
			new short[]{3,-3,0},new short[]{3,3,0},new short[]{3,-13,15},new short[]{4,0,30},new short[] {3,13,45}};
		
		dspc_puntReturn = new short[][]{new short[]{8}, new short[] {3,-6,-1},new short[] {3,-4,-1}, new short[] {3,-1,-1}, new short[] {3,2,-1}, new short[] {3,5,-1},new short[] {3,8,-1},
			new short[]{3,-3,20},new short[]{3,3,20},new short[]{3,-13,15},new short[]{4,0,30},new short[] {3,13,45}};
		
		// Header 9 selects row 9, filled with kickRet. Every entry has third value 40, and slot 9
		// is the only 4-tagged one. The Left, Mid and Right variants differ only in second values.
		dspc_kickRetMid = new short[][]{new short[]{9}, new short[]{3,-16,40},new short[]{3,-10,40},
			new short[]{3,-2,40},new short[]{3,2,40},
			new short[]{3,10,40},new short[]{3,16,40},
			new short[]{3,-1,40},new short[]{3,0,40},new short[]{3,2,40},new short[]{4,-6,40},new short[]{3,1,40}};
		
		dspc_kickRetRight = new short[][]{new short[]{9}, new short[]{3,-20,40},new short[]{3,-14,40},
			new short[]{3,-6,40},new short[]{3,-2,40},
			new short[]{3,6,40},new short[]{3,12,40},
			new short[]{3,-3,40},new short[]{3,-2,40},new short[]{3,-1,40},new short[]{4,-6,40},new short[]{3,0,40}};
		
		// Assigned after Mid and Right, but kickReturnPlays lists Left, Mid, Right. The list order
		// is what an index into kickReturnPlays selects; the order of assignment here does not
		// matter.
		dspc_kickRetLeft = new short[][]{new short[]{9}, new short[]{3,-12,40},new short[]{3,-16,40},
			new short[]{3,2,40},new short[]{3,6,40},
			new short[]{3,14,40},new short[]{3,20,40},
			new short[]{3,-1,40},new short[]{3,0,40},new short[]{3,2,40},new short[]{4,-6,40},new short[]{3,1,40}};

		// Header 10 selects row 10, filled with kickRetOnside. Every third value is 0, and slot 9
		// {4,10,0} is the only 4-tagged entry.
		dspc_kickRetOnside = new short[][]{new short[]{10}, new short[]{3,0,0},
			new short[]{3,4,0},new short[]{3,8,0},new short[]{3,12,0},
			new short[]{3,16,0},new short[]{3,20,0},
			new short[]{3,6,0},new short[]{3,14,0},new short[]{3,18,0},new short[]{4,10,0},new short[]{3,6,0}};
		
		// List sizes differ: def_goal 6, def_shortPass 12, def_shortRun 12, def_midPass 12,
		// def_midRun 7, def_long 6, def_prevent 3. Anything that picks from them has to use each
		// list's own Length. def_goal holds the same six plays as sixTwoPlays in the same order,
		// as a separate outer array sharing the inner arrays.
		def_goal = new short[][][]{sixTwo_baseMan,sixTwo_flatsCover,sixTwo_splitfire,sixTwo_slash,sixTwo_stuntRush,sixTwo_flipSwitch};
		// Several plays appear in more than one situation list; threeFour_baseMan, for example, is
		// also in def_midPass, and threeFour_safetyDrive is also in def_shortRun. These are shared
		// references, so one edit shows in every list holding the play.
		def_shortPass =  new short[][][]{threeFour_baseMan,fourFour_baseMan,fourThree_baseMan,fourThree_zoneFlood,threeFour_shortCover4,threeFour_safetyDrive,
			fourFour_zoneSpike,fourFour_outsideDice,
			fiveThree_pinch,fiveThree_shortCover,fiveThree_stuntSpike,sixTwo_stuntRush};
		def_shortRun =  new short[][][]{fourFour_baseMan,fiveThree_baseMan,fourFour_avalanche,fourThree_pushStrong,threeFour_cornerSweep,threeFour_safetyDrive,
			fourFour_flip,fiveThree_outsideGaps,fiveThree_zoneGamble,
			sixTwo_splitfire,sixTwo_slash,sixTwo_flipSwitch};
		def_midPass = new short[][][]{fourThree_weakBlitz,fourThree_safeZone,threeFour_baseMan,threeFour_shortCover4,threeFour_counterBlitz,threeFour_cornerSweep,
			threeFour_zoneBlitz,nickle_backslide,nickle_midCover,nickle_deepCover,nickle_splitsaw,dime_flatsCover };
		def_midRun = new short[][][]{fourThree_weakBlitz,fourFour_baseMan,fiveThree_baseMan,fourThree_cornerSlide,
			threeFour_counterBlitz,fourFour_flare,nickle_blink };
		def_long = new short[][][]{nickle_baseMan,dime_baseMan,nickle_deepCover,dime_foil,dime_doubleOuts,dime_doubleDeep};
		// Built only from dime plays, all with header 3; def_long mixes nickle (2) and dime (3)
		// plays.
		def_prevent = new short[][][]{dime_baseMan,dime_doubleDeep,dime_deepZones};
		// Each family list follows the field order of its family's assignments above. These are
		// built after every play is assigned, so no element is null.
		fourThreePlays = new short[][][]{fourThree_baseMan,fourThree_weakBlitz,fourThree_safeZone,fourThree_pushStrong,fourThree_cornerSlide,fourThree_zoneFlood};
		threeFourPlays = new short[][][]{threeFour_baseMan,threeFour_shortCover4,threeFour_counterBlitz,threeFour_cornerSweep,threeFour_safetyDrive,threeFour_zoneBlitz};
		fourFourPlays = new short[][][]{fourFour_baseMan,fourFour_zoneSpike,fourFour_avalanche,fourFour_flare,fourFour_flip,fourFour_outsideDice};
		nicklePlays = new short[][][]{nickle_baseMan,nickle_backslide,nickle_midCover,nickle_deepCover,nickle_splitsaw,nickle_blink};
		dimePlays = new short[][][]{dime_baseMan,dime_flatsCover,dime_foil,dime_doubleOuts,dime_doubleDeep,dime_deepZones};
		fiveThreePlays = new short[][][]{fiveThree_baseMan,fiveThree_outsideGaps,fiveThree_pinch,fiveThree_shortCover,fiveThree_zoneGamble,fiveThree_stuntSpike};
		sixTwoPlays = new short[][][]{sixTwo_baseMan,sixTwo_flatsCover,sixTwo_splitfire,sixTwo_slash,sixTwo_stuntRush,sixTwo_flipSwitch};
		// Holds the field-goal block play (header 7) and both punt plays (header 8), in that
		// order.
		specialDefPlays = new short[][][]{dspc_fgBlock,dspc_puntBlock,dspc_puntReturn};
		// The onside return play, dspc_kickRetOnside, is assigned above but not placed in this
		// list or in specialDefPlays.
		kickReturnPlays = new short[][][]{dspc_kickRetLeft,dspc_kickRetMid,dspc_kickRetRight};
		
		
		
	}
	
	/// <summary>
	/// Same pattern as setDefPlays: every play is assigned first, then the lists at the end copy
	/// the references. Special-team plays come first here, but nothing in this method reads them
	/// before the lists are built. Calling it again replaces all offensive play fields with new
	/// arrays.
	/// </summary>
	public void setOffPlays(){
		
		// Header {5,20,10,3,9}: the last value 9 selects kickoff in offensiveFormations. Every
		// entry is a 0 lead plus one triple, so each is four values long. Only slot 6 {0,10,1,0}
		// has a third value other than 20.
		spc_kickoffMid = new short[][]{new short[]{5,20,10,3,9},new short[]{0,-20,20,0},new short[]{0,-17,20,0},new short[]{0,-14,20,0},
			new short[]{0,-11,20,0},new short[]{0,-8,20,0},
			new short[]{0,8,20,0},new short[]{0,10,1,0},new short[]{0,11,20,0},
			new short[]{0,14,20,0},new short[]{0,17,20,0},new short[]{0,20,20,0}};
		
		// Shares its header with spc_kickoffMid, so both use the kickoff layout. They differ in
		// the second and third values: most third values here are 10, with slot 6 again set to 1.
		spc_kickoffRight = new short[][]{new short[]{5,20,10,3,9},new short[]{0,-15,10,0},new short[]{0,-12,10,0},new short[]{0,-9,10,0},
			new short[]{0,-6,10,0},new short[]{0,-3,10,0},new short[]{0,12,10,0},new short[]{0,13,1,0},new short[]{0,14,20,0},new short[]{0,17,20,0},new short[]{0,20,20,0},new short[]{0,23,20,0}};
		
		// The header's last value 10 selects onsideKick. The other header values match the kickoff
		// plays.
		spc_onsideKick = new short[][]{new short[]{5,20,10,3,10},new short[]{0,-20,20,0},new short[]{0,10,20,0},new short[]{0,-14,20,0},new short[]{0,12,20,0},new short[]{0,-8,20,0},new short[]{0,8,20,0},
			new short[]{0,10,1,0},new short[]{0,14,20,0},new short[]{0,16,20,0},new short[]{0,18,20,0},new short[]{0,20,20,0}};
		
		// spc_punt and spc_puntProtect share the header {4,20,10,3,7} and entries 1 to 7; they
		// differ only in entries 8 to 11. The entry for slot 6 is split across two source lines
		// but is still the four values {1,2,-8,0}.
		spc_punt = new short[][]{new short[]{4,20,10,3,7},new short[]{1,-4,0,0},new short[]{1,-2,0,0},new short[]{1,0,0,0},new short[]{1,2,0,0},new short[]{1,4,0,0},new short[]{1,-1,-4,-5},new short[]{1,2,-8,
				0}, new short[]{0,5,10,0},new short[]{0,-15,10,0}, new short[]{0,15,10,0},new short[]{0,-5,10,0}};
		
		spc_puntProtect = new short[][]{new short[]{4,20,10,3,7},new short[]{1,-4,0,0},new short[]{1,-2,0,0},new short[]{1,0,0,0},new short[]{1,2,0,0},new short[]{1,4,0,0},new short[]{1,-1,-4,-5},new short[]{1,2,-8,
				0}, new short[]{1,5,1,0}, new short[]{0,-15,15,0}, new short[]{0,15,15,0},  new short[]{1,-5,1,0}};
		
		// The header's last value 8 selects fieldGoal, which comes after punt in
		// offensiveFormations even though the fieldGoal field is declared first. All eleven
		// entries lead with 1.
		spc_fieldGoal = new short[][]{new short[]{3,20,10,3,8},new short[]{1,-4,0,0},new short[]{1,-2,0,0},new short[]{1,0,0,0},
			new short[]{1,2,0,0},new short[]{1,4,0,0},new short[]{1,-1,-4,-5},new short[]{1,2,-8,0}, new short[]{1,6,1,0}, new short[]{1,-6,1,0}, new short[]{1,12,5,0}, new short[]{1,3,1,0}};
		
		// Header {1,52,10,0,0}: the last 0 selects singleBack. Slot 9 is the only entry here whose
		// lead value is 2 rather than 0 or 1.
		sb_slotReverse = new short[][]{new short[]{1, 52, 10,0,0}, new short[]{1, -4, 0, 0}, new short[]{1, -2, 0, 0}, new short[]{1, 0, 0, 0}, new short[]{1, 2, 0, 0}, new short[]{1, 4, 0, 0}, new short[]{1, -3, -8, -2}, new short[]{1, 8, 0, 0},
			new short[]{1, 6, 1, 0},new short[]{1, -16, 4, 0}, new short[]{2, 16, 8, 0}, new short[]{1,4,-7,0}};

		// Shows a longer run entry: {1,-4,-2,2,-8,-2,2} is lead 1 followed by the triples
		// (-4,-2,2) and (-8,-2,2), seven values in all. One-triple entries such as {1,0,0,0} sit
		// beside it.
		sb_quickToss = new short[][]{new short[]{1, 18, 6, 0, 0}, new short[]{1,-5,1,1},new short[]{1,-4,-2,2,-8,-2,2}, new short[]{1,0,0,0},
			new short[]{1,2,0,0},new short[]{1,4,0,0},new short[]{1,-1,-3,0},new short[]{1,-6,-4,0}, new short[]{1,6,1,0},new short[]{1,-16,8,0}, new short[]{1,16,8,0},new short[]{1,-12,4,0}};

		sb_tailIso = new short[][]{new short[]{1, 30, 6, 0,0}, new short[]{1,-4,0,0},new short[]{1,-2,0,0},new short[]{1,0,2,0},new short[]{1,2,0,0},
			new short[]{1,4,0,0},new short[]{1,1,-30,-3},new short[]{1,6,0,0}, new short[]{1,6,1,0}, new short[]{1,-16,4,0}, new short[]{1,16,4,0},new short[]{1,-12,4,0}};

		// Slot 5 is new short[4], which C# fills with zeros: a 0 lead and one zero triple. Entry
		// {0,9,2,0,20,110,0} is lead 0 followed by the triples (9,2,0) and (20,110,0).
		sb_shortOuts = new short[][]{new short[]{2, 0,0,0,0}, new short[]{1,-5,0,0},new short[]{1,-2,0,0},new short[]{1,0,0,0},new short[]{1,2,0,0},new short[]{1,5,0,0},
			new short[4],new short[]{0,9,2,0,20, 110, 0},new short[]{0,6,6, 0, 50, 6, 0},
			new short[]{0,-16,16,0,20, 90, 0},new short[]{0,16,10,0,-50,10,0},new short[]{0,-12,8,0,-50, 8, 0}};

		sb_PAFloodFake = new short[][]{new short[]{2, 0,0,0,0}, new short[]{1,-5,0,0},new short[]{1,-2,0,0},new short[]{1,0,0,0},new short[]{1,2,0,0},new short[]{1,5,0,0},
			new short[4],new short[]{0,6,-2,0,6, 110, 0},new short[]{0,6,8, 0, -50, 80, 0},
			new short[]{0,-16,16,0,20, 110, 0},new short[]{0,16,10,0,-50,10,0},new short[]{0,6,-2,0,50,30,0}};

		// Holds the longest entries. {0,-16,4,0,-10,10,0,-10,18,0,-18,4,-2,-18,110,0} has sixteen
		// values: lead 0 then five triples, (-16,4,0), (-10,10,0), (-10,18,0), (-18,4,-2),
		// (-18,110,0). A triple split across groups would shift every later value, so lengths must
		// stay one plus a multiple of three.
		sb_overload = new short[][]{new short[]{2, 0,0,0,0}, new short[]{1,-5,0,0},new short[]{1,-2,0,0},new short[]{1,0,0,0},new short[]{1,2,0,0},new short[]{1,5,0,0},
			new short[4],new short[]{1,2,-3,0}, new short[]{0,6, 110, 0},
			new short[]{0,-16,4,0, -10,10, 0,-10,18,0,-18,4, -2,-18, 110, 0},new short[]{0,16,10,0,-50,25,0},new short[]{0,-12, 6, 0, -16, 16, 0, -16, 110, 0}};

		// The header's last value 1 selects shotgun. Entry {0,-16,8,0,-6,20,0,-2,2,0,40,110,0} has
		// thirteen values: lead 0 and four triples.
		sho_flyAway = new short[][]{new short[]{2, 0,0,0,1}, new short[]{1,-5,0,0},new short[]{1,-2,0,0},new short[]{1,0,0,0},new short[]{1,2,0,0},new short[]{1,5,0,0},
			new short[4],new short[]{1,2,-3,0}, new short[]{0,6,8,0, -40, 50, 0},
			new short[]{0,-16,8,0, -6, 20,0,-2,2,0,40, 110, 0},new short[]{0,16,10,0,-40,80,0},new short[]{0,-12,10, 0, -20, 18,0,-20, 110, 0}};

		sho_floodRight = new short[][]{new short[]{2, 0,0,0,1}, new short[]{1,-5,0,0},new short[]{1,-2,0,0},new short[]{1,0,0,0},new short[]{1,2,0,0},new short[]{1,5,0,0},
			new short[4],new short[]{0,6,-2,0,6, 110, 0}, new short[]{0,6,5, 0,40, 5, 0},
			new short[]{0,-16,10,0,40,10,0},new short[]{0,16,5,0, 6,15,0,40,15,0},new short[]{0,-12,4,0,-4,10, 0,40, 50, 0}};

		// Header {1,30,6,0,1} mixes lead-1 entries with a zero-filled new short[4] at slot 5. Slot
		// 6 {0,10,-5,-3} is a single triple with a 0 lead.
		sho_quickFlip = new short[][]{new short[]{1, 30,6,0,1}, new short[]{1,-5,0,0},new short[]{1,-2,0,0}, new short[]{1,0,0,0},
			new short[]{1,3,-1,2,10,1,1}, new short[]{1,5,0,0},new short[4],new short[]{0,10,-5,-3}, new short[]{1,6,2,0},
			new short[]{1,-16,5,0},new short[]{1,16,5,0},new short[]{1,-12,5,0}};

		sho_clearUnder = new short[][]{new short[]{2, 0,0,0,1}, new short[]{1,-5,0,0},new short[]{1,-2,0,0}, new short[]{1,0,0,0},new short[]{1,2,0,0},new short[]{1,5,0,0},
			new short[4],new short[]{0,-6,-2, 0, -6, 6, 0, 40, 110, 0},new short[]{1,6,0,0}, new short[]{0,-20, 110, 0},
			new short[]{0,16,-2,0,-6,-2,0,-40,15,0}, new short[]{0,-12,8,0, 8, 110, 0}};

		// Slots 5 and 6 are 0-led single triples with third value -2, while the rest of the play
		// leads with 1.
		sho_RBPunch = new short[][]{new short[]{1, 25,6,0,1}, new short[]{1,-5,0,0},new short[]{1,-3,-1,0},new short[]{1,-1,-2,2,-6,-2,4}, new short[]{1,3,0,2}, new short[]{1,5,0,0},
			new short[]{0,-4,-5,-2},new short[]{0,-6,-2,-2},new short[]{1,6,0,0},
			new short[]{1,-16,5,0},new short[]{1,16,5,3},new short[]{1,-12,5,0}};

		sho_xShadow = new short[][]{new short[]{2, 0,0,0,1}, new short[]{1,-5,0,0},new short[]{1,-2,0,0}, new short[]{1,0,0,0},new short[]{1,2,0,0},new short[]{1,5,0,0},
			new short[4],new short[]{1,2,-3,0}, new short[]{0,6,8, 0, -40, 8, 0},
			new short[]{0,-16,20, 0, 40, 20, 0},new short[]{0,16,8,0,-20, 110, 0},
			new short[]{0,-12,8,0,-20, 8, 0, -20, 110, 0}};

		// The header's last value 2 selects spread, and its fourth value is 1 here, where
		// singleBack and shotgun plays use 0. Across the plays written here, the fourth header
		// value runs from 0 to 3.
		spr_crossRight = new short[][]{new short[]{2, 0,0,1,2}, new short[]{1,-5,0,1},new short[]{1,-2,0,0},new short[]{1,-1,0,0}, new short[]{1,2,0,0},new short[]{1,4,0,0},new short[]{1,-1,-3,0},
			new short[]{0,10,8,0,40, 25, 0}, new short[]{0,13,5,-4,40, 5, 0}, new short[]{0,-16,12,0,40, 110, 0}, new short[]{0,16,8,0,-40,8,0}, new short[]{0,-12,8,0,40,60,0}};

		spr_WRScreen = new short[][]{new short[]{2, 0,0,1,2}, new short[]{1,-5,0,1},new short[]{1,-2,0,0},new short[]{1,-1,0,0}, new short[]{1,2,0,0},new short[]{1,13,0,0},new short[]{1,-1,-3,0},
			new short[]{0,10,8,-6, 10, 110, 0}, new short[]{0,13,-6,-6,-40, -6, -6}, new short[]{0,-16,12,0,40, 110, 0}, new short[]{0,16,8,-6,16,110,0}, new short[]{0,-12,12,0,-40,60,0}};

		
		// Unlike the other spread plays, the header starts with 1 and carries 35 and 10. Slot 10
		// {0,12,-4,1} is the only 0-led entry.
		spr_slotShuffle = new short[][]{new short[]{1,35,10,1,2}, new short[]{1,-5,0,1},new short[]{1,-2,0,0},new short[]{1,1,5,0},new short[]{1,2,0,0},new short[]{1,5,0,0},
			new short[]{1,5,6,-8},new short[]{1,6,4,-2},new short[]{1,8,4,-2},new short[]{1,-16,12,0},new short[]{1,14,8,0},new short[]{0,12,-4,1}};

		spr_fakeShuffleFlats = new short[][]{new short[]{2, 0,0,1,2}, new short[]{1,-5,0,1},new short[]{1,-2,0,0},new short[]{1,-1,0,0}, new short[]{1,2,0,0},new short[]{1,4,0,0},new short[]{1,-1,-3,0},
			new short[]{0,10,8,0, -10, 110,0}, new short[]{0,12,110, 0}, new short[]{0,-16,12,0,40, 110, 0},new short[]{0,16,8,0,-40,8,0},new short[]{0,6,-2,0,40,40,0}};

		spr_swingOuts = new short[][]{new short[]{2, 0,0,1,2}, new short[]{1,-5,0,1},new short[]{1,-2,0,0},new short[]{1,-1,0,0},
			new short[]{1,2,0,0},new short[]{1,4,0,0},new short[]{1,-1,-3,0},
			new short[]{0,12,-4,0,40, 0, 0},new short[]{0,-40,50,0},new short[]{0,40,50,0},
			new short[]{0,16,15,0,-40,100,0},new short[]{0,-14,-3,0,-40, 0, 0}};

		spr_seamAttack = new short[][]{new short[]{2, 0,0,1,2}, new short[]{1,-5,0,1},new short[]{1,-2,0,0},new short[]{1,-1,0,0},
			new short[]{1,2,0,0},new short[]{1,4,0,0},new short[]{1,-1,-3,0},new short[]{0,8,8,0,8, 110, 0}, new short[]{0,13,5,-4,40, 5, 0}, new short[]{0,-20,8,0,-20, 110, 0},
			new short[]{0,20,8,0,20, 110, 0},new short[]{0,-8,8,0,-8, 110, 0}};

		// The header's last value 3 selects iForm. Slot 3 {1,3,-2,2,6,0,2} is lead 1 with the
		// triples (3,-2,2) and (6,0,2).
		ifo_pitchStrong = new short[][]{new short[]{1, 25, 6, 2, 3}, new short[]{1,-4,0,0},new short[]{1,-2,0,0},new short[]{1,0,0,0},
			new short[]{1,3,-2,2,6,0,2},new short[]{1,4,0,0},new short[]{1,2,-5,-2},new short[]{1,7,-6,-2},new short[]{1,6,1,0},
			new short[]{1,-16,4,0},new short[]{1,16,8,0},new short[]{1,6,-2,1}};

		// Slots 3 and 4 have ten values each, lead 1 and three triples: {1,3,-2,2,14,0,1,15,0,-5}
		// splits into (3,-2,2), (14,0,1), (15,0,-5).
		ifo_RBScreen = new short[][]{new short[]{2, 25, 6, 2, 3}, new short[]{1,-4,0,0},new short[]{1,-2,0,0},new short[]{1,0,0,0},
			new short[]{1,3,-2,2,14,0,1,15,0,-5},new short[]{1,5,-2,2,16,0,1,17,0,-5},new short[]{1,0,0,0},new short[]{0,40,-6,0},new short[]{1,6,0,0},
			new short[]{0,-16,4,0,20, 110, 0},new short[]{0,16,110,0},new short[]{0,-6,0,0,-6,110,0}};

		ifo_RBLead = new short[][]{new short[]{1, 30,6,2,3}, new short[]{1,-4,0,0},new short[]{1,-2,0,0},new short[]{1,0,2,0},
			new short[]{1,2,2,0},new short[]{1,4,0,0},new short[]{1,1,-5,-2},new short[]{1,3,0,0},new short[]{1,6,1,0},
			new short[]{1,-16,4,0},new short[]{1,16,8,0},new short[]{1,3,-2,2,4,1,2}};

		ifo_PAIns = new short[][]{new short[]{2, 25, 6, 2, 3}, new short[]{1,-4,0,0},new short[]{1,-2,0,0},new short[]{1,0,0,0},
			new short[]{1,2,0,0},new short[]{1,4,0,0},new short[]{1,0,0,0},new short[]{0,3,5, 0, 40, 7,0},new short[]{0,6,15,0,-40, 15, 0},
			new short[]{0,-16,4,0,20, 110, 0},new short[]{0,16,25,0,-40,25,0},new short[]{0,1,3,0,-40,5,0}};

		ifo_endAround = new short[][]{new short[]{1, 36,7,2,3}, new short[]{1,-4,0,0},new short[]{1,-2,0,0},new short[]{1,0,2,0},
			new short[]{1,2,2,0},new short[]{1,4,0,0},new short[]{1,3,-2,-4},new short[]{1,-8,1,-2},new short[]{0,4,-3,2,-6,-3,0},
			new short[]{1,-16,4,0},new short[]{1,16,8,0},new short[]{1,-6,0,-1}};
		
		ifo_TEUnder = new short[][]{new short[]{2, 25, 6, 2, 3}, new short[]{1,-4,0,0},new short[]{1,-2,0,0},new short[]{1,0,0,0},
			new short[]{1,2,0,0},new short[]{1,4,0,0},new short[]{1,0,0,0},new short[]{0,-8,0,0,-40, 20, 0},new short[]{0,4,-3,2,-40, -3, 0},
			new short[]{0,-16,4,0, 20, 110, 0},new short[]{0,16,110,0},new short[]{0,-6,3,0,40,5,0}};
		
		// The header's last value 4 selects splitBack. The header's second and third values, 40
		// and 10, recur across the splt_ passing plays below.
		splt_crossToss = new short[][]{new short[]{1, 40,10,2,4}, new short[]{1,-4,0,0},new short[]{1,-2,0,0},new short[]{1,0,0,0},
			new short[]{1,3,-1,2,6,0,2},new short[]{1,4,0,0},new short[]{1,1,-10,-4},new short[]{1,7,0,1},new short[]{1,6,1,0},
			new short[]{1,-16,4,0},new short[]{1,16,8,0},new short[]{1,4,-4,0}};
		
		splt_PASwitch = new short[][]{new short[]{2, 40,10,2,4}, new short[]{1,-4,0,0},new short[]{1,-2,0,0},new short[]{1,0,0,0},
			new short[]{1,2,0,0},new short[]{1,4,0,0},new short[]{1,0,0,0},new short[]{0,3, 110, 0},
			new short[]{0,10,13, 0,16, 2,0,40, 6, 0},new short[]{0,-16,7,0,40,7,0},
			new short[]{0,16,4,0,-40,4,0},new short[]{0,-40,10,0}};
		
		splt_offTackleLead = new short[][]{new short[]{1, 30,6,2,4}, new short[]{1,-4,0,0},new short[]{1,-2,0,0},new short[]{1,0,0,0},
			new short[]{1,3,-1,2,6,0,2},new short[]{1,4,0,0},new short[]{1,-1,-15,-1},new short[]{1,-4,-3,1},new short[]{1,6,1,0},
			new short[]{1,-16,4,0},new short[]{1,16,8,0},new short[]{1,-6,0,1}};
		
		splt_tossCounter = new short[][]{new short[]{1, 55,6,2,4}, new short[]{1,-4,0,0},new short[]{1,-2,0,0},new short[]{1,0,0,0},
			new short[]{1,2,0,0},new short[]{1,4,0,0},new short[]{1,1,-20,-5},new short[]{1,4,3,-5},new short[]{1,6,1,0},
			new short[]{1,-16,5,0},new short[]{1,16,5,0},new short[]{1,2,-4,3,3,0,3}};
		
		// Mixes lead-1 and lead-0 entries in the same play. Slot 9 {1,16,2,0,8,4,0} is lead 1 with
		// two triples, so a 1 lead does not limit an entry to one triple.
		splt_TEScreen = new short[][]{new short[]{2, 40,10,2,4}, new short[]{1,-4,0,0},new short[]{1,-2,0,0},new short[]{1,0,0,0},
			new short[]{1,2,0,0},new short[]{1,12,0,0},new short[]{1,0,0,0},new short[]{1,16,0,0},
			new short[]{0,12,-6,0,40, -6, 0},new short[]{0,-16,5,0,40,110,0},new short[]{1,16,2,0, 8, 4, 0},new short[]{1,14,0,0}};
		
		splt_RBCross = new short[][]{new short[]{2, 40,10,2,4}, new short[]{1,-4,0,0},new short[]{1,-2,0,0},new short[]{1,0,0,0},
			new short[]{1,2,0,0},new short[]{1,4,0,0},new short[]{1,0,0,0},new short[]{0,3,3,0,-40,3,0},
			new short[]{0,6,5,0,40,30,0},new short[]{0,-16,2,0,40,60,0},new short[]{0,16,5,0,-40,25,0},
			new short[]{0,-7,5,0,40,5,0}};
		
		// The header's last value 5 selects trips, and its fourth value is 3. The trips formation
		// is index 5 in offensiveFormations, between splitBack and goalline.
		tri_tripsToss = new short[][]{new short[]{1,20,10,3,5},new short[]{1,-4,0,0},new short[]{1,-2,0,0},new short[]{1,-1,0,0},
			new short[]{1,3,-1,2,6,0,2},new short[]{1,4,0,0},new short[]{1,2,-6,-2},new short[]{1,9,2,0},new short[]{1,12,4,0},
			new short[]{1,-16,4,0},new short[]{1,15,4,0},new short[]{0,4,-6,-4}};
		
		tri_ZScreen = new short[][]{new short[]{2,20,10,3,5},new short[]{1,-4,0,0},new short[]{1,-2,0,0},new short[]{1,-1,0,0},
			new short[]{1,3,-1,0,16,0,2},new short[]{1,4,0,0},new short[]{1,0,-6,0},
			new short[]{1,10,4,-2},new short[]{1,12,4,-2},new short[]{0,-16,4,0,40, 60, 0},
			new short[]{0,16,-6,-5, 40, -6, 0},new short[]{0,-6,0,0,-40,20,0}};
		
		tri_yUnder = new short[][]{new short[]{2,20,10,3,5},new short[]{1,-4,0,0},new short[]{1,-2,0,0},new short[]{1,-1,0,0},
			new short[]{1,2,0,0},new short[]{1,4,0,0},new short[]{1,0,-6,0},new short[]{0,14,-2,-5, 14, 15,0, 40, 40, 0},
			new short[]{0,13,8,0,-40, 60, 0},new short[]{0,-12,6,0,40, 6, 0},new short[]{0,16,10,0,-20, 110, 0},
			new short[]{1,2,2,0}};
		
		tri_slotReverse = new short[][]{new short[]{1,40,6,3,5},new short[]{1,-5,0,1},new short[]{1,-2,0,0},new short[]{1,0,0,0},
			new short[]{1,2,-1,0},new short[]{1,4,0,0},new short[]{1,6,-6,-2},new short[]{0,-6,-5,0},new short[]{1,12,4,0},
			new short[]{1,-16,4,0},new short[]{1,15,4,0},new short[]{1,-5,-1,0}};
		
		tri_fakeReverse = new short[][]{new short[]{2,20,10,3,5},new short[]{1,-4,0,0},new short[]{1,-2,0,0},new short[]{1,-1,0,0},
			new short[]{1,2,0,0},new short[]{1,4,0,0},new short[]{1,0,-6,0},
			new short[]{0,-6,-4,0, -40, 20, 0},new short[]{0,13,8,0,-40, 60, 0},
			new short[]{0,-16,10,0,40, 20, 0},new short[]{0,16,10,0,-20,110,0},
			new short[]{0,-6,-2, 0, -6, 4, 0, 40, 4, 0}};
		
		// Slot 7 {0,13,15,-3,10,5,-2,-40,5,0} has ten values: lead 0 and the triples (13,15,-3),
		// (10,5,-2), (-40,5,0).
		tri_deepCross = new short[][]{new short[]{2,20,10,3,5},new short[]{1,-4,0,0},new short[]{1,-2,0,0},new short[]{1,-1,0,0},
			new short[]{1,2,0,0},new short[]{1,4,0,0},new short[]{1,0,-6,0},
			new short[]{0,10,10,0,30, 110, 0},new short[]{0,13,15,-3,10, 5, -2, -40, 5, 0},new short[]{0,-16,10,0,20, 110, 0},
			new short[]{0,16,10,0,-30,110,0},new short[]{0,-6,-2, 0, -6, 110, 0}};
		
		// The header's last value 6 selects goalline. Slot 6 {1,4,-8,-1,-5,-8,0} is lead 1 with
		// two triples.
		gln_misdirection = new short[][]{new short[]{1,40,6,2,6},new short[]{1,-4,0,0},new short[]{1,-2,0,0},new short[]{1,0,0,0},
			new short[]{1,1,-2,0,-7,-2,2},new short[]{1,4,0,0},new short[]{1,1,-4,-3},new short[]{1,4,-8,-1, -5,-8,0},
			new short[]{1,6,1,0},new short[]{1,-6,0,0},new short[]{1,12,5,0},new short[]{1,8,1,0}};
		
		gln_corners = new short[][]{new short[]{2,40,6,2,6},new short[]{1,-4,0,0},new short[]{1,-2,0,0},new short[]{1,0,0,0},
			new short[]{1,2,0,0},new short[]{1,4,0,0},new short[]{1,0,0,0},new short[]{0,8,0,0,40,15,0},
			new short[]{0,6,5,0,40,40,0},new short[]{0,-6,5,0,-40,15,0},new short[]{0,12,5,0,-40,5,0},
			new short[]{0,-6,-2,0,-10,110,0}};
		
		gln_RBToss = new short[][]{new short[]{1,30,6,2,6},new short[]{1,-4,0,0},new short[]{1,-2,0,0},new short[]{1,0,0,0},
			new short[]{1,3,-2,0,9,-2,2},new short[]{1,4,0,0},new short[]{1,1,-4,-3},new short[]{1,8,-6,-2},
			new short[]{1,6,1,0},new short[]{1,-6,1,0},new short[]{1,12,5,0},new short[]{1,9,1,0}};
		
		gln_PASeam = new short[][]{new short[]{2,40,6,2,6},new short[]{1,-4,0,0},new short[]{1,-2,0,0},new short[]{1,0,0,0},
			new short[]{1,2,0,0},new short[]{1,4,0,0},new short[]{1,0,0,0},
			new short[]{0,8,-2,0,8,5,0,-40,5,0},new short[]{0,6,110,0},new short[]{0,-6,5,0,-40,15,0},new short[]{0,12,5,0,40,15,0},
			new short[]{0,6,-2,0,6,5,0,40,5,0}};
		
		gln_PABootOption = new short[][]{new short[]{2,40,6,2,6},new short[]{1,-4,0,0},new short[]{1,-2,0,0},new short[]{1,0,0,0},
			new short[]{1,2,0,0},new short[]{1,4,0,0},new short[]{1,0,0,0},new short[]{1,3,-2,-2},
			new short[]{0,6,10,0,-40, 20,0},new short[]{0,-6,8, 0, -40, 8, 0},
			new short[]{0,16,110,0},
			new short[]{0,6,-2, 0, 6, 5, 0, 40, 10, 0}};
		
		// The last goal-line play assigned. Every off_ and per-formation list below reads these
		// fields, so all assignments must stay above them.
		gln_FBSmash = new short[][]{new short[]{1,20,10,2,6},new short[]{1,-4,0,0},new short[]{1,-2,0,0},new short[]{1,0,0,0},
			new short[]{1,2,0,0},new short[]{1,4,0,0},new short[]{1,1,-4,-2},new short[]{1,2,-8, 0,-5, -8,0},
			new short[]{1,6,1,0},new short[]{1,-6,1,0},new short[]{1,12,5,0},new short[]{1,3,1,0}};
		
		
		// Sizes are off_goal 8, off_shortRun 8, off_shortPass 9, off_midRun 8, off_midPass 8,
		// off_long 8, off_bomb 5. Plays from different formations sit side by side, such as
		// sb_shortOuts (header index 0) next to ifo_RBLead (index 3).
		off_goal = new short[][][]{gln_misdirection,gln_corners,sb_shortOuts,ifo_RBLead,splt_PASwitch,gln_PASeam,gln_PABootOption,gln_FBSmash};
		off_shortRun = new short[][][]{sb_tailIso,splt_offTackleLead,splt_tossCounter,
			ifo_RBLead,ifo_endAround,tri_tripsToss,gln_misdirection,gln_RBToss};
		off_shortPass = new short[][][]{sb_shortOuts,spr_swingOuts,splt_PASwitch,splt_TEScreen,
			ifo_PAIns,ifo_TEUnder,
			gln_corners,gln_PASeam,gln_PABootOption};
		// The blank line inside this initializer has no effect; the list holds eight plays.
		off_midRun = new short[][][]{sb_slotReverse,sb_quickToss,spr_slotShuffle,
			sho_quickFlip,sho_RBPunch,
			
			splt_crossToss,ifo_pitchStrong,tri_slotReverse};
		off_midPass = new short[][][]{sb_PAFloodFake,spr_WRScreen,sb_overload,
			sho_floodRight,sho_xShadow,splt_RBCross,ifo_RBScreen,tri_ZScreen};
		off_long = new short[][][]{spr_crossRight,spr_seamAttack,sho_flyAway,
			sho_clearUnder,tri_yUnder,tri_fakeReverse,tri_deepCross,spr_fakeShuffleFlats};
		// Every play here is also in another list: four are in off_long and sho_xShadow is in
		// off_midPass. All share the same array objects.
		off_bomb = new short[][][]{spr_seamAttack,sho_flyAway,tri_yUnder,tri_deepCross,sho_xShadow};
			
		// Each per-formation list holds only plays whose last header value matches that formation:
		// 0 for singleBackPlays, 1 for shotgunPlays, and so on through 6 for goalLinePlays.
		singleBackPlays = new short[][][]{sb_tailIso,sb_quickToss,sb_slotReverse,sb_shortOuts,sb_PAFloodFake,sb_overload};
		shotgunPlays = new short[][][]{sho_quickFlip,sho_RBPunch,sho_flyAway,sho_floodRight,sho_clearUnder,sho_xShadow};
		spreadPlays = new short[][][]{spr_slotShuffle,spr_crossRight,spr_WRScreen,spr_fakeShuffleFlats,spr_swingOuts,spr_seamAttack};
		splitBackPlays = new short[][][]{splt_crossToss,splt_offTackleLead,splt_tossCounter,splt_PASwitch,splt_TEScreen,splt_RBCross};
		iFormPlays = new short[][][]{ifo_pitchStrong,ifo_endAround,ifo_RBLead,ifo_RBScreen,ifo_PAIns,ifo_TEUnder};
		tripsPlays = new short[][][]{tri_slotReverse,tri_tripsToss,tri_ZScreen,tri_yUnder,tri_fakeReverse,tri_deepCross};
		goalLinePlays = new short[][][]{gln_misdirection,gln_RBToss,gln_FBSmash,gln_corners,gln_PASeam,gln_PABootOption};
		// specialOffPlays is field goal (header index 8), punt and punt protect (both 7).
		// kickoffPlays is kickoffMid, kickoffRight (both 9) and onside (10).
		specialOffPlays = new short[][][]{spc_fieldGoal,spc_punt,spc_puntProtect};
		kickoffPlays = new short[][][]{spc_kickoffMid,spc_kickoffRight,spc_onsideKick};
	}
	
	/// <summary>
	/// Private and called only from Awake. It assigns each layout, then builds the two collections,
	/// which copy the references the fields hold at that point. If any layout were assigned after
	/// them, the collections would keep null in its slot.
	/// </summary>
	void setFormations(){
		//Offensive Formations
		 singleBack = new short[,]{{9,10,11,12,13,0,1,8,3,4,5},{-4,-2,0,2,4, 0,0,6, -16, 16,-12},
			{0,0,0,0,0,-2,-8,0,0,-2,-2},{0,0,0,0,0,1,3,0,2,2,2}};
		
		 // Shares rows 0 and 3 with singleBack. The only changes are in column 6 of row 1 (0
		 // becomes 2) and columns 5 and 6 of row 2 (-2 and -8 become -6 and -5).
		 shotgun = new short[,]{{9,10,11,12,13,0,1,8,3,4,5},{-4,-2,0,2,4, 0,2,6, -16, 16,-12},
			{0,0,0,0,0,-6,-5,0,0,-2,-2},{0,0,0,0,0,1,3,0,2,2,2}};
		
		 // Row 0 swaps 1 and 8 for 7 and 6 in columns 6 and 7. Values in row 0 do not repeat
		 // within any layout here.
		 spread = new short[,]{{9,10,11,12,13,0,7,6,3,4,5},{-4,-2,0,2,4, 0,10,13, -16, 16,-12},
			{0,0,0,0,0,-6,-2,0,0,-2,-2},{0,0,0,0,0,1,2,2,2,2,2}};

		 iForm = new short[,]{{9,10,11,12,13,0,1,8,3,4,2},{-4,-2,0,2,4, 0,0,6, -16, 16,0},
			{0,0,0,0,0,-2,-8,0,0,-2,-5},{0,0,0,0,0,1,3,0,2,2,0}};
		
		 splitBack = new short[,]{{9,10,11,12,13,0,1,8,3,4,2},{-4,-2,0,2,4, 0,2,6, -16, 16,-2},
			{0,0,0,0,0,-2,-7,0,0,-2,-7},{0,0,0,0,0,1,3,0,2,2,3}};
		
		 trips = new short[,]{{9,10,11,12,13,0,5,6,3,4,1},{-4,-2,0,2,4, 0,10,13, -16, 16,2},
			{0,0,0,0,0,-6,-2,0,0,-2,-5},{0,0,0,0,0,1,2,2,2,2,3}};
		
		 goalline = new short[,]{{9,10,11,12,13,0,1,8,3,4,2},{-4,-2,0,2,4, 0,0,6, -6, 12,0},
			{0,0,0,0,0,-2,-8,0,0,-2,-5},{0,0,0,0,0,1,3,0,0,2,0}};
		
		 // Row 0 places 15 in column 6. Row 3 uses 5 and 4 in columns 5 and 6, the largest row-3
		 // values in any layout.
		 fieldGoal = new short[,]{{9,10,11,12,13,0,15,8,3,4,2},{-4,-2,0,2,4, 0,-3,6, -6, -7,7},
			{0,0,0,0,0,-7,-9,0,0,-2,-2},{0,0,0,0,0,5,4,0,0,3,3}};

		 // Unlike the other offensive layouts, row 0 puts 1 in column 5 and 14 in column 6, and
		 // row 2 is nonzero in column 7.
		 punt = new short[,]{{9,10,11,12,13,1, 14,8,3,4,2},{-4,-2,0,2,4, 2,0,5, -15, 15,-5},
			{0,0,0,0,0,-6,-11,-2,0,0,-2},{0,0,0,0,0,3,4,3,2,2,3}};
		
		 // Row 0 uses 14 and 20 to 29 instead of the 0 to 15 of the other offensive layouts. Row 3
		 // is 3 in every column except column 6, which is 4.
		 kickoff = new short[,]{{29,28,20,21,24,23,14,22,25,26,27},{-20,-17,-14,-11,-8,8,-3,11,14,17,20},
			{0,0,-1,-1,-1,-1,-2,-1,-1,0,0},{3,3,3,3,3,3,4,3,3,3,3}};
		
		 // Shares rows 0 and 3 with kickoff and differs only in rows 1 and 2, where most row-2
		 // values are -5 rather than 0 or -1.
		 onsideKick = new short[,]{{29,28,20,21,24,23,14,22,25,26,27},{-20,10,-14,12,-8,8,-3,14,16,18,20},
			{-1,-5,-1,-5,-1,-5,-2,-5,-5,-5,-5},{3,3,3,3,3,3,4,3,3,3,3}};
		
		//Defensive Formations
		 fourThree1 = new short[,]{ {16,17,18,19,20,21,22,24,25,26,27},{-5,-2,2,5,-4,0,4,-16,6,-10,16},{1,1,1,1,4,4,4,6,8,10,6},
			{0,0,0,0,3,3,3,3,3,3,3}};
		
		 // Defensive layouts follow the same four-by-eleven shape. Row 3 is 0 for the first four
		 // columns and 3 for the rest, matching the four leading 3-tagged entries in most
		 // fourThree plays.
		 fourThree2 = new short[,]{{16,17,18,19,20,21,22,24,25,26,27},{-5,-2,2,5,-4,0,8,-16,12,-10,16},{1,1,1,1,4,4,4,6,8,10,6},
			{0,0,0,0,3,3,3,3,3,3,3}};
		
		 fourThree3 = new short[,]{{16,17,18,19,20,21,22,24,25,26,27},{-5,-2,2,5,-4,0,4,-16,6,-6,16},{1,1,1,1,4,4,4,6,8,10,6},
			{0,0,0,0,3,3,3,3,3,3,3}};
		
		fourThree4 = new short[,]{{16,17,18,19,20,21,22,24,25,26,27},{-5,-2,2,5,-4,0,8,-16,12,0,16},{1,1,1,1,4,4,4,6,8,10,6},
			{0,0,0,0,3,3,3,3,3,3,3}};
		
		 // threeFour layouts have three leading zeros in row 3. Row 0 skips 19 and includes 23, so
		 // its values differ from fourThree's.
		 threeFour1 = new short[,]{{16,17,18,20,21,22,23,24,25,26,27},{-3,0,3,-6,-2,2,6,-16,6,-10,16},{1,1,1,2,4,4,2,6,8,10,6},
			{0,0,0,3,3,3,3,3,3,3,3}};
		
		 threeFour2 = new short[,]{{16,17,18,20,21,22,23,24,25,26,27},{-3,0,3,-6,-2,2,8,-16,12,-10,16},{1,1,1,2,4,4,2,6,8,10,6},
			{0,0,0,3,3,3,3,3,3,3,3}};

		 threeFour3 = new short[,]{{16,17,18,20,21,22,23,24,25,26,27},{-3,0,3,-6,-2,2,6,-16,6,-6,16},{1,1,1,2,4,4,2,6,8,10,6},
			{0,0,0,3,3,3,3,3,3,3,3}};
		
		 threeFour4 = new short[,]{{16,17,18,20,21,22,23,24,25,26,27},{-3,0,3,-6,-2,2,8,-16,12,0,16},{1,1,1,2,4,4,2,6,8,10,6},
			{0,0,0,3,3,3,3,3,3,3,3}};
		
		 nickle1 = new short[,]{{16,17,18,19,20,21,28,24,25,26,27},{-5,-2,2,5,-3,3,-10,-16,6,-6,16},{1,1,1,1,4,4,3,7,8,10,6},
			{0,0,0,0,3,3,3,3,3,3,3}};
		
		 nickle2 = new short[,]{{16,17,18,19,20,21,28,24,25,26,27},{-5,-2,2,5,-2,6,-10,-16,10,0,16},{1,1,1,1,4,4,3,7,8,10,6},
			{0,0,0,0,3,3,3,3,3,3,3}};
		
		 nickle3 = new short[,]{{16,17,18,19,20,21,28,24,25,26,27},{-5,-2,2,5,-3,3,-10,-16,6,-6,16},{1,1,1,1,4,4,3,7,8,10,6},
			{0,0,0,0,3,3,3,3,3,3,3}};

		 nickle4 = new short[,]{{16,17,18,19,20,21,28,24,25,26,27},{-5,-2,2,5,0,8,-8,-16,12,0,16},{1,1,1,1,4,4,3,7,8,10,6},
			{0,0,0,0,3,3,3,3,3,3,3}};
		
		 dime1 = new short[,]{{16,17,18,19,21,29,28,24,25,26,27},{-5,-2,2,5,0,10,-10,-16,6,-6,16},{1,1,1,1,4,3,3,7,8,10,6},
			{0,0,0,0,3,3,3,3,3,3,3}};
		
		 dime2 = new short[,]{{16,17,18,19,21,29,28,24,25,26,27},{-5,-2,2,5,0,10,-10,-16,12,0,16},{1,1,1,1,4,3,3,7,8,10,6},
			{0,0,0,0,3,3,3,3,3,3,3}};
		
		 dime3 = new short[,]{{16,17,18,19,21,29,28,24,25,26,27},{-5,-2,2,5,0,10,-10,-16,6,-6,16},{1,1,1,1,4,3,3,7,8,10,6},
			{0,0,0,0,3,3,3,3,3,3,3}};
		
		 dime4 = new short[,]{{16,17,18,19,21,29,28,24,25,26,27},{-5,-2,2,5,0,10,-8,-16,12,0,16},{1,1,1,1,4,3,3,7,8,10,6},
			{0,0,0,0,3,3,3,3,3,3,3}};
		
		 fourFour1 = new short[,]{{16,17,18,19,20,21,22,23,24,25,27},{-5,-2,2,5,-10,-2,2,6,-16,0,16},{1,1,1,1,3,4,4,3,6,8,6},
			{0,0,0,0,3,3,3,3,3,3,3}};
		
		 fourFour2 = new short[,]{{16,17,18,19,20,21,22,23,24,25,27},{-5,-2,2,5,-10,-2,2,10,-16,0,16},{1,1,1,1,3,4,4,3,6,8,6},
			{0,0,0,0,3,3,3,3,3,3,3}};
		
		 fourFour3 = new short[,]{{16,17,18,19,20,21,22,23,24,25,27},{-5,-2,2,5,-6,-2,2,6,-16,0,16},{1,1,1,1,3,4,4,3,6,8,6},
			{0,0,0,0,3,3,3,3,3,3,3}};
		
		 fourFour4 = new short[,]{{16,17,18,19,20,21,22,23,24,25,27},{-5,-2,2,5,-4,0,4,10,-16,0,16},{1,1,1,1,3,4,4,3,6,8,6},
			{0,0,0,0,3,3,3,3,3,3,3}};
		
		 // fiveThree layouts put 23 in column 4 of row 0, and row 3 has five leading zeros.
		 fiveThree1 = new short[,]{{16,17,18,19,23,20,21,22,24,25,27},{-6,-3,0,3,6,-5,0,5,-16,-10,16},{1,1,1,1,1,4,4,4,6,7,6},
			{0,0,0,0,0,3,3,3,3,3,3}};
		
		 fiveThree2 = new short[,]{{16,17,18,19,23,20,21,22,24,25,27},{-6,-3,0,3,6,-10,0,10,-16,2,16},{1,1,1,1,1,4,4,4,6,7,6},
			{0,0,0,0,0,3,3,3,3,3,3}};
		
		 fiveThree3 = new short[,]{{16,17,18,19,23,20,21,22,24,25,27},{-6,-3,0,3,6,-5,0,5,-16,0,16},{1,1,1,1,1,4,4,4,6,9,6},
			{0,0,0,0,0,3,3,3,3,3,3}};
		
		 fiveThree4 = new short[,]{{16,17,18,19,23,20,21,22,24,25,27},{-6,-3,0,3,6,-6,0,10,-16,6,16},{1,1,1,1,1,4,4,4,6,7,6},
			{0,0,0,0,0,3,3,3,3,3,3}};
		
		 // sixTwo layouts start row 0 with 20 and then 16 to 19, with six zeros in row 3. fgBlock
		 // and puntRet below reuse this row 0.
		 sixTwo1 = new short[,]{{20,16,17,18,19,23,21,22,24,25,27},{-6,-4,-1,2,5, 8,-3,3,-16,-10,16},{1,1,1,1,1,1,4,4,6,7,6},
			{0,0,0,0,0,0,3,3,3,3,3}};
		
		 sixTwo2 = new short[,]{{20,16,17,18,19,23,21,22,24,25,27},{-6,-4,-1,2,5, 7,-1,10,-16,-10,16},{1,1,1,1,1,1,4,4,6,7,6},
			{0,0,0,0,0,0,3,3,3,3,3}};
		
		 sixTwo3 = new short[,]{{20,16,17,18,19,23,21,22,24,25,27},{-6,-4,-1,2,5, 8,-3,3,-16,0,16},{1,1,1,1,1,1,4,4,6,7,6},
			{0,0,0,0,0,0,3,3,3,3,3}};
		
		 sixTwo4 = new short[,]{{20,16,17,18,19,23,21,22,24,25,27},{-6,-4,-1,2,5, 7,-3,5,-16,10,16},{1,1,1,1,1,1,4,4,6,7,6},
			{0,0,0,0,0,0,3,3,3,3,3}};
		
		// Row 3 is 0 in columns 0 to 5 and 8 to 10 and 3 only in columns 6 and 7. Row 2 is 1
		// everywhere except those two columns.
		fgBlock = new short[,]{{20,16,17,18,19,23,21,22,24,25,27},{-6,-4,-2,0,2,4,-3,3,-9,6,9},{1,1,1,1,1,1,4,4,1,1,1},
			{0,0,0,0,0,0,3,3,0,0,0}};
		
		 // Matches sixTwo1 except column 9, where row 1 is 0 and row 2 is 45 rather than -10 and
		 // 7.
		 puntRet = new short[,]{{20,16,17,18,19,23,21,22,24,25,27},{-6,-4,-1,2,5,8,-3,3,-16,0,16},{1,1,1,1,1,1,4,4,6,45,6},
			{0,0,0,0,0,0,3,3,3,3,3}};

		// Uses row 0 values 1 to 13, the range of the offensive layouts, although it sits in
		// defensiveFormations. Row 3 is 3 in every column.
		kickRet = new short[,]{{9,10,11,12,13,8,1,2,4,3,5},{-18,-12,-4,4,12,18,-11, 0, 11,-6,6},{10,10,10,10,10,10,30,30,30,55,55},
			{3,3,3,3,3,3,3,3,3,3,3}};
		
		// Shares row 0 and row 3 with kickRet. Only rows 1 and 2 differ.
		kickRetOnside = new short[,]{{9,10,11,12,13,8,1,2,4,3,5},{0, 4, 8, 12, 16, 20,6, 14, 18,10,6},{19,19,19,19,19,19,23,23,23,23,40},
			{3,3,3,3,3,3,3,3,3,3,3}};
		
		// Eleven layouts; the position of each is the index stored as the last value of offensive
		// play headers. punt comes before fieldGoal here, matching headers 7 and 8.
		offensiveFormations = new short[][,]{singleBack, shotgun, spread, iForm, splitBack, trips, goalline, punt, fieldGoal, kickoff, onsideKick};
		// A rectangular initializer needs exactly four elements in every row, which is why the
		// special-team rows repeat one array four times. For those rows, any variant index from 0
		// to 3 returns the same object.
		defensiveFormations = new short[,][,]{{fourThree1, fourThree2, fourThree3, fourThree4}, {threeFour1, threeFour2, threeFour3, threeFour4},
			{nickle1, nickle2, nickle3, nickle4},{dime1, dime2, dime3, dime4}, {fourFour1, fourFour2, fourFour3, fourFour4},
			{fiveThree1,fiveThree2, fiveThree3, fiveThree4}, {sixTwo1, sixTwo2, sixTwo3, sixTwo4}, {fgBlock,fgBlock,fgBlock,fgBlock},
			{puntRet,puntRet,puntRet,puntRet},{kickRet,kickRet,kickRet,kickRet},{kickRetOnside,kickRetOnside,kickRetOnside,kickRetOnside}  }; 
	}
}
