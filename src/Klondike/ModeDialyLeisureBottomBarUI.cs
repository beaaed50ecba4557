/*
 * Bottom bar for the daily mode. Start binds restart, hint, undo and setting to PlayerOperMgr
 * operations. Unlike the classic bar it holds a call-function panel, and FlushAppearUpdate
 * forwards to it.
 */
using UnityEngine;

namespace Klondike
{
    public class ModeDialyLeisureBottomBarUI : MonoBehaviour, ModeBottomBarInterface
    {
        public GameObject btnRestartGame;

        public GameObject btnHint;

        public GameObject btnUndo;

        public GameObject btnSetting;

        public KlondikeCallFunctionUI callFunctionUI;

        private void InitEvent()
        {
            UIEventListener.Get(btnRestartGame).onClick = OnBtnRestartGame;
            UIEventListener.Get(btnHint).onClick = OnBtnHint;
            UIEventListener.Get(btnUndo).onClick = OnBtnUndo;
            UIEventListener.Get(btnSetting).onClick = OnBtnSetting;
        }

        void Start()
        {
            InitEvent();
        }

        void OnBtnRestartGame(GameObject obj)
        {
            // Restart uses the same new-game operation as the classic bar's new-game button.
            PlayerOperMgr.Inst.newGame.DoOnClick();
        }

        void OnBtnHint(GameObject obj)
        {
            PlayerOperMgr.Inst.hint.DoOnClick();
        }

        void OnBtnUndo(GameObject obj)
        {
            PlayerOperMgr.Inst.unDo.ExecuteOnClick();
        }

        void OnBtnSetting(GameObject obj)
        {
            PlayerOperMgr.Inst.setting.ExecuteOnClick();
        }

        /// <summary>
        /// callFunctionUI must be assigned; the bar has nothing else to refresh.
        /// </summary>
        public void FlushAppearUpdate()
        {
            callFunctionUI.FlushAppearUpdate();
        }
    }
}
