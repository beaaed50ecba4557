/*
 * Bottom button bar for leisure mode. Start binds the new game, hint, undo and setting buttons
 * through UIEventListener to the matching PlayerOperMgr operations, and a full appearance refresh
 * is passed on to the call function UI.
 */
using UnityEngine;

namespace Klondike
{
    //休闲玩法底端按钮
    public class ModeLeisureBottomBarUI : MonoBehaviour, ModeBottomBarInterface
    {
        public GameObject btnNewGame;
        public GameObject btnHint;
        public GameObject btnUndo;
        public GameObject btnSetting;
        //辅助函数的功能UI
        public KlondikeCallFunctionUI callFunctionUI;

        private void InitEvent()
        {
            // Assigning onClick replaces any handler already set on each button, so binding twice
            // still leaves one handler.
            UIEventListener.Get(btnNewGame).onClick = OnBtnNewGame;
            UIEventListener.Get(btnHint).onClick = OnBtnHint;
            UIEventListener.Get(btnUndo).onClick = OnBtnUndo;
            UIEventListener.Get(btnSetting).onClick = OnBtnSetting;
        }
        void Start()
        {
            InitEvent();
        }
        private void OnBtnNewGame(GameObject obj)
        {
            //开始新游戏
            PlayerOperMgr.Inst.newGame.DoOnClick();
        }
        private void OnBtnHint(GameObject obj)
        {
            //提示--寻找并展示一种可能的走子
            PlayerOperMgr.Inst.hint.DoOnClick();
        }
        private void OnBtnUndo(GameObject obj)
        {
            //撤销--回到为上一次执行过后的的状态
            PlayerOperMgr.Inst.unDo.ExecuteOnClick();
        }
        private void OnBtnSetting(GameObject obj)
        {
            //设置
            PlayerOperMgr.Inst.setting.ExecuteOnClick();
        }
        public void FlushAppearUpdate()
        {
            // callFunctionUI must be assigned in the inspector, since this call has no null check.
            callFunctionUI.FlushAppearUpdate();
        }
    }
}
