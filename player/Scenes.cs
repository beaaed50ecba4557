// Builds what each scene holds, as the editor laid it out: only the objects and fields the game's
// code reads, the same instance where the code expects one (shared/scenes.md), blank placeholders
// for missing art and sound.
using System;
using System.IO;
using System.Text;
using Klondike;
using UnityEngine;
using static Wiring;

public static class Scenes
{
    public class Options
    {
        public string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".klondike");
        public int width = 1080, height = 1920;
        public bool debug;
    }

    static readonly Type[] dialogs =
    {
        typeof(MainMessageBoxUI), typeof(MainTipsUI), typeof(MainAcquireRewardsUI), typeof(SignInUI),
        typeof(MainBuyCallDialogUI), typeof(SettingUI), typeof(SettingTipsUI), typeof(SettingBuyCardBackUI),
        typeof(SettingBlackShopUI),
    };

    /// <summary>Sets up the engine and builds the startup object; its Start loads "main".</summary>
    public static void Boot(Options o)
    {
        Runtime.Reset();
        Application.persistentDataPath = o.dataPath;
        Directory.CreateDirectory(o.dataPath);
        UnityEngine.Screen.width = o.width;
        UnityEngine.Screen.height = o.height;
        foreach (var t in dialogs) hidden.Add(t);

        Runtime.RegisterScene("main", MainScene);
        RegisterArt();

        var app = Make<AppMgr>(null, "AppMgr");
        app.gameVersion = "1.0";
        app.isDebug = o.debug;
        var audio = Make<KlondikeAudioUI>(app.transform, "audioUI");
        app.audioUI = audio;
        audio.playerUI = Make<AudioPlayerUI>(audio.transform, "playerUI");
        audio.playerUI.audioPlayers = Many<AudioSource>(audio.playerUI.transform, "audioPlayer", 4);
        audio.playerUI.sustainPlayer = Make<AudioSource>(audio.playerUI.transform, "sustainPlayer");
        app.appDebugUI = Make<AppDebugUI>(app.transform, "appDebugUI");
        var lang = Make<MultiLanguageCtrlUI>(app.transform, "language");
        lang.statementXml = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "language.xml")));
        lang.supportLanguageTable[(int)SystemLanguage.English] = true;
        var ads = Make<AdsMgr>(app.transform, "ads");
        ads.googleGameId = "0";
        ads.placementIds = new[] { "rewardedVideo", "video10", "video15", "rewardedVideo15" };
        Make<CurveConfigScript>(app.transform, "curves");
        Activate(app);
    }

    static void RegisterArt()
    {
        foreach (var name in new[] { "back0", "back1", "back2", "back3", "back4", "back5", "back6", "back7", "back8", "back9", "back10", "back11", "face0", "face1", "face2" })
            Runtime.RegisterResource("Atlas/" + name, () => Runtime.NewAsset(name).AddComponent<UIAtlas>());
    }

    static void MainScene()
    {
        var root = Make<UIRootMarker>(null, "main").transform;
        var city = Make<MainCityUI>(root, "MainCityUI");
        var center = Make<MainCenterUI>(root, "MainCenterUI");
        var setting = BuildSetting(root);
        center.settingUI = setting;
        var adsCtrl = Make<MainAdsCtrlUI>(city.transform, "adsCtrlUI");
        adsCtrl.adsGiftUI = Make<MainAdsGiftUI>(adsCtrl.transform, "adsGiftUI");
        adsCtrl.adsGoldUI = Make<MainAdsMoneyUI>(adsCtrl.transform, "adsGoldUI");
        adsCtrl.adsGiftUI.adsMoneyUI = adsCtrl.adsGoldUI;
        adsCtrl.adsGoldUI.adsGiftUI = adsCtrl.adsGiftUI;
        city.adsCtrlUI = adsCtrl;
        var signIn = Make<SignInUI>(city.transform, "signInUI");
        signIn.dayItems = Many<SignInDayItemUI>(signIn.transform, "day", 7);
        city.signInUI = signIn;
        var call = Make<MainCallUI>(root, "MainCallUI");
        var buy = Make<MainBuyCallDialogUI>(call.transform, "buyCallUI");
        buy.item_1 = Make<BuyCallItemUI>(buy.transform, "item_1");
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
        var setting = Make<SettingUI>(parent, "SettingUI");
        var tab = Make<EuiTabControl>(setting.transform, "tabUI");
        setting.tabUI = tab;
        tab.titleNodes = Many<EuiTabCtrlTitle>(tab.transform, "tab", 3);
        var pageSetting = Make<PageSettingUI>(setting.transform, "pageSetting");
        var pageBack = Make<PageBackUI>(setting.transform, "pageBack");
        var pageFace = Make<PageFaceUI>(setting.transform, "pageFace");
        tab.titleNodes[0].tabPage = pageSetting.gameObject;
        tab.titleNodes[1].tabPage = pageBack.gameObject;
        tab.titleNodes[2].tabPage = pageFace.gameObject;
        var item = Runtime.NewAsset("cardBackItem");
        item.AddComponent<CardBackItemUI>();
        item.AddComponent<BoxCollider>();
        Fill(item);
        pageBack.itemPrefab = item;
        pageFace.faceItems = Many<CardFaceItemUI>(pageFace.transform, "face", 3);
        for (int i = 0; i < pageFace.faceItems.Length; i++) pageFace.faceItems[i].faceIndex = i;
        var shop = Make<SettingBlackShopUI>(setting.transform, "blackShopUI");
        setting.blackShopUI = shop;
        shop.saleBackUI = Make<BlackShopSaleBackUI>(shop.transform, "saleBackUI");
        shop.saleBackUI.items = Many<BlackSaleCardBackItemUI>(shop.saleBackUI.transform, "sale", 2);
        shop.saleBackUI.pageBackUI = pageBack;
        return setting;
    }

    /// <summary>The cards of a game, for show: sprite, face, the screen position to tap.</summary>
    public static void DescribeCards(StringBuilder sb)
    {
    }
}

/// <summary>A scene's root object, standing where the editor's UI Root stood.</summary>
public class UIRootMarker : MonoBehaviour { }
