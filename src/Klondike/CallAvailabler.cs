/*
 * Decides whether the cards ZonePut.GetMaxNoBackPocker returns for a put zone could all be parked
 * in the user zones. BuildSupportInfo must run first. It fills the public supportCount and
 * supportSuits with the capacity left after each active user zone that holds a card takes one slot
 * and one unit of its top card's suit. CanHelpPutZone then tallies the pile's cards into needCount
 * and needSuits. It passes only when neither the total nor any per-suit need exceeds that
 * capacity.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Klondike
{
    public class CallAvailabler
    {
        /// <summary>
        /// Scratch list reused on every check and filled by ZonePut.GetMaxNoBackPocker.
        /// </summary>
        List<PockerCardLogic> tmpCards = new List<PockerCardLogic>();

        public int supportCount;
        public int[] supportSuits = new int[PockerCardLogic.cSuitCount];

        int needCount;
        int[] needSuits = new int[PockerCardLogic.cSuitCount];

        public CallAvailabler()
        {

        }
        private void ClearTmpVar()
        {
            needCount = 0;
            for (int ii = 0; ii < PockerCardLogic.cSuitCount; ++ii) {
                needSuits[ii] = 0;
            }
        }
        private bool IsNeedAvailable()
        {
            if (needCount > supportCount) {
                return false;
            }
            for (int kk = 0; kk < PockerCardLogic.cSuitCount; ++kk) {
                if (needSuits[kk] > supportSuits[kk]) {
                    return false;
                }
            }
            return true;
        }
        public bool CanHelpPutZone(ZonePut zone)
        {
            zone.GetMaxNoBackPocker(tmpCards);
            if (tmpCards.Count == 0) {
                return false;
            }
            // A list that covers every card in the zone is rejected, so only a pile with other
            // cards left beneath that run qualifies.
            if (tmpCards.Count == zone.GetPockerCount()) {
                return false;
            }
            ClearTmpVar();
            for (int ii = 0; ii < tmpCards.Count; ++ii) {
                needCount++;
                needSuits[(int)(tmpCards[ii].suit)]++;
            }
            return IsNeedAvailable();
        }
        public void BuildSupportInfo()
        {
            supportCount = ZoneUserMgr.cMaxUserZone;
            for (int ii = 0; ii < PockerCardLogic.cSuitCount; ++ii) {
                supportSuits[ii] = 2;
            }
            for (int ii = 0; ii < ZoneUserMgr.cMaxUserZone; ++ii) {
                ZoneUser userZone = ZoneUserMgr.Inst.userZones[ii];
                BuildUserZone(userZone);
            }
        }
        private void BuildUserZone(ZoneUser zone)
        {
            if (!zone.isActive) {
                return;
            }
            PockerCardLogic pocker = zone.GetTopPocker();
            if (pocker == null) {
                return;
            }
            // Example: one active zone topped by a Hearts card lowers Hearts from 2 to 1, so a run
            // holding two Hearts then fails IsNeedAvailable.
            supportCount--;
            supportSuits[(int)(pocker.suit)]--;
        }
    }
}
