/*
 * A shop entry that, on click, trades costMoney for buyCallCount calls when the balance covers it.
 * Otherwise it plays an error sound and shows a localized tip. Nothing is saved here; the buy
 * dialog saves when it closes.
 */
using UnityEngine;

public class BuyCallItemUI : MonoBehaviour {
    public uint buyCallCount;

    public uint costMoney;

    void Start() {
        UIEventListener.Get(this.gameObject).onClick = OnClickBuyItem;
    }

    void OnClickBuyItem(GameObject obj) {
        // The >= check keeps the unsigned SubMoney amount from ever exceeding the current balance.
        if (AppMoneyData.Inst.money >= costMoney) {
            AppMoneyData.Inst.AddCall(buyCallCount);
            AppMoneyData.Inst.SubMoney(costMoney);
            OnBuySuccess();
        } else {
            OnBuyFailed();
        }
    }

    void OnBuySuccess() {
        KlondikeAudioMgr.Inst.SysPlayCoins();
    }

    void OnBuyFailed() {
        KlondikeAudioMgr.Inst.SysPlayError();
        string str = MultiLanguageOp.Inst.languageContent.GetStatement(10090);
        MainTipsUI.Inst.Show(str);
    }
}
