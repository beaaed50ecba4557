/*
 * Bottom bar for the classic mode. Start binds its four buttons to the new-game, hint, undo and
 * setting operations of PlayerOperMgr, which do the work. The bar shows no changing values, so
 * FlushAppearUpdate has nothing to refresh.
 */
using UnityEngine;

namespace Klondike
{
    public class ModeClassicsBottomBarUI : MonoBehaviour, ModeBottomBarInterface
    {
        public GameObject btnNewGame;

        public GameObject btnHint;

        public GameObject btnUndo;

        public GameObject btnSetting;

        private void InitEvent()
        {
            UIEventListener.Get(btnNewGame).onClick = OnBtnNewGame;
            UIEventListener.Get(btnHint).onClick = OnBtnHint;
            UIEventListener.Get(btnUndo).onClick = OnBtnUndo;
            UIEventListener.Get(btnSetting).onClick = OnBtnSetting;
        }

        void Start()
        {
            InitEvent();
        }

        /// <summary>
        /// Uses the click variant, DoOnClick, while the dead and win dialogs call DoNow.
        /// </summary>
        void OnBtnNewGame(GameObject obj)
        {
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

        public void FlushAppearUpdate() { }
    }
}
