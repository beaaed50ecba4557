/*
 * Owns the dead-game checker, the dead-game responder and the win flag for one game. OnInit builds
 * both before publishing Inst, which DeadGameChecker uses to reach deadGameProcess. OnReset clears
 * the win flag and the checker's cache, and OnGameWin passes the win on to AutoSolveMgr and the
 * mode's winner operation.
 */
using UnityEngine;

namespace Klondike
{
    public class KlondikeGameResultMgr
    {
        private static KlondikeGameResultMgr _inst = null;
        public DeadGameChecker deadGameChecker;
        public DeadGameProcess deadGameProcess;
        bool _isWin;

        public KlondikeGameResultMgr()
        {
        }
        public static KlondikeGameResultMgr Inst
        {
            get
            {
                return _inst;
            }
        }
        public bool isWin
        {
            get
            {
                return _isWin;
            }
        }
        public void OnInit()
        {
            deadGameChecker = new DeadGameChecker();
            deadGameChecker.OnInit();
            deadGameProcess = new DeadGameProcess();
            deadGameProcess.OnInit();
            _isWin = false;

            _inst = this;
        }
        public void OnRelease()
        {
            // Inst is cleared before the children are released, so no caller reaches them through
            // Inst mid-release.
            _inst = null;

            deadGameProcess.OnRelease();
            deadGameChecker.OnRelease();
        }
        public void OnReset()
        {
            _isWin = false;
            deadGameChecker.OnReset();
            deadGameProcess.OnReset();
        }
        public void OnGameWin()
        {
            _isWin = true;
            AutoSolveMgr.Inst.OnGameWin();
            GameMode.Inst.winnerOp.OnGameWin();
        }
        public void OnFindGameDead()
        {
            deadGameProcess.AfterFindDeadGame();
        }
    }
}
