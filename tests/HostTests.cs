using Xunit;

public class HostTests
{
	[Fact]
	public void SplashLoadsTheTitleScreenAfterFourSeconds()
	{
		Session s = new Session();
		Assert.Equal(new[] { "scene Splash" }, s.Lines);
		s.Do("wait 4");
		Assert.Contains("scene Title Screen", s.Lines);
	}
}
