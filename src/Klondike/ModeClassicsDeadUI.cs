/*
 * Dialog offering restart or undo for the classic mode, with an extra button that switches to the
 * Leisure mode. ShowUI activates it and pauses the game. Restart and undo resume the game and hide
 * the dialog before acting, and close is bound to undo.
 */
using UnityEngine;

namespace Klondike
{
    public class ModeClassicsDeadUI : MonoBehaviour, ModeDeadInterface
    {
        public GameObject btnRestart;

        public GameObject btnUnDo;

        public GameObject btnClose;

        public GameObject btnGoKK;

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
            // Close runs the undo handler.
            UIEventListener.Get(btnClose).onClick = OnBtnUnDo;
            UIEventListener.Get(btnGoKK).onClick = OnBtnKKGame;
        }

        public void ShowUI()
        {

            gameObject.SetActive(true);

            if (KlondikePauseMgr.Inst != null)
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
            CloseUI();

            // The daily mode restarts through GameMode's newGameOp; other modes use the
            // PlayerOperMgr operation.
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

        void OnBtnKKGame(GameObject obj)
        {
            // Sets the global mode to Leisure first, then loads the "Klondike" scene by name,
            // which must be in the build settings.
            KlondikeGlobalVar.Inst.gameMode = GameMode.Mode.Leisure;

            UnityEngine.SceneManagement.SceneManager.LoadScene("Klondike");
        }
    }
}
