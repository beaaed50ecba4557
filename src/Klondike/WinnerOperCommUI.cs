/*
 * Buttons of the shared win dialog. New game closes the dialog, which resumes the pause, then
 * plays the click and starts a game through PlayerOperMgr. Home switches to the main scene and
 * plays the click.
 */
using UnityEngine;

namespace Klondike
{
    public class WinnerOperCommUI : MonoBehaviour
    {
        public CommWinnerUI winnerUI;

        public GameObject btnNewGame;

        public GameObject btnHome;

        void Start()
        {
            UIEventListener.Get(btnNewGame).onClick = OnBtnNewGame;
            UIEventListener.Get(btnHome).onClick = OnBtnHome;
        }

        void OnBtnNewGame(GameObject obj)
        {
            winnerUI.CloseUI();

            KlondikeAudioMgr.Inst.PlayClick();

            // Runs DoNow rather than the click variant.
            PlayerOperMgr.Inst.newGame.DoNow();
        }

        void OnBtnHome(GameObject obj)
        {
            AppSceneSwitchHelp.Inst.SwitchSceneMain();

            KlondikeAudioMgr.Inst.PlayClick();
        }
    }
}
