/*
 * Readies every collect-zone card for the end-of-game animation. Each card gets a logic layer of
 * the Happy base layer plus its index in the zone, is shown, and has its appearance flushed at
 * once.
 */
using System.Collections.Generic;

namespace Klondike
{

    public class HappyActionPrepare
    {
        public HappyActionPrepare()
        {
        }

        public void DoPrepare()
        {
            for (int i = 0; i < KlondikeZoneMgr.cCollectZoneCount; i++)
            {
                PrepareCollectZone(KlondikeZoneMgr.Inst.collectZones[i]);
            }
        }

        private void PrepareCollectZone(ZoneCollect zone)
        {
            List<PockerCardLogic> cards = zone.allPockers;
            for (int i = 0; i < cards.Count; i++)
            {
                PockerCardLogic card = cards[i];
                card.SetLogicLayer(PockerLayerCfg.cAppLayer_Happy + i);
                card.Logic_Show();
                card.FlushAppearUpdate();
            }
        }

    }

}
