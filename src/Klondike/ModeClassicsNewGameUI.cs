/*
 * New-game dialog for the classic mode. ShowUI keeps the given parameter, shows the dialog with
 * the flop picker preset and pauses the game. The start button closes the dialog, writes the
 * picked flop count and difficulty into that parameter and hands it to GameMode's newGameOp. Back
 * and close both leave for the main scene.
 */
using UnityEngine;

namespace Klondike
{
    public class ModeClassicsNewGameUI : MonoBehaviour, ModeNewGameInterface
    {
        public ClassicsNewGameFlopCtrlUI flopCtrlUI;

        public GameObject btnStartGame;

        public GameObject btnBack;

        public GameObject btnClose;

        /// <summary>
        /// Always 0 when a game starts, because the start button sets it.
        /// </summary>
        private uint difficulty;

        /// <summary>
        /// Held between ShowUI and the start button, then cleared. It is null if the passed
        /// parameter is not a ParamClassicsNewGame.
        /// </summary>
        private AppDataClassics.ParamClassicsNewGame cparam;

        public void OnInit()
        {
            flopCtrlUI.OnInit();

            gameObject.SetActive(false);
        }

        public void OnRelease()
        {
            if (flopCtrlUI != null)
            {
                flopCtrlUI.OnRelease();
            }
        }

        public void OnReset()
        {

        }

        public void ShowUI(AppDataNode.ParamNewGame param)
        {
            cparam = param as AppDataClassics.ParamClassicsNewGame;

            gameObject.SetActive(true);

            // Presets the picker from the mode data, so pickFlopCount is 1 or 3 before any start.
            flopCtrlUI.OnShow();

            KlondikeAudioMgr.Inst.PlayDialog();

            if (KlondikePauseMgr.Inst != null)
            {
                KlondikePauseMgr.Inst.Pause();
            }
        }

        void CloseUI()
        {
            if(KlondikePauseMgr.Inst != null)
            {
                KlondikePauseMgr.Inst.Resume();
            }

            flopCtrlUI.OnClose();

            gameObject.SetActive(false);
        }

        void Start()
        {
            UIEventListener.Get(btnStartGame).onClick = OnBtnStartGame;
            UIEventListener.Get(btnBack).onClick = OnBtnBack;
            // Close is bound to the back handler, so it also returns to the main scene.
            UIEventListener.Get(btnClose).onClick = OnBtnBack;
        }

        void ReadyToNewGame()
        {
            // Closes first so the pause is resumed before the game starts.
            CloseUI();

            cparam.flopCount = flopCtrlUI.pickFlopCount;
            cparam.difficulty = difficulty;

            GameMode.Inst.newGameOp.DoNewGame(cparam);

            // Cleared, so each ShowUI supplies the parameter for one start.
            cparam = null;
        }

        void OnBtnStartGame(GameObject obj)
        {
            difficulty = 0;

            ReadyToNewGame();
        }

        void OnBtnBack(GameObject obj)
        {
            KlondikeAudioMgr.Inst.PlayClick();

            AppSceneSwitchHelp.Inst.SwitchSceneMain();
        }
    }
}
