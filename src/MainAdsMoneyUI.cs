/*
 * Shows or hides the money ad button from MainAdsMoneyLogic's state and, on tap, asks the player
 * to confirm before watching. Accepting also refreshes the gift button, so its animation follows
 * the updated interest flag.
 */
using UnityEngine;

public class MainAdsMoneyUI : MonoBehaviour {
    public MainAdsGiftUI adsGiftUI;

    public MainMoneyAnimCtrlUI animCtrlUI;

    MainAdsMoneyLogic logic;

    MainAdsMoneyLogic.MoneyState uiState;

    MainMessageBoxUI.OnMessageCallback askPlayerCallback;

    bool isAnimPlay;

    int waitCount;

    void Start() {
        this.askPlayerCallback = OnAskPlayerWatchAds;
        UIEventListener.Get(this.gameObject).onClick = OnClickBtn;
    }

    public void AdapterLogic(MainAdsMoneyLogic lc) {
        logic = lc;
    }

    public void OnInitUI() {
        isAnimPlay = false;
        waitCount = 0;
        uiState = logic.state;
        SettingOnState();
    }

    bool CanShowAnim() {
        return false;
    }

    /// <summary>
    /// Acts only when CanShowAnim's result differs from isAnimPlay, which OnInitUI resets to false.
    /// Starting also needs the player's earlier acceptance.
    /// </summary>
    void OnAnimUpdate() {
        bool canShow = CanShowAnim();
        if (canShow == isAnimPlay)
            return;
        isAnimPlay = canShow;
        if (isAnimPlay) {
            if (AppMainCityMgr.Inst.isPlayerInterestingAds) {
                animCtrlUI.DoStartAnim();
            }
        } else {
            animCtrlUI.DoStopAnim();
        }
    }

    /// <summary>
    /// uiState caches the logic state, so the active flag is set only on a change.
    /// </summary>
    public void OnUIUpdate() {
        if (uiState != logic.state) {
            uiState = logic.state;
            SettingOnState();
        }
        OnAnimUpdate();
    }

    void SettingOnState() {
        if (uiState == MainAdsMoneyLogic.MoneyState.Hide) {
            this.gameObject.SetActive(false);
        } else {
            this.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The tap does not check state here; MainAdsMoneyLogic.WatchAds ignores the request unless its
    /// state is Show.
    /// </summary>
    void OnClickBtn(GameObject obj) {
        KlondikeAudioMgr.Inst.PlayClick();
        string str = MultiLanguageOp.Inst.languageContent.GetStatement(10032);
        MainMessageBoxUI.Inst.Show(str, askPlayerCallback);
        animCtrlUI.DoStopAnim();
    }

    void OnAskPlayerWatchAds(MainMessageBoxUI.ReturnFlag flag) {
        if (flag == MainMessageBoxUI.ReturnFlag.Ok) {
            logic.WatchAds();
            AppMainCityMgr.Inst.isPlayerInterestingAds = true;
            adsGiftUI.FlushAppear();
        } else {
            AppMainCityMgr.Inst.isPlayerInterestingAds = false;
        }
    }
}
