/*
 * Drives a new session from the splash, through the title screen four seconds later, into team
 * selection, and checks each printed line in order.
 */
using Xunit;

public class HostTests
{
	[Fact]
	public void FromTheSplashTheTitleScreenLoadsAfterFourSecondsAndQuickMatchOpensTeamSelection()
	{
		Session s = new Session().Do("wait 4", "show", "click PlayQuickMatch", "wait 1", "show");
		Assert.Equal(new[] { "scene Splash", "scene Title Screen", "audio MenuMusic menuMusic", "in scene Title Screen",
			"scene Team Selection", "in scene Team Selection", "label instructions: SELECT YOUR TEAM" }, s.Lines);
	}
}
