/*
 * Holds the gift slots and count for one ad reward and credits a chosen slot to the player's
 * balance. OnInit wires and hides the acquire UI, allocates five reusable slots and creates the
 * builder. AcquireGift refills the slots through GiftBuilder and opens the UI, which then calls
 * DoAcquireGiftNode for each revealed slot.
 */
using UnityEngine;

// This class is used for logic part when the player acquires gifts.
public class MainAdsAcquireGiftLogic {
    private const int cMaxGiftCount = 5;

    public int giftCount {
        get {
            return _giftCount;
        }
    }

    void InitGiftNode() {
        nodes = new GiftNode[cMaxGiftCount];
        for (int n = 0; n < cMaxGiftCount; n++) {
            nodes[n] = new GiftNode();
        }
    }

    /// <summary>
    /// There is no bounds check here: idx must be 0 to 4, and only the first giftCount slots hold
    /// the current roll.
    /// </summary>
    public GiftNode GetGiftNode(int idx) {
        return nodes[idx];
    }

    public void OnInit(MainAdsAcquireGiftUI ui) {
        this.acquireUI = ui;
        this.acquireUI.AdapterLogic(this);
        this.acquireUI.OnInitUI();
        InitGiftNode();
        builder = new GiftBuilder();
        builder.OnInit();
    }

    public void OnRelease() {
        builder.OnRelease();
    }

    public void AcquireGift() {
        builder.Build(nodes, out _giftCount);
        if (acquireUI != null && acquireUI.gameObject != null) {
            acquireUI.Show();
        }
    }

    public void DoAcquireGiftNode(int idx) {
        // Indexes at or past giftCount would read slots left from an earlier roll, so they are
        // ignored. A Gift_Nothing slot credits nothing.
        if (idx < 0 || idx >= _giftCount)
            return;
        GiftNode giftNode = nodes[idx];
        if (giftNode.type == GiftType.Gift_Call) {
            AppMoneyData.Inst.AddCall(giftNode.count);
        } else if (giftNode.type == GiftType.Gift_Money) {
            AppMoneyData.Inst.AddMoney(giftNode.count);
        }
    }

    MainAdsAcquireGiftUI acquireUI;

    GiftNode[] nodes;

    private int _giftCount;

    GiftBuilder builder;

    public class GiftNode {
        public GiftType type;
        public uint count;

        public GiftNode() {
        }
    }

    public enum GiftType {
        Gift_Nothing,
        Gift_Money,
        Gift_Call
    }
}
