/*
 * Checks three daily-mode rules against the running game. First, the day file records finished
 * days per loaded year and keeps them across a restart. Second, draw-three applies on a fixed set
 * of days of the month. Third, the month reward pays at the tiers the cases list.
 */
using Dialy;
using Klondike;
using Xunit;

/// <summary>The rules the daily jobs rest on.</summary>
public class DailyRuleTests
{
    [Fact]
    public void TheDayFileKeepsFinishedDaysPerYearAcrossAStart()
    {
        var play = new Play();
        AppDialySaver.Inst.Load(2025);
        AppDialySaver.Inst.OnFinishedDay(2025, 2, 28);
        AppDialySaver.Inst.Load(2024);
        Assert.False(AppDialySaver.Inst.GetDayFinishState(2024, 2, 28));
        // A day of another year than the one loaded is not recorded.
        AppDialySaver.Inst.OnFinishedDay(2025, 3, 1);
        // The days are read back after play.Restart, so the asserts below see only what was kept
        // across the start.
        using var again = play.Restart();
        AppDialySaver.Inst.Load(2025);
        Assert.True(AppDialySaver.Inst.GetDayFinishState(2025, 2, 28));
        Assert.False(AppDialySaver.Inst.GetDayFinishState(2025, 3, 1));
        Assert.False(AppDialySaver.Inst.GetDayFinishState(2026, 2, 28));
    }

    [Fact]
    public void DrawThreeOnTheHardDaysOnly()
    {
        var hard = new[] { 4, 9, 12, 17, 21, 26, 31 };
        for (int day = 1; day <= 31; day++)
            Assert.Equal(System.Array.IndexOf(hard, day) >= 0, DialyPlayBuilder.IsUseFlop3(day));
    }

    [Theory]
    [InlineData(6, 31, DailyWinRewardLogic.MonthReason.Day7, 25u)]
    [InlineData(13, 31, DailyWinRewardLogic.MonthReason.Day14, 60u)]
    [InlineData(20, 31, DailyWinRewardLogic.MonthReason.Day21, 100u)]
    [InlineData(29, 30, DailyWinRewardLogic.MonthReason.All, 200u)]
    [InlineData(7, 31, DailyWinRewardLogic.MonthReason.None, 0u)]
    public void TheMonthPaysAtSevenFourteenTwentyOneAndAllDays(int finished, int days, DailyWinRewardLogic.MonthReason reason, uint money)
    {
        using var play = new Play();
        // The script clicks into the daily screen and starts play, waiting between steps, before
        // the info fields are overwritten by hand.
        play.Type("click MainDailyItemUI\nwait 2\nclick btnPlayUI\nwait 4");
        var info = AppDialyInfoLeisure.Inst;
        info.finishDayInMonth = finished;
        info.totalDayInMonth = days;
        // A flopCount of 3 makes this a draw-three win, which the coin range checked below depends
        // on.
        info.flopCount = 3;
        var logic = new DailyWinRewardLogic();
        logic.BuildReward();
        Assert.Equal(reason, logic.monthReason);
        Assert.Equal(money, logic.rewardMonthMoney);
        // Draw-three days pay 10 to 14 coins and at least one call.
        Assert.InRange(logic.rewardMoney, 10u, 14u);
        Assert.True(logic.rewardCall >= 1);
    }
}
