/*
 * A dialog holding the buy-call entries, each of which handles its own purchase. Closing plays a
 * click, hides the dialog and saves money data so the purchases are stored.
 */
using UnityEngine;

public class MainBuyCallDialogUI : MonoBehaviour {

    public BuyCallItemUI item_1;

    public BuyCallItemUI item_10;

    public GameObject btnClose;

    void Start() {
        UIEventListener.Get(btnClose).onClick = OnClickClose;
    }

    void OnClickClose(GameObject obj) {
        CloseUI();
    }

    public void Show() {
        this.gameObject.SetActive(true);
    }

    void CloseUI() {
        KlondikeAudioMgr.Inst.PlayClick();
        this.gameObject.SetActive(false);
        AppMoneyMgr.Inst.Save();
    }
}
