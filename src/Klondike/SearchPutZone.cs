/*
 * Scores moves out of each put zone and reports them to HintResult. For each zone it reports the
 * top card to any accepting collect zone at 100, then tries moving its face-up run, whole or
 * split, to another put zone, and finally reports at most one move of the top card to a user zone.
 * Several scratch lists and counts are shared by the helpers and overwritten by them, so the call
 * order in PutZoneSearch matters. The user-zone counts are set up once at the start of DoSearch.
 */
using System.Collections.Generic;

namespace Klondike
{

    public class SearchPutZone : SearchBase
    {
        /// <summary>
        /// Gathers, during one put zone's search, whether any checked run would fit into the user
        /// zones and the best score seen; OnFindFinishCheckUser turns it into one hint.
        /// </summary>
        struct PutToUserHint
        {
            public bool canToUser;
            public int Score;

            public void Clear()
            {
                canToUser = false;
                Score = 0;
            }
        }

        /// <summary>
        /// Holds either the single top card or the growing tail of the face-up run.
        /// </summary>
        List<PockerCardLogic> paramList = new List<PockerCardLogic>();

        //get
        List<PockerCardLogic> frontCards = new List<PockerCardLogic>();
        /// <summary>
        /// Scratch list overwritten by IsCardCanMoveToCollect, IsPutZoneMoveToEmptyScore,
        /// Check_MoveOutCards and OnFindFinishCheckUser, so its contents never survive a call to
        /// another of them.
        /// </summary>
        List<PockerCardLogic> tmpCards = new List<PockerCardLogic>();
        /// <summary>
        /// The part of a run still tried against other put zones; it starts as the whole run and
        /// loses its first card after each failed try.
        /// </summary>
        List<PockerCardLogic> outCards = new List<PockerCardLogic>();

        UserZoneContainer userContainer = new UserZoneContainer();
        /// <summary>
        /// One count per suit, refilled by each CanMoveOutCardsToUserZone call.
        /// </summary>
        int[] needCounts = new int[PockerCardLogic.cSuitCount];

        PutToUserHint toUserHint = new PutToUserHint();

        public SearchPutZone()
        {
        }

        private void ResetVar()
        {
            // Runs after every put zone has been searched, so these lists hold no cards between
            // searches.
            paramList.Clear();
            frontCards.Clear();
            tmpCards.Clear();
        }

        private void InitVar()
        {
            // Called once per DoSearch, so every put zone in one search is checked against the
            // same user-zone counts.
            userContainer.Init();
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
            InitVar();

            for(int i = 0; i < KlondikeZoneMgr.cPutZoneCount; ++i)
            {
                PutZoneSearch(KlondikeZoneMgr.Inst.putZones[i]);
            }

            ResetVar();
        }

        private void OnFindCanDirectCollect(ZonePut src, ZoneCollect dst, List<PockerCardLogic> cards)
        {
            // Direct collect moves always score 100, the highest fixed score in this class.
            int score = 100;
            HintResult.Inst.OnFindMove(src, dst, cards, score);
        }

        private void OnFindCanMoveToPut(ZonePut src, ZonePut dst, List<PockerCardLogic> cards, int score)
        {
            HintResult.Inst.OnFindMove(src, dst, cards, score);
        }

        /// <summary>
        /// Only records the case and keeps the highest score; e.g. a split at 50 and then the whole
        /// run at 55 leave Score at 55.
        /// </summary>
        private void OnFindCanMoveToUser(ZonePut src, int score)
        {
            toUserHint.canToUser = true;

            //scorpe only ok case update
            if(toUserHint.Score < score)
            {
                toUserHint.Score = score;
            }
        }

        //change from frontCards
        private void OnFindFinishCheckUser(ZonePut src)
        {
            // Emits at most one user-zone hint per put zone: the top card goes to the first active
            // user zone whose accepted suit matches, scored one below the best recorded score, so
            // 55 gives 54. Nothing is reported when no run fitted or no zone matches.
            if(!toUserHint.canToUser)
            {
                return;
            }

            ZoneUser dst = null;
            PockerCardLogic card = src.GetTopPocker();
            if(card == null)
            {
                return; 
            }

            for(int i = 0; i < ZoneUserMgr.cMaxUserZone; ++i)
            {
                ZoneUser zone = ZoneUserMgr.Inst.userZones[i];
                if(zone.isActive && zone.acceptSuit == card.suit)
                {
                    dst = zone;
                    break;
                }
            }

            if(dst == null) return ;

            tmpCards.Clear();
            tmpCards.Add(card);

            int score = toUserHint.Score-1;
            
            HintResult.Inst.OnFindMove(src, dst, tmpCards, score);
        }

        private void PutZoneSearch(ZonePut putZone)
        {
            // Cleared per zone, so a user-zone result never carries over to the next put zone.
            toUserHint.Clear();

            PutZoneTop_To_Collect(putZone);

            //get max front cards in that zone
            putZone.GetMaxNoBackPocker(frontCards);

            //pocker front cards
            PutZoneFrontCards(putZone);

            // Needs frontCards filled by GetMaxNoBackPocker above; PutZoneFrontCards relies on it
            // too.
            PutZoneSplitMove(putZone);

            OnFindFinishCheckUser(putZone);
        }

        /// <summary>
        /// Tries tails of the face-up run, from the last card alone growing one card at a time
        /// toward the first, and checks a tail only when the card just before it could go to a
        /// collect zone. E.g. with cards a, b, c: c alone is checked if b can be collected, then b
        /// and c if a can; the whole run is left to PutZoneFrontCards.
        /// </summary>
        private void PutZoneSplitMove(ZonePut putZone)
        {
            // A run of zero or one card has no tail to split off.
            if(frontCards.Count <= 1)
            {
                return;
            }

            int score = 0;
            paramList.Clear();
            paramList.Add( frontCards[frontCards.Count-1] );

            PockerCardLogic card;
            for(int i = frontCards.Count-2; i >= 0; --i)
            {
                card = frontCards[i];
                
                //put(e.g...12,11,10) => big(e.g...J) is first score bonus, then x

                if(IsCardCanMoveToCollect(putZone, card))  //e.g.. 11<> can move to collect
                {
                    score = 50;
                }
                else
                {
                    score = 5;
                }

                // Only the score of 50 passes this threshold, so tails whose preceding card can't
                // be collected are never checked.
                if(score >= 10) //change .. easy not calc 0 score
                {
                    Check_MoveOutCards(putZone, paramList, score);
                }

                paramList.Insert(0, card);
            }
        }

        //move out till(user zone ok and putzone ok)     
        private void Check_MoveOutCards(ZonePut putZone, List<PockerCardLogic> cards, int score)
        {
            // First records a user-zone case when the whole run fits the user zones. Then it tries
            // the run on another put zone, moving its first card into tmpCards after each failure,
            // until the rest docks somewhere and the held cards fit the user zones; that first
            // match is reported. E.g. three cards: all three, then the last two with the first
            // held, then the last one with two held.
            if(cards.Count == 0)
            {
                return;
            }

            tmpCards.Clear();
            outCards.Clear();

            // A copy is made so outCards can shrink without changing the caller's list, which is
            // frontCards or paramList.
            for(int i = 0; i < cards.Count; ++i)
            {
                outCards.Add(cards[i]);   
            }

            //check user case only...
            if(CanMoveOutCardsToUserZone(cards))
            {
                OnFindCanMoveToUser(putZone, score);
            }

            //early can stop check
            while(outCards.Count > 0)
            {
                ZonePut dst;
                if( CanMoveOutCardsToPutZone(putZone, outCards, out dst) && CanMoveOutCardsToUserZone(tmpCards))
                {
                    OnFindCanMoveToPut(putZone, dst, outCards, score);  
                    break;
                }
                else
                {
                    PockerCardLogic card = outCards[0];
                    outCards.Remove(card);
                    tmpCards.Add(card);
                }
            }
        }

        /// <summary>
        /// True when the single card docks on any collect zone; it overwrites tmpCards.
        /// </summary>
        private bool IsCardCanMoveToCollect(ZonePut putZone, PockerCardLogic card)
        {
            tmpCards.Clear();
            tmpCards.Add(card);

            CantDockReason reason;
            for(int i = 0; i < KlondikeZoneMgr.cCollectZoneCount; ++i)
            {
                ZoneCollect dstCoZone = KlondikeZoneMgr.Inst.collectZones[i];
                if(dstCoZone.CanDock(putZone, tmpCards, out reason))
                {
                    return true;
                }
            }

            return false;
        }

        //Put front cards.. if cards number > 1 then need score
        private void PutZoneFrontCards(ZonePut putZone)
        {
            bool isNeedScore;
            int score = 0;

            // Scores moving the whole face-up run: 55 when the run is not the entire pile. When it
            // is, the move would only empty the pile: 40 if some put zone or the open zone holds a
            // card that could use an empty pile, otherwise 5, which falls under the threshold and
            // is skipped.
            if(frontCards.Count == 0)
            {
                return;
            }

            if(frontCards.Count == putZone.GetPockerCount())
            {
                isNeedScore = false;
            }
            else
            {
                isNeedScore = true;
            }

            if(isNeedScore)
            {
                score = 55;
            }
            else
            {   
                if(PutZonesMoveToEmptyScore())
                {
                    score = 40;
                }
                else
                {
                    score = 5;
                }
            }

            if(score >= 10) //change .. easy not calc 0 score
            {
                Check_MoveOutCards(putZone, frontCards, score);
            }
        }
        
        private bool CanMoveOutCardsToPutZone(ZonePut putZone, List<PockerCardLogic> cards, out ZonePut outPutZone)
        {
            // Returns the first other put zone, in index order, that accepts the cards; the source
            // zone itself is skipped.
            outPutZone = null;
            if(cards.Count == 0)
            {
                return false;
            }

            CantDockReason reason;
            for(int i = 0; i < KlondikeZoneMgr.cPutZoneCount; ++i)
            {
                ZonePut dstPutZone = KlondikeZoneMgr.Inst.putZones[i];
                if(dstPutZone == putZone)
                {
                    continue;
                }

                if(dstPutZone.CanDock(putZone, cards, out reason))
                {
                    outPutZone = dstPutZone;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Counts the cards per suit and fails when any suit needs more than the user zones'
        /// remaining count; e.g. two cards of one suit with room for one fails.
        /// </summary>
        private bool CanMoveOutCardsToUserZone(List<PockerCardLogic> cards)
        {
            for(int i = 0; i < PockerCardLogic.cSuitCount; ++i)
            {
                needCounts[i] = 0;
            }

            for(int i = 0; i < cards.Count; ++i)
            {
                int val = (int)cards[i].suit;
                needCounts[val] += 1;
            }

            for(int i = 0; i < PockerCardLogic.cSuitCount; ++i)
            {
                if(needCounts[i] > userContainer.remainCounts[i])
                {
                    return false;
                }
            }

            return true;
        }

        private void PutZoneTop_To_Collect(ZonePut putZone)
        {
            // The top card is reported for every collect zone that accepts it, so more than one
            // hint can come from one pile.
            PockerCardLogic card = putZone.GetTopPocker();
            if(card == null) return;

            paramList.Clear();
            paramList.Add(card);
            for(int i = 0; i < KlondikeZoneMgr.cCollectZoneCount; ++i)
            {
                ZoneCollect dstZone = KlondikeZoneMgr.Inst.collectZones[i];

                CantDockReason reason;
                if(dstZone.CanDock(putZone, paramList, out reason))
                {
                    OnFindCanDirectCollect(putZone, dstZone, paramList);
                }
            }
        }

        /// <summary>
        /// True when the face-up run doesn't fill the whole pile and its first card can be placed
        /// on an empty pile; it overwrites tmpCards.
        /// </summary>
        private bool IsPutZoneMoveToEmptyScore(ZonePut zone)
        {
            tmpCards.Clear();
            zone.GetMaxNoBackPocker(tmpCards);
            
            if(tmpCards.Count == 0) 
            {
                return false;
            }

            if(tmpCards.Count == zone.GetPockerCount())
            {
                return false;
            }

            //e.g .. when zone have (4)2<>A<> (3)7<drop> try<drag>(2)3<> to empty
            if( ! ZonePut.CanPockerDockEmpty(tmpCards[0]) )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// True when the open zone's top card could be placed on an empty pile.
        /// </summary>
        private bool IsOpenZoneMoveToEmptyScore()
        {
            ZoneOpen zoneOpen = KlondikeZoneMgr.Inst.openZone;
            PockerCardLogic card = zoneOpen.GetTopPocker();

            if(card == null)
            {
                return false;
            }
            if( ! ZonePut.CanPockerDockEmpty(card) )
            {
                return false;
            }

            return true;
        }

        private bool PutZonesMoveToEmptyScore()
        {
            // Put zones are checked first, then the open zone; any single match is enough.
            for(int i = 0; i < KlondikeZoneMgr.cPutZoneCount; ++i)
            {
                ZonePut putZone = KlondikeZoneMgr.Inst.putZones[i];
                if(IsPutZoneMoveToEmptyScore(putZone))
                {
                    return true;
                }
            }

            if(IsOpenZoneMoveToEmptyScore())
            {
                return true;
            }

            return false;
        }
#endregion
    }
}
