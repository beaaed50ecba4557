/*
 * Once a dead game is found, answers whether the call item would help. It passes when the open and
 * closed zones still hold any card; otherwise it asks CallAvailabler about each put zone in turn.
 */
using UnityEngine;

namespace Klondike
{
    //游戏里面已经判定为死局，并且判断用call道具是否能够使用
    public class CallHelpChecker
    {
        CallAvailabler callAvailabler = new CallAvailabler();

        public CallHelpChecker()
        {
            
        }
        public bool IsCallCanHelp()
        {
            //开放区的牌可以用来帮助使用
            if (CanHelpOpenZone()) {
                return true;
            }
            //铺开区的某张牌，如果它不是整体背面的情况下，所有其他牌（不包括他前面的背牌）可以整体有条件的移动到另外的铺开区上
            if (CanHelpPutZone()) {
                return true;
            }
            return false;
        }
        private bool CanHelpOpenZone()
        {
            ZoneOpen openZone = KlondikeZoneMgr.Inst.openZone;
            ZoneClose closeZone = KlondikeZoneMgr.Inst.closeZone;
            int total = openZone.GetPockerCount() + closeZone.GetPockerCount();
            if (total > 0) {
                return true;
            }
            return false;
        }
        private bool CanHelpPutZone()
        {
            // Support info is built once per query, before the loop, because every CanHelpPutZone
            // call compares against it.
            callAvailabler.BuildSupportInfo();
            for (int ii = 0; ii < KlondikeZoneMgr.cPutZoneCount; ++ii) {
                ZonePut putZone = KlondikeZoneMgr.Inst.putZones[ii];
                if (callAvailabler.CanHelpPutZone(putZone)) {
                    return true;
                }
            }
            return false;
        }
    }
}
