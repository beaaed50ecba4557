/*
 * Three variants animate one, two or three open cards back toward the close zone. In each, the
 * card at the highest list index gets a rotate-delay-rotate slot aimed at the close zone position.
 * Each lower-index card gets a slot that also moves and is given both the open zone position and
 * the close zone position. Slots are created with fixed settings in OnInit and only reconfigured
 * by Setup. Setup reads the close zone from KlondikeZoneMgr.Inst, so the zone manager must be
 * initialised first.
 */
using System.Collections.Generic;
using UnityEngine;

// and support class
namespace Klondike
{
    public class OpenBehaviorGoAndBack1 : OpenBehavior
    {
        Slot_RotateDelayRotate top1;

        public OpenBehaviorGoAndBack1(ZoneOpen z) : base(z) { }

        public override void OnInit()
        {
            base.OnInit();

            // adapter individual
            top1 = new Slot_RotateDelayRotate();
            top1.OnInit();
            top1.OnSettingInit(1, 0, 1);

            slotList.Add(top1);
        }

        public override void OnRelease()
        {
            // adapter individual
            top1.OnRelease();

            base.OnRelease();
        }

        /// <summary>
        /// Reads only list[0]; the list must be non-empty, and further cards are ignored.
        /// </summary>
        public void Setup(List<PockerCardLogic> list, float angle1, float angle2, float time)
        {
            PockerCardLogic card;
            ZoneClose closeZone = KlondikeZoneMgr.Inst.closeZone;

            // 2
            card = list[0];
            top1.Setup(card, card.GetAppearPosition(),
                closeZone.GetPosition(), 
                time, angle1, angle2);
        }
    }

    public class OpenBehaviorGoAndBack2 : OpenBehavior
    {
        Slot_RotateDelayRotate top1;
        Slot_MoveRotateDelayRotateMove top2;

        public OpenBehaviorGoAndBack2(ZoneOpen z) : base(z) { }

        public override void OnInit()
        {
            base.OnInit();

            // adapter individual
            top1 = new Slot_RotateDelayRotate();
            top1.OnInit();
            // Same slot type as in GoAndBack1, but with settings (2, 2, 2) instead of (1, 0, 1).
            top1.OnSettingInit(2, 2, 2);

            top2 = new Slot_MoveRotateDelayRotateMove();
            top2.OnInit();
            top2.OnSettingInit(1, 2, 0, 2, 1);

            slotList.Add(top1);
            slotList.Add(top2);
        }

        public override void OnRelease()
        {
            // adapter individual
            top2.OnRelease();
            top1.OnRelease();

            base.OnRelease();
        }

        /// <summary>
        /// The list must hold at least two cards: list[1] takes the pure rotation and list[0] the
        /// moving slot.
        /// </summary>
        public void Setup(List<PockerCardLogic> list, float angle1, float angle2, float time)
        {
            PockerCardLogic card;
            ZoneClose closeZone = KlondikeZoneMgr.Inst.closeZone;

            // 2
            card = list[1];
            top1.Setup(card, card.GetAppearPosition(),
                closeZone.GetPosition(), 
                time, angle1, angle2);

            // 1
            card = list[0];
            top2.Setup(card, card.GetAppearPosition(),
                zone.GetPosition(),
                closeZone.GetPosition(), 
                time, angle1, angle2);
        }
    }

    public class OpenBehaviorGoAndBack3 : OpenBehavior
    {
        Slot_RotateDelayRotate top1;
        Slot_MoveRotateDelayRotateMove top2;
        Slot_MoveRotateDelayRotateMove top3;

        public OpenBehaviorGoAndBack3(ZoneOpen z) : base(z) { }

        public override void OnInit()
        {
            base.OnInit();

            // adapter individual
            top1 = new Slot_RotateDelayRotate();
            top1.OnInit();
            // top1 here uses (2, 4, 2), a longer middle value than the (2, 2, 2) in GoAndBack2.
            top1.OnSettingInit(2, 4, 2);

            top2 = new Slot_MoveRotateDelayRotateMove();
            top2.OnInit();
            top2.OnSettingInit(1, 2, 2, 2, 1);

            top3 = new Slot_MoveRotateDelayRotateMove();
            top3.OnInit();
            // top3 differs from top2 in its first, third and last settings, (2, 2, 0, 2, 2)
            // against (1, 2, 2, 2, 1).
            top3.OnSettingInit(2, 2, 0, 2, 2);

            slotList.Add(top1);
            slotList.Add(top2);
            slotList.Add(top3);
        }

        public override void OnRelease()
        {
            // adapter individual
            top3.OnRelease();
            top2.OnRelease();
            top1.OnRelease();

            base.OnRelease();
        }

        /// <summary>
        /// Needs at least three cards: list[2] rotates toward the close zone without moving, while
        /// list[1] and list[0] use the moving slots top2 and top3.
        /// </summary>
        public void Setup(List<PockerCardLogic> list, float angle1, float angle2, float time)
        {
            PockerCardLogic card;
            ZoneClose closeZone = KlondikeZoneMgr.Inst.closeZone;

            // 2
            card = list[2];
            top1.Setup(card, card.GetAppearPosition(),
                closeZone.GetPosition(), 
                time, angle1, angle2);

            // 1
            card = list[1];
            top2.Setup(card, card.GetAppearPosition(),
                zone.GetPosition(),
                closeZone.GetPosition(), 
                time, angle1, angle2);

            card = list[0];
            top3.Setup(card, card.GetAppearPosition(),
                zone.GetPosition(),
                closeZone.GetPosition(), 
                time, angle1, angle2);
        }
    }
}
