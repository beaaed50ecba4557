/*
 * Creates and owns four gameplay function objects and passes lifecycle calls on to them. Init runs
 * load game, licensing, shuffle and moving pocker in that order. Release and reset run in the
 * reverse order, and only the moving pocker receives per-frame OnUpdate.
 */
using UnityEngine;

namespace Klondike
{
    public class GameFunctionMgr
    {
        public static GameFunctionMgr Inst
        {
            get { return _inst; }
        }

        FunctionLicensing licensing;
        FunctionShuffle shuffle;
        FunctionMovingPocker movingPocker;
        FunctionLoadGame loadGame;

        void InitFunction()
        {
            loadGame = new FunctionLoadGame();
            loadGame.OnInit();

            licensing = new FunctionLicensing();
            licensing.OnInit();

            shuffle = new FunctionShuffle();
            shuffle.OnInit();

            movingPocker = new FunctionMovingPocker();
            movingPocker.OnInit();
        }

        void ReleaseFunction()
        {
            movingPocker.OnRelease();
            shuffle.OnRelease();
            licensing.OnRelease();
            loadGame.OnRelease();
        }

        public void OnReset()
        {
            movingPocker.OnReset();
            shuffle.OnReset();
            licensing.OnReset();
            loadGame.OnReset();
        }

        public void OnInit()
        {
            InitFunction();
            // Inst is set after all four OnInit calls, so it does not yet return this manager
            // while they run.
            _inst = this;
        }

        public void OnRelease()
        {
            // Inst is cleared before the release calls, so they can no longer reach this manager
            // through it.
            _inst = null;

            ReleaseFunction();
        }

        public void OnUpdate(float dt)
        {
            movingPocker.OnUpdate(dt);
        }

        static GameFunctionMgr _inst = null;
    }

}
