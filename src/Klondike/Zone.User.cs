/*
 * Provides up to seven extra single-card slots that the player can call into play, each accepting
 * only one suit. ZoneUserMgr owns the slots as a static singleton; it lays them out below the put
 * zones, activates the first free slot on a call and packs all slot states into one integer.
 * UserZoneSuitAlloc chooses the suit a newly called slot accepts, favouring suits that have the
 * fewest slots and that the visible cards need. ZoneUser enforces the one-card, one-suit docking
 * rule and animates cards leaving it. DockParam scores a move by its source and destination zone
 * types, and UserZoneContainer tallies active slots per suit.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Klondike
{
	// 得分?
	public class DockParam
	{
		/// <summary>
		/// SetDockParam fills these from the two zone types. A refused dock keeps canAutoMove false
		/// and score 0, and only cantReason is recorded.
		/// </summary>
		public bool canAutoMove;
		public int score;
		public CantDockReason cantReason;

		public DockParam()
		{
			Reset();
		}

		public void Reset()
		{
			canAutoMove = false;
			score = 0;
			cantReason = CantDockReason.NoReason;
		}

		public void SetCantDockParam(CantDockReason reason)
		{
			// Reset runs first so that a refused dock never carries a score or auto-move flag left
			// over from an earlier call.
			Reset();
			cantReason = reason;

		}

		public void SetDockParam(ZoneBase dst, ZoneBase src, List<PockerCardLogic> list)
		{
			Reset();

			// Every branch starts from the Reset values, so an unknown zone type logs an error and
			// leaves no auto-move and a score of 0. Moves out of a Collect zone are never
			// auto-moves, and they cost 10 points unless both zones are Collect.
			if (dst.type == ZoneBase.ZoneType.Collect)
			{
				if (src.type == ZoneBase.ZoneType.Collect)
				{
					// collect         to           collect
					canAutoMove = false;
					score = 0;
				}
				else if (src.type == ZoneBase.ZoneType.Put)
				{
					// collect         to           put
					canAutoMove = true;
					score = 10;
					// The bonus applies when the source holds more cards than are moving, so at
					// least one card stays behind: moving one card out of five scores 10 + 15 =
					// 25.
					if (src.GetPockerCount() > list.Count)
						score += 15;
				}
				else if (src.type == ZoneBase.ZoneType.Open)
				{
					// collect         to           open
					canAutoMove = true;
					score = 9;
				}
				else if (src.type == ZoneBase.ZoneType.User)
				{
					// collect         to           user
					canAutoMove = true;
					score = 15;
				}
				else
				{
					Debug.LogError("error SetDockParam 001, src zone type: " + src.type);
				}
			}
			else if (dst.type == ZoneBase.ZoneType.Put)
			{
				if (src.type == ZoneBase.ZoneType.Collect)
				{
					// put         to           collect
					canAutoMove = false;
					score = -10;
				}
				else if (src.type == ZoneBase.ZoneType.Put)
				{
					// put         to           put
					canAutoMove = true;
					score = 0;
					// The same leftover rule adds 6 here; moving a whole pile scores 0.
					if (src.GetPockerCount() > list.Count)
						score += 6;
				}
				else if (src.type == ZoneBase.ZoneType.Open)
				{
					// put         to           open
					canAutoMove = true;
					score = 5;
				}
				else if (src.type == ZoneBase.ZoneType.User)
				{
					// put         to           user
					canAutoMove = true;
					score = 0;
				}
				else
				{
					Debug.LogError("error SetDockParam 002, src zone type: " + src.type);
				}
			}
			else if (dst.type == ZoneBase.ZoneType.User)
			{
				if (src.type == ZoneBase.ZoneType.Collect)
				{
					// user         to           collect
					canAutoMove = false;
					score = -10;
				}
				else if (src.type == ZoneBase.ZoneType.Put)
				{
					// user         to           put
					canAutoMove = true;
					score = 0;
					if (src.GetPockerCount() > list.Count)
					{
						canAutoMove = true;
						score += 6;
					}
				}
				else if (src.type == ZoneBase.ZoneType.Open)
				{
					// user         to           open
					canAutoMove = true;
					score = 4;
				}
				else if (src.type == ZoneBase.ZoneType.User)
				{
					// user         to           user
					canAutoMove = false;
					// A move between two user slots is never an auto-move and scores nothing.
					score = 0;
				}
				else
				{
					Debug.LogError("error SetDockParam to user 003, src zone type: " + src.type);
				}
			}
			else
			{
				Debug.LogError("error SetDockParam 111, dst zone type: " + dst.type);
			}
		}
	}

	public class UserZoneContainer
	{
		/// <summary>
		/// Both arrays are indexed by suit value: totalCounts counts the active slots accepting
		/// each suit, and remainCounts counts those of them that are still empty.
		/// </summary>
		public int[] totalCounts = new int[PockerCardLogic.cSuitCount];
		public int[] remainCounts = new int[PockerCardLogic.cSuitCount];

		public UserZoneContainer()
		{
		}

		private void ResetVar()
		{
			for (int i = 0; i < PockerCardLogic.cSuitCount; ++i)
			{
				totalCounts[i] = 0;
				remainCounts[i] = 0;
			}
		}
		
		public void Init()
		{
			ResetVar();

			// Modes without a user-zone operator leave every count at zero.
			if (GameMode.Inst.userZoneOp == null)
			{
				return;
			}

			for (int i = 0; i < ZoneUserMgr.cMaxUserZone; ++i)
			{
				ZoneUser u = ZoneUserMgr.Inst.userZones[i];
				if (!u.isActive)
				{
					continue;
				}

				int suit = (int) u.acceptSuit;
				++totalCounts[suit];

				if (u.GetPockerCount() == 0)
				{
					++remainCounts[suit];
				}
			}
		}
	}

	public class UserZoneSuitAlloc
	{
	    /// <summary>
	    /// availableSuits holds the suits tied for the fewest active slots; tmpArray, suitScores
	    /// and highs are per-suit scratch arrays reused on each pick.
	    /// </summary>
	    private List<int> availableSuits = new List<int>();
	    private int[] tmpArray = new int[PockerCardLogic.cSuitCount];
        private int[] suitScores = new int[PockerCardLogic.cSuitCount];
        private int[] highs = new int[PockerCardLogic.cSuitCount];
        private List<PockerCardLogic> tmpCards = new List<PockerCardLogic>();

		public UserZoneSuitAlloc()
		{
		}

		public void OnInit()
		{
		}
		
		public void OnRelease()
		{
		}
		
		public void OnReset()
		{
		}

        /// <summary>
        /// Picks uniformly among the least-represented suits and ignores what is on the board.
        /// </summary>
        public PockerCardLogic.Suit GetRandomUserZoneSuit()
        {
            BuildAvailableSuits();

            int suit = PickRandomAvailable();

            return (PockerCardLogic.Suit)suit;
        }

	    /// <summary>
	    /// Picks, among the least-represented suits, the one the visible cards need most, breaking
	    /// ties at random.
	    /// </summary>
	    public PockerCardLogic.Suit GetNeedUserZoneSuit()
		{
			BuildAvailableSuits();

            CalcSuitScores();

            int suit = PickHighScore();
			
			return (PockerCardLogic.Suit)suit;
		}

		// 优先级，当某一门的角色出现的比较少的时候，出现机率高或者必出现
		private void BuildAvailableSuits()
		{
			availableSuits.Clear();
			for (int i = 0; i < tmpArray.Length; ++i)
			{
				tmpArray[i] = 0;
			}

			// 某一门当前的数量
			for (int j = 0; j < ZoneUserMgr.cMaxUserZone; ++j)
			{
				// For example, if active slots accept suits 0, 2 and 2, the counts are [1,0,2,0],
				// the minimum is 0, and suits 1 and 3 are available. Every suit is counted in
				// tmpArray, so at least one suit is always available.
				if (!ZoneUserMgr.Inst.userZones[j].isActive) continue;

				int col = (int) ZoneUserMgr.Inst.userZones[j].acceptSuit;
				++tmpArray[col];
			}

			// 最小的那个数量
			int min = 100;
			for (int k = 0; k < tmpArray.Length; ++k)
			{
				if (min > tmpArray[k]) min = tmpArray[k];
			}

			for (int m = 0; m < tmpArray.Length; ++m)
			{
				if (min == tmpArray[m]) availableSuits.Add(m);
			}
		}

		private int PickRandomAvailable()
		{
			int count = availableSuits.Count;
			int random = Random.Range(0, 10000);
			// Random.Range with int bounds excludes 10000, and the remainder maps the roll into 0
			// to count-1.
			random = random % count;
			return availableSuits[random];
		}

        private void CalcSuitScores()
        {
            for (int i = 0; i < suitScores.Length; ++i)
            {
                suitScores[i] = 0;
            }

            // A suit's score is the best that any single source gives it; several sources of the
            // same suit do not add up.
            for (int i = 0; i < KlondikeZoneMgr.cPutZoneCount; ++i)
            {
                CalcPutZoneScore(KlondikeZoneMgr.Inst.putZones[i]);
            }

            CalcOpenZoneScore(KlondikeZoneMgr.Inst.openZone);
        }
		
        private void CalcPutZoneScore(ZonePut zonePut)
        {
            // GetMaxNoBackPocker fills the shared tmpCards list; a put zone that yields no cards
            // adds nothing.
            zonePut.GetMaxNoBackPocker(tmpCards);
            if (tmpCards.Count == 0)
            {
                return;
            }

            int score = 0;
            // A single card from GetMaxNoBackPocker scores 50 and a longer run only 10, credited
            // to the suit of the zone's top card.
            if (tmpCards.Count > 1)
            {
                score = 10;
            }
            else
            {
                score = 50;
            }

            PockerCardLogic pocker = zonePut.GetTopPocker();
            SetScore(pocker.suit, score);
        }
		
        private void CalcOpenZoneScore(ZoneOpen zoneOpen)
        {
            PockerCardLogic pocker = zoneOpen.GetTopPocker();
            if (pocker == null)
            {
                return;
            }

            // The open zone's top card gets a value between the two put-zone cases.
            SetScore(pocker.suit, 25);
        }
        
        private void SetScore(PockerCardLogic.Suit suit, int score)
        {
            int index = (int)suit;

            // Keeps the maximum: if Hearts gets 10 from one put zone and then 50 from another, it
            // ends at 50, and a later 25 from the open zone leaves it at 50.
            if (suitScores[index] >= score)
            {
                return;
            }

            suitScores[index] = score;
        }
        
		private int PickHighScore()
		{
            int suit = 0;
            // Starting below every possible score means the first available suit always wins the
            // first pass, even with a score of 0.
            int maxScore = -1;
            int highCount = 0;

            // find max score suit
            for (int i = 0; i < availableSuits.Count; ++i)
            {
                int index = availableSuits[i];
                int score = suitScores[index];
                if (score > maxScore)
                {
                    suit = index;
                    maxScore = score;
                }
            }

            // records all max suits
            for (int i = 0; i < availableSuits.Count; ++i)
            {
                int index = availableSuits[i];
                int score = suitScores[index];
                if (score == maxScore)
                {
                    highs[highCount++] = index;
                }
            }

            // pick one in max suits
            if(highCount == 1)
            {
                return highs[0];
            }

            // For example, if suits 1 and 3 are available and both score 0, highCount is 2, and a
            // roll of 537 picks highs[1], which is suit 3.
            int random = Random.Range(0, 1000);
            random = random % highCount;
            return highs[random];
		}
	}
	
    public class ZoneUser : ZoneBase
    {
		private ZoneUIUser _zoneUI;
		private bool _isActive;
        private PockerCardLogic.Suit _acceptSuit;

		public ZoneUser() : base(ZoneType.User)
		{
		    dockParam = new DockParam();
		}

		public ZoneUIUser zoneUI
		{
			get
			{
				return _zoneUI;
			}
		}

		public bool isActive
		{
			get
			{
				return _isActive;
			}
		}


		public PockerCardLogic.Suit acceptSuit
		{
			get
			{
				return _acceptSuit;
			}
		}

		public override void OnInit(int zId)
		{
			base.OnInit(zId);

			_isActive = false;
		}

		public override void OnRelease()
		{
			base.OnRelease();
		}

		/// <summary>
		/// Sets the state silently, with no manager notification and no appearance refresh;
		/// DecodeUserZoneState uses this to restore saved state.
		/// </summary>
		public void SetLogicState(bool active, PockerCardLogic.Suit suit)
		{
			_isActive = active;
			_acceptSuit = suit;
		}

		/// <summary>
		/// Unlike SetActive, this always notifies the manager, even if the slot is already active.
		/// It then plays the UI calling effect, so AdapterUI must already have linked a UI.
		/// </summary>
		public void CallingInit(PockerCardLogic.Suit suit)
		{
			_isActive = true;
			_acceptSuit = suit;
			
			OnActiveChanged();
			
			_zoneUI.OnCalling();
		}

		public void SetActive(bool active)
		{
			// The manager is notified only when the state really changes; the accepted suit stays
			// as it was.
			if (_isActive == active) return;
			
			_isActive = active;
			OnActiveChanged();			
		}

		public void AdapterUI(ZoneUIUser ui)
		{
			_zoneUI = ui;
			// The link goes both ways so the UI can reach its zone; SetPosition and the appearance
			// updates depend on it.
			_zoneUI.userZone = this;
			_zoneUI.OnAppearUpdate();
		}

		public override void OnReset()
		{
			base.OnReset();
			
			SetActive(false);
		}

		public override void SetPosition(Vector3 pos)
		{
			base.SetPosition(pos);
			_zoneUI.SetPosition(pos);
		}

		public override void OnAddPocker(PockerCardLogic pocker)
		{
            base.OnAddPocker(pocker);

			// The slot holds a single card, so that card sits at the zone position on the base
			// face layer with no offset.
			pocker.SetLogicLayer(PockerLayerCfg.cFaceLayerBase);
			pocker.SetLogicPosition(position);

            // The first card ever placed in any user slot marks the feature as used and raises an
            // event that fires only once.
            if (AppBeginnerData.Inst.isUsedCall == 0)
            {
                AppBeginnerData.Inst.SetUsedCall();
                AppEventMgr.Inst.mEventOp.TriggerEvent(AppEventMgr.msgCallUsed, null);
            }
		}

		public override void OnLogicUpdate()
		{
		}

		public override void OnAppearUpdate()
		{
			// Every card is refreshed first, from the end of the list back to the start, and then
			// the slot's UI.
			for (int i = pockerList.Count - 1; i >= 0; --i)
			{
				pockerList[i].FlushAppearUpdate();
			}

			_zoneUI.OnAppearUpdate();
		}

        public override bool CanDock(ZoneBase srcZone, List<PockerCardLogic> pockers, out CantDockReason reason)
        {
			reason = CantDockReason.NoReason;
			
			// An inactive slot refuses the dock with NoReason, so the caller gets no explanation
			// to show.
			if (!isActive)
			{
				// 不可使用的格子
                return false;
			}

            if (pockerList.Count > 0)
            {
                reason = CantDockReason.User_AlreadyHas;
                return false;
            }

            if (pockers.Count > 1)
            {
                reason = CantDockReason.User_OnlyOne;
                return false;
            }

            // Only a single card or an empty list gets this far, and pockers[0] needs the list to
            // be non-empty. The reason names the suit the slot wants; any other suit value leaves
            // NoReason.
            if (acceptSuit != pockers[0].suit)
            {
                if (acceptSuit == PockerCardLogic.Suit.Spades)
                {
                    reason = CantDockReason.User_NoSuit_Spades;
                }
                else if (acceptSuit == PockerCardLogic.Suit.Hearts)
                {
                    reason = CantDockReason.User_NoSuit_Hearts;
                }
                else if (acceptSuit == PockerCardLogic.Suit.Plum)
                {
                    reason = CantDockReason.User_NoSuit_Plum;
                }
				else if (acceptSuit == PockerCardLogic.Suit.Square)
				{
					reason = CantDockReason.User_NoSuit_Square;
				}
                return false;

            }

			return true;
		}

        //格子里只有一张牌：一张牌大小
        public override void GetZoneRect(out Vector3 bottomLeft, out Vector3 topRight)
        {
            GetCardRect(position, out bottomLeft, out topRight);
        }

        public override bool IsPositionInZone(Vector3 pos)
        {
            Vector3 bottomLeft;
            Vector3 topRight;
            GetZoneRect(out bottomLeft, out topRight);

            // The bounds are inclusive, so a press exactly on the card's edge counts as inside.
            if (bottomLeft.x <= pos.x && pos.x <= topRight.x
                && bottomLeft.y <= pos.y && pos.y <= topRight.y)
            {
                return true;
            }

            return false;
        }

        public override bool IsHookInput_PressDown(Vector3 pos)
        {
            if (pockerList.Count == 0)
            {
                return false;
            }

            if (!IsPositionInZone(pos))
            {
                return false;
            }
            
            // Selects from index 0 through the whole list, which for this slot is its one card.
            SelectorContainer.Inst.SetSelect(this, pockerList, 0, pockerList.Count);

			return true;
        }

		private void OnAfterMoveOutLogic()
		{
		}

		public override void OnAfterGetPocker(ZoneBase fromZone, int getCount)
		{
		}
		
		public override void OnAfterMoveOut(ZoneBase toZone, int leaveCount)
		{
			OnAfterMoveOutLogic();			

			// When appearance updates are off, the move happens in logic only and is not animated.
			if (!KlondikeAppearMgr.Inst.needUpdate)
			{
				return;
			}
	    
			// The cards that just moved are the last leaveCount cards of the destination. They are
			// gathered into tmpParamList and animated moving away from this slot.
			toZone.GetLastPocker(tmpParamList, leaveCount);
			FunctionMovingPocker.Inst.DoMoving(this, toZone, tmpParamList, false);
		}

		private void OnActiveChanged()
		{
			// The manager, and through it the game mode, hears of the change before any appearance
			// refresh, and does so even when appearance updates are off.
			ZoneUserMgr.Inst.OnUserZoneChanged();

			if (!KlondikeAppearMgr.Inst.needUpdate)
			{
				return;
			}
			
			OnAppearUpdate();
		}
	}

	public class ZoneUserMgr
    {
		public const int cMaxUserZone = 7;

		UserZoneSuitAlloc suitAlloc;
		public ZoneUser[] userZones = new ZoneUser[cMaxUserZone];
		
		/// <summary>
		/// Set in OnInit and cleared in OnRelease, so Inst is null outside that window.
		/// </summary>
		private static ZoneUserMgr _inst = null;

		public ZoneUserMgr()
		{
		}
		
		static public ZoneUserMgr Inst
		{
			get
			{
				return _inst;
			}
		}

		public uint GetActiveUserZoneCount()
		{
			uint activeCount = 0;

			for (int i = 0; i < cMaxUserZone; ++i)
			{
				if (userZones[i].isActive)
				{
					++activeCount;
				}
			}

			return activeCount;
		}

		public void OnInit()
		{
			_inst = this;

			suitAlloc = new UserZoneSuitAlloc();
			suitAlloc.OnInit();

			for (int i = 0; i < cMaxUserZone; ++i)
			{
				userZones[i] = new ZoneUser();
				
				// Slot i gets the id cUserZoneIDBase + i, so ids follow array order.
				userZones[i].OnInit(ZoneIDMgr.cUserZoneIDBase + i);
			}

			// 根据关卡配置文件设置
			OnInitUserZoneState();
		}

		public void OnRelease()
		{
			_inst = null;

			for (int i = 0; i < cMaxUserZone; ++i)
			{
				userZones[i].OnRelease();
			}

			suitAlloc.OnRelease();
		}

		public void OnReset()
		{
			for (int i = 0; i < cMaxUserZone; ++i)
			{
				userZones[i].OnReset();
			}

			suitAlloc.OnReset();
		}

		public void AdapterUI(KlondikeGameUI ui)
		{
			for (int i = 0; i < cMaxUserZone; ++i)
			{
				userZones[i].AdapterUI(ui.userZones[i]);
			}
		}

		public void LayoutInit()
		{
			Vector3 putPos = KlondikeZoneMgr.Inst.putZones[0].GetPosition();
			float space = KlondikeZoneMgr.Inst.putZones[0].GetVerticalSpace();
			// The row sits 13.5 put-zone spacings plus one card height below the first put zone:
			// with putPos.y 400, spacing 20 and card height 100, y is 30.
			float y = putPos.y - (space * 13.5f + KlondikeLayout.Inst.pockerHeight);

			// The row is clamped to at least 16 units above the bottom edge plus half a card: with
			// the bottom edge at 0 and card height 100, minY is 66, so the 30 above becomes 66.
			float minY = 16f + KlondikeLayout.Inst.posBottomLeft.y + KlondikeLayout.Inst.pockerHeight / 2f;
			if (y < minY)
			{
				y = minY;
			}

			// Slot i takes the x position of put zone i, so put zones 0 to 6 must exist.
			// SetPosition also moves the UI, so AdapterUI must run before this.
			for (int i = 0; i < cMaxUserZone; ++i)
			{
				Vector3 pos = KlondikeZoneMgr.Inst.putZones[i].GetPosition();

				userZones[i].zoneUI.SetSize(KlondikeLayout.Inst.pockerWidth, KlondikeLayout.Inst.pockerHeight);
				pos.y = y;
				userZones[i].SetPosition(pos);
			}
		}
		
		public void OnUpdate(float dt)
		{
			for (int i = 0; i < cMaxUserZone; ++i)
			{
				userZones[i].OnUpdate(dt);
			}
		}
		
		public void OnLogicUpdate()
		{
			for (int i = 0; i < cMaxUserZone; ++i)
			{
				userZones[i].OnLogicUpdate();
			}
		}
		
		public void OnAppearUpdate()
		{
			for (int i = 0; i < cMaxUserZone; ++i)
			{
				userZones[i].OnAppearUpdate();
			}
		}
		
		private bool CallUserZone(ZoneUser zone, bool useRandom)
		{
			// A slot that is already active cannot be called again.
			if (zone.isActive)
			{
				return false;
			}
			
			PockerCardLogic.Suit suit;
			if (useRandom)
			{
				suit = suitAlloc.GetRandomUserZoneSuit();
			}
			else
			{
                suit = suitAlloc.GetNeedUserZoneSuit();
			}

			zone.CallingInit(suit);

            KlondikeEventMgr.Inst.OnEventPlayerCallUserZone();

            KlondikeAudioMgr.Inst.PlayCall();

			return true;
		}

		private bool IsUseRandomSuit()
        {
			// With four or more active slots the needed suit is always used. Otherwise a roll
			// below 0.6 picks the needed suit, and the remaining rolls pick a random
			// least-represented suit.
			if (GetActiveUserZoneCount() >= 4)
			{
				return false;
			}

			float f = Random.Range(0f, 1f);
			if (f < 0.6)
			{
				// 60% 使用必要花色
				return false;
			}

			return true;
		}
		
		// 花钱召唤
		public bool CallNormal()
		{
			bool useRandom = IsUseRandomSuit();
			bool ret = Call(useRandom);
			// One call is charged only when a slot was actually activated.
			if (ret)
			{
				AppMoneyData.Inst.SubCall(1);
			}
			return ret;
		}

		// 免费召唤
		public bool CallFree()
		{
            bool ret = Call(false);
            // The change event fires whether or not a slot was activated.
            AppEventMgr.Inst.mEventOp.TriggerEvent(AppEventMgr.msgCallChanged, null);
			return ret;
		}

		private bool Call(bool useRandom)
		{
			// 使用第一个不活跃的槽位
			for (int i = 0; i < cMaxUserZone; ++i)
			{
				// Slots are checked in index order and the first inactive one is used; the result
				// is false when all seven are active.
				ZoneUser z = userZones[i];
				if (!z.isActive)
				{
					return CallUserZone(z, useRandom);
				}
			}

			return false;
		}

		public bool CanCall()
        {
			// CanCall also returns false for modes that have no user-zone operator.
			if (GameMode.Inst.userZoneOp == null)
			{
				// 不允许召唤
				return false;
			}

			for (int i = 0; i < cMaxUserZone; ++i)
			{
				ZoneUser z = userZones[i];
				if (!z.isActive)
				{
					return true;
				}
			}

			return false;
		}

		private void OnInitUserZoneState()
		{
			if (GameMode.Inst.userZoneOp == null)
			{
				return;
			}

			GameMode.Inst.userZoneOp.OnUserZoneInit();
		}
		
		public uint EnCodeUserZoneState()
        {
			// Each slot takes 4 bits at offset i*4: bit 3 marks it active and the low bits hold
			// its suit, so the seven slots use 28 bits. For example, slot 0 active with suit 2
			// gives 0xA and slot 1 inactive with suit 1 gives 0x10, for a total of 0x1A.
			uint code = 0;
			
			for (int i = 0; i < cMaxUserZone; ++i)
			{
				uint zoneCode = 0;
				if (userZones[i].isActive)
				{
					zoneCode |= 8u;
				}
				
				uint suit = (uint) userZones[i].acceptSuit;
				zoneCode |= suit;
				
				code |= (zoneCode << i * 4);
			}

			return code;
		}

		public void DecodeUserZoneState(uint code)
        {
			for (int i = 0; i < cMaxUserZone; ++i)
			{
				uint zoneCode = (code >> i * 4) & 0xf;

				bool active = false;
				if ((zoneCode & 8u) != 0)
				{
					active = true;
				}

				// Only the two low bits are read as the suit, so suit values 0 to 3 come back
				// unchanged.
				uint suit = zoneCode & 3u;

				// Because SetLogicState is used, decoding notifies nothing and refreshes no
				// appearance.
				userZones[i].SetLogicState(active, (PockerCardLogic.Suit)suit);
			}
		}

		public void OnUserZoneChanged()
		{
			if (GameMode.Inst.userZoneOp != null)
			{
				GameMode.Inst.userZoneOp.OnUserZoneStateChange();
			}

			// The current mode's modify node is notified whether or not a user-zone operator
			// exists.
			AppKlondikeModeMgr.Inst.current.modifyNode.OnUserZoneChanged();
		}
	}
}
