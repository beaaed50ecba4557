/*
 * Creates, holds and releases the six player operation handlers. OnInit publishes the static
 * instance before building them, so Inst already exists while each handler's OnInit runs;
 * OnRelease clears it before releasing them. The release order differs from creation, but each
 * handler is released once.
 */
using UnityEngine;

namespace Klondike
{
    public class PlayerOperMgr 
    {
        static PlayerOperMgr _inst = null;

        public static PlayerOperMgr Inst
        {
            get
            {
                return _inst;
            }
        }

        public PlayerOperNewGame newGame;
        public PlayerOperCallUserZone callUserZone;
        public PlayerOperUndo unDo;
        public PlayerOperHint hint;
        public PlayerOperBack back;
        public PlayerOperSetting setting;

        private void InitOper()
        {
            newGame = new PlayerOperNewGame();
            newGame.OnInit();

            callUserZone = new PlayerOperCallUserZone();
            callUserZone.OnInit();

            unDo = new PlayerOperUndo();
            unDo.OnInit();

            hint = new PlayerOperHint();
            hint.OnInit();

            back = new PlayerOperBack();
            back.OnInit();

            setting = new PlayerOperSetting();
            setting.OnInit();
        }

        private void ReleaseOper()
        {
            setting.OnRelease();
            back.OnRelease();
            newGame.OnRelease();
            callUserZone.OnRelease();
            unDo.OnRelease();
            hint.OnRelease();
        }
            
        public void OnInit()
        {
            // Set before InitOper, so the handlers can reach this manager during their own
            // initialisation.
            _inst = this;

            InitOper();
        }

        public void OnRelease()
        {
            _inst = null;

            ReleaseOper();
        }
    }
}
