/*
 * Rolls a random gift set into GiftNode slots owned by the caller: a quarter of the time two
 * gifts, otherwise three. Each gift is either one call or a randomized money amount. Only the
 * first count slots are overwritten, and later slots keep whatever they held, so readers must stop
 * at count.
 */
using UnityEngine;

public class GiftBuilder {
    public GiftBuilder() {
    }

    public void OnInit() {
    }

    public void OnRelease() {
    }

    /// <summary>
    /// giftNodes must hold at least three entries, because the three-gift branch writes indexes 0
    /// to 2.
    /// </summary>
    public void Build(MainAdsAcquireGiftLogic.GiftNode[] giftNodes, out int count) {
        float random = UnityEngine.Random.Range(0f, 1f);
        if (random < 0.25f) {
            count = 2;
            Build_2(giftNodes);
        } else {
            count = 3;
            Build_3(giftNodes);
        }
    }

    /// <summary>
    /// Returns about baseCount plus or minus 30%, truncated. For 12, the spread of 3.6 gives
    /// minCount 9 and extra 0 to 7.2, so 9 to 16. For 8 the range is 6 to 10.
    /// </summary>
    private uint GetRandomCount(uint baseCount) {
        float spread = baseCount * 0.3f;
        uint minCount = baseCount - (uint)spread;
        float rate = UnityEngine.Random.Range(0.0f, 2f);
        float extra = spread * rate;
        return minCount + (uint)extra;
    }

    private void Build_2(MainAdsAcquireGiftLogic.GiftNode[] giftNodes) {
        for (int i = 0; i < 2; ++i) {
            MainAdsAcquireGiftLogic.GiftNode giftNode = giftNodes[i];
            float random = UnityEngine.Random.Range(0f, 1f);
            if (random < 0.2f) {
                giftNode.type = MainAdsAcquireGiftLogic.GiftType.Gift_Call;
                giftNode.count = 1U;
            } else {
                giftNode.type = MainAdsAcquireGiftLogic.GiftType.Gift_Money;
                giftNode.count = GetRandomCount(12U);
            }
        }
    }

    private void Build_3(MainAdsAcquireGiftLogic.GiftNode[] giftNodes) {
        for (int i = 0; i < 3; ++i) {
            MainAdsAcquireGiftLogic.GiftNode giftNode = giftNodes[i];
            float random = UnityEngine.Random.Range(0f, 1f);
            if (random < 0.15f) {
                giftNode.type = MainAdsAcquireGiftLogic.GiftType.Gift_Call;
                giftNode.count = 1U;
            } else {
                giftNode.type = MainAdsAcquireGiftLogic.GiftType.Gift_Money;
                giftNode.count = GetRandomCount(8U);
            }
        }
    }
}
