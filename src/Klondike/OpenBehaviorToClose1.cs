/*
 * Animates one card leaving the open zone for the close zone while up to two remaining open cards
 * slide into place. outList[0] rotates toward close position 0, and list[0] and list[1] move to
 * open positions 0 and 1. Slots are created once in OnInit and reused, and the close zone is read
 * from KlondikeZoneMgr.Inst at Setup.
 */
using System.Collections.Generic;

// and support class
namespace Klondike
{
    public class OpenBehaviorToClose1 : OpenBehavior
    {
        const int cRSlotCount = 1;
        const int cMSlotCount = 2;

        Slot_Rotate[] rSlots = new Slot_Rotate[cRSlotCount];
        Slot_Move[] mSlots = new Slot_Move[cMSlotCount];

        public OpenBehaviorToClose1(ZoneOpen z) : base(z) { }

        public void Setup(List<PockerCardLogic> outList, List<PockerCardLogic> list, 
            float angle, float time)
        {
            PockerCardLogic card;
            ZoneClose closeZone = KlondikeZoneMgr.Inst.closeZone;

            // R0
            card = outList[0];
            // outList must hold at least one card; only its first card is animated.
            rSlots[0].Setup(card, card.GetAppearPosition(), closeZone.GetPockerPosition(0), 
                time, angle);

            // M1..2
            int i = 0;
            int iCnt = list.Count;

            // M1
            if (i < iCnt)
            {
                card = list[i];
                mSlots[0].Setup(card, card.GetAppearPosition(), zone.GetPockerPosition(0), time);
            }
            i++;

            // M2
            if (i < iCnt)
            {
                card = list[i];
                mSlots[1].Setup(card, card.GetAppearPosition(), zone.GetPockerPosition(1), time);
            }
            i++;
        }

        public override void OnInit()
        {
            base.OnInit();

            for (int i = 0; i < cRSlotCount; i++)
            {
                rSlots[i] = new Slot_Rotate();
                rSlots[i].OnInit();
                slotList.Add(rSlots[i]);
            }

            for (int i = 0; i < cMSlotCount; i++)
            {
                mSlots[i] = new Slot_Move();
                mSlots[i].OnInit();
                slotList.Add(mSlots[i]);
            }
        }

        public override void OnRelease()
        {
            for (int i = 0; i < cRSlotCount; i++)
            {
                rSlots[i].OnRelease();
            }

            for (int i = 0; i < cMSlotCount; i++)
            {
                mSlots[i].OnRelease();
            }

            base.OnRelease();
        }
    }
}
