/*
 * Plays Klondike through Play scripts: each test opens a mode from the main menu, often replaces
 * the deal with Table.Layout, then taps, drags or clicks and checks piles, the printed screen and
 * the app singletons. Layout strings name zones (putN columns, close stock, open waste, collectN
 * foundations, userN call slots) and write a card as a suit letter from "brmf" plus a two-digit
 * rank, an underscore marking a face-down card. Table.Cards prints a zone in the same form, so
 * expectations read like layouts. Each test ends with NoErrors, so a logged error fails it even
 * when every assert passes.
 */
using System.Linq;
using Klondike;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Starts a Classics game with the default draw and waits four seconds for the dealing
    /// animation to end.
    /// </summary>
    const string Classics = "click btnClassics\nwait 1\nclick btnStartGame\nwait 4";
    /// <summary>
    /// The same start for Leisure, the mode that pays coins and offers calls in the tests below.
    /// </summary>
    const string Leisure = "click btnLeisure\nwait 1\nclick btnStartGame\nwait 4";

    /// <summary>
    /// Number of cards currently in the named zone.
    /// </summary>
    static int Count(string zone) { return Table.Zone(zone).GetPockerCount(); }

    [Fact]
    public void ClassicsOffersDrawOneOrThreeThenDeals()
    {
        using var play = new Play();
        var screen = play.Type("click btnClassics\nwait 1\nshow");
        Assert.Contains("[btnFlop1]", screen);
        Assert.Contains("[btnFlop3]", screen);
        play.Type("click btnFlop3\nclick btnStartGame\nwait 4");
        // Column i holds i + 1 cards: i face-down ones then one face-up, e.g. put2 prints two
        // underscore cards followed by a plain one.
        for (int i = 0; i < 7; i++)
        {
            Assert.Equal(i + 1, Count("put" + i));
            Assert.Matches("^(_\\w+ ){" + i + "}[brmf]\\d\\d$", Table.Cards("put" + i));
        }
        // 52 cards less the 28 dealt to the columns leaves 24 in the stock.
        Assert.Equal(24, Count("close"));
        Assert.Equal(3u, AppKlondikeModeMgr.Inst.current.data.flopPockerCount);
        // The seven columns fit the screen's width, with room at the sides and between them.
        Assert.True(KlondikeLayout.Inst.edgeWidth > 0 && KlondikeLayout.Inst.pockerSpace > 0);
        play.NoErrors();
    }

    [Fact]
    public void TheDealIsSkippedWithATap()
    {
        using var play = new Play();
        // Only 0.2 s after the start, the tap has already brought the full deal into place.
        play.Type("click btnClassics\nwait 1\nclick btnStartGame\ntap 540 900\nwait 0.2");
        Assert.Equal(24, Count("close"));
        Assert.Equal(7, Count("put6"));
        play.NoErrors();
    }

    [Fact]
    public void TappingTheStockDealsAndTheEmptyStockTurnsTheWasteBack()
    {
        using var play = new Play();
        play.Type("click btnClassics\nwait 1\nclick btnFlop3\nclick btnStartGame\nwait 4");
        // Draw three: one stock tap moves three cards to the waste.
        play.Type("tap " + Table.At("close") + "\nwait 1");
        Assert.Equal(3, Count("open"));
        // This leaves the stock empty, so the next tap turns the four waste cards back into it.
        Table.Layout("put0: r07; put1: b06; open: m05 f05 b09 r09", "put6");
        play.Type("tap " + Table.At("close") + "\nwait 1");
        Assert.Equal(4, Count("close"));
        Assert.Equal(0, Count("open"));
        play.NoErrors();
    }

    [Fact]
    public void TapSendsACardToItsBestPlaceAndTurnsTheExposedCard()
    {
        using var play = new Play();
        play.Type(Classics);
        // m06 fits on r07 (other colour, one lower), r01 is an ace for a foundation and f09 fits
        // nowhere.
        Table.Layout("put0: r07; put1: _b03 m06; put2: r01; put3: f09");
        play.Type("tap " + Table.At("put1") + "\nwait 1");
        // A tap moves the column's top card to its best legal place, and the face-down b03 beneath
        // turns up.
        Assert.Equal("r07 m06", Table.Cards("put0"));
        Assert.Equal("b03", Table.Cards("put1"));
        play.Type("tap " + Table.At("put2") + "\nwait 1");
        // The ace may land on any empty foundation, so all four are joined before comparing.
        Assert.Equal("r01", Table.Cards("collect0") + Table.Cards("collect1") + Table.Cards("collect2") + Table.Cards("collect3"));
        // Column to column scores 0 and column to foundation 10 (see RuleTests), so the other 5 of
        // the 15 comes with turning b03 over.
        Assert.Contains("scoreValueLabel: \"15\"", play.Show());
        // f09 has nowhere to go: it shakes and stays.
        play.Type("tap " + Table.At("put3"));
        // Read before any wait, while the shake is still running.
        Assert.True(Table.Zone("put3").behaviorMgr.shake.isShaking);
        play.Type("wait 1");
        Assert.Equal("f09", Table.Cards("put3"));
        play.NoErrors();
    }

    [Fact]
    public void DragLandsALegalDropAndSendsBackAnIllegalOneWithTheTip()
    {
        using var play = new Play();
        play.Type(Classics);
        Table.Layout("put0: r07; put1: _b03 m06 f05; put2: r09");
        // With an index, Table.At picks a card inside a column: index 1 is m06, so m06 and f05
        // move together.
        play.Type("drag " + Table.At("put1", 1) + " " + Table.At("put0") + "\nwait 1");
        Assert.Equal("r07 m06 f05", Table.Cards("put0"));
        // The refused card springs back to put2, and the tip names the colour rule.
        var screen = play.Type("drag " + Table.At("put2") + " " + Table.At("put0") + "\nwait 1\nshow");
        Assert.Equal("r09", Table.Cards("put2"));
        Assert.Contains("A column takes a card of the other colour.", screen);
        // Ticking doNotShowAgain before closing the tip keeps it hidden for the same illegal drag.
        screen = play.Type("set doNotShowAgain on\nclick warnningTipsUI/btnClose\ndrag " + Table.At("put2") + " " + Table.At("put0") + "\nwait 1\nshow");
        Assert.DoesNotContain("warnningTipsUI", screen);
        play.NoErrors();
    }

    [Fact]
    public void UndoReversesAMoveAndItsTurnOver()
    {
        using var play = new Play();
        play.Type(Classics);
        Table.Layout("put0: r07; put1: _b03 m06; open: b01");
        // Undo takes back both the move and the turn-over of b03, so the score returns to 0 as
        // well.
        play.Type("tap " + Table.At("put1") + "\nwait 1\nclick classicsBottomBar/btnUndo\nwait 1");
        Assert.Equal("r07", Table.Cards("put0"));
        Assert.Equal("_b03 m06", Table.Cards("put1"));
        Assert.Contains("scoreValueLabel: \"0\"", play.Show());
        // A move from the waste gives its points back too.
        play.Type("tap " + Table.At("open") + "\nwait 1\nclick classicsBottomBar/btnUndo\nwait 1");
        Assert.Equal("b01", Table.Cards("open"));
        Assert.Contains("scoreValueLabel: \"0\"", play.Show());
        play.NoErrors();
    }

    [Fact]
    public void HintShowsASuggestedMove()
    {
        using var play = new Play();
        play.Type(Classics);
        Table.Layout("put0: r07; put1: _b03 m06");
        Assert.Contains("hint m06", play.Type("click btnHint\nwait 0.3\nshow"));
        play.NoErrors();
    }

    [Fact]
    public void ScoreAndClockFollowTheGame()
    {
        using var play = new Play();
        play.Type(Classics);
        // With no move made yet, the clock still reads 00:00 after two seconds.
        Assert.Contains("timeValueLabel: \"00:00\"", play.Type("wait 2\nshow"));
        Table.Layout("put0: r07; open: m06; put2: f01");
        // m06 from the waste onto r07 scores 5, then the ace f01 to a foundation scores 10, giving
        // 15.
        play.Type("tap " + Table.At("open") + "\nwait 1\ntap " + Table.At("put2") + "\nwait 2");
        var screen = play.Show();
        Assert.Contains("scoreValueLabel: \"15\"", screen);
        Assert.DoesNotContain("timeValueLabel: \"00:00\"", screen);
        play.NoErrors();
    }

    [Fact]
    public void AutoSolveShowsOnceAllIsOpenAndFinishesTheGame()
    {
        using var play = new Play();
        play.Type(Classics);
        // Every column card is face up, and the tap sends f10 from put2 to its foundation.
        Table.Layout(Table.Foundations(10, 10, 10, 9) + "; put0: b13 r12 b11; put1: r13 b12 r11; put2: m13 f12 m11 f10; put3: f13 m12 f11");
        var screen = play.Type("tap " + Table.At("put2") + "\nwait 1\nshow");
        Assert.Contains("[btnAutoSolve]", screen);
        // Auto-solve gets six seconds to play out; btnHappy then dismisses the celebration so the
        // result can be read.
        play.Type("click btnAutoSolve\nwait 6\nclick btnHappy\nwait 2");
        Assert.True(KlondikeGameResultMgr.Inst.isWin);
        play.NoErrors();
    }

    [Fact]
    public void WinCelebratesThenShowsTheWinnerDialogAndRecordsTheGame()
    {
        using var play = new Play();
        play.Type(Classics);
        var record = AppStatisticsData.Inst.games[(int)GameMode.Mode.Classics];
        // Sets a score record of 30 and a best time of 1 so the win beats the score record but not
        // the time record.
        record.SetHighScore(30);
        record.SetBestTime(1);
        Table.Win(play, false);
        // The celebration waits on btnHappy before the winner dialog is shown.
        Assert.Contains("[btnHappy]", play.Show());
        var screen = play.Type("click btnHappy\nwait 2\nshow");
        Assert.Contains("winner0", screen);
        Assert.Contains("scoreLabel: \"40\"", screen);
        Assert.Equal(1u, record.gamesWon);
        // The record keeps the winning move's points; only the beaten record is marked.
        Assert.Equal(40u, record.highScore);
        Assert.Contains("scoreBreakRecord", screen);
        Assert.DoesNotContain("timeBreakRecord", screen);
        // New game from the winner dialog returns to the panel with the start button.
        Assert.Contains("[btnStartGame]", play.Type("click winner0/btnNewGame\nwait 1\nshow"));
        play.Type("click btnStartGame\nwait 4");
        Assert.Equal(24, Count("close"));
        play.NoErrors();
    }

    [Fact]
    public void LeisureWinPaysCoins()
    {
        using var play = new Play();
        play.Type(Leisure);
        Table.Win(play);
        var screen = play.Show();
        Assert.Contains("winner1", screen);
        // More than the 24 starting coins, so the Leisure win paid.
        Assert.True(AppMoneyData.Inst.money > 24);
        Assert.Contains("== scene main", play.Type("click winner1/btnHome\nwait 2\nshow"));
        play.NoErrors();
    }

    [Fact]
    public void DeadGameOffersRestartUndoAndLeisure()
    {
        using var play = new Play();
        play.Type("click btnClassics\nwait 1\nclick btnFlop3\nclick btnStartGame\nwait 4");
        Table.Dead();
        // Thirty taps at a fixed screen point, half a second apart, run the play on until the
        // stuck-game choices appear.
        for (int i = 0; i < 30; i++) play.Type("tap 1010 1656\nwait 0.5");
        var screen = play.Show();
        foreach (var button in new[] { "btnRestart", "btnUnDo", "btnGoKK" }) Assert.Contains("[" + button + "]", screen);
        play.NoErrors();
    }

    [Fact]
    public void AMoveThatFreesAnEarlierDrawKeepsTheGameAlive()
    {
        using var play = new Play();
        play.Type("click btnClassics\nwait 1\nclick btnFlop1\nclick btnStartGame\nwait 4");
        // Waste b06 f03; b06 fits r07 once the king leaves it; the rest lies face down under m09.
        var cards = Table.AllCards();
        var z = KlondikeZoneMgr.Inst;
        // Take removes each named card from the pool; r07 goes in first with the king on top of
        // it.
        Table.Put(z.putZones[0], new[] { Table.Take(cards, PockerCardLogic.Suit.Hearts, 7), Table.Take(cards, PockerCardLogic.Suit.Spades, 13) });
        Table.Put(z.openZone, new[] { Table.Take(cards, PockerCardLogic.Suit.Spades, 6), Table.Take(cards, PockerCardLogic.Suit.Square, 3) });
        var top = Table.Take(cards, PockerCardLogic.Suit.Plum, 9);
        // All remaining cards go in face down (false), then m09 face up on top of them.
        Table.Put(z.putZones[6], cards, false);
        Table.Put(z.putZones[6], new[] { top });
        Table.Flush();
        string tapStock = "tap " + Table.At("close") + "\nwait 1\n";
        play.Type(tapStock + tapStock + "tap " + Table.At("put0") + "\nwait 1");
        // No btnGoKK after the next draw: with the king moved off r07, b06 can now be played, so
        // the game is not judged dead.
        Assert.DoesNotContain("[btnGoKK]", play.Type(tapStock + "show"));
        // Drawing on until b06 is the waste's top card, a tap plays it onto r07.
        play.Type(tapStock + tapStock + "tap " + Table.At("open") + "\nwait 1");
        Assert.Equal("r07 b06", Table.Cards("put0"));
        play.NoErrors();
    }

    [Fact]
    public void NewGameDuringAGameAsksFirst()
    {
        using var play = new Play();
        play.Type(Classics);
        Table.Layout("put0: r07; put1: _b03 m06");
        play.Type("tap " + Table.At("put1") + "\nwait 1");
        // Once a move has been made, New game asks for confirmation first.
        Assert.Contains("Start a new game?", play.Type("click classicsBottomBar/btnNewGame\nwait 0.5\nshow"));
        play.NoErrors();
    }

    [Fact]
    public void BackSavesTheGameAndTheModeResumesIt()
    {
        using var play = new Play();
        play.Type(Classics);
        play.Type("tap " + Table.At("close") + "\nwait 1");
        // After one stock tap the layout differs from a fresh deal, so a matching reload proves
        // the saved game came back.
        var piles = Table.Piles();
        Assert.Contains("== scene main", play.Type("back\nwait 2\nshow"));
        Assert.True(System.IO.File.Exists(System.IO.Path.Combine(play.data, "classics.sav")));
        // Clicking the mode alone, with no start button, resumes the saved game.
        play.Type("click btnClassics\nwait 3");
        Assert.Equal(piles, Table.Piles());
        play.NoErrors();
    }

    [Fact]
    public void LeisureCallOpensASlotThatTakesACardOfItsSuit()
    {
        using var play = new Play();
        play.Type(Leisure);
        var screen = play.Type("click callFunctionUI/btnCall\nwait 2\nshow");
        Assert.Contains("Your first call is free!", screen);
        // The opened slot is the one userZones entry marked active; its acceptSuit picks the suit
        // letter by its index in "brmf".
        var slot = KlondikeZoneMgr.Inst.userMgr.userZones.First(u => u.isActive);
        var code = "brmf"[(int)slot.acceptSuit];
        Table.Layout("put0: " + code + "04; put1: " + code + "03");
        // Slot zones are named by index, e.g. user2 for userZones[2].
        var name = "user" + System.Array.IndexOf(KlondikeZoneMgr.Inst.userMgr.userZones, slot);
        play.Type("drag " + Table.At("put0") + " " + Table.At(name) + "\nwait 1");
        Assert.Equal(code + "04", Table.Cards(name));
        play.NoErrors();
    }

    [Fact]
    public void WithoutCallItemsTheNoCallDialogSellsOneForCoinsOrAnAd()
    {
        using var play = new Play();
        play.Type(Leisure);
        // Calls are free until two games have been won with one.
        AppBeginnerData.Inst.SetUsedCall();
        AppBeginnerData.Inst.SetWinOnUseCall(12);
        // Spends every call held, so the button must open the no-call dialog.
        AppMoneyData.Inst.SubCall(AppMoneyData.Inst.call);
        AppMoneyData.Inst.AddMoney(100);
        Assert.Contains("noEnoughCallUI", play.Type("click callFunctionUI/btnCall\nwait 1\nshow"));
        play.Type("click useMoney\nwait 1");
        // 24 starting coins plus 100, less 30 for the call, leaves 94.
        Assert.Equal(124u - 30u, AppMoneyData.Inst.money);
        // Or an ad (the stand-in plays it at once) gives one.
        AppMoneyData.Inst.SubCall(AppMoneyData.Inst.call);
        Assert.Contains("acquireCallUI", play.Type("click callFunctionUI/btnCall\nwait 1\nclick useWatchAds\nwait 1\nshow"));
        play.Type("click acquireCallUI/btnAcquire\nwait 1");
        // The ad route adds one call and leaves the 94 coins as they were.
        Assert.Equal(1u, AppMoneyData.Inst.call);
        Assert.Equal(94u, AppMoneyData.Inst.money);
        play.NoErrors();
    }

    [Fact]
    public void KidsDealsFortyCardsAndAnEmptyColumnTakesOnlyATen()
    {
        using var play = new Play();
        // Kids deals at once without the start button and always draws one.
        Assert.DoesNotContain("btnStartGame", play.Type("click btnKids\nwait 4\nshow"));
        Assert.Equal(1u, AppKlondikeModeMgr.Inst.current.data.flopPockerCount);
        // 40 cards in all across the seven columns and the stock.
        Assert.Equal(40, Enumerable.Range(0, 7).Sum(i => Count("put" + i)) + Count("close"));
        Table.Layout("put0: r09 b10; put1: f10");
        // Index 0 is r09, so r09 and b10 move as one stack; its base is not a ten, so empty put6
        // refuses it.
        var screen = play.Type("drag " + Table.At("put0", 0) + " " + Table.At("put6") + "\nwait 1\nshow");
        Assert.Equal("r09 b10", Table.Cards("put0"));
        Assert.Contains("An empty column takes only a 10.", screen);
        play.Type("click warnningTipsUI/btnClose\ntap " + Table.At("put1") + "\nwait 1");
        // A lone ten does move on a tap, leaving put1 empty.
        Assert.Equal("", Table.Cards("put1"));
        play.NoErrors();
    }

    [Fact]
    public void SettingsPauseTheClockAndTheHandSettingMovesThePiles()
    {
        using var play = new Play();
        play.Type(Classics);
        play.Type("tap " + Table.At("close") + "\nwait 1");
        var before = Table.Zone("close").GetPosition().x;
        // Keeps the clock line as it reads when settings open.
        var time = play.Type("click classicsBottomBar/btnSetting\nwait 0.5\nshow").Split('\n').First(l => l.Contains("timeValueLabel"));
        // Three seconds later the same line still shows, so the clock stopped while settings were
        // open.
        Assert.Contains(time, play.Type("wait 3\nshow"));
        play.Type("set rightHandMode on\nclick SettingUI/btnClose\nwait 1");
        // Right-hand mode moves the stock to a different x position.
        Assert.NotEqual(before, Table.Zone("close").GetPosition().x);
        play.NoErrors();
    }
}
