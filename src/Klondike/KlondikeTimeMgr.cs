/*
 * Counts game time in whole seconds into the current mode's data. The clock is enabled at init if
 * the saved time is above zero, and otherwise by StartRunning. OnUpdate accumulates frame time
 * while the clock is enabled, not paused and the game not won, and each full second adds one to
 * the stored time, marks it modified and notifies the UI.
 */
using UnityEngine;

namespace Klondike
{
    public class KlondikeTimeMgr
    {
        public static KlondikeTimeMgr Inst
        {
            get { return _inst; }
        }

        bool _isEnable = false;
        public bool isEnable
        {
            get { return _isEnable; }
        }

        public bool isPause = false;

        float cacheTime = 0.0f;

        void Clear()
        {
            cacheTime = 0.0f;
            isPause = false;
        }

        public void OnInit()
        {
            _inst = this;

            Clear();
            // A resumed game that already has recorded time keeps counting without waiting for a
            // first move.
            if (AppKlondikeModeMgr.Inst.current.data.gameTime > 0)
            {
                _isEnable = true;
            }
        }

        public void OnRelease()
        {
            _inst = null;
        }

        public void OnReset()
        {
            Clear();

            _isEnable = false;

            OnTimeChange();
        }

        //在第一次发牌后, 这时候就可以开始计时
        public void StartRunning()
        {
            _isEnable = true;
            cacheTime = 0.0f;

            // Starting the clock adds one second at once.
            OnTimeAdd();
        }


        void OnTimeChange()
        {
            GameModeUIEvents.Inst.UIOnTimeChanged();
        }

        void OnTimeAdd()
        {
            AppKlondikeModeMgr.Inst.current.data.GameTimeAdd();
            AppKlondikeModeMgr.Inst.current.modifyNode.OnTimeModify();
            OnTimeChange();
        }

        //-----------------
        public void OnUpdate(float dt)
        {
            if (!_isEnable)
            {
                return;
            }

            if (isPause)
            {
                return;
            }

            if (KlondikeGameResultMgr.Inst.isWin)
            {
                return;
            }

            cacheTime += dt;
            // At most one second is added per frame. With dt 0.4 the totals run 0.4, 0.8, 1.2,
            // then one second is added and 0.2 remains; a dt of 2.5 adds one second and carries
            // 1.5 to the next frame.
            if (cacheTime > 1.0f)
            {
                cacheTime -= 1.0f;
                OnTimeAdd();
            }
        }

        public void EnableTime(bool enable)
        {

        }

        static KlondikeTimeMgr _inst = null;
    }

}
