/*
 * Detects a dead Klondike position. After each change, DoDeadCheck asks whether the open zone's
 * top card, any put zone or any user zone can move, and a move resets the nested CheckCache. With
 * no move, it records how many cards sit in the open zone, grouped into slots of the flop size. It
 * reports dead once the open zone holds the whole open-plus-closed total and the slots of the
 * cycle have been seen, then hands off to DeadGameProcess.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Klondike
{
	//检查游戏是否死局
	public class DeadGameChecker
	{
		//检测缓存
		private class CheckCache
		{
			public bool canScore = false;
			private int flopCount;
			private int slotCount;
			/// <summary>
			/// -1 matches no real card total, so the first SaveWhenCantScore after a reset always
			/// rebuilds the slots.
			/// </summary>
			private int totalCount = -1;
			/// <summary>
			/// Sized 54: slotCount reaches the card total plus one when flopCount is 1, so that
			/// total must stay below 54.
			/// </summary>
			bool[] checkArray = new bool[54];

			public CheckCache()
			{

			}
			/// <summary>
			/// Runs again only when the open and closed total changes, which means a card left
			/// them, or after a position with a move reset the cache; otherwise the slots from the
			/// current cycle are kept.
			/// </summary>
			public void SaveWhenCantScore()
			{
				//在不能移动的情况下，就检查缓存，注意关闭区里面的牌在不停的减少，是游戏一直在进行
                int openCount = KlondikeZoneMgr.Inst.openZone.GetPockerCount();
                int closeCount = KlondikeZoneMgr.Inst.closeZone.GetPockerCount();
                if (totalCount == openCount + closeCount) {
					return;
				}
                totalCount = openCount + closeCount;
                flopCount = (int)(AppKlondikeModeMgr.Inst.current.data.flopPockerCount);
                if (flopCount <= 0) {
                    Debug.LogError("Error Flop " + flopCount);
                }
                // Ceiling of total over flopCount, plus one, so open counts 0 through total each
                // have a slot: total 24 with flop 3 gives (24+2)/3+1 = 9 slots.
                slotCount = (totalCount + (flopCount - 1)) / flopCount + 1;
				for (int ii = 0; ii < slotCount; ++ii) {
					checkArray[ii] = false;
				}
			}
			public void CheckOpenCount(int openCount)
			{
				// Rounds up, so with flop 3 an open count of 0 marks slot 0, counts 1-3 mark slot
				// 1 and counts 4-6 mark slot 2.
				int slot = (openCount + (flopCount - 1)) / flopCount;
				checkArray[slot] = true;
			}
			bool IsAllSlotCheck()
			{
                for (int ii = 0; ii < slotCount; ++ii) {
					if (!checkArray[ii]) {
						return false;
					}
				}
				return true;
			}

			/// <summary>
			/// Dead needs the whole open-plus-closed total in the open zone; when more than one
			/// flop's worth is showing, every slot must also have been marked since the last
			/// rebuild.
			/// </summary>
			public bool IsFindDead(int openCount)
			{
				//这一轮检查了所有可能
				if (openCount > flopCount && !IsAllSlotCheck()) {
					return false;
				}
				if (openCount == totalCount) {
					return true;
				}
				return false;
			}
			public void OnReset()
			{
				canScore = false;
				totalCount = -1;
				slotCount = 0;
				for(int ii = 0; ii < checkArray.Length; ++ii) {
					checkArray[ii] = false;
				}
			}
		}

        PutZoneChecker putZoneChecker = new PutZoneChecker();
        UserZoneChecker userZoneChecker = new UserZoneChecker();

		CheckCache cache = new CheckCache();
		bool _isFindDead;
        List<PockerCardLogic> listParam = new List<PockerCardLogic>();


		public DeadGameChecker()
		{

		}
		public bool isFindDead
		{
			get
			{
				return _isFindDead;
			}
		}
		public void OnInit()
		{
		}
		public void OnRelease()
		{
		}
		public void OnReset()
		{
			CleanCache();
		}
        void DoCircleCheck()
        {
			// canScore is true only when the last DoDeadCheck found a move, and that path never
			// calls this method.
			if (cache.canScore) {
				Debug.LogError("DoCircleCheck Error!!!");
				return;
			}
			int openCount = KlondikeZoneMgr.Inst.openZone.GetPockerCount();
			cache.CheckOpenCount(openCount);

			if (cache.IsFindDead(openCount)) {
                // The response runs before the flag is set, and it runs again on every later check
                // that still finds the same dead state.
                KlondikeGameResultMgr.Inst.deadGameProcess.AfterFindDeadGame();
				_isFindDead = true;
				return;
			}
			_isFindDead = false;
        }
        /// <summary>
        /// Called after each change. Any available move clears the dead flag and the positions seen
        /// so far, since that move may free them; otherwise the open count is recorded for the
        /// cycle check.
        /// </summary>
        public void DoDeadCheck()
        {//检查是否有可以走子的地方，如果所有牌都不能移动的话就调用DoCircleCheck方法检查翻牌的循环，判断是否死局
			cache.canScore = CanZoneScore();
			if (!cache.canScore) {
				//一个循环中只有一次机会存储
				cache.SaveWhenCantScore();
				DoCircleCheck();
			} else {
				// CleanCache also clears canScore, so it is set back to true afterwards.
				CleanCache();
				cache.canScore = true;
			}
        }
		public void CleanCache()
		{
			cache.OnReset();
			_isFindDead = false;
		}

        private bool CanZoneScore()
        {
            //可以检查的区域--收集区是目标区域，不需要检查
			if (CanOpenZone()) {
				return true;
			}
			if (CanPutZones()) {
				return true;
			}
			if (CanUserZones()) {
				return true;
			}
            return false;
        }
		private bool CanOpenZone()
		{
			//明牌可以移动到任何一个收集区域或者铺开区域
            CantDockReason reason;
            ZoneOpen zone = KlondikeZoneMgr.Inst.openZone;
            // Only the top open card is tried, as a one-card list, against the collect, put and
            // user zones in that order; the first dock CanDock allows ends the search.
            PockerCardLogic topPocker = zone.GetTopPocker();
            if (topPocker == null) {
                return false;
            }
            listParam.Clear();
            listParam.Add(topPocker);

            for (int ii = 0; ii < KlondikeZoneMgr.cCollectZoneCount; ++ii) {
                ZoneCollect collectZone = KlondikeZoneMgr.Inst.collectZones[ii];
                if (collectZone.CanDock(zone, listParam, out reason)) {
                    return true;
                }

            }
            for (int ii = 0; ii < KlondikeZoneMgr.cPutZoneCount; ++ii) {
                ZonePut putZone = KlondikeZoneMgr.Inst.putZones[ii];
                if (putZone.CanDock(zone, listParam, out reason)) {
                    return true;
                }
            }
            for (int jj = 0; jj < ZoneUserMgr.cMaxUserZone; ++jj) {
                ZoneUser userZone = ZoneUserMgr.Inst.userZones[jj];
                if (userZone.CanDock(zone, listParam, out reason)) {
                    return true;
                }
            }
            return false;
		}
        private bool CanPutZones()
        {
            //铺开区内部的移动
            int maxCount = 0;
            //遍历所有铺开区
            for (int ii = 0; ii < KlondikeZoneMgr.cPutZoneCount; ++ii) {
                if (putZoneChecker.CanPutZoneScore(KlondikeZoneMgr.Inst.putZones[ii], out maxCount)) {
                    return true;
                }
            }
            return false;
        }
        private bool CanUserZones()
        {
            //用户区的移动
            for (int ii = 0; ii < ZoneUserMgr.cMaxUserZone; ++ii) {
                if (userZoneChecker.CanUserZoneScore(ZoneUserMgr.Inst.userZones[ii])) {
                    return true;
                }
            }
            return false;
        }
	}
}
