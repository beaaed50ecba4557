/*
 * The ad gift button mirrors MainAdsGiftLogic's state into uiState and shows either the watch-ad
 * face or a countdown. In the ShowAds state, a tap asks the player through a message box before
 * calling WatchAds. AdapterLogic must run before OnInitUI, because both the state setup and the
 * updates read the logic.
 */
using UnityEngine;

public class MainAdsGiftUI : MonoBehaviour {
    public MainAdsMoneyUI adsMoneyUI;

    public MainAdsAcquireGiftUI acquireGiftUI;

    public GameObject watchAdsNode;

    public GameObject waittintTimeNode;

    public UILabel waittingTimeLabel;

    public MainAdsGiftAnimCtrlUI animCtrlUI;

    public MainAdsGiftLogic.GiftState uiState;

    MainAdsGiftLogic giftLogic;

    MainMessageBoxUI.OnMessageCallback askPlayerCallback;

    void Start() {
        this.askPlayerCallback = OnAskPlayerWatchAds;
        UIEventListener.Get(this.gameObject).onClick = OnClickGift;
    }

    public void FlushAppear() {
        SettingOnState();
    }

    /// <summary>
    /// In ShowAds the pulsing animation starts only if the player accepted the last prompt; the
    /// countdown face always stops it.
    /// </summary>
    void SettingOnState() {
        if (uiState == MainAdsGiftLogic.GiftState.Hide) {
            this.gameObject.SetActive(false);
        } else {
            this.gameObject.SetActive(true);
            if (uiState == MainAdsGiftLogic.GiftState.ShowAds) {
                watchAdsNode.SetActive(true);
                waittintTimeNode.SetActive(false);
                if (AppMainCityMgr.Inst.isPlayerInterestingAds) {
                    animCtrlUI.DoStartAnim();
                }
            } else {
                watchAdsNode.SetActive(false);
                waittintTimeNode.SetActive(true);
                waittingTimeLabel.text = StringOperation.GetTimeString(giftLogic.waittingSecond);
                animCtrlUI.DoStopAnim();
            }
        }
    }

    public void AdapterLogic(MainAdsGiftLogic logic) {
        giftLogic = logic;
    }

    public void OnInitUI() {
        uiState = giftLogic.state;
        SettingOnState();
    }

    /// <summary>
    /// Panels are rebuilt only when the state changes, but in ShowTime the countdown label is
    /// refreshed on every call.
    /// </summary>
    public void OnUIUpdate() {
        if (uiState != giftLogic.state) {
            uiState = giftLogic.state;
            SettingOnState();
        }
        if (uiState == MainAdsGiftLogic.GiftState.ShowTime) {
            waittingTimeLabel.text = StringOperation.GetTimeString(giftLogic.waittingSecond);
        }
    }

    void OnClickGift(GameObject obj) {
        if (uiState == MainAdsGiftLogic.GiftState.ShowAds) {
            KlondikeAudioMgr.Inst.PlayClick();
            string str = MultiLanguageOp.Inst.languageContent.GetStatement(10031);
            MainMessageBoxUI.Inst.Show(str, askPlayerCallback);
            animCtrlUI.DoStopAnim();
        }
    }

    /// <summary>
    /// The answer is stored in isPlayerInterestingAds, which later decides whether the gift and
    /// money buttons animate.
    /// </summary>
    void OnAskPlayerWatchAds(MainMessageBoxUI.ReturnFlag flag) {
        if (flag == MainMessageBoxUI.ReturnFlag.Ok) {
            giftLogic.WatchAds();
            AppMainCityMgr.Inst.isPlayerInterestingAds = true;
        } else {
            AppMainCityMgr.Inst.isPlayerInterestingAds = false;
        }
    }
}
