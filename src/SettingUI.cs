/*
 * Runs the root of the settings screen and exposes it as a static Inst from Awake to OnDestroy.
 * Item widgets use Inst to reach the tips popup, purchase dialog and hidden shop. Show activates
 * the screen and tells the tab control. Closing by button or back key notifies the game settings
 * UI if there is one, saves settings and hides the screen.
 */
using UnityEngine;
using Klondike;

public class SettingUI : MonoBehaviour 
{

    public EuiTabControl tabUI;
    public GameObject btnClose;
    public SettingTipsUI tipsUI;
    public SettingBuyCardBackUI buyCardBackUI;
    public SettingBlackShopUI blackShopUI;

    private static SettingUI _inst = null;
    public static SettingUI Inst
    {  get {return _inst;}    }
 
    // Use this for initialization
    void Awake()
    {    _inst = this;  }
    
    void OnDestroy()
    {   _inst = null;   }

    void Start()
    {
        UIEventListener.Get(btnClose).onClick = OnBtnClose;
    }
    public void Show()
    {
        gameObject.SetActive(true);
        tabUI.OnShow();
    }
    void Update()
    {
        // The back key is checked every frame while the screen is active.
        if (KeyCodeChecker.HasBackKey())
        {   CloseUI();  }
    }
    public void CloseUI()
    {
        if (Klondike.GameSettingUI.Inst != null)
        {   Klondike.GameSettingUI.Inst.OnSettingClose(); }
        // Settings are saved on every close, which also covers changes made on the tabs.
        AppSettingMgr.Inst.Save();
        gameObject.SetActive(false);
    }
    #region Do Something
    void OnBtnClose(GameObject obj)
    {
        CloseUI();
        KlondikeAudioMgr.Inst.PlayClick();
    }
#endregion

}
