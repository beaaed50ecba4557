/*
 * Dialog offering restart or undo, which pauses the game while shown. Restart, undo and close each
 * resume the game and hide the dialog before acting. Restart picks the daily new-game path or the
 * player new-game operation by the current mode.
 */
using UnityEngine;

namespace Klondike
{
    public class DeadCommUI : MonoBehaviour, ModeDeadInterface
    {
        public GameObject btnRestart;

        public GameObject btnUnDo;

        public GameObject btnClose;

        public void OnInit()
        {
            CloseUI();
        }

        public void OnRelease()
        {

        }

        public void OnReset()
        {

        }

        void OnDestroy()
        {
            OnRelease();
        }

        void Start()
        {
            UIEventListener.Get(btnRestart).onClick = OnBtnRestart;
            UIEventListener.Get(btnUnDo).onClick = OnBtnUnDo;
            // The close button is bound to the undo handler, so closing also runs the undo
            // operation.
            UIEventListener.Get(btnClose).onClick = OnBtnUnDo;
        }

        public void ShowUI()
        {

            gameObject.SetActive(true);

            if(KlondikePauseMgr.Inst != null)
            {
                KlondikePauseMgr.Inst.Pause();
            }
        }

        void CloseUI()
        {
            if (KlondikePauseMgr.Inst != null)
            {
                KlondikePauseMgr.Inst.Resume();
            }

            gameObject.SetActive(false);
        }

        void OnBtnRestart(GameObject obj)
        {
            // Closing first resumes the pause before the new game starts.
            CloseUI();

            // The daily mode starts its game through GameMode's newGameOp; every other mode uses
            // the PlayerOperMgr new-game operation.
            if (GameModeMgr.Inst.currentMode == GameMode.Mode.DialyLeisure)
            {
                GameMode.Inst.newGameOp.OnStartNewGame();
            }
            else
            {
                PlayerOperMgr.Inst.newGame.DoNow();
            }
            
        }

        void OnBtnUnDo(GameObject obj)
        {
            CloseUI();

            PlayerOperMgr.Inst.unDo.ExecuteNow();
        }
    }
}
