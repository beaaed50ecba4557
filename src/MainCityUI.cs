/*
 * Root behaviour of the main city scene. Awake builds the logic manager and calls OnInitUI on the
 * message box, tips and reward popups so each registers its static Inst. OnDestroy clears those
 * registrations and releases the logic. Update advances the logic timers, and on the back key it
 * opens an exit confirmation that quits the app when the player confirms.
 */
using UnityEngine;


public class MainCityUI : MonoBehaviour
{
    public MainAdsCtrlUI        adsCtrlUI;
    public MainMessageBoxUI     messageBox;
    public MainTipsUI           mainTips;
    public MainAcquireRewardsUI acquireUI;
    public SignInUI             signInUI;


    private MainCityLogicMgr    logic;

    private MainMessageBoxUI.OnMessageCallback  exitKeyCallback;


    private void OnInitUI()
    {
        messageBox.OnInitUI();
        mainTips.OnInitUI();
        acquireUI.OnInitUI();
    }

    private void OnReleaseUI()
    {
        // Unity's == treats destroyed objects as null, so panels already torn down with the scene
        // are skipped.
        if (messageBox != null)
        {
            messageBox.OnReleaseUI();
        }

        if (mainTips != null)
        {
            mainTips.OnReleaseUI();
        }

        if (acquireUI != null)
        {
            acquireUI.OnReleaseUI();
        }
    }

    private void OnInit()
    {
        logic = new MainCityLogicMgr();
        logic.OnInit(this);
    }

    private void OnRelease()
    {
        logic.OnRelease();
    }


    // Use this for initialization
    void Awake()
    {
        OnInit();
        OnInitUI();

        // The delegate is created once here instead of on every back-key press.
        exitKeyCallback = OnExitKeyProcess;
    }

    void OnDestroy()
    {
        OnReleaseUI();
        OnRelease();
    }

    // Use this for initialization
    void Start()
    {
        if (!AppMainCityMgr.Inst.hasWelcome)
        {
            // The flag lives on AppMainCityMgr, not on this object, so the welcome sound does not
            // replay when this scene is loaded again.
            AppMainCityMgr.Inst.hasWelcome = true;
            KlondikeAudioMgr.Inst.SysPlayWelcome();
        }
    }

    // Update is called once per frame
    void Update()
    {
        logic.OnUpdate(Time.deltaTime);

        if (KeyCodeChecker.HasBackKey())
        {
            // The prompt text comes from the language table by statement id.
            string msg = MultiLanguageOp.Inst.languageContent.GetStatement(10127);
            messageBox.Show(msg, exitKeyCallback);
        }
    }


    private void OnExitKeyProcess(MainMessageBoxUI.ReturnFlag flag)
    {
        if (flag == MainMessageBoxUI.ReturnFlag.Ok)
        {
            Application.Quit();
        }
    }
}
