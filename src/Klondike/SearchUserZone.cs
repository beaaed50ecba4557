/*
 * Reports hints that move the top card of each active user zone. The card is checked against every
 * collect zone at score 70 and every put zone at 25 or 15, depending on UserZoneChecker, and each
 * accepted target goes to HintResult. One single-card list is reused for each zone.
 */
using System.Collections.Generic;

namespace Klondike
{

    public class SearchUserZone : SearchBase
    {
        List<PockerCardLogic> paramList = new List<PockerCardLogic>();

        UserZoneChecker userZoneChecker = new UserZoneChecker();

        public SearchUserZone()
        {
        }

        public override void OnInit()
        {
        }

        public override void OnRelease()
        {
        }

        #region search..
        public override void DoSearch()
        {
            for(int i = 0; i < ZoneUserMgr.cMaxUserZone; ++i)
            {
                UserZoneSearch(ZoneUserMgr.Inst.userZones[i]);
            }
        }

        private void UserZoneSearch(ZoneUser zone)
        {
            // Inactive zones are skipped even when they hold cards.
            if( ! zone.isActive)
            {   
                return;
            }

            PockerCardLogic card = zone.GetTopPocker();
            if(card == null) return;

            paramList.Clear();
            paramList.Add(card);

            //user to colletct-foundation
            for(int i = 0; i < KlondikeZoneMgr.cCollectZoneCount; ++i)
            {
                UserSearchAtZone(zone, KlondikeZoneMgr.Inst.collectZones[i], paramList, 70);      
            }
                
            //user to put
            for(int i = 0; i < KlondikeZoneMgr.cPutZoneCount; ++i)
            {
                UserSearchPutZone(zone, KlondikeZoneMgr.Inst.putZones[i], paramList);
            }
        }

        private void UserSearchPutZone(ZoneUser srcZone, ZonePut dstZone, List<PockerCardLogic> list)
        {
            // Scores 25 when the checker approves the card and 15 otherwise; both are reported if
            // the dock succeeds.
            int score = 0;
            if(userZoneChecker.CanUserZoneCardScore(list[0]))
            {
                score = 25;
            }
            else
            {
                score = 15;
            }

            UserSearchAtZone(srcZone, dstZone, list, score);
        }

        /// <summary>
        /// A target with the source's zone id, or one that CheckDock refuses, is skipped; every
        /// other target is reported with the given score.
        /// </summary>
        private void UserSearchAtZone(ZoneUser srcZone, ZoneBase dstZone, List<PockerCardLogic> list, int score)
        {
            if(srcZone.zoneId == dstZone.zoneId)
            {
                return;
            }

            if( ! CheckDock(srcZone, dstZone, list) )
            {
                return;
            }

            HintResult.Inst.OnFindMove(srcZone, dstZone, list, score);
        }
        #endregion
    }
}
