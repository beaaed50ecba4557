using UnityEngine;

public class GiftBuilder {
    public GiftBuilder() {
    }

    public void OnInit() {
    }

    public void OnRelease() {
    }

    /// <summary>
    /// Fills the first 2 nodes with a 25% chance, otherwise the first 3. The caller's array must
    /// hold at least 3 nodes.
    /// </summary>
    public void Build(MainAdsAcquireGiftLogic.GiftNode[] giftNodes, out int count) {
        float num = UnityEngine.Random.Range(0f, 1f);
        if ((double)num < 0.25) {
            count = 2;
            Build_2(giftNodes);
        } else {
            count = 3;
            Build_3(giftNodes);
        }
    }

    /// <summary>
    /// Spreads baseCount by ±30%. For 12: 12 - 3 = 9 plus up to 3.6 × 2 = 7.2, giving 9 to 16. For
    /// 8: 6 plus up to 4.8, giving 6 to 10.
    /// </summary>
    private uint GetRandomCount(uint baseCount) {
        float num1 = baseCount * 0.3f;
        uint num2 = baseCount - (uint)num1;
        float num3 = UnityEngine.Random.Range(0.0f, 2f);
        float num4 = num1 * num3;
        return num2 + (uint)num4;
    }

    private void Build_2(MainAdsAcquireGiftLogic.GiftNode[] giftNodes) {
        for (int index = 0; index < 2; ++index) {
            MainAdsAcquireGiftLogic.GiftNode giftNode = giftNodes[index];
            float num = UnityEngine.Random.Range(0f, 1f);
            // Each of the 2 slots is one hint (call) with a 20% chance, otherwise a coin amount
            // around 12.
            if ((double)num < 0.200000002980232) {
                giftNode.type = MainAdsAcquireGiftLogic.GiftType.Gift_Call;
                giftNode.count = 1U;
            } else {
                giftNode.type = MainAdsAcquireGiftLogic.GiftType.Gift_Money;
                giftNode.count = GetRandomCount(12U);
            }
        }
    }

    private void Build_3(MainAdsAcquireGiftLogic.GiftNode[] giftNodes) {
        for (int index = 0; index < 3; ++index) {
            MainAdsAcquireGiftLogic.GiftNode giftNode = giftNodes[index];
            float num = UnityEngine.Random.Range(0f, 1f);
            // With 3 slots each slot has a 15% chance of a hint and a smaller coin amount around
            // 8.
            if ((double)num < 0.150000005960464) {
                giftNode.type = MainAdsAcquireGiftLogic.GiftType.Gift_Call;
                giftNode.count = 1U;
            } else {
                giftNode.type = MainAdsAcquireGiftLogic.GiftType.Gift_Money;
                giftNode.count = GetRandomCount(8U);
            }
        }
    }
}
