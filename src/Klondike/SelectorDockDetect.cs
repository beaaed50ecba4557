/*
 * Sorts every collect, put and user zone by whether the given cards can dock there. It fills
 * canDockList and InvalidDockList in that zone order and stores on each zone's dockParam either
 * the dock data or the refusal reason. DockDetect clears both lists first, and the source zone is
 * skipped so it lands in neither.
 */
using System.Collections.Generic;

namespace Klondike
{
	public class SelectorDockDetect
	{
		public List<ZoneBase> canDockList = new List<ZoneBase>();
		public List<ZoneBase> InvalidDockList = new List<ZoneBase>();

		public SelectorDockDetect()
		{
		}
		public void OnInit()
		{
		}

		public void OnRelease()
		{
		}

		public void Clean()
		{
			canDockList.Clear();
			InvalidDockList.Clear ();
		}

		void ZoneDockCheck(ZoneBase dockZone, ZoneBase srcZone, List<PockerCardLogic> pockerList)
		{
            CantDockReason reason = CantDockReason.NoReason;
            if (dockZone == srcZone)
                return;

            if (dockZone.CanDock (srcZone, pockerList, out reason))
			{
				canDockList.Add (dockZone);
            	// The data stays on the zone itself, and SelectorContainer later reads
            	// canAutoMove, score and cantReason from it.
            	dockZone.dockParam.SetDockParam(dockZone, srcZone, pockerList);
            }
			else
			{
				InvalidDockList.Add(dockZone);
				dockZone.dockParam.SetCantDockParam(reason);
			}
		}

		public void DockDetect(ZoneBase zone, List<PockerCardLogic> pockerList)
		{
			Clean ();
			for(int i = 0; i < KlondikeZoneMgr.cCollectZoneCount; i++)
			{
				ZoneDockCheck (KlondikeZoneMgr.Inst.collectZones [i], zone, pockerList);
			}
			for(int i = 0; i < KlondikeZoneMgr.cPutZoneCount; i++)
			{
				ZoneDockCheck (KlondikeZoneMgr.Inst.putZones [i], zone, pockerList);
			}
			for(int i = 0; i < ZoneUserMgr.cMaxUserZone; i++)
			{
				ZoneDockCheck (ZoneUserMgr.Inst.userZones [i], zone, pockerList);
			}
		}

	}
}
