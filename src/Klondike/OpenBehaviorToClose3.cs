/*
 * Animates putting three open cards back onto the closed pile while up to two remaining open cards
 * move into open positions 0 and 1. OnInit creates five slots with fixed weights and adds them to
 * the inherited slot list. Setup, which needs OnInit first, gives every slot the same total time,
 * so the weights alone set each part's share. outList must hold at least three cards.
 */
using System.Collections.Generic;
using UnityEngine;



namespace Klondike{
// * *                                    r3................※
//||   0 0               ☆     ----->       |                 |
//||   | |                                  r2--→m2           r1
//||   0 *                                    |            /    \
//||   |                                      m1          ※   --※
//||   * * * * *                              |          /
//||                                           \        /
//||                                             ---※---
public class OpenBehaviorToClose3 : OpenBehavior
{
    private Slot_RotateDelay r3;
    private Slot_MoveRotateDelay r2;
    private Slot_MoveRotate r1;

    private Slot_DelayMoveDelay m1;
    private Slot_DelayMoveDelay m2;

    public OpenBehaviorToClose3(ZoneOpen z):base(z){}

    public void Setup(List<PockerCardLogic> outList, List<PockerCardLogic> list, float angle, float time)
    {
        PockerCardLogic card;
        ZoneClose closeZone = KlondikeZoneMgr.Inst.closeZone;

        // The third out card ends at the close zone's own position, not at a card slot within it.
        card = outList[2];
        r3.Setup(card, card.GetAppearPosition(), closeZone.GetPosition(), time, angle);

        card = outList[1];
        // The second and first out cards both get open position 0 as a midpoint before reaching
        // the close zone.
        r2.Setup(card, card.GetAppearPosition(), zone.GetPockerPosition(0), closeZone.GetPosition(), time, angle);

        card = outList[0];
        r1.Setup(card, card.GetAppearPosition(), zone.GetPockerPosition(0), closeZone.GetPosition(), time, angle);

        int i = 0;
        int count = list.Count;
        // Cards beyond the second in list are not animated; a missing card leaves its slot not
        // started.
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

        r3 = new Slot_RotateDelay();
        r3.OnInit();
        r3.OnSettingInit(2, 2);

        r2 = new Slot_MoveRotateDelay();
        r2.OnInit();
        r2.OnSettingInit(1, 2, 1);

        r1 = new Slot_MoveRotate();
        r1.OnInit();
        r1.OnSettingInit(2, 2);

        m1 = new Slot_DelayMoveDelay();
        m1.OnInit();
        // Weights (1,2,1) split time 0.4 into a 0.1 wait, a 0.2 move and a 0.1 wait. m2's (2,1,1)
        // gives 0.2, 0.1 and 0.1, so it moves later.
        m1.OnSettingInit(1, 2, 1);

        m2 = new Slot_DelayMoveDelay();
        m2.OnInit();
        m2.OnSettingInit(2, 1, 1);


        slotList.Add(r3);
        slotList.Add(r2);
        slotList.Add(r1);
        slotList.Add(m1);
        slotList.Add(m2);
    }

    public override void OnRelease()
    {
        r3.OnRelease();
        r2.OnRelease();
        r1.OnRelease();
        m1.OnRelease();
        m2.OnRelease();

        base.OnRelease();
    }

}






}
