/*
 * Start-up state that either restores a saved game or starts a new one, depending on whether the
 * current Klondike mode has saved data, and then raises the game-ready event. It does no per-frame
 * work.
 */
using UnityEngine;

namespace Klondike
{
	public class StateStarting : StateBase
	{
        public StateStarting()
            : base(GameState.Starting)
        {

        }

        void OnNewGame()
        {
            GameMode.Inst.newGameOp.OnStartNewGame();
        }
        
        void OnLoadGame()
        {
            FunctionLoadGame.Inst.StartLoadGame();
        }

        public override void OnEnter()
        {
            bool isLoadGame = AppKlondikeModeMgr.Inst.current.hasData;

            if (isLoadGame == true)
            {
                OnLoadGame();
            }
            else
            {
                OnNewGame();
            }

            // Raised on both paths, after the load or new-game setup has been started.
            KlondikeEventMgr.Inst.OnEventGameReady();
        }

        public override void OnExit()
        {
            
        }

        public override void OnUpdate(float dt)
        {

        }
	}
}
