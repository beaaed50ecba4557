/*
 * Debug panel for ads. Each button in btnAdsDebug shows the ad type whose enum value equals its
 * array index, and the result of that ShowAds call goes to retValueLabel. Readiness per ad type
 * and platform support are written once, at Start.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsDebugUI : MonoBehaviour {

    public GameObject[] btnAdsDebug;
    public UILabel[] readyLabels;
    public UILabel supportValueLabel;
    public UILabel retValueLabel;

    private void Start() {
        for (int i = 0; i < btnAdsDebug.Length; i++) {
            UIEventListener.Get(btnAdsDebug[i]).onClick = OnBtnAdsClick;
        }

        OnSettingState();
    }

    private void OnSettingState() {
        for (var i = 0; i < readyLabels.Length; i++) {
            // readyLabels[i] reports the ad type with enum value i, so the label order must follow
            // AdsMgr.AdsType.
            var ready = AdsMgr.Inst.IsReady((AdsMgr.AdsType)i);
            readyLabels[i].text = ready.ToString();
        }

        var supported = Advertisement.isSupported;
        supportValueLabel.text = supported.ToString();
    }

    private int GetBtnIdx(GameObject obj) {
        for (int i = 0; i < btnAdsDebug.Length; i++) {
            if (obj == btnAdsDebug[i]) {
                return i;
            }
        }

        return -1;
    }

    private void OnBtnAdsClick(GameObject obj) {
        var idx = GetBtnIdx(obj);
        var ret = AdsMgr.Inst.ShowAds((AdsMgr.AdsType)idx);
        retValueLabel.text = ret.ToString();
    }
}
