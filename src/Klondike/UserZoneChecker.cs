/*
 * Decides whether the top card of a user zone has a scoring move. It scores when any collect zone
 * accepts the card. Otherwise it scores when some put zone accepts the card and the card is one
 * value above, and of the other colour than, either the open zone's top card or the head of a put
 * zone run that does not fill its zone.
 */
using System.Collections.Generic;

namespace Klondike
{
	public class UserZoneChecker
	{
		/// <summary>
		/// Reused scratch list: it holds the checked card, then is refilled by GetMaxNoBackPocker
		/// for each put zone.
		/// </summary>
		private List<PockerCardLogic> paramList = new List<PockerCardLogic>(); 
		
		public UserZoneChecker()
		{
		}
		
		public bool CanUserZoneScore(ZoneUser usrZone)
		{
			PockerCardLogic card = usrZone.GetTopPocker();
			// An empty user zone never scores.
			if(card == null)
			{
				return false;
			}
			paramList.Clear();
			paramList.Add(card);

            if(CanMoveToCollectZone(usrZone, paramList))
            {
                return true;
            }

			if(CanMoveToPutZone(usrZone, paramList))
			{
				if (CanUserZoneCardScore(card)) 
				{					
					return true;
				}
            }

            return false;
		}

		bool CanMoveToCollectZone(ZoneUser usrZone, List<PockerCardLogic> list)
		{
			CantDockReason reason;
			for (int i = 0; i < KlondikeZoneMgr.cCollectZoneCount; i++)
			{
				ZoneCollect collectZone = KlondikeZoneMgr.Inst.collectZones [i]; 
				if (collectZone.CanDock(usrZone, list, out reason))
				{
					return true;
				}
			}
			return false;
		}

		bool CanMoveToPutZone(ZoneUser usrZone, List<PockerCardLogic> list)
		{
			CantDockReason reason;
			for (int i = 0; i < KlondikeZoneMgr.cPutZoneCount; i++)
			{
				ZonePut putZone = KlondikeZoneMgr.Inst.putZones [i]; 
				if (putZone.CanDock(usrZone, list, out reason))
				{
					return true;
				}
			}
			return false;
		}

		public bool CanUserZoneCardScore(PockerCardLogic card)
		{		
			for (int i = 0; i < KlondikeZoneMgr.cPutZoneCount; i++)
			{
				ZonePut zone = KlondikeZoneMgr.Inst.putZones [i];
				if (CanPutZoneScoreThisCard (zone, card))
				{
					return true;
				}
			}
			if (CanOpenZoneScoreThisCard (card))
			{
				return true;	
			}
			return false;
		}

		bool CanOpenZoneScoreThisCard(PockerCardLogic card)
		{
			ZoneOpen zone = KlondikeZoneMgr.Inst.openZone;
			PockerCardLogic destCard = zone.GetTopPocker ();
			if(destCard == null)
			{
				return false;
			}
			if (!CanDockTo (card, destCard))
			{
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// toCard must be one value above fromCard and of the other colour; e.g. values 8 and 7 of
		/// different-colour suits pass.
		/// </summary>
		bool CanDockTo(PockerCardLogic toCard, PockerCardLogic fromCard)
		{
			if(PockerCardLogic.IsSuitSameColor(toCard.suit, fromCard.suit))
			{
				return false;
			}
			if(toCard.value != fromCard.value+1)
			{
				return false;
			}
			return true;
		}

		bool CanPutZoneScoreThisCard(ZonePut putZone, PockerCardLogic card)
		{
			putZone.GetMaxNoBackPocker (paramList);
			if(paramList.Count == 0)
			{
				return false;
			}
			// A run that fills the whole zone is not counted.
			if(paramList.Count == putZone.GetPockerCount())
			{
				return false;
			}
			if (PockerCardLogic.IsSuitSameColor (card.suit, paramList [0].suit))
			{
				return false;
			}
			if (card.value != paramList [0].value+1)
			{
				return false;
			}
			if (!CanDockTo (card, paramList [0]))
			{
				return false;
			}
			return true;
		}

	}
}
