/*
 * Reports hints that move the open zone's top card. The card is checked against every collect, put
 * and user zone; each accepted target is reported to HintResult with a fixed score: 90 for
 * collect, 50 for put and 21 for user zones. One single-card list is reused and cleared after the
 * search.
 */
using System.Collections.Generic;

namespace Klondike
{
    public class SearchOpenZone : SearchBase
    {
        List<PockerCardLogic> paramList = new List<PockerCardLogic>();

        public SearchOpenZone()
        {
        }

        public override void OnInit()
        {
        }

        public override void OnRelease()
        {
        }

#region search...
        public override void DoSearch()
        {
            SearchCanDock();

            paramList.Clear();
        }
        private void SearchCanDock()
        {
            ZoneOpen openZone = KlondikeZoneMgr.Inst.openZone;
            PockerCardLogic card = openZone.GetTopPocker();
            // An empty open zone yields no hints.
            if(card == null) return;

            paramList.Clear();
            paramList.Add(card);

            //collect
            for(int i = 0; i < KlondikeZoneMgr.cCollectZoneCount; ++i)
            {
                OpenSearchAtZone(openZone, KlondikeZoneMgr.Inst.collectZones[i], paramList, 90);      
            }
  
            //put
            for(int i = 0; i < KlondikeZoneMgr.cPutZoneCount; ++i)
            {
                OpenSearchAtZone(openZone, KlondikeZoneMgr.Inst.putZones[i], paramList, 50);
            }

            //usr
            for(int i = 0; i < ZoneUserMgr.cMaxUserZone; ++i)
            {
                OpenSearchAtZone(openZone, ZoneUserMgr.Inst.userZones[i], paramList, 21);
            }
        }
#endregion
     
        /// <summary>
        /// A target with the source's zone id, or one that CheckDock refuses, is skipped; every
        /// other target is reported with the given score.
        /// </summary>
        private void OpenSearchAtZone(ZoneOpen srcZone, ZoneBase dstZone, List<PockerCardLogic> list, int score)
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
    }
}
