// Builds what each scene holds, as the editor laid it out: only the objects and fields the game's
// code reads, the same instance where the code expects one (shared/scenes.md), blank placeholders
// for missing art and sound.
using System;
using System.IO;
using System.Text;
using Klondike;
using UnityEngine;
using static Wiring;

/// <summary>
/// Each scene is built by a method registered with Runtime under the scene's name, and each prefab
/// by a method registered under its resource path. Every scene builder ends with Activate on its
/// root, after all fields are wired. Make, Many, Child, Fill, Under, Activate and hidden come from
/// Wiring.
/// </summary>
public static class Scenes
{
    public class Options
    {
        /// <summary>
        /// The defaults put game data in .klondike under the user's home folder, use a 1080 by 1920
        /// portrait screen and leave debug off.
        /// </summary>
        public string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".klondike");
        public int width = 1080, height = 1920;
        public bool debug;
    }

    /// <summary>
    /// Boot adds every type listed here to Wiring's hidden set before any scene is built.
    /// </summary>
    static readonly Type[] dialogs =
    {
        typeof(MainMessageBoxUI), typeof(MainTipsUI), typeof(MainAcquireRewardsUI), typeof(SignInUI),
        typeof(MainBuyCallDialogUI), typeof(SettingUI), typeof(SettingTipsUI), typeof(SettingBuyCardBackUI),
        typeof(SettingBlackShopUI), typeof(MessageBoxUI), typeof(MessageWarnningUI), typeof(MiniTipsUI),
        typeof(WarnningTipsUI), typeof(GameSettingUI), typeof(NoEnoughCallUI), typeof(GameAcquireCallUI),
        typeof(ModeClassicsNewGameUI), typeof(ModeLeisureNewGameUI), typeof(CommWinnerUI), typeof(DailyWinnerUI),
        typeof(ModeClassicsDeadUI), typeof(DeadCommUI), typeof(AutoSolveUI), typeof(HappyUI), typeof(ZoneUIUserFx),
        typeof(StatisticsMerchantUI), typeof(StatisticsMerchantGetMoneyUI), typeof(DebugStatUI),
    };

    /// <summary>Sets up the engine and builds the startup object; its Start loads "main".</summary>
    public static void Boot(Options o)
    {
        // Reset runs before any path, screen size or registration below is set.
        Runtime.Reset();
        Application.persistentDataPath = o.dataPath;
        // The data folder is created before any object that might save into it exists.
        Directory.CreateDirectory(o.dataPath);
        UnityEngine.Screen.width = o.width;
        UnityEngine.Screen.height = o.height;
        foreach (var t in dialogs) hidden.Add(t);

        // Scenes and prefabs are only registered here; each builder runs when that name is loaded.
        // "dialy" and "dialy_pad" both map to DailyScene, so the two names give the same layout.
        Runtime.RegisterScene("main", MainScene);
        Runtime.RegisterScene("Klondike", KlondikeScene);
        Runtime.RegisterResource("Prefab/pockerCardUI", CardPrefab);
        Runtime.RegisterScene("stat", StatScene);
        Runtime.RegisterScene("debug", DebugScene);
        Runtime.RegisterScene("dialy", DailyScene);
        Runtime.RegisterScene("dialy_pad", DailyScene);
        Runtime.RegisterResource("Prefab/Dialy/dayItemUI", DayPrefab);
        RegisterArt();

        // AppMgr is the only object made at boot. All of its parts are built and assigned before
        // Activate at the end, since its Start then loads "main".
        var app = Make<AppMgr>(null, "AppMgr");
        app.gameVersion = "1.0";
        app.isDebug = o.debug;
        var audio = Make<KlondikeAudioUI>(app.transform, "audioUI");
        app.audioUI = audio;
        audio.playerUI = Make<AudioPlayerUI>(audio.transform, "playerUI");
        // Four plain audio players plus a separate sustain player, all children of playerUI.
        audio.playerUI.audioPlayers = Many<AudioSource>(audio.playerUI.transform, "audioPlayer", 4);
        audio.playerUI.sustainPlayer = Make<AudioSource>(audio.playerUI.transform, "sustainPlayer");
        app.appDebugUI = Make<AppDebugUI>(app.transform, "appDebugUI");
        var lang = Make<MultiLanguageCtrlUI>(app.transform, "language");
        // language.xml is read from a Resources folder next to the program. File.ReadAllText
        // throws if it is missing, so Boot then fails before AppMgr is activated.
        lang.statementXml = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "language.xml")));
        // The table is indexed by the SystemLanguage value, and only English is marked supported.
        lang.supportLanguageTable[(int)SystemLanguage.English] = true;
        var ads = Make<AdsMgr>(app.transform, "ads");
        ads.googleGameId = "0";
        // Four placement ids here, and four entries in typeReadys below, all true.
        ads.placementIds = new[] { "rewardedVideo", "video10", "video15", "rewardedVideo15" };
        Make<AdsDebug>(app.transform, "adsDebug").typeReadys = new[] { true, true, true, true };
        Make<CurveConfigScript>(app.transform, "curves");
        Activate(app);
    }

    static void RegisterArt()
    {
        // The back1 atlas is the only art registered. The lambda makes a new asset with a UIAtlas
        // each time it is called.
        Runtime.RegisterResource("Atlas/back1", () => Runtime.NewAsset("back1").AddComponent<UIAtlas>());
    }

    static void MainScene()
    {
        // Everything in this scene hangs under this root, and Activate is given its marker only
        // after every field below is set.
        var root = Make<UIRootMarker>(null, "main").transform;
        var city = Make<MainCityUI>(root, "MainCityUI");
        var center = Make<MainCenterUI>(root, "MainCenterUI");
        var setting = BuildSetting(root);
        center.settingUI = setting;
        var adsCtrl = Make<MainAdsCtrlUI>(city.transform, "adsCtrlUI");
        adsCtrl.adsGiftUI = Make<MainAdsGiftUI>(adsCtrl.transform, "adsGiftUI");
        adsCtrl.adsGoldUI = Make<MainAdsMoneyUI>(adsCtrl.transform, "adsGoldUI");
        // The gift and gold panels each refer to the other, so both are made before either field
        // is assigned.
        adsCtrl.adsGiftUI.adsMoneyUI = adsCtrl.adsGoldUI;
        adsCtrl.adsGoldUI.adsGiftUI = adsCtrl.adsGiftUI;
        city.adsCtrlUI = adsCtrl;
        var signIn = Make<SignInUI>(city.transform, "signInUI");
        signIn.dayItems = Many<SignInDayItemUI>(signIn.transform, "day", 7);
        city.signInUI = signIn;
        var call = Make<MainCallUI>(root, "MainCallUI");
        var buy = Make<MainBuyCallDialogUI>(call.transform, "buyCallUI");
        buy.item_1 = Make<BuyCallItemUI>(buy.transform, "item_1");
        // One call costs 30, and the ten-call item costs 250.
        buy.item_1.buyCallCount = 1; buy.item_1.costMoney = 30;
        buy.item_10 = Make<BuyCallItemUI>(buy.transform, "item_10");
        buy.item_10.buyCallCount = 10; buy.item_10.costMoney = 250;
        call.buyCallUI = buy;
        Make<MoneyCtrlUI>(root, "MoneyCtrlUI");
        Make<MainDailyItemUI>(root, "MainDailyItemUI");
        Make<VersionCtrlUI>(root, "VersionCtrlUI");
        Activate(root.GetComponent<UIRootMarker>());
    }

    static SettingUI BuildSetting(Transform parent)
    {
        // This runs twice: once for the main scene and once inside the game's settings dialog.
        // Each call builds its own hierarchy and its own card-back item asset.
        var setting = Make<SettingUI>(parent, "SettingUI");
        var tab = Make<EuiTabControl>(setting.transform, "tabUI");
        setting.tabUI = tab;
        tab.titleNodes = Many<EuiTabCtrlTitle>(tab.transform, "tab", 3);
        var pageSetting = Make<PageSettingUI>(setting.transform, "pageSetting");
        var pageBack = Make<PageBackUI>(setting.transform, "pageBack");
        var pageFace = Make<PageFaceUI>(setting.transform, "pageFace");
        // Tab title i opens page i: 0 is settings, 1 is card backs and 2 is card faces.
        tab.titleNodes[0].tabPage = pageSetting.gameObject;
        tab.titleNodes[1].tabPage = pageBack.gameObject;
        tab.titleNodes[2].tabPage = pageFace.gameObject;
        // The card-back item is made as an asset rather than a child of the scene, and is then
        // handed to pageBack as its prefab.
        var item = Runtime.NewAsset("cardBackItem");
        var back = item.AddComponent<CardBackItemUI>();
        item.AddComponent<BoxCollider>();
        Fill(item);
        // After Fill, the money label is moved under the money object while keeping its local
        // transform. Turning moneyObject off therefore hides the label as well.
        back.moneyLabel.transform.SetParent(back.moneyObject.transform, false);
        pageBack.itemPrefab = item;
        pageFace.faceItems = Many<CardFaceItemUI>(pageFace.transform, "face", 3);
        // Each face item gets its own index, 0 to 2, the same as its position in faceItems.
        for (int i = 0; i < pageFace.faceItems.Length; i++) pageFace.faceItems[i].faceIndex = i;
        var shop = Make<SettingBlackShopUI>(setting.transform, "blackShopUI");
        setting.blackShopUI = shop;
        shop.saleBackUI = Make<BlackShopSaleBackUI>(shop.transform, "saleBackUI");
        shop.saleBackUI.items = Many<BlackSaleCardBackItemUI>(shop.saleBackUI.transform, "sale", 2);
        shop.saleBackUI.pageBackUI = pageBack;
        return setting;
    }

    /// <summary>
    /// The card prefab is built on the first request, and that same object is returned for every
    /// later load.
    /// </summary>
    static GameObject cardPrefab;
    static UnityEngine.Object CardPrefab()
    {
        if (cardPrefab == null)
        {
            cardPrefab = Runtime.NewAsset("pockerCardUI");
            var card = cardPrefab.AddComponent<PockerCardUI>();
            // The edge child is made before Fill runs over the prefab.
            card.pockerEdgeFxUI = Make<PockerEdgeFxUI>(cardPrefab.transform, "edge");
            Fill(cardPrefab);
        }
        return cardPrefab;
    }

    static void StatScene()
    {
        var root = Make<UIRootMarker>(null, "stat").transform;
        var main = Make<StatisticsMainUI>(root, "StatisticsMainUI");
        var game = Make<StatisticsGameUI>(root, "StatisticsGameUI");
        main.merchantUI = Make<StatisticsMerchantUI>(main.transform, "merchantUI");
        main.merchantUI.statGameUI = game;
        // The coins popup stays up after the merchant closes for the ad.
        main.merchantUI.GetMoneyUI = Make<StatisticsMerchantGetMoneyUI>(main.transform, "GetMoneyUI");
        // Fill runs over the whole scene before the Under calls, which read merchant fields that
        // are not set above.
        Fill(root.gameObject);
        var m = main.merchantUI;
        // The offer and the no-money answer each hold their own buttons.
        Under(m.buyItem, m.btnBuy.transform, m.btnNoBuy.transform, m.priceLabel);
        Under(m.noMoneyItem, m.btnNoMoneyGoodbye.transform, m.earnMoneyWatchAds.transform, m.noReadyAds.transform, m.adsWaitTimeLabel);
        Activate(root.GetComponent<UIRootMarker>());
    }

    static void DebugScene()
    {
        var root = Make<UIRootMarker>(null, "debug").transform;
        var main = Make<DebugMainUI>(root, "DebugMainUI");
        main.statUI = Make<DebugStatUI>(main.transform, "statUI");
        // Five count labels under statUI.
        main.statUI.labels = Many<UILabel>(main.statUI.transform, "count", 5);
        Make<DebugAddMoneyUI>(root, "DebugAddMoneyUI");
        var fps = Make<DebugFPSUI>(root, "DebugFPSUI");
        fps.selectUI = Make<DebugFPSSelectUI>(fps.transform, "selectUI");
        Make<DebugLanguageSelectorUI>(root, "DebugLanguageSelectorUI");
        var ads = Make<AdsDebugUI>(root, "AdsDebugUI");
        ads.btnAdsDebug = new GameObject[4];
        // The children are named btnAds0 to btnAds3, one per slot of btnAdsDebug.
        for (int i = 0; i < 4; i++) ads.btnAdsDebug[i] = Child(ads.transform, "btnAds" + i);
        ads.readyLabels = Many<UILabel>(ads.transform, "ready", 4);
        Activate(root.GetComponent<UIRootMarker>());
    }

    /// <summary>
    /// Built once, like cardPrefab, and reused on later loads.
    /// </summary>
    static GameObject dayPrefab;
    static UnityEngine.Object DayPrefab()
    {
        if (dayPrefab == null)
        {
            dayPrefab = Runtime.NewAsset("dayItemUI");
            dayPrefab.AddComponent<Dialy.DialyItemUI>();
            Fill(dayPrefab);
        }
        return dayPrefab;
    }

    static void DailyScene()
    {
        var root = Make<UIRootMarker>(null, "dialy").transform;
        var daily = Make<Dialy.DialyUI>(root, "DialyUI");
        daily.layoutUI = Make<Dialy.DialyLayoutUI>(daily.transform, "layoutUI");
        Fill(daily.layoutUI.gameObject);
        // The layout's left point sits at the frame's bottom-left corner and its right point at
        // the top-right.
        daily.layoutUI.leftPoint.transform.localPosition = FrameCorner(-1);
        daily.layoutUI.rightPoint.transform.localPosition = FrameCorner(1);
        daily.groupUI = Make<Dialy.DialyGroupUI>(daily.transform, "groupUI");
        // The gaps are fractions: 0.03 at the left and 0.01 between items.
        daily.groupUI.LeftSpaceRate = 0.03f;
        daily.groupUI.BetweenSpaceRate = 0.01f;
        daily.groupTitleUI = Make<Dialy.GroupTitleUI>(daily.transform, "groupTitleUI");
        daily.groupTitleUI.weekDayTitles = Many<Dialy.WeekDayTitleUI>(daily.groupTitleUI.transform, "weekDay", 7);
        string[] days = { "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat" };
        // Title 0 is Sunday, and each title gets a UILabel with its short day name.
        for (int i = 0; i < 7; i++) daily.groupTitleUI.weekDayTitles[i].gameObject.AddComponent<UILabel>().text = days[i];
        daily.btnPlayUI = Make<Dialy.DialyBtnPlayUI>(daily.transform, "btnPlayUI");
        daily.btnPlayUI.hardLabel = Make<UILabel>(daily.btnPlayUI.transform, "hardLabel");
        // hardLabel takes its text from the language statement with this id, through
        // LanguageLabelAdapter.
        daily.btnPlayUI.hardLabel.gameObject.AddComponent<LanguageLabelAdapter>().statementId = 10101;
        daily.rewardUI = Make<Dialy.DailyMonthRewardUI>(daily.transform, "rewardUI");
        daily.rewardUI.items = Many<Dialy.DailyMonthRewardItemUI>(daily.rewardUI.transform, "reward", 4);
        daily.rewardUI.bars = Many<Dialy.DailyMonthProgressBarUI>(daily.rewardUI.transform, "bar", 4);
        // Every month progress bar is 150 units wide.
        foreach (var bar in daily.rewardUI.bars) bar.barWidth = 150;
        Fill(daily.rewardUI.gameObject);
        // After Fill, the finish-day label is placed under finishDayObj.
        Under(daily.rewardUI.finishDayObj, daily.rewardUI.finishDayLabel);
        Make<Dialy.DialyTopBarUI>(root, "DialyTopBarUI");
        Activate(root.GetComponent<UIRootMarker>());
    }

    /// <summary>The layout frame: 1280 units high, as wide as the screen's shape, centred.</summary>
    static Vector3 FrameCorner(float sign)
    {
        // For example, 1080 by 1920 gives w = 1280 * 1080 / 1920 = 720, so FrameCorner(1) is (360,
        // 640, 0) and FrameCorner(-1) is (-360, -640, 0).
        float h = 1280f, w = h * UnityEngine.Screen.width / UnityEngine.Screen.height;
        return new Vector3(sign * w / 2, sign * h / 2, 0);
    }

    static void KlondikeScene()
    {
        // Unlike the other scenes, the root here is the game object itself, with no UIRootMarker.
        var game = Make<KlondikeGameUI>(null, "KlondikeGameUI");
        var t = game.transform;
        var layout = Make<CommLayoutUI>(t, "layoutUI");
        layout.topBarHeight = 100;
        layout.bottomBarHeight = 120;
        Fill(layout.gameObject);
        // The anchors span the same frame as the daily layout: top-right at (w/2, 640) and
        // bottom-left at its negative.
        layout.anchorTopRightPoint.transform.localPosition = FrameCorner(1);
        layout.anchorBottomLeftPoint.transform.localPosition = FrameCorner(-1);
        game.layoutUI = layout;

        var com = Make<ComUICtrl>(t, "comUI");
        game.comUI = com;
        com.gameSettingUI = Make<GameSettingUI>(com.transform, "gameSettingUI");
        // This is a second settings dialog, built by the same method as the main scene's.
        com.gameSettingUI.settingUI = BuildSetting(com.gameSettingUI.transform);

        var modes = Make<GameModeCtrlUI>(t, "gameModeCtrlUI");
        game.gameModeCtrlUI = modes;
        var mt = modes.transform;
        // All the per-mode arrays share one order: classics, leisure, kids, daily. Index i in each
        // must belong to the same mode.
        modes.topBars = new[] {
            Make<ModeClassicsTopBarUI>(mt, "classicsTopBar").gameObject, Make<ModeLeisureTopBarUI>(mt, "leisureTopBar").gameObject,
            Make<ModeKidsTopBarUI>(mt, "kidsTopBar").gameObject, Make<ModeDialyLeisureTopBarUI>(mt, "dailyTopBar").gameObject };
        modes.bottomBars = new[] {
            Make<ModeClassicsBottomBarUI>(mt, "classicsBottomBar").gameObject, Make<ModeLeisureBottomBarUI>(mt, "leisureBottomBar").gameObject,
            Make<ModeKidsBottomBarUI>(mt, "kidsBottomBar").gameObject, Make<ModeDialyLeisureBottomBarUI>(mt, "dailyBottomBar").gameObject };
        modes.newGameObjs = new[] {
            Make<ModeClassicsNewGameUI>(mt, "classicsNewGame").gameObject, Make<ModeLeisureNewGameUI>(mt, "leisureNewGame").gameObject, null, null };
        modes.winnerObjs = new GameObject[4];
        // Slots 0 to 2 each get a CommWinnerUI with a WinnerOperCommUI; slot 3 is the daily
        // winner.
        for (int i = 0; i < 3; i++)
        {
            var winner = Make<CommWinnerUI>(mt, "winner" + i);
            winner.gameObject.AddComponent<WinnerOperCommUI>();
            modes.winnerObjs[i] = winner.gameObject;
        }
        var daily = Make<DailyWinnerUI>(mt, "dailyWinner");
        daily.gameObject.AddComponent<WinnerOperDailyUI>();
        modes.winnerObjs[3] = daily.gameObject;
        modes.deadObjs = new[] {
            Make<ModeClassicsDeadUI>(mt, "classicsDead").gameObject, Make<DeadCommUI>(mt, "leisureDead").gameObject,
            Make<DeadCommUI>(mt, "kidsDead").gameObject, Make<DeadCommUI>(mt, "dailyDead").gameObject };

        game.rotateMovingMgr = Make<RotateMovingMgrUI>(t, "rotateMovingMgr");
        game.rotateMovingMgr.nodes = Many<RotateMovingUI>(game.rotateMovingMgr.transform, "rotate", 4);
        game.closeZone = Make<ZoneUIClose>(t, "closeZone");
        game.collectZones = Many<ZoneUICollect>(t, "collectZone", 4);
        game.userZones = Many<ZoneUIUser>(t, "userZone", 7);
        // Each of the seven user zones gets a UISprite.
        foreach (var zone in game.userZones) zone.gameObject.AddComponent<UISprite>();
        game.skinContainerUI = Make<SkinContainerUI>(t, "skinContainerUI");
        game.skinContainerUI.faceAtlas = Many<UIAtlas>(game.skinContainerUI.transform, "face", 3);
        // Fill comes before the code below, which reads winRewardUI, dailyWinRewardUI and
        // noEnoughCallUI, none of which this method sets.
        Fill(game.gameObject);
        // Each reward's count, and the no-coins answer's buttons, sit in the part that the game shows and hides.
        for (int i = 0; i < 3; i++)
        {
            var reward = modes.winnerObjs[i].GetComponent<CommWinnerUI>().winRewardUI;
            Under(reward.moneyItemObj, reward.moneyCountLabel);
            Under(reward.callItemObj, reward.callCountLabel);
        }
        var dailyReward = daily.dailyWinRewardUI;
        Under(dailyReward.moneyItemObj, dailyReward.moneyLabel);
        Under(dailyReward.todayItemObj, dailyReward.todayMoneyLabel);
        Under(dailyReward.callItemObj, dailyReward.callLabel);
        var noCall = com.noEnoughCallUI;
        Under(noCall.noEnoughMoneyObj, noCall.noMoneyBtnBack.transform, noCall.noMoneyBtnNewGame.transform, noCall.noMoneyNewGameLabel);
        Activate(game);
    }

    /// <summary>The cards of a game, for show: sprite, atlas, face, the screen position to tap.</summary>
    public static void DescribeCards(StringBuilder sb)
    {
        var game = KlondikeGameUI.Inst;
        // Nothing is printed outside a game, when either singleton is null.
        if (game == null || KlondikeZoneMgr.Inst == null) return;
        sb.AppendLine("cards (sprite, atlas, face, screen position to tap):");
        // Zones are printed in this order: closeZone, openZone, then the collect, put and user
        // zones.
        var zones = new System.Collections.Generic.List<ZoneBase> { KlondikeZoneMgr.Inst.closeZone, KlondikeZoneMgr.Inst.openZone };
        zones.AddRange(KlondikeZoneMgr.Inst.collectZones);
        zones.AddRange(KlondikeZoneMgr.Inst.putZones);
        zones.AddRange(KlondikeZoneMgr.Inst.userMgr.userZones);
        foreach (var zone in zones)
        {
            // Null zones and inactive user zones are skipped. The cast to ZoneUser is reached only
            // for a zone of User type.
            if (zone == null || zone.type == ZoneBase.ZoneType.User && !((ZoneUser)zone).isActive) continue;
            var line = new StringBuilder("  " + zone.type + " " + zone.zoneId + " @" + ScreenOf(zone.GetPosition()) + ":");
            string last = null;
            int same = 0;
            var cards = zone.allPockers;
            for (int i = 0; i < cards.Count; i++)
            {
                var ui = cards[i].cardUI;
                // Cards without a UI, or with an inactive one, are skipped without breaking a run.
                if (ui == null || !ui.gameObject.activeInHierarchy) continue;
                // A card counts as face down when its local Y rotation is within one degree of
                // 180.
                bool down = Math.Abs(ui.transform.localEulerAngles.y - 180) < 1;
                var atlas = ui.pockerSprite.atlas;
                var text = ui.pockerSprite.spriteName + (atlas != null ? " " + atlas.name : "") + (down ? " down" : " up") + " @" + ScreenOf(TapPoint(cards, i));
                // Neighbouring cards with identical text are counted rather than repeated. Since
                // the text includes the tap point, only cards that show at the same screen point
                // merge; for example, three of them print once with " x3". A run is written when a
                // different text starts, and the last run is written after the loop.
                if (text == last) { same++; continue; }
                if (last != null) line.Append(" " + last + (same > 1 ? " x" + same : "") + ";");
                last = text;
                same = 1;
            }
            if (last != null) line.Append(" " + last + (same > 1 ? " x" + same : "") + ";");
            sb.AppendLine(line.ToString());
        }
        // The hint: ghost cards moving from the suggested card to its place, or a glow on the stock or the call button.
        foreach (var sprite in game.hintUI.GetComponentsInChildren<UISprite>())
            if (sprite.gameObject.activeInHierarchy)
                sb.AppendLine("  hint " + (sprite.GetComponentInParentCard() ?? sprite.name) + " @" + ScreenOf(sprite.transform.position));
    }

    /// <summary>
    /// Where card i of a pile shows: its centre, or for a covered card the middle of the strip that
    /// shows between its edge and the next card's.
    /// </summary>
    public static Vector3 TapPoint(System.Collections.Generic.List<PockerCardLogic> cards, int i)
    {
        // For example, take a card at y 0 whose next card sits 40 lower (d.y = -40), with
        // pockerHeight 200. Its tap y is 0 - 20 + 100 = 80, midway between its top edge at 100 and
        // the next card's top edge at 60. An axis with no offset stays at the centre, since
        // Math.Sign(0) is 0.
        var at = cards[i].cardUI.transform.localPosition;
        // The last card, or a card whose next card has no UI, is tapped at its centre.
        if (i + 1 < cards.Count && cards[i + 1].cardUI != null)
        {
            var d = cards[i + 1].cardUI.transform.localPosition - at;
            at.x += d.x / 2 - Math.Sign(d.x) * KlondikeLayout.Inst.pockerWidth / 2;
            at.y += d.y / 2 - Math.Sign(d.y) * KlondikeLayout.Inst.pockerHeight / 2;
        }
        return at;
    }

    /// <summary>From the layout frame to screen pixels, the inverse of PlayingInputMgr's mapping.</summary>
    public static string ScreenOf(Vector3 p)
    {
        // For example, on a 1080 by 1920 screen the frame spans -360 to 360 and -640 to 640. The
        // point (0, 0) then gives x = 360 * 1080 / 720 = 540 and y = 640 * 1920 / 1280 = 960,
        // printed as "540,960", with y growing upward as in the frame.
        Vector3 bl = FrameCorner(-1), tr = FrameCorner(1);
        int x = (int)Math.Round((p.x - bl.x) * UnityEngine.Screen.width / (tr.x - bl.x));
        int y = (int)Math.Round((p.y - bl.y) * UnityEngine.Screen.height / (tr.y - bl.y));
        return x + "," + y;
    }
}

static class HintNames
{
    /// <summary>
    /// Returns the sprite's name only when its direct parent is a card and the sprite is that
    /// card's pockerSprite. Otherwise it returns null, and the hint line falls back to the object
    /// name.
    /// </summary>
    public static string GetComponentInParentCard(this UISprite sprite)
    {
        var card = sprite.transform.parent != null ? sprite.transform.parent.GetComponent<PockerCardUI>() : null;
        return card != null && card.pockerSprite == sprite ? sprite.spriteName : null;
    }
}

/// <summary>A scene's root object, standing where the editor's UI Root stood.</summary>
public class UIRootMarker : MonoBehaviour { }
