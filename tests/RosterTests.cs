/*
 * Checks that the three roster scripts give 31-row name tables for teams 0-31 and null outside
 * that range; the primary and backup scripts must also give a column-10 rating of 1-99 and a "w"
 * or "b" tag for each of rows 1-30.
 */
using Xunit;

public class RosterTests
{
	/// <summary>GameSetup builds each team from rows 1-30: ratings and names must pair up row by row.</summary>
	[Fact]
	public void EveryTeamHasThirtyOnePairedRowsAndUnknownTeamsHaveNone()
	{
		TeamRosterScript roster = new TeamRosterScript();
		TeamRosterScriptBackup backup = new TeamRosterScriptBackup();
		TeamRosterScript956State state = new TeamRosterScript956State();
		for (int team = 0; team < 32; team++)
		{
			// Checks the primary and backup scripts alike, pairing each one's stats and names for
			// the same team.
			foreach (var (stats, names) in new[] { (roster.GetTeamStats(team), roster.GetTeamNames(team)), (backup.GetTeamStats(team), backup.GetTeamNames(team)) })
			{
				Assert.Equal(31, stats.GetLength(0));
				Assert.Equal(31, names.GetLength(0));
				Assert.Equal("QB", names[1, 1]);
				// Row 0 is left out of the per-row checks.
				for (int row = 1; row < 31; row++)
				{
					Assert.InRange(stats[row, 10], 1, 99);
					Assert.Contains(names[row, 2], new[] { "w", "b" });
				}
			}
			// This script is checked for its names table only.
			Assert.Equal(31, state.GetTeamNames(team).GetLength(0));
			Assert.Equal("QB", state.GetTeamNames(team)[1, 1]);
		}
		// Team 32 is one past the looped range and -1 one below it; both must give null rather
		// than throw.
		Assert.Null(roster.GetTeamStats(32));
		Assert.Null(roster.GetTeamNames(-1));
		Assert.Null(backup.GetTeamStats(32));
		Assert.Null(backup.GetTeamNames(32));
		Assert.Null(state.GetTeamNames(32));
	}
}
