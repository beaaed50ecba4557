/*
 * Maps numeric zone ids to the zone objects held by KlondikeZoneMgr and ZoneUserMgr using fixed
 * ranges: 1 open, 2 close, 10+ collect, 20+ put and 30+ user. Inst is set by OnInit and cleared by
 * OnRelease, so it is null outside that window.
 */
using UnityEngine;

namespace Klondike
{
    //区域id -> 区域
    public class ZoneIDMgr
    {
        //zone open 翻牌区域 and close 发牌区域
        public const int cOpenZoneID = 1;
        public const int cCloseZoneID = 2;

        //zone 4个收牌区开始标记，c_zone_id
        public const int cCollectZoneIDBase = 10;

        //zone 7堆牌区开始标记，p_zone_id
        public const int cPutZoneIDBase = 20;

        //zone user部7组提示区开始标记，u_zone_id
        public const int cUserZoneIDBase = 30;

        public ZoneIDMgr() { }

        //get inst pattern， static
        public static ZoneIDMgr Inst
        {
            get { return _inst; }
        }

        //zone_id to zone
        public ZoneBase IDtoZone(int zId)
        {
            // Ranges are tested from the highest base down, so 23 maps to putZones[3] and 33 to
            // userZones[3]. An offset past a range's count returns null instead of spilling into
            // the next range, and ids 0 and 3 to 9 also return null.
            int offIndex = 0;
            if (zId >= cUserZoneIDBase)
            {
                offIndex = zId - cUserZoneIDBase;
                if (offIndex >= ZoneUserMgr.cMaxUserZone)
                {
                    return null;
                }
                return ZoneUserMgr.Inst.userZones[offIndex];
                
            }
            if (zId >= cPutZoneIDBase)
            {
                offIndex = zId - cPutZoneIDBase;
                if (offIndex >= KlondikeZoneMgr.cPutZoneCount)
                {
                    return null;
                }
                return KlondikeZoneMgr.Inst.putZones[offIndex];
                
            }
            if (zId >= cCollectZoneIDBase)
            {
                offIndex = zId - cCollectZoneIDBase;
                if (offIndex >= KlondikeZoneMgr.cCollectZoneCount)
                {
                    return null;
                }
                return KlondikeZoneMgr.Inst.collectZones[offIndex];
                
            }
            if (zId == cCloseZoneID)
            {
                return KlondikeZoneMgr.Inst.closeZone;
            }
            if (zId == cOpenZoneID)
            {
                return KlondikeZoneMgr.Inst.openZone;
            }
            return null;
        }

        public void OnInit()
        {
            _inst = this;
        }

        public void OnRelease()
        {
            _inst = null;
        }

        private static ZoneIDMgr _inst = null;
    }
}
