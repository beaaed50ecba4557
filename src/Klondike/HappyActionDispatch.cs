/*
 * Orders all cards held in the collect zones into one dispatch list that alternates between zones.
 * Each collect zone's cards are copied, last card first, into the list of the same index. The
 * lists are then visited round-robin, taking the front card of each and skipping empty ones until
 * all are drained. The working lists are cleared again afterwards so no cards stay referenced
 * between calls.
 */
using System.Collections.Generic;

namespace Klondike
{
    public class HappyActionDispatch
    {
        List<PockerCardLogic>[] lists;
        public HappyActionDispatch()
        {
            lists = new List<PockerCardLogic>[PockerCardLogic.cSuitCount];
            for(int i = 0; i < PockerCardLogic.cSuitCount; i++)
            {
                lists[i] = new List<PockerCardLogic>();
            }
            Clear();
        }

        private void Clear()
        {
            for(int i = 0; i < PockerCardLogic.cSuitCount; i++)
            {
                lists[i].Clear();
            }
        }

        private void CopyPockerToList(List<PockerCardLogic> list, ZoneCollect zone)
        {            
            List<PockerCardLogic> cards = zone.allPockers;
            int cnt = cards.Count;
            // Walks backwards so the last card in allPockers is picked first from this list.
            for(int i = cnt-1; i >= 0; i--)
            {
                list.Add(cards[i]);
            }
        }

        private void CopyAllPocker()
        {
            Clear();
            for(int i = 0; i < PockerCardLogic.cSuitCount; i++)
            {
                CopyPockerToList(lists[i], KlondikeZoneMgr.Inst.collectZones[i]);
            }
        }

        public void BuildDispatchList(List<PockerCardLogic> dispatchList)
        {
            dispatchList.Clear();
            CopyAllPocker();
            // Example: lists [A1,A2], [B1], [], [D1] yield A1, B1, D1, A2, and then null ends the
            // loop.
            int currentIdx = 0;
            while (true)
            {
                PockerCardLogic card = DoRollPick(ref currentIdx);
                if (card == null)
                {
                    break;
                }
                dispatchList.Add(card);
            }
            Clear();
        }

        /// <summary>
        /// currentIdx moves on by one per pick, not past the list that supplied the card, so an
        /// empty list can make the next one supply twice in a row: lists [A1], [], [C1,C2] yield
        /// A1, C1, C2.
        /// </summary>
        PockerCardLogic DoRollPick(ref int currentIdx)
        {
            PockerCardLogic card = PickPocker(currentIdx);            
            currentIdx++;
            if (currentIdx >= PockerCardLogic.cSuitCount)
            {
                currentIdx = 0;
            }
            return card;
        }

        PockerCardLogic PickFromList(List<PockerCardLogic> list)
        {
            if(list.Count == 0)
            {
                return null;
            }
            PockerCardLogic pocker = list[0];
            list.RemoveAt(0);
            return pocker;
        }

        /// <summary>
        /// Scans from startIdx to the end, then wraps from 0 up to startIdx, so every list is tried
        /// once; null means all are empty.
        /// </summary>
        private PockerCardLogic PickPocker(int startIdx)
        {
            int i;
            PockerCardLogic card = null;
            for (i = startIdx; i < PockerCardLogic.cSuitCount; i++)
            {
                card = PickFromList(lists[i]);
                if(card != null)
                {
                    return card;
                }
            }
            for (i = 0; i < startIdx; i++)
            {
                card = PickFromList(lists[i]);
                if(card != null)
                {
                    return card;
                }
            }

            return null;
        }
    }

}
