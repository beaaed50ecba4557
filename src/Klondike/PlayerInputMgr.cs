/*
 * Gates player input with a lock flag and owns the player operation manager. OnInit starts with
 * input locked and publishes the static instance only after the operation manager is built.
 * Presses and invalid input are forwarded to the hint manager.
 */
using UnityEngine;

namespace Klondike
{
    public class PlayerInputMgr 
    {   
        private static PlayerInputMgr _inst = null;

        public static PlayerInputMgr Inst
        {
            get
            {
                return _inst;
            }
        }

        private bool _isLock;

        public bool isLock{get{return _isLock;}}

        private PlayerOperMgr operMgr;

        public void OnInit()
        {
            // Every operation that checks isLock ignores clicks until UnLock is called.
            _isLock = true;  //call by AppMainProcess.SwitchProcess

            operMgr = new PlayerOperMgr();
            operMgr.OnInit();

            _inst = this;
        }

        public void OnRelease()
        {
            // The instance is cleared before the operation manager releases.
            _inst = null;
            operMgr.OnRelease();
        }

        public void OnReset()
        {
        }

        public void Lock()
        {
            _isLock = true;
        }

        public void UnLock()
        {
            _isLock = false;
        }

        public void OnPressDown()
        {
            KlondikeHintMgr.Inst.OnPressDown();
        }

        public void OnPlayerInvalidInput()
        {
            KlondikeHintMgr.Inst.OnPlayerInvalidInput();
        }
    }
}
