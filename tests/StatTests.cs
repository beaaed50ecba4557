/*
 * Checks the statistics scene and the debug tools through scripted Play sessions. A won Classics
 * game fills that mode's record, which is written to stat.dat and read back after Restart. A
 * merchant, reached by tapping btnBody three times, either sells a record wipe or pays coins for
 * watching an ad. In debug builds, five taps on the version label reveal a button into the debug
 * scene, whose controls change coins, the frame rate and ad readiness. Several tests read
 * AppMoneyData.Inst and AppStatisticsData.Inst directly rather than the screen.
 */
using System.IO;
using Klondike;
using UnityEngine;
using Xunit;

/// <summary>The statistics scene with its merchant, the version label and the debug scene.</summary>
public class StatTests
{
    /// <summary>
    /// Plays one Classics game to a win, then closes the new-game dialog so that later clicks reach
    /// the main menu; the waits give each scene change time to settle before the next click.
    /// </summary>
    static void WinAClassicsGame(Play play)
    {
        play.Type("click btnClassics\nwait 1\nclick btnStartGame\nwait 4");
        Table.Win(play);
        play.Type("click winner0/btnNewGame\nwait 1\nclick classicsNewGame/btnClose\nwait 2");
    }

    [Fact]
    public void StatisticsShowEachModesRecordAndCycleThroughTheModes()
    {
        using var play = new Play();
        WinAClassicsGame(play);
        // The scene opens on Leisure; btnLeft steps to Classics and then Daily, and btnRight steps
        // back to Classics.
        Assert.Contains("gameTypeLabel: \"Leisure\"", play.Type("click btnStatistics\nwait 1\nshow"));
        var screen = play.Type("click btnLeft\nshow");
        Assert.Contains("gameTypeLabel: \"Classics\"", screen);
        Assert.Contains("gamesWon: \"1\"", screen);
        // One game played and one game won gives 100%.
        Assert.Contains("winPercentage: \"100%\"", screen);
        Assert.Contains("gameTypeLabel: \"Daily\"", play.Type("click btnLeft\nshow"));
        Assert.Contains("gameTypeLabel: \"Classics\"", play.Type("click btnRight\nshow"));
        Assert.Contains("== scene main", play.Type("back\nwait 1\nshow"));
        Assert.Contains("== scene main", play.Type("click btnStatistics\nwait 1\nclick StatisticsMainUI/btnBack\nwait 1\nshow"));
    }

    [Fact]
    public void TheRecordIsSavedToStatDatAndReadBack()
    {
        var play = new Play();
        WinAClassicsGame(play);
        Assert.True(File.Exists(Path.Combine(play.data, "stat.dat")));
        using var again = play.Restart();
        // Records are indexed by the GameMode.Mode value cast to int; only Classics was played, so
        // Leisure stays at zero games played.
        var record = AppStatisticsData.Inst.games[(int)GameMode.Mode.Classics];
        Assert.Equal(1u, record.gamesWon);
        Assert.Equal(1u, record.gamesPlayed);
        Assert.Equal(0u, AppStatisticsData.Inst.games[(int)GameMode.Mode.Leisure].gamesPlayed);
    }

    [Fact]
    public void TheMerchantSellsARecordResetForTwoHundredCoins()
    {
        using var play = new Play();
        WinAClassicsGame(play);
        AppMoneyData.Inst.AddMoney(276);
        var screen = play.Type("click btnStatistics\nwait 1\nclick btnLeft\nclick btnBody\nclick btnBody\nclick btnBody\nwait 1\nshow");
        Assert.Contains("Shall I wipe this mode's record for 200 coins?", screen);
        screen = play.Type("click btnBuy\nwait 0.5\nshow");
        Assert.Contains("gamesWon: \"0\"", screen);
        // The starting 24 coins plus 276 make 300; the wipe costs 200, which leaves 100.
        Assert.Equal(300u - 200u, AppMoneyData.Inst.money);
    }

    [Fact]
    public void WithFewCoinsTheMerchantPaysFiftyForAnAdThenHasNoWay()
    {
        using var play = new Play();
        var screen = play.Type("click btnStatistics\nwait 1\nclick btnBody\nclick btnBody\nclick btnBody\nwait 1\nshow");
        Assert.Contains("Short of coins? Watch an ad for 50 coins.", screen);
        play.Type("click earnMoneyWatchAds\nwait 1\nclick btnGetMoney\nwait 0.5");
        // Watching the ad adds 50 to the starting 24.
        Assert.Equal(24u + 50u, AppMoneyData.Inst.money);
        // The ad has just been watched: nothing to offer, and the merchant leaves by itself.
        Assert.Contains("There is no way now.", play.Type("click btnBody\nclick btnBody\nclick btnBody\nwait 1\nshow"));
        Assert.DoesNotContain("merchantUI", play.Type("wait 3\nshow"));
    }

    const string FiveTaps = "click VersionCtrlUI\nclick VersionCtrlUI\nclick VersionCtrlUI\nclick VersionCtrlUI\nclick VersionCtrlUI";

    /// <summary>Five taps toggle the debug button (its shown state outlives a scene, as a static does).</summary>
    static void OpenDebug(Play play)
    {
        if (!play.Show().Contains("[btnDebug]")) play.Type(FiveTaps);
        play.Type("click btnDebug\nwait 1");
    }

    [Fact]
    public void TheVersionLabelOpensTheDebugSceneOnlyInDebug()
    {
        using (var play = new Play())
        {
            var shown = play.Show();
            Assert.Contains("versionValueLabel: \"Version:  1.0\"", shown);
            Assert.DoesNotContain("[VersionCtrlUI]", shown);
        }
        using var debug = new Play(debug: true);
        bool before = debug.Show().Contains("[btnDebug]");
        // The toggle is checked against the state seen before tapping rather than a fixed value,
        // because the button may already be shown when this Play starts.
        Assert.NotEqual(before, debug.Type(FiveTaps + "\nshow").Contains("[btnDebug]"));
        OpenDebug(debug);
        Assert.Contains("== scene debug", debug.Show());
    }

    [Fact]
    public void TheDebugSceneAddsCoinsSetsTheFrameRateAndShowsTheAdCounts()
    {
        var play = new Play(debug: true);
        OpenDebug(play);
        // btnAddMoney raises the starting 24 coins to 3024.
        Assert.Contains("moneyValueLabel: \"3024\"", play.Type("click btnAddMoney\nwait 1\nshow"));
        OpenDebug(play);
        var screen = play.Type("set showFpsCheckbox on\nset fpsCountPopupList low\nclick btnStat\nwait 0.5\nshow");
        Assert.Contains("statUI", screen);
        Assert.Contains("ready1: \"True\"", screen);
        Assert.Contains("list English of [English]", screen);
        // After btnZero the money label reads the starting 24 again.
        Assert.Contains("moneyValueLabel: \"24\"", play.Type("click btnZero\nwait 1\nshow"));
        using var again = play.Restart();
        // The low frame-rate choice is still in effect after Restart, as a target of 15 frames per
        // second.
        Assert.Equal(15, Application.targetFrameRate);
    }

    [Fact]
    public void TheFrameRateReadoutShowsWhileItsToggleIsOn()
    {
        using var play = new Play(debug: true);
        OpenDebug(play);
        Assert.Contains("frame-rate readout", play.Type("set showFpsCheckbox on\nshow"));
        Assert.DoesNotContain("frame-rate readout", play.Type("set showFpsCheckbox off\nshow"));
    }

    [Fact]
    public void TheAdsDebugButtonHandsTheAdsToAdsDebug()
    {
        using var play = new Play(debug: true);
        OpenDebug(play);
        play.Type("click btnAdsDebug\nwait 1");
        // With the rewarded ad marked not ready and only the starting coins, below the 200-coin
        // price, the merchant has neither a sale nor an ad to offer.
        AdsDebug.Inst.typeReadys[(int)AdsMgr.AdsType.Rewarded] = false;
        Assert.Contains("There is no way now.", play.Type("click btnStatistics\nwait 1\nclick btnBody\nclick btnBody\nclick btnBody\nwait 1\nshow"));
    }
}
