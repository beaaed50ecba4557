/*
 * Animates cards coming from the close zone into the open zone with two rotating slots and two
 * moving slots, each given fixed settings in OnInit. Setup assigns list[0] to a delayed rotation
 * into open position 0 and list[1] to a rotation that goes from position 0 to position 1. Up to
 * two more cards move into position 2.
 */
using System.Collections.Generic;

// and support class
namespace Klondike
{
    public class OpenBehaviorFromClose2 : OpenBehavior
    {
        const int cRSlotCount = 2;
        const int cMSlotCount = 2;

        Slot_DelayRotate r2;
        Slot_RotateMove r1;
        Slot_MoveThenDelay m1;
        Slot_MoveThenDelay m2;

        public OpenBehaviorFromClose2(ZoneOpen z) : base(z) { }

        /// <summary>
        /// The first two cards are read without a size check, so the list must hold at least two;
        /// the third and fourth cards are optional.
        /// </summary>
        public void Setup(List<PockerCardLogic> list, float angle, float time)
        {
            int i = 0;
            int iCnt = list.Count;
            PockerCardLogic card;

            // R0
            card = list[i];
            r2.Setup(card, card.GetAppearPosition(), zone.GetPockerPosition(0), time, angle);
            i++;

            // R1
            card = list[i];
            r1.Setup(card, card.GetAppearPosition(), zone.GetPockerPosition(0), 
                zone.GetPockerPosition(1), time, angle);
            i++;

            // M0
            if (i < iCnt)
            {
                card = list[i];
                m1.Setup(card, card.GetAppearPosition(), zone.GetPockerPosition(2), time);
            }
            i++;

            // M1
            if (i < iCnt)
            {
                card = list[i];
                m2.Setup(card, card.GetAppearPosition(), zone.GetPockerPosition(2), time);
            }
            i++;
        }

        public override void OnInit()
        {
            base.OnInit();

            // adapter individual
            r2 = new Slot_DelayRotate();
            r2.OnInit();
            r2.OnSettingInit(1, 2);

            r1 = new Slot_RotateMove();
            r1.OnInit();
            r1.OnSettingInit(2, 1);

            m1 = new Slot_MoveThenDelay();
            m1.OnInit();
            // The pairs mirror each other: r2 takes (1, 2) and r1 takes (2, 1), while m1 takes (2,
            // 1) and m2 takes (1, 2).
            m1.OnSettingInit(2, 1);

            m2 = new Slot_MoveThenDelay();
            m2.OnInit();
            m2.OnSettingInit(1, 2);

            slotList.Add(r2);
            slotList.Add(r1);
            slotList.Add(m1);
            slotList.Add(m2);
        }

        public override void OnRelease()
        {
            // adapter individual
            m2.OnRelease();
            m1.OnRelease();
            r1.OnRelease();
            r2.OnRelease();

            base.OnRelease();
        }
    }
}
