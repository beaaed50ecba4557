/*
 * Decides whether a put zone offers a scoring move. CanPutZoneScore takes the run that
 * GetMaxNoBackPocker gives and asks, through CanMoveOutCards, whether those cards could all leave.
 * They can leave into the user zones when the remaining count per suit covers them, or split
 * between another put zone and the user zones. Failing that, it looks for a card in the run that
 * could reach a collect zone once the cards after it have left. The lists are shared scratch
 * buffers, and outCount returns how many cards would move.
 */
using System.Collections.Generic;

namespace Klondike
{

	public class PutZoneChecker
	{
		List<PockerCardLogic> frontCards = new List<PockerCardLogic>();
		List<PockerCardLogic> moveOutCards = new List<PockerCardLogic>();
		List<PockerCardLogic> tmpCards = new List<PockerCardLogic>();
		List<PockerCardLogic> outCards = new List<PockerCardLogic>();
		UserZoneContainer userContainer = new UserZoneContainer();
		int[] needCounts = new int[PockerCardLogic.cSuitCount];

		public PutZoneChecker ()
		{
			
		}

		void ResetVar()
		{
			outCards.Clear ();
			tmpCards.Clear ();
			moveOutCards.Clear ();
			frontCards.Clear ();
			userContainer.Init ();
		}

		public bool CanPutZoneScore(ZonePut putZone, out int outCount)
		{
			outCount = 0;
			ResetVar ();
			putZone.GetMaxNoBackPocker (frontCards);
            // A run that is not the whole zone scores if it can move out at all. A whole-zone run
            // scores only if some other put zone's run head or the open zone's top card could then
            // dock on an empty put zone.
            if(frontCards.Count != putZone.GetPockerCount ())
            {
                if (CanMoveOutCards (putZone, frontCards))
				{
					outCount = frontCards.Count;
					return true;
				}
			}
            else
            {
				if (CanMoveOutCards (putZone, frontCards) && PutZonesMoveToEmptyScore ()) 
				{
					outCount = frontCards.Count;					
					return true;
				}
			}
			if (CanMoveToCollect (putZone, ref outCount))
			{
				return true;
			}
			return false;
		}

		bool IsPutZoneMoveToEmptyScore(ZonePut zone)
		{
			tmpCards.Clear ();
			zone.GetMaxNoBackPocker (tmpCards);
			if(tmpCards.Count == 0)
			{
				return false;
			}
			// A run that already fills its zone is not counted.
			if(tmpCards.Count == zone.GetPockerCount())
			{
				return false;
			}
			if (!ZonePut.CanPockerDockEmpty (tmpCards[0]))
			{
				return false;
			}
			return true;
		}
		
		bool IsOpenZoneMoveToEmptyScore()
		{
			ZoneOpen zone = KlondikeZoneMgr.Inst.openZone;
			PockerCardLogic card = zone.GetTopPocker ();
			if (card == null)
			{
				return false;
			}
			if (!ZonePut.CanPockerDockEmpty (card))
			{
				return false;
			}
			return true;
		}

		bool PutZonesMoveToEmptyScore()
		{
			for(int i = 0; i < KlondikeZoneMgr.cPutZoneCount; i++)
			{
				ZonePut zone = KlondikeZoneMgr.Inst.putZones [i];
				if (IsPutZoneMoveToEmptyScore (zone))
				{
					return true;
				}
			}
			if (IsOpenZoneMoveToEmptyScore ())
			{
				return true;
			}
			return false;
		}

		bool CanMoveToCollect(ZonePut putZone, ref int outCount)
		{
			moveOutCards.Clear ();
            PockerCardLogic checkCard;
            // Walks the run from its last card back. moveOutCards holds the cards after the
            // current one, so each step asks whether the current card can reach a collect zone
            // while those after it can go elsewhere. E.g. run [A,B,C] tries C with nothing to
            // clear, then B with [C], then A with [B,C].
            for (int i = frontCards.Count - 1; i >= 0; i--)
            {
                checkCard = frontCards[i];
				if (IsCardCanMoveToCollect (putZone, checkCard) && CanMoveOutCards (putZone, moveOutCards))
				{
					outCount = moveOutCards.Count;
					return true;
				}
				moveOutCards.Insert (0, checkCard);
			}
			return false;
		}

		bool CanMoveOutCardsToPutZone(ZonePut putZone, List<PockerCardLogic> cards)
		{
			if(cards.Count == 0)
			{
				return true;
			}
			CantDockReason cantReason;
			for (int i = 0; i < KlondikeZoneMgr.cPutZoneCount; i++)
			{
				ZonePut zone = KlondikeZoneMgr.Inst.putZones [i];
				// Skips the source zone so cards are never counted as docking on their own zone.
				if (zone == putZone)
					continue;
                if (zone.CanDock(putZone, cards, out cantReason))
                {
                    return true;
                }
			}
			return false;
		}

		bool CanMoveOutCardsToUserZone(ZonePut putZone, List<PockerCardLogic> cards)
		{
			if(cards.Count == 0)
			{
				return true;
			}
			for(int i = 0; i < PockerCardLogic.cSuitCount; i++)
			{
				needCounts [i] = 0;
			}
			// Suit values must fall in 0..cSuitCount-1 to index needCounts. The test passes only
			// if every suit's needed count fits userContainer's remaining count for that suit.
			for(int i = 0; i < cards.Count; i++)
			{
				int suitId = (int)cards [i].suit;
				needCounts [suitId]++;
			}
			for (int i = 0; i < PockerCardLogic.cSuitCount; i++)
			{
				if (needCounts [i] > userContainer.remainCounts [i])
				{
					return false;
				}
			}
			return true;
		}

		bool CanMoveOutCards(ZonePut putZone, List<PockerCardLogic> cards)
		{
			if(cards.Count == 0)
			{
				return true;
			}
			tmpCards.Clear ();
			outCards.Clear ();
			for (int i = 0; i < cards.Count; i++)
			{
				outCards.Add (cards [i]);
			}
			if (CanMoveOutCardsToUserZone (putZone, outCards))
			{
				return true;
			}
			// Peels cards off the front of outCards into tmpCards one at a time. Each round asks
			// whether the remaining tail can dock on another put zone while the peeled cards fit
			// the user zones. E.g. [A,B,C] tests tail [A,B,C] with nothing peeled, then [B,C] with
			// [A], then [C] with [A,B].
			while (outCards.Count > 0)
			{				
				if (CanMoveOutCardsToPutZone (putZone, outCards) 
					&& CanMoveOutCardsToUserZone (putZone, tmpCards))
				{
					return true;
				}
				PockerCardLogic card = outCards [0];
				outCards.Remove (card);
				tmpCards.Add (card);
			}
			return false;
		}

        bool IsCardCanMoveToCollect(ZonePut putZone, PockerCardLogic card)
        {
	        CantDockReason reason;
	        tmpCards.Clear ();
	        tmpCards.Add (card);
	        for (int i = 0; i < KlondikeZoneMgr.cCollectZoneCount; i++) 
	        {
		        ZoneCollect collectZone = KlondikeZoneMgr.Inst.collectZones [i];
		        if (collectZone.CanDock (putZone, tmpCards, out reason))
		        {
			        return true;
		        }
	        }

	        return false;
        }

	}
}
