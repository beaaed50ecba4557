/*
 * Dialog that picks how many cards are flipped per draw before a leisure game starts. ShowUI
 * stores the passed parameters, shows the dialog and pauses the game. The start button closes the
 * dialog, which resumes play, writes the chosen flop count into those parameters and starts the
 * game with them. Back and close both leave for the main scene.
 */
using UnityEngine;

namespace Klondike
{
    //休闲玩法新游戏的UI--休闲玩法有新游戏选择一次几张牌的功能
    public class ModeLeisureNewGameUI : MonoBehaviour, ModeNewGameInterface
    {
        public ClassicsNewGameFlopCtrlUI flopCtrlUI;
        public GameObject btnBack;
        public GameObject btnStartGame;
        public GameObject btnClose;

        private AppDataLeisure.ParamLeisureNewGame lparam;

        void Start()
        {
            // Start runs the first frame the object is active, so the buttons are bound by the
            // time the dialog is shown.
            UIEventListener.Get(btnStartGame).onClick = OnBtnStartGame;
            UIEventListener.Get(btnBack).onClick = OnBtnBack;
            UIEventListener.Get(btnClose).onClick = OnBtnBack;
        }

        public void OnInit()
        {
            flopCtrlUI.OnInit();
            this.gameObject.SetActive(false);
        }
        public void OnRelease()
        {
            if (flopCtrlUI != null) {
                flopCtrlUI.OnRelease();
            }
        }
        public void OnReset()
        {
        }
        public void ShowUI(AppDataNode.ParamNewGame param)
        {
            // The cast throws InvalidCastException for any other parameter type; lparam is set
            // only here, so the start button expects ShowUI to have run first.
            lparam = (AppDataLeisure.ParamLeisureNewGame)param;

            this.gameObject.SetActive(true);
            flopCtrlUI.OnShow();
            KlondikeAudioMgr.Inst.PlayDialog();
            if (KlondikePauseMgr.Inst != null) {
                KlondikePauseMgr.Inst.Pause();  //--游戏暂停
            }
        }
        private void CloseUI()
        {
            if (KlondikePauseMgr.Inst != null) {
                KlondikePauseMgr.Inst.Resume();//--游戏继续
            }
            flopCtrlUI.OnClose();
            this.gameObject.SetActive(false);
        }
        private void ReadyToNewGame()
        {
            //需要选择一次翻几张牌进行游戏
            CloseUI();
            //点击开始游戏，把用户选择的一次翻牌的数量填入参数中
            lparam.flopCount = flopCtrlUI.pickFlopCount;
            //使用lparam开始游戏
            GameMode.Inst.newGameOp.DoNewGame(lparam);
            //释放掉参数
            lparam = null;
        }
        private void OnBtnStartGame(GameObject obj)
        {
            //按下开始游戏--把选择的一次翻牌数量传入参数再开始游戏
            ReadyToNewGame();
        }
        public void OnBtnBack(GameObject obj)
        {
            //返回到主菜单UI
            KlondikeAudioMgr.Inst.PlayClick();
            AppSceneSwitchHelp.Inst.SwitchSceneMain();
        }
    }
}
