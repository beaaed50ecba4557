/*
 * Drives the daily-challenge flow through scripted Play sessions: each test types commands (click,
 * tap, wait, show) into a fresh Play, reads the printed screen text and checks app singletons such
 * as ItemStateMgr, GameModeMgr and AppMoneyData. Expectations depend on the machine's real current
 * date, so some steps are guarded for the month's last day or for a month with no hard day yet.
 * Calendar is the shared prefix that opens the daily panel before most scripts.
 */
using System;
using System.IO;
using System.Linq;
using Dialy;
using Klondike;
using Xunit;

public class DailyTests
{
    /// <summary>
    /// Read once when the class loads and shared by every test, so all date expectations follow the
    /// local clock.
    /// </summary>
    static readonly DateTime today = DateTime.Now;
    /// <summary>
    /// Script that opens the daily calendar and waits two seconds for it to settle; tests append
    /// more commands after a newline.
    /// </summary>
    const string Calendar = "click MainDailyItemUI\nwait 2";

    /// <summary>The day's cell in the calendar as show prints it (the cells stand in day order).</summary>
    static string Cell(string screen, int day)
    {
        // Splitting on each dayItemUI marker leaves the text before the first cell at index 0, so
        // day 1 is blocks[1] and day n is blocks[n]; the part before [colider] holds just that
        // cell's sprites and labels.
        var blocks = screen.Split("dayItemUI\n");
        return blocks[day].Split("[colider]")[0];
    }

    [Fact]
    public void TheBadgeShowsTodayWithItsRedDot()
    {
        using var play = new Play();
        var screen = play.Type("wait 2\nshow");
        // The badge's label holds today's day number as an unpadded integer, e.g. "5" on the
        // fifth.
        Assert.Contains("dayLabel: \"" + today.Day + "\"", screen);
        Assert.Contains("redDotObj", screen);
    }

    [Fact]
    public void TheCalendarShowsThisMonthAndSelectsToday()
    {
        using var play = new Play();
        var screen = play.Type(Calendar + "\nshow");
        // Exactly one dayItemUI line per day of the current month, e.g. 30 lines in a 30-day
        // month.
        Assert.Equal(DateTime.DaysInMonth(today.Year, today.Month), screen.Split('\n').Count(l => l.Trim() == "dayItemUI"));
        Assert.Contains("weekDay1: \"Sun\"", screen);
        Assert.Contains("yearLabel: \"" + today.Year + "\"", screen);
        // Today's cell is drawn selected right after the calendar opens.
        Assert.Contains("bgGreen", Cell(screen, today.Day));
        // Skipped on the month's last day, when no later cell exists to check or click.
        if (today.Day < DateTime.DaysInMonth(today.Year, today.Month))
        {
            Assert.Contains("bgBlack", Cell(screen, today.Day + 1));
            play.Type("click dayItemUI[" + (today.Day + 1) + "]/colider");
            // Clicking tomorrow's cell leaves the selection on today, so a future day cannot be
            // picked.
            Assert.Equal(today.Day, ItemStateMgr.Inst.selectedDay);
        }
    }

    [Fact]
    public void ThePlayButtonFollowsThePickedDay()
    {
        using var play = new Play();
        play.Type(Calendar);
        Assert.DoesNotContain("hardLabel", play.Type("click dayItemUI[1]/colider\nshow"));
        // Latest day up to today for which IsUseFlop3 holds, or 0 when none does; e.g. if it holds
        // for days 3 and 10 and today is the 12th, hard is 10.
        int hard = Enumerable.Range(1, today.Day).LastOrDefault(DialyPlayBuilder.IsUseFlop3);
        // Guarded because early in a month there may be no hard day to pick yet.
        if (hard > 0) Assert.Contains("hardLabel: \"Hard\"", play.Type("click dayItemUI[" + hard + "]/colider\nshow"));
    }

    [Fact]
    public void PlayDealsTheDaysGameAndRestartDealsItAgain()
    {
        using var play = new Play();
        play.Type(Calendar + "\nclick btnPlayUI\nwait 5");
        Assert.Equal(GameMode.Mode.DialyLeisure, GameModeMgr.Inst.currentMode);
        // Hard days draw three cards per stock tap, the other days one.
        Assert.Equal(DialyPlayBuilder.IsUseFlop3(today.Day) ? 3u : 1u, AppKlondikeModeMgr.Inst.current.data.flopPockerCount);
        // Table.Piles captures the whole layout so the restarted deal can be compared card for
        // card.
        var deal = Table.Piles();
        // One stock tap first makes the restart undo real progress; the message box then has to be
        // confirmed.
        play.Type("tap " + Table.At("close") + "\nwait 1\nclick btnRestartGame\nwait 1\nclick messageBoxUI/btnOk\nwait 5");
        // The restart deals the very same layout again, not a fresh shuffle.
        Assert.Equal(deal, Table.Piles());
        play.NoErrors();
    }

    [Fact]
    public void AWinIsRecordedAndPaidOnceAndTheDayShowsFinished()
    {
        using var play = new Play();
        play.Type(Calendar + "\nclick btnPlayUI\nwait 5");
        Table.Win(play);
        var screen = play.Show();
        Assert.Contains("dailyWinner", screen);
        Assert.Contains("finishDayLabel: \"1\"", screen);
        Assert.Contains("todayItemObj", screen);
        // The win is written to a per-year file named from "d" and the current year.
        Assert.True(File.Exists(Path.Combine(play.data, "d" + today.Year + ".dly")));
        var money = AppMoneyData.Inst.money;
        // 24 is the starting balance these tests rely on, so anything above it means the win paid.
        Assert.True(money > 24);
        screen = play.Type("click btnDailyHome\nwait 2\nshow");
        Assert.Contains("finishedSprite", Cell(screen, today.Day));
        Assert.Contains("finishDayLabel: \"1\"", screen);
        // A replay of the finished day pays nothing.
        play.Type("click dayItemUI[" + today.Day + "]/colider\nclick btnPlayUI\nwait 5");
        Table.Win(play);
        Assert.Equal(money, AppMoneyData.Inst.money);
        // Once today is finished, the main menu's badge loses its red dot.
        Assert.DoesNotContain("redDotObj", play.Type("click btnDailyHome\nwait 2\nclick DialyTopBarUI/btnBack\nwait 2\nshow"));
        play.NoErrors();
    }

    [Fact]
    public void BackAsksThenReturnsToTheCalendarAndBackAgainToTheMenu()
    {
        using var play = new Play();
        play.Type(Calendar + "\nclick btnPlayUI\nwait 5");
        Assert.Contains("Leave this daily game?", play.Type("click dailyTopBar/btnBack\nwait 0.5\nshow"));
        Assert.Contains("== scene dialy", play.Type("click messageBoxUI/btnOk\nwait 2\nshow"));
        // Leaving a game counts it as played in the DialyLeisure statistics.
        Assert.Equal(1u, AppStatisticsData.Inst.games[(int)GameMode.Mode.DialyLeisure].gamesPlayed);
        Assert.Contains("== scene main", play.Type("back\nwait 2\nshow"));
        play.NoErrors();
    }
}
