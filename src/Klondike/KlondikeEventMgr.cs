/*
 * Routes game events to the managers that react to them. Hints are refreshed, the timer starts on
 * the first player action, the dead-game check is run or its cache cleared, and auto-solve
 * visibility is checked again.
 */
using UnityEngine;

namespace Klondike
{
    public class KlondikeEventMgr
    {
        public static KlondikeEventMgr Inst
        {
            get { return _inst; }
        }

        public void OnInit()
        {
            _inst = this;
        }

        public void OnRelease()
        {
            _inst = null;
        }

        public void OnReset()
        {
        }

        public void OnEventGameReady()
        {
            AutoSolveMgr.Inst.DoCheck();
        }

        public void OnEventPlayerExecuteMoveCmd(int score)
        {
            KlondikeHintMgr.Inst.OnGameChanged();
            // The dead-game check runs only while the game is not won.
            if (!KlondikeGameResultMgr.Inst.isWin)
            {
                KlondikeGameResultMgr.Inst.deadGameChecker.DoDeadCheck();
            }

            // The timer starts on the first move if it is not already running.
            if (!KlondikeTimeMgr.Inst.isEnable)
            {
                KlondikeTimeMgr.Inst.StartRunning();
            }

            AutoSolveMgr.Inst.DoCheck();

        }

        public void OnEventPlayerCallUserZone()
        {
            //tapped
            AppKlondikeModeMgr.Inst.current.modifyNode.OnCallUserZone();

            KlondikeHintMgr.Inst.OnGameChanged();

            if (!KlondikeTimeMgr.Inst.isEnable)
            {
                KlondikeTimeMgr.Inst.StartRunning();
            }

            // Calling a user zone changes the board, so the dead-game cache is dropped rather than
            // checked again, as Undo also does.
            KlondikeGameResultMgr.Inst.deadGameChecker.CleanCache();
        }

        public void OnEventPlayerExecuteUnDo()
        {
            KlondikeHintMgr.Inst.OnGameChanged();
            KlondikeGameResultMgr.Inst.deadGameChecker.CleanCache();

            AutoSolveMgr.Inst.DoCheck();
        }

        static KlondikeEventMgr _inst = null;
    }
}
