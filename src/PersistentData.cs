/*
 * Keeps one component alive across scene loads as the static pd. It carries team indices,
 * difficulty, game type, version string, season data and the last scores that other scenes read
 * and write.
 */
using System;
using UnityEngine;

public class PersistentData : MonoBehaviour
{
	public int userTeamIndex;
	public int compTeamIndex;
	public int difficulty;
	public string gameType;
	public bool userIsHome;
	public static PersistentData pd;
	public string saveSlot;
	public int seasonWeek;
	public int userScore;
	public int compScore;
	public bool simulateWeek;
	public string version;

	private void Awake()
	{
		// The first instance registers itself and survives scene changes. Any later copy destroys
		// its own game object, so pd keeps the first instance's values, and only that first one
		// has simulateWeek cleared here.
		if (PersistentData.pd == null)
		{
			UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
			this.simulateWeek = false;
			PersistentData.pd = this;
		}
		else if (PersistentData.pd != this)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
