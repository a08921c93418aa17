using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void GameStartsWithSixUpcomingLettersAndHiddenPanelsThenC2Enters()
    {
        Host host = Play.Start(1, 7);
        host.Run("wait 0.02");
        string screen = host.Show();
        Assert.Matches(@"upcoming: [A-Z] \| [A-Z] \| [A-Z] \| [A-Z] \| [A-Z] \| <color=#DF013A>([A-Z])</color>", screen);
        Assert.DoesNotContain("canvas", screen);
        Assert.DoesNotContain("popup", screen);
        string next = System.Text.RegularExpressions.Regex.Match(screen, "<color=#DF013A>([A-Z])<").Groups[1].Value;

        host.Run("wait 4");
        Assert.Equal(next, Play.Letter("C2"));
        Assert.Equal("1216 360", Play.Pixel(Play.At("C2").x, Play.At("C2").y));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void TutorialStartsOnItsWelcomePanelWithC2AsF()
    {
        Host host = Play.Start(2, 7);
        host.Run("wait 4");
        Assert.Contains("canvas Game Rules Canvas: Hi!!! Welcome", host.Show());
        Assert.Equal("F", Play.Letter("C2"));
    }
}
