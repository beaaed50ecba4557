/*
 * Animates putting two open cards back onto the closed pile while the open zone's remaining cards
 * slide into place. OnInit builds four slots with fixed timing weights and adds them to the
 * inherited slot list. Setup, which needs OnInit to have run, gives each slot its card, path and
 * the shared total time, and starts it. outList must hold at least two cards, and list may hold
 * zero to two.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Klondike{
//     * *                              r2.......※  
//||   0 1      ☆    ------>            |       |
//||   | |                               m1     r1
//||   | |                                 \   /--※
//||   | * * * * *                           m2 / 
//||                                          | /
//||                                         \|/
public class OpenBehaviorToClose2 : OpenBehavior
{
    const int cRSlotCount = 2;
    const int cMSlotCount = 2;

    private Slot_RotateDelay  r2;
    private Slot_MoveRotate   r1;
    private Slot_DelayThenMove m1;
    private Slot_DelayThenMove m2;

    public OpenBehaviorToClose2(ZoneOpen z):base(z){}

    public void Setup(List<PockerCardLogic> outList, List<PockerCardLogic> list, float angle, float time)
    {
        PockerCardLogic card;
        ZoneClose closeZone = KlondikeZoneMgr.Inst.closeZone;

        // The second out card goes from where it is shown to the close pile's first card position.
        card = outList[1];
        r2.Setup(card, card.GetAppearPosition(), closeZone.GetPockerPosition(0), time, angle); 

        card = outList[0];
        // The first out card gets open position 0 as a midpoint and the close pile's first
        // position as its end.
        r1.Setup(card, card.GetAppearPosition(), zone.GetPockerPosition(0), closeZone.GetPockerPosition(0), time, angle);

        int i = 0;
        int count = list.Count;
        // Only the first two remaining cards are animated, to open positions 0 and 1. A missing
        // card leaves its slot not set up, so that slot is not started here.
        if(i < count)
        {
            card = list[i];
            m1.Setup(card, card.GetAppearPosition(), zone.GetPockerPosition(0), time);
        }
        ++i;
        if(i < count)
        {
            card = list[i];
            m2.Setup(card, card.GetAppearPosition(), zone.GetPockerPosition(1), time);
        }
    }


    public override void OnInit()
    {
        base.OnInit();

        r2 = new Slot_RotateDelay();
        r2.OnInit();
        r2.OnSettingInit(2, 1);

        r1 = new Slot_MoveRotate();
        r1.OnInit();
        r1.OnSettingInit(1, 2);

        m1 = new Slot_DelayThenMove();
        m1.OnInit();
        // Delay weight 1, move weight 2: with time 0.3, m1 waits 0.1 then moves for 0.2. m2, with
        // (2,1), waits 0.2 then moves for 0.1.
        m1.OnSettingInit(1, 2);

        m2 = new Slot_DelayThenMove();
        m2.OnInit();
        m2.OnSettingInit(2, 1);

        // The slots are added once and reused; each Setup writes into these same objects.
        slotList.Add(r2);
        slotList.Add(r1);
        slotList.Add(m1);
        slotList.Add(m2);
    }

    public override void OnRelease()
    {
        m2.OnRelease();
        m1.OnRelease();
        r1.OnRelease();
        r2.OnRelease();
        base.OnRelease();
    }

}

}
