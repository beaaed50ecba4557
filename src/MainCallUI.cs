/*
 * Shows the player's call balance and opens the buy-call dialog from its button. The balance stays
 * current through the call-changed event, registered in Awake and removed in OnDestroy.
 */
using UnityEngine;

public class MainCallUI : MonoBehaviour {

    public GameObject btnCall;

    public UILabel callValueLabel;
    public MainBuyCallDialogUI buyCallUI;

    void OnUIInit() {
        callValueLabel.text = AppMoneyData.Inst.call.ToString();
    }

    void Awake() {
        OnUIInit();
        AppEventMgr.Inst.mEventOp.RegisterEventProcess(AppEventMgr.msgCallChanged, OnEventCallChange);
        UIEventListener.Get(btnCall).onClick = OnBtnBuyCall;
    }

    void OnDestroy() {
        // Unregisters only while the event manager still exists.
        if (AppEventMgr.Inst != null) {
            AppEventMgr.Inst.mEventOp.UnRegisterEventProcess(AppEventMgr.msgCallChanged, OnEventCallChange);
        }
    }

    void OnEventCallChange(object obj) {
        callValueLabel.text = AppMoneyData.Inst.call.ToString();
    }

    void OnBtnBuyCall(GameObject obj) {
        KlondikeAudioMgr.Inst.PlayClick();
        buyCallUI.Show();
    }
}
