/*
 * Runs auto-solve as a chain of one-card moves onto the collect zones. DoAction starts the chain
 * only when idle. Each step scans the collect zones in order, tries put zones before user zones as
 * sources, and executes the first legal move through CmdMgr, so it is recorded and raises events
 * like a player move. After each move OnUpdate waits moveTotalTime and then tries the next step,
 * and the chain stops once no move is found.
 */
using UnityEngine;
using System.Collections.Generic;


namespace Klondike
{
    public class AutoSolveAction
    {
        enum ActionState
        {
            Idle,
            Running,
        }

        /// <summary>
        /// Running means a move was just issued and runningTime is counting down the configured
        /// move time.
        /// </summary>
        ActionState _state;
        float runningTime;

        public void OnInit()
        {
            runningTime = 0.0f;
            _state = ActionState.Idle;
        }

        public void OnRelease()
        {

        }

        public void OnReset()
        {
            _state = ActionState.Idle;
        }

        //-------------

        public void DoAction()
        {
            // Ignored while a step is pending, so a repeated call cannot start a second chain.
            if (_state == ActionState.Running)
            {
                return;
            }

            _DoAction();
        }

        void _DoAction()
        {
            if (!DoMove())
            {
                return;
            }

            // Only a successful move enters Running; when no move exists the state stays Idle and
            // the chain ends.
            _state = ActionState.Running;
            runningTime = KlondikeConfig.Inst.moveTotalTime;
        }

        public void OnUpdate(float dt)
        {
            if (_state == ActionState.Idle)
            {
                return;
            }

            // With moveTotalTime 0.3 and dt 0.1, the third update brings runningTime to 0 and
            // triggers the next step.
            runningTime -= dt;
            if (runningTime <= 0)
            {
                _state = ActionState.Idle;

                _DoAction();
            }
        }

        //对于开始区, 结束区, 用户区, 只考虑移动一个卡
        bool DoMove()
        {
            ZoneCollect dstZone = null;
            ZoneBase srcZone = null;
            bool isFind = FindMove(out dstZone, out srcZone);
            if (isFind == false)
            {
                return false;
            }

            // Always moves one card, the source's top card, which is the same card CanMove tested.
            CmdMgr.Inst.ExecuteMove(srcZone, dstZone, 1);
            return true;
        }

        /// <summary>
        /// Scratch list reused by CanMove for every test; it is cleared before each use.
        /// </summary>
        List<PockerCardLogic> tmpList = new List<PockerCardLogic>();

        bool FindMove(out ZoneCollect dstZone, out ZoneBase srcZone)
        {
            dstZone = null;
            srcZone = null;

            // The first collect zone that has any legal source wins. On failure dstZone is left
            // pointing at the last zone tried, so callers must check the return value.
            for (int i = 0; i < KlondikeZoneMgr.cCollectZoneCount; i++)
            {
                dstZone = KlondikeZoneMgr.Inst.collectZones[i];
                if (IsCollectZoneCanMove(dstZone, out srcZone))
                {
                    return true;
                }
            }
            return false;
        }

        bool CanMove(ZoneCollect dst, ZoneBase src)
        {
            CantDockReason reason;

            // An empty source has no top card and is skipped.
            PockerCardLogic topPocker = src.GetTopPocker();
            if (topPocker == null)
            {
                return false;
            }

            tmpList.Clear();
            tmpList.Add(topPocker);
            return dst.CanDock(src, tmpList, out reason);
        }

        bool IsCollectZoneCanMove(ZoneCollect dst, out ZoneBase srcZone)
        {
            srcZone = null;

            //---------------
            //优先转移出放置区
            ZoneBase testZone = null;
            for (int i = 0; i < KlondikeZoneMgr.cPutZoneCount; i++)
            {
                testZone = KlondikeZoneMgr.Inst.putZones[i];
                if (CanMove(dst, testZone))
                {
                    srcZone = testZone;
                    return true;
                }
            }
            //-----------------

            //-----------------
            //再次转移用户区
            for (int i = 0; i < ZoneUserMgr.cMaxUserZone; i++)
            {
                testZone = ZoneUserMgr.Inst.userZones[i];
                if (CanMove(dst, testZone))
                {
                    srcZone = testZone;
                    return true;
                }
            }
            return false;
        }

    }



}
