/*
 * Keeps the user-zone state in the Leisure mode data as a packed mask. OnUserZoneInit decodes the
 * stored mask into ZoneUserMgr, and OnUserZoneStateChange encodes ZoneUserMgr's state back and
 * stores it.
 */
using UnityEngine;

namespace Klondike
{
    public class ModeFunctionUserZoneLeisure : ModeFunctionUserZone
    {
        public override void OnInit()
        {

        }

        public override void OnRelease()
        {

        }

        public override void OnUserZoneInit()
        {
            // The current mode data must be an AppDataLeisure; otherwise p is null.
            AppDataLeisure p = AppKlondikeModeMgr.Inst.current.data as AppDataLeisure;
            uint uzmask = p.userZoneMask;
            ZoneUserMgr.Inst.DecodeUserZoneState(uzmask);
        }

        public override void OnUserZoneStateChange()
        {
            AppDataLeisure p = AppKlondikeModeMgr.Inst.current.data as AppDataLeisure;
            uint uzmask = ZoneUserMgr.Inst.EnCodeUserZoneState();
            p.SetUserZoneMask(uzmask);
        }
    }
}
