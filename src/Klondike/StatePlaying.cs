/*
 * Playing state that owns the mouse input manager. On enter it enables the manager and unlocks
 * player input, each update passes the frame time on to the manager, and on exit it locks player
 * input and disables the manager.
 */
using UnityEngine;

namespace Klondike
{
    public class StatePlaying : StateBase
    {
        PlayingInputMgr inputMgr;
        public StatePlaying():base(GameState.Playing)
        {
            inputMgr = new PlayingInputMgr();
        }

        public override void OnEnter()
        {
            // Exit reverses this order: enable then unlock here, lock then disable on exit.
            inputMgr.OnEnable();
            PlayerInputMgr.Inst.UnLock();
        }

        public override void OnExit()
        {
            PlayerInputMgr.Inst.Lock();
            inputMgr.OnDisable();
        }

        public override void OnUpdate(float dt)
        {
            inputMgr.OnUpdate(dt);
        }
    }

}
