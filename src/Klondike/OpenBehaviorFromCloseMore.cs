/*
 * Animates a large batch of cards into the open zone. Setup reverses the list in place, shows
 * every card and stacks their layers. It then gives up to 15 leading cards delayed rotations
 * toward the open zone position. The last three cards get delayed slots tied to open positions 2
 * and 1 and to the zone position. Time is split into equal parts so the last three slots all run
 * for the full duration. The slot list is rebuilt on each Setup, so updates do nothing before the
 * first call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// and support class
namespace Klondike
{
    public class OpenBehaviorFromCloseMore : OpenBehavior
    {
        Slot_DelayRotateMove last3;
        Slot_DelayRotateMove last2;
        Slot_DelayRotate last1;
        Slot_DelayRotate[] nSlots = new Slot_DelayRotate[15];

        public OpenBehaviorFromCloseMore(ZoneOpen z) : base(z) { }

        public void Setup(List<PockerCardLogic> list, float angle, float time)
        {
            // The caller's list is reversed in place and stays reversed after Setup returns.
            list.Reverse();

            int cntCount = list.Count;
            // At least three cards are required, since hideSize indexes the last three. With 20
            // cards, hideSize is 17, testCount is capped at 15, and cards 15 and 16 are hidden.
            int hideSize = cntCount - 3;
            int testCount = hideSize;
            if ( testCount > nSlots.Length)
            {
                testCount = nSlots.Length;
            }

            // 扑克牌采用远->近的排序(最底下的牌，需要贴图在最上层)
            for (int i = 0; i < list.Count; i++)
            {
                list[i].Appear_Show();
                list[i].SetAppearLayer(PockerLayerCfg.cMaxCloseOpenLayer - i);
            }

            // 第二部分扑克牌 首先隐藏
            for (int i = testCount; i < hideSize; i++)
            {
                list[i].Appear_Hide();
            }

            // 时间分配给 N + 2 部分，以便统一行为
            int partCount = 3 + testCount + 1;
            float singleTime = time / partCount;

            // N
            PockerCardLogic card;
            for ( int i = 0; i < testCount; i++)
            {
                card = list[i];
                int fAppear = i;
                nSlots[i].OnSettingInit(fAppear, 2);
                nSlots[i].Setup(card, card.GetAppearPosition(), 
                    zone.GetPosition(),
                    singleTime * (fAppear + 2), angle);
            }

            // last 3
            card = list[hideSize];
            last3.OnSettingInit(testCount, 2, 2);
            last3.Setup(card, card.GetAppearPosition(),
                zone.GetPosition(), 
                zone.GetPockerPosition(2), 
                singleTime * (testCount + 4), angle);

            // last 2
            card = list[hideSize + 1];
            last2.OnSettingInit(testCount + 1, 2, 1);
            last2.Setup(card, card.GetAppearPosition(),
                zone.GetPosition(), 
                zone.GetPockerPosition(1), 
                singleTime * (testCount + 4), angle);

            // last 1
            card = list[hideSize + 2];
            last1.OnSettingInit(testCount + 2, 2);
            last1.Setup(card, card.GetAppearPosition(),
                zone.GetPosition(), 
                singleTime * (testCount + 4), angle);

            // slot list setup
            slotList.Clear();
            slotList.Add(last1);
            slotList.Add(last2);
            slotList.Add(last3);
            for (int i = 0; i < testCount; i++)
            {
                slotList.Add(nSlots[i]);
            }
        }

        public override void OnInit()
        {
            base.OnInit();

            for (int i = 0; i < nSlots.Length; i++)
            {
                nSlots[i] = new Slot_DelayRotate();
                nSlots[i].OnInit();
            }

            last3 = new Slot_DelayRotateMove();
            last3.OnInit();

            last2 = new Slot_DelayRotateMove();
            last2.OnInit();

            last1 = new Slot_DelayRotate();
            last1.OnInit();
        }

        public override void OnRelease()
        {
            // adapter individual
            last1.OnRelease();
            last2.OnRelease();
            last3.OnRelease();

            for (int i = 0; i < nSlots.Length; i++)
            {
                nSlots[i].OnRelease();
            }

            base.OnRelease();
        }
    }
}
