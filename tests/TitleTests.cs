/*
 * Drives the title scene. Play opens the game, Tutorial and its menu button lead back to the title
 * with the same GlobalGameManager, and Quit sets Host.Quit. The logo's rise is also timed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleTests
{
    [Fact]
    public void PlayOpensTheGameOnDayOneAndTheDayStartsThreeSecondsLater()
    {
        Play.Title();
        Example.Run("button play");
        Assert.Equal("Game", Host.Scene);
        Assert.Contains("text Day panel: Day 1\n", Example.Show());
        Example.Run("wait 2.5");
        Assert.DoesNotContain("Day 1", Example.Show());
        // Between the day panel hiding and the day starting, the clock is empty.
        Assert.Equal("", Host.Live<ActionManager>().Single().Clock.text);
        Example.Run("wait 0.6");
        // The clock starts at 5:00 and may already have ticked to 4:59.
        Assert.Matches("text Clock: 0(5:00|4:59)\n", Example.Show());
    }

    [Fact]
    public void TheTutorialsCircleFadesOutAndInAndItsButtonGoesBackToTheTitle()
    {
        Play.Title();
        var manager = GlobalGameManager.Instance;
        Example.Run("button tutorial");
        Example.Run("wait 1.9");
        // The circle's alpha is near zero at 1.9 s and back above 0.3 one second later.
        Assert.True(Host.Live<RawImage>().Single().color.a < 0.1f);
        Example.Run("wait 1");
        Assert.True(Host.Live<RawImage>().Single().color.a > 0.3f);
        Example.Run("button menu");
        Assert.Equal("Title", Host.Scene);
        Assert.Same(manager, Host.Live<GlobalGameManager>().Single());
    }

    [Fact]
    public void QuitEndsTheRun()
    {
        Play.Title();
        Example.Run("button quit");
        Assert.True(Host.Quit);
    }

    [Fact]
    public void TheLogoRisesOnTheBeat()
    {
        Play.Title();
        var logo = Host.Live<SubirConMúsica>().Single().transform;
        Example.Run("wait 1");
        // The logo holds at -1080 for the first second, then climbs to about -810 by 1.5 s.
        Assert.Equal(-1080, logo.localPosition.y);
        Example.Run("wait 0.5");
        Assert.InRange(logo.localPosition.y, -815, -805);
    }
}
