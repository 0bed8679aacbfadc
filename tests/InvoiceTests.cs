/*
 * Ends a day with the counters set by hand and reads the invoice screen. It then follows Continue
 * either into the next day or, when savings fall below zero, into the game-over scene and back
 * through the menu to a fresh game. Example.Show returns the screen as lines such as "text name:
 * value".
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class InvoiceTests
{
    [Fact]
    public void TheInvoiceSumsTheDayUpAndContinueStartsTheNextDayWithTheSavings()
    {
        var manager = Play.Game();
        var game = GlobalGameManager.Instance;
        game.Savings = 5;
        game.CurrentDayGivenObject = 10;
        game.CurrentDayGetObject = 2;
        game.WrongItemIncidence = 1;
        game.IItemMissplacedIncidence = 1;
        game.CurrentDayIncidences.AddRange(new[]{"You have given the wrong item to a customer", "Illegal object outside the illegal shelf, Bat"});
        Play.EndDay(manager);
        var screen = Example.Show();
        // Each line holds a label, an amount and a colour. 10 given at 10$ is 100$ and 2 taken at
        // 2$ is 4$, while each incidence costs 20$ and living costs 50$, so 100 + 4 - 20 - 20 - 50
        // = +14 and savings become 5 + 14 = 19.
        foreach (var line in new[]{"day: Day 1", "givenObj: 10x10$ (green)", "takenObj: 2x2$", "haveThatItem: 0$", "iItemGiven: 0$", "wrongItem: -20$", "iItemMissplaced: -20$", "lifeExpenses: -50$ (red)", "total: +14$ (green)", "savings: 19$ (green)"})
        {
            Assert.Contains("text " + line + "\n", screen);
        }
        // The two incidences also show as live slips.
        Assert.Equal(2, Host.Live<Incidence>().Count());
        Example.Run("button continue");
        Assert.Contains("text Day panel: Day 2\n", Example.Show());
        Assert.Equal(19, game.Savings);
    }

    [Fact]
    public void BelowZeroTheGameIsOverAndItsButtonLeadsToANewGame()
    {
        Play.EndDay(Play.Game());
        // With nothing earned, only the 50$ living costs remain, taking savings from 0 to -50.
        Assert.Contains("text total: -50$ (red)\ntext savings: -50$ (red)\n", Example.Show());
        Example.Run("button continue");
        Assert.Equal("GameOver", Host.Scene);
        // The title spells itself out over time: one letter after 1.3 s and the full words by
        // about 11 s, with no menu button at 4.9 s.
        Example.Run("wait 1.3");
        var screen = Example.Show();
        Assert.Contains("text Game: G\n", screen);
        Assert.Contains("sprite game over icon", screen);
        Example.Run("wait 3.6");
        Assert.DoesNotContain("button menu", Example.Show());
        Example.Run("wait 6");
        Assert.Contains("text Game: GAME\ntext Over: OVER\n", Example.Show());
        Example.Run("button menu");
        Example.Run("button play");
        Assert.Contains("text Day panel: Day 1\n", Example.Show());
        // A new game starts savings again at 0.
        Assert.Equal(0, GlobalGameManager.Instance.Savings);
    }
}
