/*
 * Animates three or more cards from the close zone into the open zone. list[0] rotates into open
 * position 0. list[1] rotates from position 0 and moves on to position 1, and list[2] does the
 * same toward position 2. Up to two further cards only move into position 2. Five slots are built
 * once with fixed settings and reused by each Setup.
 */
using System.Collections.Generic;

// and support class
namespace Klondike
{
    public class OpenBehaviorFromClose3 : OpenBehavior
    {
        Slot_DelayRotate r3;
        Slot_DelayRotateMove r2;
        Slot_RotateMove r1;
        Slot_DelayMoveDelay m1;
        Slot_DelayMoveDelay m2;

        public OpenBehaviorFromClose3(ZoneOpen z) : base(z) { }

        /// <summary>
        /// Cards 0 to 2 are read without checks, so at least three cards are needed; cards 3 and 4
        /// are optional and anything beyond is ignored.
        /// </summary>
        public void Setup(List<PockerCardLogic> list, float angle, float time)
        {
            int i = 0;
            int iCnt = list.Count;
            PockerCardLogic card;

            // R0
            card = list[i];
            r3.Setup(card, card.GetAppearPosition(), zone.GetPockerPosition(0), time, angle);
            i++;

            // R1
            card = list[i];
            r2.Setup(card, card.GetAppearPosition(), zone.GetPockerPosition(0), 
                zone.GetPockerPosition(1), time, angle);
            i++;

            // R2
            card = list[i];
            r1.Setup(card, card.GetAppearPosition(), zone.GetPockerPosition(0), 
                zone.GetPockerPosition(2), time, angle);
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
            r3 = new Slot_DelayRotate();
            r3.OnInit();
            r3.OnSettingInit(2, 2);

            r2 = new Slot_DelayRotateMove();
            r2.OnInit();
            r2.OnSettingInit(1, 2, 1);

            r1 = new Slot_RotateMove();
            r1.OnInit();
            r1.OnSettingInit(2, 2);

            // m1 and m2 are the same slot type but differ in settings, (1, 2, 1) against (1, 1,
            // 2).
            m1 = new Slot_DelayMoveDelay();
            m1.OnInit();
            m1.OnSettingInit(1, 2, 1);

            m2 = new Slot_DelayMoveDelay();
            m2.OnInit();
            m2.OnSettingInit(1, 1, 2);

            slotList.Add(r3);
            slotList.Add(r2);
            slotList.Add(r1);
            slotList.Add(m1);
            slotList.Add(m2);
        }

        public override void OnRelease()
        {
            // adapter individual
            r3.OnRelease();
            r2.OnRelease();
            r1.OnRelease();
            m1.OnRelease();
            m2.OnRelease();

            base.OnRelease();
        }
    }
}
