/*
 * Drives the game through Play, a scripted session whose Type runs newline-separated commands such
 * as click, wait, back and show and returns what show printed. The tests check three things: the
 * main menu on start, the quit prompt that back raises, and that the daily sign-in reward survives
 * a restart.
 */
using System;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartOpensTheMainMenu()
    {
        using var play = new Play();
        var screen = play.Show();
        Assert.Contains("== scene main", screen);
        Assert.Contains("moneyValueLabel: \"24\"", screen);
        Assert.Contains("callValueLabel: \"5\"", screen);
        // The day label follows the local clock, so the expected text is built from today's day of
        // the month.
        Assert.Contains("dayLabel: \"" + DateTime.Now.Day + "\"", screen);
        Assert.Contains("Version:  1.0", screen);
        foreach (var button in new[] { "btnKids", "btnClassics", "btnLeisure", "btnSetting", "btnStatistics" })
            Assert.Contains("[" + button + "]", screen);
    }

    [Fact]
    public void BackAsksToQuitAndCancelKeepsPlaying()
    {
        using var play = new Play();
        Assert.Contains("Quit the game?", play.Type("back\nshow"));
        Assert.DoesNotContain("Quit the game?", play.Type("click messageBox/btnCancle\nshow"));
        play.Type("back\nclick messageBox/btnConfirm");
        Assert.False(play.Running);
    }

    [Fact]
    public void SignInRewardIsSavedAndReadBackAndNotOfferedAgainThatDay()
    {
        var play = new Play();
        Assert.Contains("signInUI", play.Type("wait 3\nshow"));
        var screen = play.Type("click signInUI/btnAcquire\nwait 1\nclick acquireUI/btnAcquire\nwait 2\nshow");
        // 29 is the starting 24 coins plus the 5 coins the sign-in reward adds in this run.
        Assert.Contains("moneyValueLabel: \"29\"", screen);
        play.Type("back\nclick messageBox/btnConfirm");
        using var again = play.Restart();
        screen = again.Type("wait 3\nshow");
        Assert.Contains("moneyValueLabel: \"29\"", screen);
        Assert.DoesNotContain("signInUI", screen);
    }
}
