/*
 * Tests the rules behind main-menu features on their data singletons: the sign-in chain through
 * SignInDayChecker, and card-back ownership and buying, which must survive a restart of Play.
 */
using System;
using System.Linq;
using Xunit;

/// <summary>The rules the main-menu jobs rest on: the sign-in chain, card-back ownership, the saved files.</summary>
public class MenuRuleTests
{
    /// <summary>
    /// Stores a last sign-in daysAgo days before now with the given chain day, then returns the day
    /// SignInDayChecker computes for today.
    /// </summary>
    static int ChainDayAfter(int daysAgo, int chain)
    {
        var last = DateTime.Now.AddDays(-daysAgo);
        AppSignInMgr.Inst.data.ChangeSignIn(last.Year, last.Month, last.Day, chain);
        int y, m, d;
        return new SignInDayChecker().GetSignInDay(out y, out m, out d);
    }

    [Fact]
    public void TheSignInChainGoesOnDayByDayWrapsAfterSevenAndRestartsAfterAMissedDay()
    {
        using var play = new Play();
        // Yesterday at day 3 gives 4, day 7 wraps to 1, a two-day gap restarts at 1 and a sign-in
        // already made today gives 0.
        Assert.Equal(4, ChainDayAfter(1, 3));
        Assert.Equal(1, ChainDayAfter(1, 7));
        Assert.Equal(1, ChainDayAfter(2, 3));
        Assert.Equal(0, ChainDayAfter(0, 3));
        // A clock set back restarts the chain.
        Assert.Equal(1, ChainDayAfter(-1, 3));
    }

    [Fact]
    public void FreeBacksAreOwnedAndABoughtBackStaysOwnedAfterAStart()
    {
        var play = new Play();
        var backs = PlayerData.Inst.backCard;
        Assert.All(backs.owns, n => Assert.Equal(CardBackConfig.SaleType.Free, n.config.sale));
        Assert.All(backs.shops, n => Assert.True(n.config.price > 0));
        var node = backs.shops.First(n => n.config.price == 50);
        // The first move succeeds; moving a node that is already owned returns false.
        Assert.True(backs.MoveCardBackNodeToOwns(node));
        Assert.False(backs.MoveCardBackNodeToOwns(node));
        AppMoneyData.Inst.AddMoney(1100);
        play.Type("click btnSetting\nwait 1\nclick tab2/tabTitleWidget\nwait 0.5\nclick cardBackItem[60]\nwait 0.5\nclick buyCardBackUI/btnBuy\nwait 0.5");
        // A secret-shop back, bought through the same dialog, is owned alone.
        var black = backs.blacks.Last();
        SettingUI.Inst.buyCardBackUI.Show(black, null);
        play.Type("click buyCardBackUI/btnBuy\nwait 0.5\nclick SettingUI/btnClose\nwait 0.5");
        using var again = play.Restart();
        Assert.Contains(PlayerData.Inst.backCard.owns, n => n.config.price == 60);
        Assert.Single(PlayerData.Inst.backCard.owns, n => n.config.sale == CardBackConfig.SaleType.Black);
        // 24 starting coins plus 1100 make 1124, less 60 for the shop back and the secret back's
        // own price.
        Assert.Equal(1124u - 60u - (uint)black.config.price, AppMoneyData.Inst.money);
    }
}
