/*
 * Models the zones of a Klondike table as ordered card lists whose last element is the top card.
 * Subclasses cover the face-down dealing stack, the face-up open fan, the foundations and the
 * tableau piles. A move goes through MovePockerTo: MovePockerOnly shifts the card objects, then
 * the source's OnBeforeMoveOut runs, both zones recompute logical position and layer in
 * OnLogicUpdate, and the target's OnAfterGetPocker and the source's OnAfterMoveOut follow, where
 * animation, sound and win checks hang. CanDock decides whether a dragged run may land and reports
 * a CantDockReason, and IsHookInput_PressDown turns a press into a selection. Most animation hooks
 * return early when KlondikeAppearMgr.Inst.needUpdate is false.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Klondike
{
    // 不能放置的原因(SelectorContainer 映射到语言 10067-10079)
    public enum CantDockReason
    {
        /// <summary>
        /// Each CanDock writes NoReason before checking, so a successful dock also reports it, as
        /// does a refused drop back onto the source pile.
        /// </summary>
        NoReason,
        /// <summary>
        /// Collect_ values are set by ZoneCollect.CanDock and Put_ values by ZonePut.CanDock.
        /// </summary>
        Collect_OnlyOne,
        Collect_EmptyOnlyA,
        Collect_Serial,
        Put_KidsEmptyOnly10,
        Put_EmptyOnlyK,
        Put_NoSuit,
        Put_Serial,
        User_AlreadyHas,
        User_OnlyOne,
        User_NoSuit_Spades,
        User_NoSuit_Hearts,
        User_NoSuit_Plum,
        User_NoSuit_Square,
    }

    //牌区抽象父类  
    public class ZoneBase
    {
        /// <summary>
        /// Each subclass passes its own value to the base constructor, and MovePockerOnly and the
        /// move hooks branch on the target's or source's value.
        /// </summary>
        public enum ZoneType
        {
            Close,
            Open,
            Collect,
            Put,
            User,
        };

        /// <summary>
        /// Returns the live list rather than a copy, so callers see later changes and any change
        /// they make alters the zone itself.
        /// </summary>
        public List<PockerCardLogic> allPockers
        {
            get { return pockerList; }
        }

        public int zoneId
        {
            get{return _zoneId;}
        }

        public ZoneType type
        {
            get{return _type;}
        }

        protected Vector3 position;

        /// <summary>
        /// Ordered bottom to top: index 0 is the lowest card and the last index is the top card,
        /// which GetTopPocker returns and moves take first.
        /// </summary>
        protected List<PockerCardLogic> pockerList = new List<PockerCardLogic>();

        /// <summary>
        /// Scratch list for GetLastPocker results handed to animations; each use clears and refills
        /// it, so its contents hold only until the next call. ZoneOpen also fills the close zone's
        /// copy of this list.
        /// </summary>
        public List<PockerCardLogic> tmpParamList = new List<PockerCardLogic>();

        private int _zoneId;

        private ZoneType _type;

        /// <summary>
        /// Only the ZoneCollect and ZonePut constructors create one; the other zones leave it null.
        /// </summary>
        public DockParam dockParam;

        // 该底牌module中用来管理该区域下的Behavior行为
        public ZoneBehaviorMgr behaviorMgr;

        /// <summary>
        /// Protected so only subclasses create zones; the type set here cannot change afterwards.
        /// </summary>
        protected ZoneBase(ZoneType zoneType)
        {
            _type = zoneType;
        }

        private void SetZoneId(int zId)
        {
            _zoneId = zId;
        }

        public virtual int GetPockerCount()
        {
            return pockerList.Count;
        }

        /// <returns>实际获取到的count</returns>
        public int GetLastPocker(List<PockerCardLogic> retList, int count)
        {
            // Fills retList top-first: for [A,B,C] and count 2 the result is [C,B]. A count above
            // the list size is clamped, so asking for 5 of 3 cards returns 3; a negative count
            // adds nothing and is returned as given.
            retList.Clear();
            if (count > pockerList.Count)
            {
                count = pockerList.Count;
            }
            for (int i = 0; i < count; i++)
            {
                retList.Add(pockerList[pockerList.Count - i - 1]);
            }
            return count;
        }

        #region  初始化释放和重置
        /// <summary>
        /// Must run before OnRelease, OnReset and OnUpdate, which all use the behaviorMgr created
        /// here. Calling it again replaces the manager and empties the zone.
        /// </summary>
        public virtual void OnInit(int zId)
        {
            SetZoneId(zId);
            pockerList.Clear();

            behaviorMgr = new ZoneBehaviorMgr();
            behaviorMgr.OnInit(this);
        }

        public virtual void OnRelease()
        {
            behaviorMgr.OnRelease();
            pockerList.Clear();
        }

        public virtual void OnReset()
        {
            behaviorMgr.OnReset();
            pockerList.Clear();
        }

        public virtual void OnUpdate(float dt)
        {
            behaviorMgr.OnUpdate(dt);
        }

        /// <summary>
        /// Called by MovePockerTo after the cards have already left pockerList but before either
        /// zone's OnLogicUpdate, so GetTopPocker here sees the card just exposed. The base version
        /// does nothing.
        /// </summary>
        public virtual void OnBeforeMoveOut(ZoneBase toZone, int leaveCount)
        {
        }

        /// <summary>
        /// Called on the target after both zones' logic updates, with the source zone and the
        /// number of cards received.
        /// </summary>
        public virtual void OnAfterGetPocker(ZoneBase fromZone, int getCount)
        {
        }

        /// <summary>
        /// Called on the source last of all, when the moved cards are already the target's top
        /// getCount cards.
        /// </summary>
        public virtual void OnAfterMoveOut(ZoneBase toZone, int leaveCount)
        {
        }

        #endregion

        #region 逻辑更新

		//比如点击，触发牌的直接移动，更新时，不需要外观过渡
        public void MovePockerOnly(ZoneBase targetZone, int count)
        {
            // A zone with too few cards logs and moves nothing, leaving both zones unchanged.
            if (pockerList.Count < count)
            {
                Debug.LogError("ZoneBase MovePockerTo error want " + count + ", but only has " + pockerList.Count);
                return;
            }

            // Runs going to Put or User zones keep their order: with [..,X,Y,Z] and count 3,
            // first_index points at X and each RemoveAt shifts the next card into that slot, so
            // the target receives X, then Y, then Z. Every other case, including any single card,
            // takes cards one at a time from the top, so a run of three arrives reversed as Z, Y,
            // X.
            if (count > 1)
            {
                if (targetZone.type == ZoneBase.ZoneType.Put
                    || targetZone.type == ZoneBase.ZoneType.User)
                {
                    int first_index = pockerList.Count - count;
                    for (int i = 0; i < count; i++)
                    {
                        PockerCardLogic card = pockerList[first_index];
                        pockerList.RemoveAt(first_index);
                        targetZone.OnAddPocker(card);
                    }
                    return;
                }
            }
            for (int i = 0; i < count; i++)
            {
                int last_index = pockerList.Count - 1;
                PockerCardLogic card = pockerList[last_index];
                pockerList.RemoveAt(last_index);
                targetZone.OnAddPocker(card);
            }
        }

        //把本区域中的牌，移动到targetZone，共移动count张牌
        public void MovePockerTo(ZoneBase targetZone, int count)
        {
            // Cards move first so that every hook and logic update sees both zones in their new
            // state. OnBeforeMoveOut runs before the logic updates, so ZonePut can queue the flop
            // of its newly exposed card before positions and layers are recomputed.
            MovePockerOnly(targetZone, count);

            OnBeforeMoveOut(targetZone, count);
            OnLogicUpdate();

            targetZone.OnLogicUpdate();
            targetZone.OnAfterGetPocker(this,count);
            OnAfterMoveOut(targetZone, count);
        }

        public virtual void SetPosition(Vector3 pos)
        {
            position = pos;
        }

        public virtual Vector3 GetPosition()
        {
            return position;
        }

        //把牌添加到本区域
        public virtual void OnAddPocker(PockerCardLogic pocker)
        {
            // Also repoints the card's zone back-reference, so a card counts as belonging to
            // whichever zone last added it.
            pockerList.Add(pocker);
            pocker.zone = this;
        }

		//logic position, layer
        public virtual void OnLogicUpdate()
        {
            // Concrete zones are expected to override this; the base only logs, and MovePockerTo
            // calls it on both zones of every move.
            Debug.LogError("OnLogicUpdate need override zone_id " + zoneId);
        }

		//dotween, position, rotation, layer
        public virtual void OnAppearUpdate()
        {
            return;
        }

        #endregion

		//获取pockerList里最上面一张牌
        public virtual PockerCardLogic GetTopPocker()
        {
            // Returns null for an empty zone; ZonePut.OnBeforeMoveOut checks for that before using
            // the result.
            if (pockerList.Count == 0)
            {
                return null;
            }
            int last = pockerList.Count - 1;
            PockerCardLogic card = pockerList[last];
            return card;
        }

		//区域基类位置不可检
        public virtual bool IsPositionInZone(Vector3 pos)
        {
            return false;
        }

		//比较两张牌的大小和花色，区域基类不可比
        public virtual bool CanDock(ZoneBase srcZone, List<PockerCardLogic> pockers, out CantDockReason reason)
        {
            // The base accepts nothing, so a zone without an override never takes a dropped card.
            reason = CantDockReason.NoReason;
            return false;
        }

		//获取该区域的四个边界点（为了功能： 决定牌的可排列区域）
        public virtual void GetZoneRect(out Vector3 bottomLeft, out Vector3 topRight)
        {
            // The base logs and returns a zero-size rectangle at the origin, so any hit test built
            // on it only matches that point.
            bottomLeft = Vector3.zero;
            topRight = Vector3.zero;
            Debug.LogError("GetZoneRect zone_id " + zoneId);
        }

		//以center为中心的一张牌的矩形(左下, 右上), 牌的大小来自KlondikeLayout
        public static void GetCardRect(Vector3 center, out Vector3 bottomLeft, out Vector3 topRight)
        {
            // Example: a 100 x 140 card centred at (0,0) gives corners (-50,-70) and (50,70); z is
            // always 0.
            float half_w = KlondikeLayout.Inst.pockerWidth / 2;
            float half_h = KlondikeLayout.Inst.pockerHeight / 2;
            bottomLeft = new Vector3(center.x - half_w, center.y - half_h, 0);
            topRight = new Vector3(center.x + half_w, center.y + half_h, 0);
        }

		//鼠标选择区域内的牌， 基类区域无牌
        public virtual bool IsHookInput_PressDown(Vector3 pos)
        {
            // The base never claims a press, so input falls through to other zones.
            return false;
        }
    }

    //关闭区域，扑克牌堆里每次点击翻牌
    public class ZoneClose : ZoneBase
    {
        public ZoneClose()
            : base(ZoneType.Close)
        {
        }

        /// <summary>
        /// Face-down cards take layers from the back layer base, one per stack index.
        /// </summary>
        const int closeZoneLayerBase = PockerLayerCfg.cBackLayerBase;

        //该区域的外观接口
        private ZoneUIClose _zoneUI;
        public ZoneUIClose zoneUI
        {
            get { return _zoneUI; }
        }
        /// <summary>
        /// SetPosition forwards to the UI object set here, so this must be called before the zone
        /// is positioned.
        /// </summary>
        public void AdapterUI(ZoneUIClose ui)
        {
            _zoneUI = ui;
        }

        public override void OnInit(int zId)
        {
            base.OnInit(zId);
        }

        public override void OnRelease()
        {
            base.OnRelease();
        }

        //logic update, position, layer, back flag
        public override void OnLogicUpdate()
        {
            // Every card sits at the zone position, shown and face down, with layers rising by
            // index so the last card is drawn on top.
            for (int i = 0; i < pockerList.Count; i++)
            {
                PockerCardLogic card = pockerList[i];
                card.Logic_Show();
                card.SetLogicPosition(position);
                card.SetLogicBackFlag(true);
                card.SetLogicLayer(closeZoneLayerBase + i);
            }
        }

        //register appear
        public override void OnAppearUpdate()
        {
            // Flushes from the top card down to index 0.
            for (int i = pockerList.Count - 1; i >= 0; i--)
            {
                pockerList[i].FlushAppearUpdate();
            }
        }

        /// <summary>
        /// The offset is ignored; every card in this stack shares the zone position.
        /// </summary>
        public Vector3 GetPockerPosition(int offset)
        {
            return position;
        }

		//set zone pos, zone ui pos
        public override void SetPosition(Vector3 pos)
        {
            base.SetPosition(pos);
            _zoneUI.SetPosition(pos);
        }

        /// <summary>
        /// Replaces the contents with every card copied from PockerContainer, filling the list
        /// directly rather than through OnAddPocker.
        /// </summary>
        public void GetAllCards()
        {
            pockerList.Clear();
            PockerContainer.Inst.CopyAllPocker(pockerList);
        }

        /// <summary>
        /// Hit test against one card-sized rectangle centred on the zone position; points on the
        /// edges count as inside.
        /// </summary>
        public override bool IsPositionInZone(Vector3 pos)
        {
            float pocker_width = KlondikeLayout.Inst.pockerWidth;
            float pocker_height = KlondikeLayout.Inst.pockerHeight;

            Vector3 bottom_left = new Vector3(position.x - pocker_width / 2, position.y - pocker_height / 2, 0);
            Vector3 top_right = new Vector3(position.x + pocker_width / 2, position.y + pocker_height / 2, 0);

            if (bottom_left.x <= pos.x && pos.x <= top_right.x
                && bottom_left.y <= pos.y && pos.y <= top_right.y)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// With cards here a click deals to the open zone; when this stack is empty it sends the
        /// open zone's cards back; when both are empty nothing happens.
        /// </summary>
        public void DealingPocker()
        {
			//if user dealing from close zone
            if (pockerList.Count > 0)
            {
                 DealingToOpenZone();
                 return;
            }
			//if open zone has pocker, dealing all open zone pocker to close zone
            int open_card_count = KlondikeZoneMgr.Inst.openZone.GetPockerCount();
            if (open_card_count > 0)
            {
                KlondikeZoneMgr.Inst.openZone.DealingToCloseZone();
                return;
            }
        }

        //翻牌，把牌从本区域移到open区域
        private void DealingToOpenZone()
        {
            // Deals the mode's flopPockerCount cards, or what remains if fewer: with a count of 3
            // and 2 cards left, 2 are dealt. The move goes through CmdMgr rather than calling
            // MovePockerTo here, then the open sound plays.
            int dealing_card_count = (int)AppKlondikeModeMgr.Inst.current.data.flopPockerCount;
            if (pockerList.Count < dealing_card_count)
            {
                dealing_card_count = pockerList.Count;
            }
            CmdMgr.Inst.ExecuteMove(KlondikeZoneMgr.Inst.closeZone, KlondikeZoneMgr.Inst.openZone, dealing_card_count);
            KlondikeAudioMgr.Inst.PlayOpen();
        }

        #region  override zone_base moving pockers
        //no animation for this zone 
        public override void OnAfterMoveOut(ZoneBase toZone, int leaveCount)
        {
            if (KlondikeAppearMgr.Inst.needUpdate == false)
            {
                return;
            }

            if (toZone.type == ZoneType.Put)
            {
                return;
            }
        }
        #endregion

    }
    //集牌区（4个收牌区）
    public class ZoneCollect : ZoneBase
    {
        public ZoneCollect()
            : base(ZoneType.Collect)
        {
            dockParam = new DockParam();
        }

        //该区域的外观接口
        private ZoneUICollect _zoneUI;
        public ZoneUICollect zoneUI
        {
            get { return _zoneUI; }
        }
        public void AdapterUI(ZoneUICollect ui)
        {
            _zoneUI = ui;
        }

        public override void OnInit(int zId)
        {
            base.OnInit(zId);
        }

        public override void OnRelease()
        {
            base.OnRelease();
        }

        public override void OnAppearUpdate()
        {
            // Flushes from the bottom card up, the reverse of the close and open zones.
            int n = pockerList.Count;
            for (int i = 0; i < n; i++)
            {
                pockerList[i].FlushAppearUpdate();
            }
        }

        //logic update, position, layer, show/hide.  最上边的两张牌为可见，其它扑克牌都隐藏
        public override void OnLogicUpdate()
        {
            // Every card sits at the zone position but only the top two are shown: with 5 cards,
            // indices 3 and 4 get layers face base + 0 and + 1, while 0 to 2 are hidden and keep
            // their previous layers. With a single card, index 0 gets base + 1.
            int n = pockerList.Count;
            for (int i = 0; i < n; i++)
            {
                PockerCardLogic card = pockerList[i];
                card.SetLogicPosition(position);
                if (i >= n - 2)
                {
                    int show_order = i - (n - 2);
                    card.SetLogicLayer(PockerLayerCfg.cFaceLayerBase + show_order);
                    card.Logic_Show();
                }
                else
                {
                    card.Logic_Hide();
                }
            }
        }
        
        //set zone position, zone ui position
        public override void SetPosition(Vector3 pos)
        {
            base.SetPosition(pos);
            _zoneUI.SetPosition(pos);
        }

        //收集区的牌都叠在区域位置上：一张牌大小
        public override void GetZoneRect(out Vector3 bottomLeft, out Vector3 topRight)
        {
            // All cards are stacked on the zone position, so the zone is exactly one card
            // rectangle.
            GetCardRect(position, out bottomLeft, out topRight);
        }

        public override bool IsPositionInZone(Vector3 pos)
        {
            Vector3 bottom_left;
            Vector3 top_right;
            GetZoneRect(out bottom_left, out top_right);
            if (bottom_left.x <= pos.x && pos.x <= top_right.x
                && bottom_left.y <= pos.y && pos.y <= top_right.y)
            {
                return true;
            }
            return false;
        }

        #region  重写zone moving方法
        public override void OnAfterMoveOut(ZoneBase toZone, int leaveCount)
        {
            if (KlondikeAppearMgr.Inst.needUpdate == false)
            {
                return;
            }
            // After the move the cards that left are the target's top leaveCount cards; they are
            // gathered top-first and animated from this zone with the flop flag false.
            toZone.GetLastPocker(tmpParamList, leaveCount);
            FunctionMovingPocker.Inst.DoMoving(this, toZone, tmpParamList, false);
        }
        #endregion

		//放牌条件：只能放一张；空区域只能放A；否则只能放同花色且大一的牌
        public override bool CanDock(ZoneBase srcZone, List<PockerCardLogic> pockers, out CantDockReason reason)
        {
            // Accepts only a single card: an Ace (value 1) on an empty foundation, otherwise the
            // next value of the same suit as the top card.
            reason = CantDockReason.NoReason;
			//判断正在托动的牌的张数
            if (pockers.Count > 1)
            {
                reason = CantDockReason.Collect_OnlyOne;
                return false;
            }
            if (pockerList.Count == 0)
            {
				//空区域只能放A
                if (pockers[0].value == 1)
                {
                    return true;
                }
                reason = CantDockReason.Collect_EmptyOnlyA;
                return false;
            }

			//判断最后一张牌的花色、数值是否与正在拖托的牌的大小数值相差一级
            PockerCardLogic card_from = pockers[0];
            PockerCardLogic card_to = GetTopPocker();
            // Example: a 4 of hearts docks on a 3 of hearts, since 3 == 4 - 1 and the suits match;
            // a 4 of spades there gives Collect_Serial.
            if (card_to.value == card_from.value - 1 && card_to.suit == card_from.suit)
            {
                return true;
            }
            reason = CantDockReason.Collect_Serial;
            return false;
        }

		//点击集牌区时，选中最上面一张牌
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
            // Selects only the top card, as the range runs from Count - 1 to Count.
            SelectorContainer.Inst.SetSelect(this, pockerList, pockerList.Count - 1, pockerList.Count);
            return true;
        }

        #region  重写zone gameover
        public override void OnAfterGetPocker(ZoneBase fromZone, int getCount)
        {
            // The win check runs on every card arrival even when appearance updates are off; only
            // the collect sound depends on needUpdate.
            bool isWin = GameMode.Inst.prepareCard.IsGameWin();
            if (isWin)
            {
                KlondikeGameResultMgr.Inst.OnGameWin();
            }

            if (KlondikeAppearMgr.Inst.needUpdate)
            {
                KlondikeAudioMgr.Inst.PlayCollect();
            }
        }
        #endregion

    }

    public class ZoneOpen : ZoneBase
    {
        /// <summary>
        /// Cards six or more places below the top (topOffset &gt;= 6) are hidden by OnLogicUpdate;
        /// the six nearest the top stay shown.
        /// </summary>
        const int cUpdatePockerCount = 6;

        //需要特性展示的serialPoker数量
        const int cAppearCount = 3;

        //zone内三张牌显示之间的间距
        private float space;
        /// <summary>
        /// Open cards are face up, so layers start from the face layer base, one per stack index.
        /// </summary>
        const int openZoneLayerBase = PockerLayerCfg.cFaceLayerBase;

        /// <summary>
        /// Created in the constructor and driven through OnInit, OnUpdate and OnRelease alongside
        /// the base behavior manager.
        /// </summary>
        public OpenZoneAppearBehavior openAppearBeh;

        public ZoneOpen()
            : base(ZoneType.Open)
        {
            openAppearBeh = new OpenZoneAppearBehavior(this);
        }

        public override void OnInit(int zId)
        {
            base.OnInit(zId);
            // Fan step is 40% of a card width; cards 100 wide fan 40 apart.
            space = KlondikeLayout.Inst.pockerWidth * 0.4f;
            openAppearBeh.OnInit();
        }

        public override void OnRelease()
        {
            openAppearBeh.OnRelease();
            base.OnRelease();
        }

        public override void OnLogicUpdate()
        {
            // Positions each card by its distance from the top: with 5 cards the top (index 4) has
            // topOffset 0 and sits on the zone position, index 3 is one step left, and indices 0
            // to 2 all share the position two steps left. Every card is made face up, with layers
            // rising by index.
            int n = pockerList.Count;
            for (int i = 0; i < n; i++)
            {
                int index = i;
                int topOffset = n - index - 1;
                PockerCardLogic pocker = pockerList[index];
                Vector3 pocker_pos = GetPockerPosition(topOffset);
                pocker.SetLogicPosition(pocker_pos);
                pocker.SetLogicBackFlag(false);
                pocker.SetLogicLayer(openZoneLayerBase + index);
                if (topOffset >= cUpdatePockerCount)
                {
                    pocker.Logic_Hide();
                }
                else
                {
                    pocker.Logic_Show();
                }
            }
        }

        public Vector3 GetPockerPosition(int topOffset)
        {
            // Offsets from cAppearCount (3) upward clamp to 2, so the fan has three positions and
            // deeper cards pile under the leftmost one.
            if (topOffset >= cAppearCount)
            {
                topOffset = cAppearCount - 1;
            }
            Vector3 pos = position;
            pos.x -= space * topOffset;
            return pos;
        }

        public override void OnAppearUpdate()
        {
            for (int i = pockerList.Count - 1; i >= 0; i--)
            {
                pockerList[i].FlushAppearUpdate();
            }
        }

        /// <summary>
        /// Only a card-sized rectangle on the zone position is hit, which is where the top card
        /// lies; the fanned cards to its left are not.
        /// </summary>
        public override bool IsPositionInZone(Vector3 pos)
        {
            float pocker_width = KlondikeLayout.Inst.pockerWidth;
            float pocker_height = KlondikeLayout.Inst.pockerHeight;

            Vector3 bottom_left = new Vector3(position.x - pocker_width / 2, position.y - pocker_height / 2, 0);
            Vector3 top_right = new Vector3(position.x + pocker_width / 2, position.y + pocker_height / 2, 0);

            if (bottom_left.x <= pos.x && pos.x <= top_right.x
                && bottom_left.y <= pos.y && pos.y <= top_right.y)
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
            // Selects only the top card, so one card at a time leaves this zone by input.
            SelectorContainer.Inst.SetSelect(this, pockerList, pockerList.Count - 1, pockerList.Count);
            return true;
        }

        #region  override zone base moving
        public override void OnAfterGetPocker(ZoneBase fromZone, int getCount)
        {
            // First snaps every card's appear layer to its new logic layer, then picks the
            // animation by source: a deal from the close zone, or any other source treated as a
            // single card moving in.
            if (KlondikeAppearMgr.Inst.needUpdate == false)
            {
                return;
            }
            for (int i = 0; i < pockerList.Count; i++)
            {
                pockerList[i].SetAppearLayer(pockerList[i].GetLogicLayer());
            }
            if (fromZone.type == ZoneType.Close)
            {
                OnGetPockerFromCloseZone(fromZone, getCount);
                return;
            }
            OnHorizontalMoveIn(fromZone, getCount);
        }

        public override void OnAfterMoveOut(ZoneBase toZone, int leaveCount)
        {
            if (KlondikeAppearMgr.Inst.needUpdate == false)
            {
                return;
            }
            // Going back to the close zone has its own animation; any other target gets the moved
            // cards animated from here and the remaining fan re-laid.
            if (toZone.type == ZoneType.Close)
            {
                OnPutPockerToCloseZone(toZone, leaveCount);
                return;
            }
            toZone.GetLastPocker(tmpParamList, leaveCount);
            FunctionMovingPocker.Inst.DoMoving(this, toZone, tmpParamList, false); //the animations
            OnHorizontalMoveOut(toZone);
        }

        #endregion

        #region  the animations
        //从其它区域移入
        private void OnHorizontalMoveIn(ZoneBase fromZone, int inCount)
        {
            // A count other than one logs and only flushes appearance, with no fan animation.
            if (inCount != 1)
            {
                Debug.LogError("OnHorizontalMoveIn inCount must 1, but " + inCount); // assert
                OnAppearUpdate();
                return;
            }
            // Takes the incoming card plus up to three beneath it, top-first: 1 + 3 = 4 cards,
            // fewer if the zone holds fewer.
            int sgCount = inCount + cAppearCount;
            GetLastPocker(tmpParamList, sgCount);
            openAppearBeh.SetupHorizontalIn(tmpParamList, fromZone);
        }

        //从open_zone中移出
        private void OnHorizontalMoveOut(ZoneBase toZone)
        {
            // Passes the top three cards still here, fewer if the zone holds fewer, so the fan can
            // be re-laid after the card left.
            GetLastPocker(tmpParamList, cAppearCount);
            openAppearBeh.SetupHorizontalOut(tmpParamList, toZone); //animations
        }

        //从close_zone（发牌区）翻牌到open_zone
        private void OnGetPockerFromCloseZone(ZoneBase fromZone, int getCount)
        {
            // Dealing 3 gives up to the top 6 cards, the new ones plus those already fanned; with
            // 4 cards in the zone only 4 are taken.
            int sgCount = getCount + cAppearCount;
            if (sgCount > pockerList.Count)
            {
                sgCount = pockerList.Count;
            }
            GetLastPocker(tmpParamList, sgCount);  //处于翻开一侧的牌，可见的三张牌
            openAppearBeh.SetupFromCloseZone(tmpParamList, getCount);
        }

        //将open_zone中的牌放回close_zone
        private void OnPutPockerToCloseZone(ZoneBase toZone, int putCount) 
        {
            // Fills the close zone's own scratch list with the cards it just received, keeping
            // this zone's list free for the up to three cards still here.
            toZone.GetLastPocker(toZone.tmpParamList, putCount);

            int sgCount = cAppearCount;
            if (sgCount > pockerList.Count)
            {
                sgCount = pockerList.Count;
            }
            GetLastPocker(tmpParamList, sgCount);
            openAppearBeh.SetupToCloseZone(toZone.tmpParamList, tmpParamList, putCount);
        }
        #endregion

        public override void OnUpdate(float dt)
        {
            openAppearBeh.OnUpdate(dt);
            base.OnUpdate(dt);
        }

        #region  把open区域的牌移回close区域
        public void DealingToCloseZone()
        {
            // When the open zone holds no more than one deal's worth (flopPockerCount), nothing
            // moves: a go-to-close-and-back animation plays and the hint and dead-game checks are
            // refreshed. Otherwise every card moves to the close zone through CmdMgr.
            int card_num = KlondikeZoneMgr.Inst.openZone.GetPockerCount();
            KlondikeAudioMgr.Inst.PlayClose();
            if (card_num <= AppKlondikeModeMgr.Inst.current.data.flopPockerCount)
            {
                openAppearBeh.SetupGoCloseAndBack(pockerList, card_num);
                OnGoCloseAndBack();
                return;
            }
            CmdMgr.Inst.ExecuteMove(KlondikeZoneMgr.Inst.openZone, KlondikeZoneMgr.Inst.closeZone, card_num);
        }
        #endregion

        private void OnGoCloseAndBack()
        {
            // Hints are refreshed each time, but the dead-game check is skipped once the game is
            // won.
            KlondikeHintMgr.Inst.OnGameChanged();
            if (!KlondikeGameResultMgr.Inst.isWin)
            {
                KlondikeGameResultMgr.Inst.deadGameChecker.DoDeadCheck();
            }
        }

    }
    //put牌区，算法包含: 1->所有在底端竖着摆放的牌区(堆牌区) 2->牌的花色大小
    public class ZonePut : ZoneBase
    {
        /// <summary>
        /// Face-down step is 16% of card height and the face-up step twice that; a height of 140
        /// gives 22.4 back, 44.8 front and 11.2 reduced back.
        /// </summary>
        public const float cBackRate = 0.16f;

        private float _frontSpace;
        //背面牌之间的间距
        private float _backSpace;
        /// <summary>
        /// 用于压缩背面牌间使用空间
        /// </summary>
        private float reduceBackSpace;
        /// <summary>
        /// 用于标示本次移出后是否需要翻牌
        /// </summary>
        private bool hasFlopPocker;
        /// <summary>
        /// Back step used by the last OnLogicUpdate and by press hit-testing; it starts at 0 after
        /// OnInit, so the first update always counts as a change.
        /// </summary>
        private float currentBackSpace;

        public ZonePut()
            : base(ZoneType.Put)
        {
            dockParam = new DockParam();
        }

        public float frontSpace
        {
            get { return _frontSpace; }
        }

        public float backSpace
        {
            get { return _backSpace; }
        }

        public float GetVerticalSpace()
        {
            return _frontSpace;
        }

        public override void OnInit(int zId)
        {
            base.OnInit(zId);
            float card_height = KlondikeLayout.Inst.pockerHeight;
            _backSpace = card_height * cBackRate;
            _frontSpace = _backSpace * 2;
            reduceBackSpace = _backSpace / 2;
            currentBackSpace = 0;
        }

        public override void OnRelease()
        {
            base.OnRelease();
        }

        private float GetCurrentBackSpace()  // 根据该区域内牌的数量计算  解决堆得高度不够容纳全部牌区的牌
        {
            // Halves the face-down step for tall piles: 4+ face-down with 9+ face-up, or 2+
            // face-down with 11+ face-up. With 3 face-down and 10 face-up the full step is kept.
            float retValue = backSpace;

            int backCount = 0;
            int frontCount = 0;
            for (int i = 0; i < pockerList.Count; i++)
            {
                if (pockerList[i].isBack)
                {
                    backCount++;
                }
                else
                {
                    frontCount++;
                }
            }
            if (backCount >= 4
                && frontCount >= 9)
            {
                retValue = reduceBackSpace;
            }
            else if (backCount >= 2
                && frontCount >= 11)
            {
                retValue = reduceBackSpace;
            }

            return retValue;
        }

        //pose, dotween, layer, back flag
        public override void OnLogicUpdate()
        {
            // Lays cards downward from the zone position, each step set by the card above: a card
            // under a face-down card drops by the back step, under a face-up card by the front
            // step. Face-down and face-up cards count layers separately from their own bases.
            Vector3 poker_pos = position;
            float preBackSpace = currentBackSpace;
            currentBackSpace = GetCurrentBackSpace();

            int backLayer = 0;
            int frontLayer = 0;

            for (int i = 0; i < pockerList.Count; i++)
            {
                float verticalSpace;
                PockerCardLogic card = pockerList[i];
                if (i >= 1)
                {
                    if (pockerList[i - 1].isBack)
                    {
                        verticalSpace = currentBackSpace;
                    }
                    else
                    {
                        verticalSpace = frontSpace;
                    }
                    poker_pos.y -= verticalSpace;
                }
                card.SetLogicPosition(poker_pos);

                if (card.isBack)
                {
                    card.SetLogicLayer(PockerLayerCfg.cBackLayerBase + backLayer);
                    backLayer++;
                }
                else
                {
                    card.SetLogicLayer(PockerLayerCfg.cFaceLayerBase + frontLayer);
                    frontLayer++;
                }
                card.Logic_Show();
            }
            // A change in the back step moves every card, so appearance is flushed at once when
            // updates are on.
            if (preBackSpace != currentBackSpace) //foreceupate layer
            {
                if (KlondikeAppearMgr.Inst.needUpdate == false)
                {
                    return;
                }
                OnAppearUpdate();
            }
        }

        public override void OnAppearUpdate()
        {
            //place to update layer for flop
            for (int i = pockerList.Count - 1; i >= 0; i--)
            {
                // While a flop is running the top card is skipped, leaving it to the flop
                // behavior.
                if (i == pockerList.Count - 1 && behaviorMgr.flop.IsFloping())
                {
                    continue; // iwill update layer by flop
                }
                pockerList[i].FlushAppearUpdate();
            }
        }

        /// <summary>
        /// 空区域只能放K（儿童模式下只能放10）
        /// </summary>
        /// <param name="card"></param>
        /// <returns></returns>
        public static bool CanPockerDockEmpty(PockerCardLogic card)
        {
            // An empty pile takes a 10 in Kids mode and a King (13) in any other mode.
            if (GameModeMgr.Inst.currentMode == GameMode.Mode.Kids)
            {
                if (card.value == 10)
                {
                    return true;
                }
            }
            else
            {
                if (card.value == 13)
                {
                    return true;
                }
            }
            return false;
        }

        private bool CanDockEmpty(ZoneBase srcZone, List<PockerCardLogic> pockers, ref CantDockReason reason)
        {
            if (CanPockerDockEmpty(pockers[0]))
            {
                return true;
            }
            if (GameModeMgr.Inst.currentMode == GameMode.Mode.Kids)
            {
                reason = CantDockReason.Put_KidsEmptyOnly10;
            }
            else
            {
                reason = CantDockReason.Put_EmptyOnlyK;
            }
            return false;
        }

		//放牌条件：源区域不能是本区域；空区域按空区规则；否则花色颜色不同且数值小一
        public override bool CanDock(ZoneBase srcZone, List<PockerCardLogic> pockers, out CantDockReason reason)
        {
            reason = CantDockReason.NoReason;
            // Dropping a run back on its own pile is refused with NoReason.
            if (srcZone.zoneId == zoneId)
            {//存在源区域和目标区域为同一区域的情况（例如游离点击牌进行添加; 存在拖拽后，无法放进目标区域，返回原区域的情况）
                return false;
            }
            if (pockerList.Count == 0)
            {//如果是空区域
                return CanDockEmpty(srcZone, pockers, ref reason);
            }

            // The run's first card must differ in colour from this top card and be exactly one
            // lower: a black 6 onto a red 7. Only pockers[0] is checked here.
            PockerCardLogic card = GetTopPocker(); //最后区域拿到的牌
            //花色的比较
            if (PockerCardLogic.IsSuitSameColor(card.suit, pockers[0].suit))
            {
                reason = CantDockReason.Put_NoSuit;
                return false;
            }
            //数值的比较
            if (card.value != (pockers[0].value + 1))
            {
                reason = CantDockReason.Put_Serial;
                return false;
            }
            return true;
        }

        //从第一张牌的上边到最后一张牌的下边；空区域为一张牌大小
        public override void GetZoneRect(out Vector3 bottomLeft, out Vector3 topRight)
        {
            // Spans from the top edge of a card on the zone position to the bottom edge of a card
            // on the last card's logic position; the second call's bottomLeft replaces the first.
            // An empty pile gives one card rectangle.
            Vector3 last = position;
            if (pockerList.Count > 0)
            {
                last = pockerList[pockerList.Count - 1].GetLogicPosition();
            }
            Vector3 last_top_right;
            GetCardRect(position, out bottomLeft, out topRight);    //上边来自第一张牌
            GetCardRect(last, out bottomLeft, out last_top_right);  //下边来自最后一张牌
        }

        public override bool IsPositionInZone(Vector3 pos)
        {
            Vector3 bottom_left;
            Vector3 top_right;
            GetZoneRect(out bottom_left, out top_right);
            if (bottom_left.x <= pos.x && pos.x <= top_right.x
                && bottom_left.y <= pos.y && pos.y <= top_right.y)
            {
                return true;
            }
            return false;
        }

        private int CalcPosAtWhichPocker(Vector3 pos)
        {
            Vector3 bottom_left;
            Vector3 top_right;
            GetZoneRect(out bottom_left, out top_right);
            if (bottom_left.x > pos.x || pos.x > top_right.x
                || bottom_left.y > pos.y || pos.y > top_right.y
            )
            {
                return -1;
            }

            // Walks down from the rectangle top, giving card i a strip as tall as its own step.
            // With face-up cards stepping 44.8 and a press 60 below the top, index 0 covers 0 to
            // 44.8 and index 1 covers 44.8 to 89.6, so 1 is returned. Anything below the last
            // strip goes to the last card; outside the rectangle gives -1.
            int card_num = pockerList.Count;

            float distance_top;
            float distance_bottom;
            int i = 0;

            distance_top = top_right.y;
            for (i = 0; i < card_num - 1; i++)
            {
                float verticalSpace;
                if (pockerList[i].isBack)
                {
                    verticalSpace = currentBackSpace;
                }
                else
                {
                    verticalSpace = frontSpace;
                }
                distance_bottom = distance_top - verticalSpace;
                if (distance_bottom <= pos.y && pos.y <= distance_top)
                {
                    return i;
                }
                distance_top = distance_bottom;
            }
            return i;
        }
        //放牌区可以选择多张牌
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
            int at_pocker_index = CalcPosAtWhichPocker(pos);
            if (at_pocker_index < 0)
            {
                return false;
            }

            // Face-down cards cannot be picked up.
            if (pockerList[at_pocker_index].isBack)
            {
                return false;  //二话不说-反面的牌，不给拖
            }
            // Selects from the pressed card through the top, so the whole run on it moves
            // together.
            SelectorContainer.Inst.SetSelect(this, pockerList, at_pocker_index, pockerList.Count);
            return true;
        }

        #region  操作牌，重写f_牌区的操作命令方法
        public override void OnBeforeMoveOut(ZoneBase toZone, int leaveCount)
        {
            if (KlondikeAppearMgr.Inst.needUpdate == false)
            {
                return;
            }
            // Runs only when appearance updates are on. The top card is the one just exposed; if
            // it is face down the flop behavior is set waiting and a flop command is issued for
            // it, and the flag carries this to OnAfterMoveOut.
            PockerCardLogic pocker = GetTopPocker();
            hasFlopPocker = false;
            if (pocker != null && pocker.isBack)
            {
                hasFlopPocker = true;
                behaviorMgr.flop.SetWaiting(); //my order to flop
                CmdMgr.Inst.ExecuteFlop(this, pockerList.Count - 1);
            }
        }

        public override void OnAfterMoveOut(ZoneBase toZone, int leaveCount)
        {
            if (KlondikeAppearMgr.Inst.needUpdate == false)
            {
                return;
            }
            toZone.GetLastPocker(tmpParamList, leaveCount); //to temporarily list
            // Tells the animation whether a flop was queued, then clears the flag for the next
            // move.
            FunctionMovingPocker.Inst.DoMoving(this, toZone, tmpParamList, hasFlopPocker); // ->zone animations
            hasFlopPocker = false;
        }

        /// <summary>
        /// Sets the back flag only; the visible turn is left to the flop behavior. A wrong flop
        /// state is logged when updates are on, but the flag is still applied.
        /// </summary>
        public void FlopPockerWait(int index, bool isBack)
        {
            if (index >= pockerList.Count || index < 0)
            {
                Debug.LogError("FlopPockerWait error index " + index + " zonid " + zoneId);
                return;
            }
            PockerCardLogic card = pockerList[index];
            if (behaviorMgr.flop.state != BehaviorFlop.FlopState.WaittingFlop
                && KlondikeAppearMgr.Inst.needUpdate)
            {
                Debug.LogError("FlopPockerWait error flop_state: " + behaviorMgr.flop.state);
            }
            card.SetLogicBackFlag(isBack); //按命令才翻牌 - FlopPockerNow
        }

        /// <summary>
        /// Sets the flag and starts the flop behavior at once, going through the waiting state
        /// first.
        /// </summary>
        public void FlopPockerNow(int index, bool isBack)
        {
            if (index >= pockerList.Count || index < 0)
            {
                Debug.LogError("FlopPockerNow error index " + index + " zonid " + zoneId);
                return;
            }
            PockerCardLogic card = pockerList[index];
            card.SetLogicBackFlag(isBack);  
            behaviorMgr.flop.SetWaiting();  
            behaviorMgr.flop.DoFlop();      
        }
        #endregion

        //移出outCount张牌后，剩下的最上面一张是否需要翻开
        public bool IsMoveOutCanFlop(int outCount)
        {
            // With 5 cards and outCount 2 this checks index 2 and returns true if it is face down;
            // moving every card gives -1 and false.
            int last_index = pockerList.Count - outCount - 1;
            if (last_index >= 0 && pockerList[last_index].isBack)
            {
                return true;
            }
            return false;
        }

        //获取放牌区所有正面的牌
        public void GetMaxNoBackPocker(List<PockerCardLogic> noBackList)
        {
            // Collects every face-up card in pile order, skipping face-down cards wherever they
            // sit.
            noBackList.Clear();
            for (int i = 0; i < pockerList.Count; i++)
            {
                if (!pockerList[i].isBack)
                {
                    noBackList.Add(pockerList[i]);
                }
            }
        }
    }
}
