// Test helper: lays out a game's cards through the game's own zones (as a saved game would come
// back), to reach a position without playing a whole deal.
using System.Collections.Generic;
using System.Linq;
using Klondike;

public static class Table
{
    public static List<PockerCardLogic> AllCards()
    {
        var z = KlondikeZoneMgr.Inst;
        var zones = new List<ZoneBase> { z.closeZone, z.openZone };
        zones.AddRange(z.collectZones);
        zones.AddRange(z.putZones);
        zones.AddRange(z.userMgr.userZones);
        var cards = zones.Where(x => x != null).SelectMany(x => x.allPockers).ToList();
        foreach (var zone in zones) if (zone != null) zone.allPockers.Clear();
        return cards;
    }

    public static PockerCardLogic Take(List<PockerCardLogic> cards, PockerCardLogic.Suit suit, int value)
    {
        var card = cards.First(c => c.suit == suit && c.value == value);
        cards.Remove(card);
        return card;
    }

    /// <summary>Puts the cards into the zone, bottom first, face up unless said.</summary>
    public static void Put(ZoneBase zone, IEnumerable<PockerCardLogic> cards, bool faceUp = true)
    {
        foreach (var card in cards)
        {
            card.SetLogicBackFlag(!faceUp);
            zone.OnAddPocker(card);
        }
    }

    /// <summary>Redraws every zone after a layout.</summary>
    public static void Flush()
    {
        var z = KlondikeZoneMgr.Inst;
        var zones = new List<ZoneBase> { z.closeZone, z.openZone };
        zones.AddRange(z.collectZones);
        zones.AddRange(z.putZones);
        foreach (var zone in zones)
        {
            zone.OnLogicUpdate();
            foreach (var card in zone.allPockers) card.FlushAppearUpdate();
        }
    }

    /// <summary>
    /// Lays out the cards: "put0: _b03 m06; collect1: r01" (a card is its sprite name, "_" before it
    /// face down); every card not named goes face down to the stock, or to the zone named "rest".
    /// </summary>
    public static void Layout(string spec, string rest = "close")
    {
        var cards = AllCards();
        var z = KlondikeZoneMgr.Inst;
        foreach (var part in spec.Split(';', System.StringSplitOptions.RemoveEmptyEntries))
        {
            var words = part.Split(new[] { ':', ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            foreach (var code in words.Skip(1))
            {
                var c = code.TrimStart('_');
                var card = Take(cards, (PockerCardLogic.Suit)"brmf".IndexOf(c[0]), int.Parse(c.Substring(1)));
                Put(Zone(words[0]), new[] { card }, !code.StartsWith("_"));
            }
        }
        Put(Zone(rest), cards, rest != "close");
        Flush();
    }

    public static ZoneBase Zone(string name)
    {
        var z = KlondikeZoneMgr.Inst;
        if (name == "close") return z.closeZone;
        if (name == "open") return z.openZone;
        int i = name[name.Length - 1] - '0';
        return name.StartsWith("put") ? z.putZones[i] : name.StartsWith("collect") ? z.collectZones[i] : z.userMgr.userZones[i];
    }

    /// <summary>The cards of a zone as show names them, bottom first ("_" before a face-down one).</summary>
    public static string Cards(string zone)
    {
        return string.Join(" ", Zone(zone).allPockers.Select(c => (c.isBack ? "_" : "") + "brmf"[(int)c.suit] + c.value.ToString("D2")));
    }

    /// <summary>The whole table as Cards names it: the seven columns, the waste and the stock.</summary>
    public static string Piles()
    {
        return string.Join("|", Enumerable.Range(0, 7).Select(i => Cards("put" + i))) + "|" + Cards("open") + "|" + Cards("close");
    }

    /// <summary>Where to tap a zone's card (index from the bottom; -1 the top one, or the zone itself when empty).</summary>
    public static string At(string zone, int index = -1)
    {
        var cards = Zone(zone).allPockers;
        if (cards.Count == 0) return Scenes.ScreenOf(Zone(zone).GetPosition()).Replace(",", " ");
        return Scenes.ScreenOf(Scenes.TapPoint(cards, index < 0 ? cards.Count + index : index)).Replace(",", " ");
    }

    /// <summary>The foundations in order, each suit from its ace up to its count.</summary>
    public static string Foundations(params int[] counts)
    {
        return string.Join(";", counts.Select((n, s) => "collect" + s + ":" + string.Concat(Enumerable.Range(1, n).Select(v => " " + "brmf"[s] + v.ToString("D2")))));
    }

    /// <summary>No move left: aces and kings buried under the four twos, columns 4-6 empty, 3..Q in the stock.</summary>
    public static void Dead()
    {
        var cards = AllCards();
        var z = KlondikeZoneMgr.Inst;
        for (int s = 0; s < 4; s++)
        {
            var suit = (PockerCardLogic.Suit)s;
            Put(z.putZones[s], new[] { Take(cards, suit, 1), Take(cards, suit, 13) }, false);
            Put(z.putZones[s], new[] { Take(cards, suit, 2) });
        }
        Put(z.closeZone, cards, false);
        Flush();
    }

    /// <summary>Lays out the last move, plays it (the four kings home) and, unless told not to, skips the celebration.</summary>
    public static void Win(Play play, bool skipCelebration = true)
    {
        OneMoveFromWinning();
        for (int i = 0; i < 4; i++) play.Type("tap " + At("put" + i) + "\nwait 1");
        if (skipCelebration) play.Type("click btnHappy\nwait 2");
    }

    /// <summary>Foundations hold A..Q of each suit; the four kings stand face up in columns 0-3.</summary>
    public static void OneMoveFromWinning()
    {
        var cards = AllCards();
        var z = KlondikeZoneMgr.Inst;
        for (int s = 0; s < 4; s++)
        {
            var suit = (PockerCardLogic.Suit)s;
            Put(z.collectZones[s], Enumerable.Range(1, 12).Select(v => Take(cards, suit, v)));
            Put(z.putZones[s], new[] { Take(cards, suit, 13) });
        }
        Flush();
    }
}
