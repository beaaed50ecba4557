/*
 * Tests the game rules by calling a running game's zones and managers directly, not through the
 * screen: CanDock with its CantDockReason for each zone kind, move scoring, hints, step timing and
 * per-mode saves. Each test first starts a mode so the zones exist, then Table.Layout replaces the
 * deal. Suit letters follow the "brmf" order of PockerCardLogic.Suit.
 */
using System.Collections.Generic;
using System.Linq;
using Klondike;
using UnityEngine;
using Xunit;

/// <summary>The rules the game-scene jobs rest on, through a running game's own zones.</summary>
public class RuleTests
{
    /// <summary>
    /// A new list of the zone's cards, with the top card last.
    /// </summary>
    static List<PockerCardLogic> Cards(string zone) { return Table.Zone(zone).allPockers.ToList(); }

    /// <summary>
    /// Asks whether the top count cards of from may land on to, e.g. count 2 on "r03 m02" moves
    /// both; it also requires the reason to be NoReason exactly when CanDock returns true, so tests
    /// compare reasons only.
    /// </summary>
    static CantDockReason Dock(string to, string from, int count = 1)
    {
        var moving = Cards(from).Skip(Cards(from).Count - count).ToList();
        CantDockReason reason;
        bool ok = Table.Zone(to).CanDock(Table.Zone(from), moving, out reason);
        Assert.Equal(ok, reason == CantDockReason.NoReason);
        return reason;
    }

    [Fact]
    public void AStepThatEndsMidFrameHandsItsLeftoverTimeToTheNext()
    {
        using var play = new Play();
        play.Type("click btnClassics\nwait 1\nclick btnStartGame\nwait 4");
        var card = Table.Zone("put0").allPockers[0];
        var slot = new Slot_DelayThenMove();
        slot.OnInit();
        slot.OnSettingInit(1, 1);
        slot.Setup(card, Vector3.zero, new Vector3(100, 0, 0), 1f);
        slot.OnUpdate(0.75f);
        // After one 0.75 s update the card must be at x 50, within one decimal, which only holds
        // if time left over when a step ends is carried into the next step rather than dropped.
        Assert.Equal(50f, card.GetAppearPosition().x, 1);
    }

    [Fact]
    public void FoundationTakesOneCardAnAceWhenEmptyThenTheNextOfItsSuit()
    {
        using var play = new Play();
        play.Type("click btnClassics\nwait 1\nclick btnStartGame\nwait 4");
        // b02 fits on b01; r02 is another suit; b03 skips a rank; an empty foundation takes only
        // an ace; a two-card stack is refused.
        Table.Layout("collect0: b01; put0: b02; put1: r02; put2: b03; put3: r01; put4: r03 m02");
        Assert.Equal(CantDockReason.NoReason, Dock("collect0", "put0"));
        Assert.Equal(CantDockReason.Collect_Serial, Dock("collect0", "put1"));
        Assert.Equal(CantDockReason.Collect_Serial, Dock("collect0", "put2"));
        Assert.Equal(CantDockReason.Collect_EmptyOnlyA, Dock("collect1", "put0"));
        Assert.Equal(CantDockReason.NoReason, Dock("collect1", "put3"));
        Assert.Equal(CantDockReason.Collect_OnlyOne, Dock("collect0", "put4", 2));
    }

    [Fact]
    public void ColumnTakesTheOtherColourOneLowerAndAKingWhenEmpty()
    {
        using var play = new Play();
        play.Type("click btnClassics\nwait 1\nclick btnStartGame\nwait 4");
        // put6 is left empty for the king and ten checks.
        Table.Layout("put0: r07; put1: m06; put2: b06; put3: m05; put4: b13; put5: f10", "collect0");
        Assert.Equal(CantDockReason.NoReason, Dock("put0", "put1"));
        // m06 onto b06 is refused by colour, reported as Put_NoSuit.
        Assert.Equal(CantDockReason.Put_NoSuit, Dock("put2", "put1"));
        // m05 onto r07 skips rank 6.
        Assert.Equal(CantDockReason.Put_Serial, Dock("put0", "put3"));
        Assert.Equal(CantDockReason.NoReason, Dock("put6", "put4"));
        Assert.Equal(CantDockReason.Put_EmptyOnlyK, Dock("put6", "put5"));
        // A drop back on its own column is refused.
        Assert.False(Table.Zone("put0").CanDock(Table.Zone("put0"), Cards("put0"), out _));
    }

    [Fact]
    public void KidsEmptyColumnTakesOnlyATen()
    {
        using var play = new Play();
        play.Type("click btnKids\nwait 4");
        // put6 is left empty, as in the Classics check above.
        Table.Layout("put0: f10; put1: b09", "collect0");
        Assert.Equal(CantDockReason.NoReason, Dock("put6", "put0"));
        Assert.Equal(CantDockReason.Put_KidsEmptyOnly10, Dock("put6", "put1"));
    }

    [Fact]
    public void UserSlotTakesOneCardOfItsSuitWhileEmpty()
    {
        using var play = new Play();
        play.Type("click btnLeisure\nwait 1\nclick btnStartGame\nwait 4\nclick callFunctionUI/btnCall\nwait 1");
        var slots = KlondikeZoneMgr.Inst.userMgr.userZones;
        int i = System.Array.FindIndex(slots, u => u.isActive);
        var suit = slots[i].acceptSuit;
        // The next suit in enum order, wrapping after the fourth, so never the slot's own.
        var other = (PockerCardLogic.Suit)(((int)suit + 1) % 4);
        string own = "brmf"[(int)suit] + "", not = "brmf"[(int)other] + "";
        Table.Layout("put0: " + own + "05; put1: " + own + "07 " + own + "06; put2: " + not + "05");
        var slot = "user" + i;
        Assert.Equal(CantDockReason.NoReason, Dock(slot, "put0"));
        Assert.Equal(CantDockReason.User_OnlyOne, Dock(slot, "put1", 2));
        // The per-suit reasons follow User_NoSuit_Spades in suit order, so adding the suit's index
        // picks this slot's reason.
        Assert.Equal(CantDockReason.User_NoSuit_Spades + (int)suit, Dock(slot, "put2"));
        Table.Layout(slot + ": " + own + "01; put0: " + own + "05");
        // Once the slot holds a card, even one of its own suit is refused.
        Assert.Equal(CantDockReason.User_AlreadyHas, Dock(slot, "put0"));
    }

    [Fact]
    public void MovesScoreByWhereTheyGo()
    {
        using var play = new Play();
        play.Type("click btnClassics\nwait 1\nclick btnStartGame\nwait 4");
        var board = KlondikeScoreBoard.Inst;
        var z = KlondikeZoneMgr.Inst;
        // Arguments are target then source: foundation from column or waste 10, column from
        // foundation -10, column from waste 5, column to column 0, waste from stock 0.
        Assert.Equal(10, board.CalcMoveScore(z.collectZones[0], z.putZones[0]));
        Assert.Equal(10, board.CalcMoveScore(z.collectZones[0], z.openZone));
        Assert.Equal(-10, board.CalcMoveScore(z.putZones[0], z.collectZones[0]));
        Assert.Equal(5, board.CalcMoveScore(z.putZones[0], z.openZone));
        Assert.Equal(0, board.CalcMoveScore(z.putZones[0], z.putZones[1]));
        Assert.Equal(0, board.CalcMoveScore(z.openZone, z.closeZone));
    }

    [Fact]
    public void HintFindsTheMoveThatTurnsACardOverFirst()
    {
        using var play = new Play();
        play.Type("click btnClassics\nwait 1\nclick btnStartGame\nwait 4");
        Table.Layout("put0: r07; put1: _b03 m06; put2: f08 b07");
        // Both m06 and b07 could move; only m06 uncovers a card.
        Assert.Contains("hint m06", play.Type("click btnHint\nwait 0.3\nshow"));
    }

    [Theory]
    [InlineData("btnLeisure\nwait 1\nclick btnStartGame", "leisure.sav")]
    [InlineData("btnKids", "kids.sav")]
    public void EachModeSavesItsGameAndReadsItBack(string button, string file)
    {
        var play = new Play();
        play.Type("click " + button + "\nwait 4");
        play.Type("tap " + Table.At("close") + "\nwait 1");
        var piles = Table.Piles();
        play.Type("back\nwait 2");
        Assert.True(System.IO.File.Exists(System.IO.Path.Combine(play.data, file)));
        using var again = play.Restart();
        // Only the mode button is clicked on return, since a saved game resumes without the start
        // button.
        again.Type("click " + button.Split('\n')[0] + "\nwait 3");
        Assert.Equal(piles, Table.Piles());
    }
}
