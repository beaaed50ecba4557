/*
 * Animates putting four or more open cards back onto the closed pile. The three top cards get
 * their own slots, up to fifteen more get delayed rotate slots, and any cards beyond those are
 * hidden. Setup splits the total time into equal units and staggers the later cards by one unit
 * each. The slot list is rebuilt on every call, because its length depends on the card count.
 * outList needs at least three cards.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Klondike{
// * *                                    r1-..※ 
//||   0 0               ☆     ----->     |    | 
//||   | |                                r2--→※
//||   0 *                                |
//||   | 0                               r3---→※
//||   * | * * *                           |
//||       0                              r4-...*
//||       |                              |     *
//||       0                              r5-...*
//||       |                               \
//||       * * *                            --...※

public class OpenBehaviorToCloseMore : OpenBehavior
{
    public const int cMaxTopN = 15;

    private Slot_Rotate     top1;
    private Slot_MoveRotate top2;
    private Slot_MoveRotate top3;
    private Slot_DelayRotate[] nSlots = new Slot_DelayRotate[cMaxTopN];

    public OpenBehaviorToCloseMore(ZoneOpen z):base(z) { }

    public void Setup(List<PockerCardLogic> outList, List<PockerCardLogic> list, float angle, float time)
    {
        // Reverses the caller's list in place; indexes below follow the reversed order.
        outList.Reverse();

        int outCount = outList.Count;

        int remain = outCount - 3;
        int n = remain;
        int startIdx = 3;
        // Example: 20 out cards give remain 17, so n becomes 15 and startIdx 5. Cards 3 and 4 are
        // hidden, and cards 5 to 19 get the fifteen extra slots.
        if(n > cMaxTopN)
        {
            n = cMaxTopN;
            startIdx += remain - cMaxTopN;
        }

        for(int i = 0; i < outList.Count; ++i)
        {
            outList[i].Appear_Show();
            // Each later card in the reversed list gets a layer one lower than the card before it.
            outList[i].SetAppearLayer(PockerLayerCfg.cMaxCloseOpenLayer - i);
        }

        for(int i = 3; i < startIdx; ++i)
        {
            outList[i].Appear_Hide();
        }
        // Extra cards are placed at the open zone's position first, because their slots read the
        // start point from the appear position.
        for(int i = startIdx; i < outList.Count; ++i)
        {
            outList[i].SetAppearPosition(zone.GetPosition());
        }

        // Example: n 15 gives 19 units. top1 takes 2 units, top2 3 and top3 4; extra card k waits
        // 3+k units and rotates for 2, so the last, k 14, ends exactly at 19 units, the full time.
        int slotWeight = 3 + n + 1;
        float unitTime = time / slotWeight;

        PockerCardLogic card;
        ZoneClose closeZone = KlondikeZoneMgr.Inst.closeZone;

        card = outList[0];
        top1.Setup(card, card.GetAppearPosition(), closeZone.GetPosition(), unitTime * 2, angle);

        card = outList[1];
        top2.OnSettingInit(1, 2);
        top2.Setup(card, card.GetAppearPosition(), zone.GetPockerPosition(0), closeZone.GetPosition(), unitTime * 3, angle);

        card = outList[2];
        top3.OnSettingInit(2, 2);
        top3.Setup(card, card.GetAppearPosition(), zone.GetPockerPosition(0), closeZone.GetPosition(), unitTime * 4, angle);

        int extIdx = 0;
        for(int i = startIdx; i < outList.Count; ++i)
        {
            int delayWeight = 3 + extIdx;
            int rotateWeight = 2;

            card = outList[i];
            nSlots[extIdx].OnSettingInit(delayWeight, rotateWeight);
            nSlots[extIdx].Setup(card, card.GetAppearPosition(), closeZone.GetPosition(), 
                unitTime * (delayWeight + rotateWeight), angle);

            extIdx ++;
        }

        // Only the slots used this time are listed; unused extra slots are left out of the update.
        slotList.Clear();
        slotList.Add(top1);
        slotList.Add(top2);
        slotList.Add(top3);

        for(int i = 0; i < n; ++i)
        {
            slotList.Add(nSlots[i]);
        }

    }

    public override void OnInit()
    {
        base.OnInit();

        top1 = new Slot_Rotate();
        top1.OnInit();

        top2 = new Slot_MoveRotate();
        top2.OnInit();

        top3 = new Slot_MoveRotate();
        top3.OnInit();

        // All fifteen extra slots are built up front and reused; Setup only sets their weights and
        // paths.
        for(int i = 0; i < cMaxTopN; ++i)
        {
            nSlots[i] = new Slot_DelayRotate();
            nSlots[i].OnInit();
        }
    }

    public override void OnRelease()
    {
        for(int i = 0; i < cMaxTopN; ++i)
        {
            nSlots[i].OnRelease();
        }

        top3.OnRelease();
        top2.OnRelease();
        top1.OnRelease();
        base.OnRelease();
    }
}

}
