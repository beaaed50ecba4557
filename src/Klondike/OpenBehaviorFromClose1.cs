/*
 * Animates one to three cards from the close zone into the open zone. The first card rotates into
 * open position 0, and the next two slide into positions 1 and 2. All three slots are created once
 * in OnInit and reused, and Setup only reconfigures them.
 */
using System.Collections.Generic;

// and support class
namespace Klondike
{
    public class OpenBehaviorFromClose1 : OpenBehavior
    {
        const int cRSlotCount = 1;
        const int cMSlotCount = 2;

        Slot_Rotate[] rSlots = new Slot_Rotate[cRSlotCount];
        Slot_Move[] mSlots = new Slot_Move[cMSlotCount];

        public OpenBehaviorFromClose1(ZoneOpen z) : base(z) { }

        /// <summary>
        /// Each step is guarded by the list size, so with a single card only the rotate slot is set
        /// up and the move slots are not; cards past the third are ignored.
        /// </summary>
        public void Setup(List<PockerCardLogic> list, float angle, float time)
        {
            int i = 0;
            int iCnt = list.Count;
            PockerCardLogic card;

            // R0
            if (i < iCnt)
            {
                card = list[i];
                rSlots[i].Setup(card, card.GetAppearPosition(), zone.GetPockerPosition(0), time, angle);
            }
            i++;

            // M1
            if ( i < iCnt)
            {
                card = list[i];
                mSlots[0].Setup(card, card.GetAppearPosition(), zone.GetPockerPosition(1), time);
            }
            i++;

            // M2
            if (i < iCnt)
            {
                card = list[i];
                mSlots[1].Setup(card, card.GetAppearPosition(), zone.GetPockerPosition(2), time);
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

        /// <summary>
        /// Slots are released before the base clears the list that references them.
        /// </summary>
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
