/*
 * Two slide-only behaviors for the open zone, each with two move slots created once in OnInit.
 * HorizontalIn skips list[0] and slides list[1] and list[2] into open positions 1 and 2.
 * HorizontalOut slides list[0] and list[1] into positions 0 and 1.
 */
using System.Collections.Generic;

// and support class
namespace Klondike
{
    public class OpenBehaviorHorizontalIn : OpenBehavior
    {
        Slot_Move m2;
        Slot_Move m3;

        public OpenBehaviorHorizontalIn(ZoneOpen z) : base(z) { }

        public void Setup(List<PockerCardLogic> list, float time)
        {
            // Starting at 1 leaves list[0] without a slot here, so a list of one card sets up
            // nothing.
            int i = 1;
            int iCnt = list.Count;
            PockerCardLogic card;

            // M1
            if (i < iCnt)
            {
                card = list[i];
                m2.Setup(card, card.GetAppearPosition(), zone.GetPockerPosition(1), time);
            }
            i++;

            // M2
            if (i < iCnt)
            {
                card = list[i];
                m3.Setup(card, card.GetAppearPosition(), zone.GetPockerPosition(2), time);
            }
            i++;
        }

        public override void OnInit()
        {
            base.OnInit();

            m2 = new Slot_Move();
            m2.OnInit();

            m3 = new Slot_Move();
            m3.OnInit();

            slotList.Add(m2);
            slotList.Add(m3);
        }

        public override void OnRelease()
        {
            m2.OnRelease();
            m3.OnRelease();

            base.OnRelease();
        }
    }

    public class OpenBehaviorHorizontalOut : OpenBehavior
    {
        Slot_Move m2;
        Slot_Move m3;

        public OpenBehaviorHorizontalOut(ZoneOpen z) : base(z) { }

        public void Setup(List<PockerCardLogic> list, float time)
        {
            // Each step is guarded, so an empty list sets up nothing and cards past the second are
            // ignored.
            int i = 0;
            int iCnt = list.Count;
            PockerCardLogic card;

            // M1
            if (i < iCnt)
            {
                card = list[i];
                // Out targets positions 0 and 1, one lower than the 1 and 2 that In uses for the
                // same two slots.
                m2.Setup(card, card.GetAppearPosition(), zone.GetPockerPosition(0), time);
            }
            i++;

            // M2
            if (i < iCnt)
            {
                card = list[i];
                m3.Setup(card, card.GetAppearPosition(), zone.GetPockerPosition(1), time);
            }
            i++;
        }

        public override void OnInit()
        {
            base.OnInit();

            m2 = new Slot_Move();
            m2.OnInit();

            m3 = new Slot_Move();
            m3.OnInit();

            slotList.Add(m2);
            slotList.Add(m3);
        }

        public override void OnRelease()
        {
            m2.OnRelease();
            m3.OnRelease();

            base.OnRelease();
        }
    }
}
