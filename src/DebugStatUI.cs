/*
 * Popup listing ad watch counters from AppStatisticsData. Show refreshes the labels before
 * activating the object, and the close button hides it again.
 */
using UnityEngine;

public class DebugStatUI : MonoBehaviour {
    public GameObject btnClose;
    public UILabel[] labels;

    void Start() {
        UIEventListener.Get(btnClose).onClick = OnBtnClose;
    }

    public void Show() {
        OnUISetting();

        gameObject.SetActive(true);
    }

    void CloseUI() {
        gameObject.SetActive(false);
    }

    #region Button Event

    void OnBtnClose(GameObject obj) {
        CloseUI();
    }

    #endregion

    #region UI Setting

    void OnUISetting() {
        // labels needs at least five entries, in the order gift, money, then ticket watches for
        // Kids, Leisure and Dialy.
        labels[0].text = AppStatisticsData.Inst.ads.watchGift.ToString();
        labels[1].text = AppStatisticsData.Inst.ads.watchMoney.ToString();
        labels[2].text = AppStatisticsData.Inst.ads.watchForTicket_Kids.ToString();
        labels[3].text = AppStatisticsData.Inst.ads.watchForTicket_Leisure.ToString();
        labels[4].text = AppStatisticsData.Inst.ads.watchForTicket_Dialy.ToString();
    }

    #endregion
}
