/*
 * Drives the main menu's panels through Play scripts and checks what they change in the settings,
 * money and beginner singletons and in the files of the data folder. Several tests build a Play
 * without using and then Restart it, so a second start reads what the first one saved; one copies
 * the folder and starts on the copy instead. Ad outcomes come from Advertisement.nextResult, which
 * a test sets before the ad is shown.
 */
using System.IO;
using System.Linq;
using Klondike;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>The main menu's panels: settings, card backs and faces, the secret shop, calls, ad gifts, sign-in.</summary>
public class MenuTests
{
    /// <summary>
    /// Opens settings and its second tab, where the card backs are listed.
    /// </summary>
    const string Backs = "click btnSetting\nwait 1\nclick tab2/tabTitleWidget\nwait 0.5";

    [Fact]
    public void SettingsAreSavedOnCloseAndReadBackAtTheNextStart()
    {
        var play = new Play();
        play.Type("click btnSetting\nwait 1\nset soundEffects 0.5\nset wrongOperTips off\nset rightHandMode on");
        // Turning rightHandMode on sets useLeftHand to 1 at once, in memory, before the panel is
        // closed.
        Assert.Equal(1u, AppSettingMgr.Inst.data.useLeftHand);
        play.Type("click SettingUI/btnClose\nwait 0.5");
        // Closing the panel writes setting.cfg into the data folder.
        Assert.True(File.Exists(Path.Combine(play.data, "setting.cfg")));
        using var again = play.Restart();
        var screen = again.Type("click btnSetting\nwait 1\nshow");
        // The saved slider value comes back printed with two decimals.
        Assert.Contains("soundEffects: slider 0.50", screen);
        Assert.Contains("wrongOperTips: toggle off", screen);
        Assert.Contains("rightHandMode: toggle on", screen);
    }

    [Fact]
    public void AFreeBackIsPickedAndTheGameDealsWithIt()
    {
        using var play = new Play();
        play.Type(Backs + "\nclick cardBackItem[back01]\nclick SettingUI/btnClose\nwait 0.5");
        // Picking back01 stores cardBack 1.
        Assert.Equal(1u, AppSettingMgr.Inst.data.cardBack);
        // Dealt cards then print the back01 sprite from comAtlas, face down.
        Assert.Contains("back01 comAtlas down", play.Type("click btnClassics\nwait 1\nclick btnStartGame\nwait 4\nshow"));
    }

    [Fact]
    public void ASavedBackThatNoConfigHoldsStillLetsTheGameDeal()
    {
        using var play = new Play();
        // No card-back config holds 99, yet the deal must still fill the stock with its 24 cards.
        AppSettingMgr.Inst.data.ChangeCardBack(99);
        play.Type("click btnClassics\nwait 1\nclick btnStartGame\nwait 4");
        Assert.Equal(24, Table.Zone("close").GetPockerCount());
        play.NoErrors();
    }

    [Fact]
    public void ABackForSaleIsBoughtWithCoinsOrRefusedWithoutThem()
    {
        using var play = new Play();
        // A 50-coin back with only the 24 starting coins shows the refusal tip.
        Assert.Contains("Not enough coins.", play.Type(Backs + "\nclick cardBackItem[50]\nwait 0.5\nshow"));
        AppMoneyData.Inst.AddMoney(100);
        // The tip is closed first; with 124 coins the same click opens the buy dialog.
        var screen = play.Type("click tipsUI/btn\nclick cardBackItem[50]\nwait 0.5\nshow");
        Assert.Contains("buyCardBackUI", screen);
        play.Type("click buyCardBackUI/btnBuy\nwait 0.5");
        Assert.Equal(124u - 50u, AppMoneyData.Inst.money);
        Assert.DoesNotContain("moneyLabel: \"50\"", play.Show());
    }

    [Fact]
    public void PickingAFaceChangesTheGamesFaceAtlas()
    {
        using var play = new Play();
        play.Type("click btnSetting\nwait 1\nclick tab3/tabTitleWidget\nwait 0.5\nclick face2\nclick SettingUI/btnClose\nwait 0.5");
        // face2 is stored as cardFace 1, the index of its atlas in faceAtlas.
        Assert.Equal(1u, AppSettingMgr.Inst.data.cardFace);
        var screen = play.Type("click btnClassics\nwait 1\nclick btnStartGame\nwait 4\nshow");
        var card = Table.Zone("put0").allPockers[0].cardUI;
        // Assert.Same compares references: the dealt card draws from the very atlas object held by
        // the skin container.
        Assert.Same(KlondikeGameUI.Inst.skinContainerUI.faceAtlas[1], card.pockerSprite.atlas);
        Assert.Contains(" face2 up @", screen);
    }

    [Fact]
    public void ThreeQuickTapsOpenTheDoorToTheSecretShop()
    {
        using var play = new Play();
        // Three quick taps open the door; a fourth tap enters the shop.
        play.Type(Backs + "\nclick doorIcon\nclick doorIcon\nclick doorIcon\nwait 0.5");
        Assert.Contains("door_open", play.Show());
        var screen = play.Type("click doorIcon\nwait 0.5\nshow");
        Assert.Contains("Welcome, stranger.", screen);
        // The shop lists exactly two backs for sale.
        Assert.Equal(2, screen.Split('\n').Count(l => l.Contains("[sale")));
        // The shop picks its two backs at random; the first one's price is on its label.
        var line = screen.Split('\n').SkipWhile(l => !l.Contains("[sale1]")).First(l => l.Contains("priceLabel"));
        // The price is the text between the first pair of quotes on the first priceLabel line
        // after sale1.
        uint price = uint.Parse(line.Split('"')[1]);
        AppMoneyData.Inst.AddMoney(1000);
        Assert.Contains("Thank you! Come again.", play.Type("click sale1\nwait 0.5\nclick buyCardBackUI/btnBuy\nwait 0.5\nshow"));
        // 24 starting coins plus 1000 make 1024, less the price read from the label.
        Assert.Equal(1024u - price, AppMoneyData.Inst.money);
    }

    [Fact]
    public void CallsAreBoughtForCoinsAndSavedWhenTheDialogCloses()
    {
        using var play = new Play();
        AppMoneyData.Inst.AddMoney(100);
        // 24 starting coins plus 100 make 124; buying item_1 leaves 94 and the call count reads 6.
        var screen = play.Type("click btnCall\nwait 0.5\nclick item_1\nwait 0.5\nshow");
        Assert.Contains("callValueLabel: \"6\"", screen);
        Assert.Contains("moneyValueLabel: \"94\"", screen);
        // item_10 costs more than the 94 coins left.
        Assert.Contains("Not enough coins.", play.Type("click item_10\nwait 0.5\nshow"));
        play.Type("click mainTips/closeBtn\nclick buyCallUI/btnClose\nwait 0.5");
        // What the close saved, read by a start on a copy of the data folder.
        var copy = play.data + "-copy";
        Directory.CreateDirectory(copy);
        foreach (var f in Directory.GetFiles(play.data)) File.Copy(f, Path.Combine(copy, Path.GetFileName(f)));
        play.Dispose();
        using var again = new Play(copy);
        // Six calls read back on the copy show the purchase was saved when the dialog closed.
        Assert.Equal(6u, AppMoneyData.Inst.call);
    }

    [Fact]
    public void TheAdGiftBoxGivesTwoOrThreeGiftsThenCountsDown()
    {
        var play = new Play();
        AppBeginnerData.Inst.SetWinOnUseCall(1);
        using var again = play.Restart();
        var screen = again.Type("wait 2\nclick adsGiftUI\nwait 0.5\nshow");
        Assert.Contains("Watch an ad to open the gift box?", screen);
        var before = AppMoneyData.Inst.money + AppMoneyData.Inst.call;
        screen = again.Type("click messageBox/btnConfirm\nwait 1\nshow");
        Assert.Contains("acquireGiftUI", screen);
        // Opens at most three gifts and stops as soon as no btnGiftItem is left, since the box
        // gives two or three.
        for (int i = 0; i < 3 && again.Show().Contains("btnGiftItem"); i++) again.Type("click btnGiftItem\nwait 1");
        Assert.True(AppMoneyData.Inst.money + AppMoneyData.Inst.call > before);
        // After the gifts the box shows its waiting timer.
        Assert.Contains("waittintTimeNode", again.Type("wait 2\nshow"));
    }

    [Fact]
    public void TheAdCoinBoxPaysThirtyCoinsForAFinishedAdOnly()
    {
        var play = new Play();
        AppBeginnerData.Inst.SetWinOnUseCall(1);
        using var again = play.Restart();
        // The next ad reports Skipped, so the box must pay nothing and show no acquire dialog.
        Advertisement.nextResult = ShowResult.Skipped;
        Assert.DoesNotContain("acquireUI", again.Type("wait 2\nclick adsGoldUI\nwait 0.5\nclick messageBox/btnConfirm\nwait 1\nshow"));
        Assert.Equal(24u, AppMoneyData.Inst.money);
        // Resets the coin box's time so the box is offered again at once.
        AppMoneyData.Inst.ChangeAdsMoneyTime(0);
        Assert.Contains("Watch an ad to get 30 coins?", again.Type("wait 2\nclick adsGoldUI\nwait 0.5\nshow"));
        Assert.Contains("countLabel: \"X30\"", again.Type("click messageBox/btnConfirm\nwait 1\nshow"));
        again.Type("click acquireUI/btnAcquire\nwait 1");
        Assert.Equal(24u + 30u, AppMoneyData.Inst.money);
    }

    [Fact]
    public void SignInDoubleDoublesTheDaysReward()
    {
        using var play = new Play();
        play.Type("wait 3\nclick doubleBtn\nwait 1");
        play.Type("click acquireUI/btnAcquire\nwait 1");
        // The doubled sign-in reward adds 10 coins to the 24 at start.
        Assert.Equal(24u + 10u, AppMoneyData.Inst.money);
    }
}
