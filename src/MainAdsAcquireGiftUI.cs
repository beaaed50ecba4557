/*
 * Runs the tap-through reveal of an ad gift. Each tap shows the next gift and credits the one
 * shown before, counting down on a label until the panel closes and money data is saved. The two
 * small components show the call or money panel and print its amount as X followed by the count.
 */
using UnityEngine;


// This class is used for displaying the acquiring gift UI.
public class AcquireGiftNodeCallUI : MonoBehaviour {
    public UILabel callCountLabel;

    public void Show(MainAdsAcquireGiftLogic.GiftNode node) {
        this.gameObject.SetActive(true);
        callCountLabel.text = string.Format("X{0}", node.count);
    }

    public void Hide() {
        this.gameObject.SetActive(false);
    }
}

// This class is used for displaying the acquiring gift UI.
public class AcquireGiftNodeMoneyUI : MonoBehaviour {
    public UILabel moneyCountLabel;

    public void Show(MainAdsAcquireGiftLogic.GiftNode node) {
        this.gameObject.SetActive(true);
        moneyCountLabel.text = string.Format("X{0}", node.count);
    }

    public void Hide() {
        this.gameObject.SetActive(false);
    }
}

public class MainAdsAcquireGiftUI : MonoBehaviour {
    public AcquireGiftNodeCallUI nodeCallUI;

    public AcquireGiftNodeMoneyUI nodeMoneyUI;

    public GameObject btnGiftItem;

    public UILabel countLabel;

    int count;

    public void AdapterLogic(MainAdsAcquireGiftLogic g) {
        logic = g;
    }

    public void OnInitUI() {
        CloseUI();
    }

	void Start () {
        UIEventListener.Get(btnGiftItem).onClick = OnGiftClick;
    }

    /// <summary>
    /// A Gift_Nothing node changes neither panel.
    /// </summary>
    void ShowNodeUI(MainAdsAcquireGiftLogic.GiftNode node) {
        if (node.type == MainAdsAcquireGiftLogic.GiftType.Gift_Call) {
            nodeCallUI.Show(node);
            nodeMoneyUI.Hide();
        } else if (node.type == MainAdsAcquireGiftLogic.GiftType.Gift_Money) {
            nodeCallUI.Hide();
            nodeMoneyUI.Show(node);
        }
    }

    /// <summary>
    /// idx counts the gifts still remaining, so the slot to show is idx - 1; at 0 nothing remains
    /// to show.
    /// </summary>
    void ShowNextGift(int idx) {
        int node = idx - 1;
        if (node < 0)
            return;
        MainAdsAcquireGiftLogic.GiftNode giftNode = logic.GetGiftNode(node);
        ShowNodeUI(giftNode);
    }

    void OpenGiftBox() {
        ShowNextGift(logic.giftCount);
        KlondikeAudioMgr.Inst.SysPlayDing();
    }

    void GetGift(int idx) {
        logic.DoAcquireGiftNode(idx);
        ShowNextGift(idx);
        KlondikeAudioMgr.Inst.SysPlayCoins();
    }

    /// <summary>
    /// Trace with giftCount 3: the first tap opens the box and shows slot 2. Taps with count 2, 1
    /// and 0 credit slots 2, 1 and 0 while showing the next lower slot. count then reaches -1 and
    /// the UI closes. That is giftCount + 1 taps in all, and each slot is credited once.
    /// </summary>
    void OnGiftClick(GameObject obj) {
        if (count == logic.giftCount) {
            OpenGiftBox();
        } else {
            GetGift(count);
        }
        count--;
        if (count < 0) {
            CloseUI();
        } else {
            countLabel.text = count.ToString();
        }
    }

    public void Show () {
        count = logic.giftCount;
        countLabel.text = count.ToString();
        this.gameObject.SetActive(true);
        KlondikeAudioMgr.Inst.SysPlayAcquire();
    }

    MainAdsAcquireGiftLogic logic;

    public void CloseUI () {
        this.gameObject.SetActive(false);
        AppMoneyMgr.Inst.Save();
    }
}
