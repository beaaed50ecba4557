/*
 * Builds the app-wide managers in Awake, keeps this object alive across scene loads, forwards
 * frame time to audio, switches to the main scene in Start, and tears everything down in
 * OnDestroy. Awake sets the static instance before OnInit, so AppMgr.Inst is already non-null
 * while the managers are created. OnRelease frees the externally assigned managers first, then the
 * owned ones in reverse order of creation, with the debug UI initialised first and released last.
 */
using UnityEngine;
using Klondike;
using Dialy;

public class AppMgr : MonoBehaviour
{
    public AtlasPool atlasPoolUI;
    public AppDebugUI appDebugUI;
    public bool isDebug;
    public Klondike.KlondikeAudioUI audioUI;
    private static AppMgr _inst = null;

    AppEventMgr eventMgr;
    AppDialyMgr appDialyMgr;
    KlondikeAudioMgr audioMgr;
    AppTimeMgr timeMgr;
    AppMainCityMgr appMain;
    AppAtlasMgr atlasMgr;
    AppLayoutMgr appLayout;
    AppSceneSwitchHelp appSceneHelp;

    public string gameVersion;

    public static AppMgr Inst { get { return _inst; } }
    public AppBeginnerMgr beginMgr;
    public AppMoneyMgr moneyMgr;
    public AppSettingMgr settingMgr;
    public PlayerData playerData;
    public AppKlondikeMgr klondikeMgr;
    public AppStatisticsMgr statMgr;
    public AppSignInMgr signInMgr;
	
    public void OnInit()
    {
        if(appDebugUI!=null)
        {
            appDebugUI.OnInit();
        }

        appLayout = new AppLayoutMgr();
        appLayout.OnInit();
        appSceneHelp = new AppSceneSwitchHelp();
        appSceneHelp.OnInit();
        eventMgr = new AppEventMgr();
        eventMgr.OnInit();
        appDialyMgr = new AppDialyMgr();
        appDialyMgr.OnInit();
        audioMgr = new KlondikeAudioMgr();
        audioMgr.OnInit(audioUI);
        timeMgr = new AppTimeMgr();
        timeMgr.OnInit();
        appMain = new AppMainCityMgr();
        appMain.OnInit();
        atlasMgr = new AppAtlasMgr();
        atlasMgr.OnInit(atlasPoolUI);
    }
    /// <summary>
    /// These public managers are assigned from outside, so each may still be null here and is
    /// checked before release.
    /// </summary>
    void ReleaseDynamic()
    {
        if (signInMgr != null)
            signInMgr.OnRelease();
        if (beginMgr != null)
            beginMgr.OnRelease();
        if (moneyMgr != null)
            moneyMgr.OnRelease();
        if (settingMgr != null)
            settingMgr.OnRelease();
        if (playerData != null)
            playerData.OnRelease();
        if (klondikeMgr != null)
            klondikeMgr.OnRelease();
        if (statMgr != null)
            statMgr.OnRelease();
    }
    public void OnRelease()
    {
        ReleaseDynamic();

        atlasMgr.OnRelease();
        appMain.OnRelease();
        timeMgr.OnRelease();
        audioMgr.OnRelease();
        appDialyMgr.OnRelease();
        eventMgr.OnRelease();
        appSceneHelp.OnRelease();
        appLayout.OnRelease();
        if (appDebugUI != null)
        {
            appDebugUI.OnRelease();
        }
    }

    void OnUpdate(float dt) {
        audioMgr.OnUpdate(dt);
    }

    void LimitUpdateFrame() {
        var fps = DebugFPSData.Inst.GetCurrentFpsRate();
        // Unity ignores targetFrameRate while vSync is on, so vSync is turned off first for the
        // FPS cap to take effect.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = fps;
    }

    void Update() {
        OnUpdate(Time.deltaTime);
    }

    void Awake() {
        DontDestroyOnLoad(gameObject);
        _inst = this;
        OnInit();
        LimitUpdateFrame();
    }

    void Start() {
        OnFinishStartup();
    }

    void OnDestroy() {
        // The instance is cleared before teardown, so code running during release sees AppMgr.Inst
        // as null.
        _inst = null;

        OnRelease();
    }

    void OnFinishStartup() {
        // Start runs after every Awake, so OnInit has already created the scene switch helper.
        AppSceneSwitchHelp.Inst.SwitchSceneMain();
    }

    void GotoLeisureGame() {
        // The mode is set before the load, so the Klondike scene reads the leisure mode when it
        // starts.
        KlondikeGlobalVar.Inst.gameMode = GameMode.Mode.Leisure;
        UnityEngine.SceneManagement.SceneManager.LoadScene("Klondike");
    }
}
