using Xunit;

public class LogoTests
{
	[Fact]
	public void LogoFadesThenLoadsTheNamedLevelAndTheMoviePlays()
	{
		var run = new HostRun().Run(@"
levels Logo StartPage
object Logo LogoStartScript
set Logo.LogoStartScript.Stagename StartPage
object blacktransition GUITexture fadetexture
set blacktransition.GUITexture.enabled false
set blacktransition.fadetexture.Glowtexture blacktransition
set blacktransition.fadetexture.whitetoblack false
object Movie videoplay AudioSource
run 1.9
print blacktransition.GUITexture.enabled
run 0.2
print blacktransition.GUITexture.enabled
run 2.8
print Application.loadedLevelName
run 0.3
print Application.loadedLevelName
");
		Assert.Contains("movie OpeningVideo.mp4", run.Lines);
		Assert.Equal("True", run.Value("blacktransition.GUITexture.enabled"));
		Assert.Equal("StartPage", run.Value("Application.loadedLevelName"));
		Assert.DoesNotContain("error", run.Output);
	}
}
