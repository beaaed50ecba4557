/*
 * Reports the hint that involves the close zone, using the base class's close-zone handling.
 */
namespace Klondike 
{
    public class SearchCloseZone : SearchBase
    {
        public SearchCloseZone()
        {
        }

        public override void OnInit()
        {
        }

        public override void OnRelease()
        {
        }

        public override void DoSearch()
        {
            ZoneClose closeZone = KlondikeZoneMgr.Inst.closeZone;
            ZoneOpen openZone = KlondikeZoneMgr.Inst.openZone;

            // With cards in the close zone the hint runs from close to open; when it is empty but
            // the open zone has cards, it runs from open to close; when both are empty nothing is
            // reported.
            if(closeZone.GetPockerCount() > 0)
            {
                OnFindHintClose(closeZone, openZone);
            }
            else
            {
                if(closeZone.GetPockerCount() == 0 && openZone.GetPockerCount() > 0)
                {
                    OnFindHintClose(openZone, closeZone);
                }
            }
        }    
    }
}
