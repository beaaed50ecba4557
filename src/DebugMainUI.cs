/*
 * Main debug screen: wires the back, stat and ads-debug buttons and shows the beginner
 * winOnUseCall value. The ads-debug button turns on AdsDebug before returning to the main scene.
 */
using UnityEngine;

public class DebugMainUI : MonoBehaviour {
    public DebugStatUI statUI;
    public GameObject btnBack;
    public GameObject btnStat;
    public GameObject btnAdsDebug;

    public UILabel winOnCallLabel;

    void InitEvent() {
        UIEventListener.Get(btnBack).onClick = OnBtnBack;
        UIEventListener.Get(btnStat).onClick = OnBtnStat;
        UIEventListener.Get(btnAdsDebug).onClick = OnBtnAdsDebug;
    }

    // Use this for initialization
    void Start() {
        InitEvent();

        winOnCallLabel.text = AppBeginnerData.Inst.winOnUseCall.ToString();
    }

    void OnBtnBack(GameObject obj) {
        AppSceneSwitchHelp.Inst.SwitchSceneMain();
    }

    void OnBtnStat(GameObject obj) {
        statUI.Show();
    }

    void OnBtnAdsDebug(GameObject obj) {
        // Set before the scene switch so the main scene finds it already on.
        AdsDebug.Inst.enableAdsDebug = true;
        AppSceneSwitchHelp.Inst.SwitchSceneMain();
    }
}
