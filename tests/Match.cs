using System.Globalization;
using UnityEngine;

/// <summary>
/// The match scene in the host, with the engine's events a play waits on supplied as a user would
/// type them: animation states (anim), movement (move) and collisions (collide).
/// </summary>
public class Match : Session
{
	public Match(int seed = 1) : base("AFL 2014", seed: seed) { }

	public new Match Do(params string[] commands)
	{
		base.Do(commands);
		return this;
	}

	public static GameSetup Game { get { return GameObject.FindGameObjectWithTag("GameController").GetComponent<GameSetup>(); } }

	public static PlayerAI Ai(string name) { return Object(name).GetComponent<PlayerAI>(); }

	public Match Move(string name, float x, float z, float y = 0f)
	{
		Host.Run(string.Format(CultureInfo.InvariantCulture, "move {0} {1} {2} {3}", name, x, y, z));
		return this;
	}

	/// <summary>Waits, a frame at a time, until the snap (the computer snaps 3 to 4 s after the call).</summary>
	public Match UntilSnap()
	{
		for (int i = 0; i < 400 && !Game.playActive; i++) Do("wait 0.02");
		return this;
	}

	/// <summary>The tackler runs up to the carrier (0.3 to +x of him, and dz along z), dives, and lands in the Tackle state.</summary>
	public Match Tackle(string tackler, string carrier, float dz = 0.3f)
	{
		Vector3 p = Object(carrier).transform.position;
		return Move(tackler, p.x + 0.3f, p.z + dz).Do("anim " + tackler + " Locomotion", "wait 0.04", "anim " + tackler + " Tackle", "wait 0.04");
	}

	/// <summary>The carrier can neither break a tackle nor fumble: the rolls are not what the test is about.</summary>
	public static void Sure(string carrier)
	{
		Ai(carrier).tackleBreaking = 0;
		Ai(carrier).fumbling = 1;
	}

	/// <summary>With the kick-return plays offered, the computer kicks off; the user's returner takes the ball and is tackled at z, so the user has the ball at 48 - z.</summary>
	public Match ReceiveKickoff(float z = 30f)
	{
		Do("click SelectPlay2").UntilSnap().Do("anim comp6 KickBallEnd", "wait 0.02", "collide ball user9");
		Sure("user9");
		return Move("user9", 0f, z).Tackle("comp3", "user9").Do("wait 2.6");
	}

	/// <summary>With the kickoff plays offered, the user kicks off; the computer's returner takes the ball and is tackled at z, so the computer has the ball at 48 - z.</summary>
	public Match KickOff(float z = 25f)
	{
		Do("click SelectPlay1", "wait 0.3", "key space", "key space", "anim user6 KickBallEnd", "wait 0.02", "collide ball comp9");
		Sure("comp9");
		return Move("comp9", 0f, z).Tackle("user3", "comp9").Do("wait 2.6");
	}

	/// <summary>On defence: calls the 4-3 base and waits for the computer's snap.</summary>
	public Match Defend()
	{
		return Do("click SelectFormation12", "click SelectPlay1").UntilSnap();
	}

	/// <summary>The ball holder (or, while the ball is tossed, its target) as the host names it.</summary>
	public static string Carrier()
	{
		GameObject go = Game.ballHolder ?? Game.handOffTarget;
		int i = Game.curCompPlayers.IndexOf(go);
		return i >= 0 ? "comp" + i : "user" + Game.curUserPlayers.IndexOf(go);
	}

	/// <summary>On defence, after the computer's snap: its QB takes the ball and, on a run, the runner takes the toss.</summary>
	public Match ComputerCarrier()
	{
		Defend().Do("collide ball comp5");
		for (int i = 0; i < 100 && Game.playType == "run" && Game.ballHolder != null; i++) Do("wait 0.02");
		if (Game.playType == "run") Do("collide ball " + Carrier());
		return this;
	}

	/// <summary>Calls a play from the menu and snaps it once the menu is gone.</summary>
	public Match Snap(int formation, int play)
	{
		return Do("click SelectFormation" + formation, "click SelectPlay" + play, "wait 0.3", "key space");
	}
}
