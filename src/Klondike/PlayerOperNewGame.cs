/*
 * Handles the new game button and its confirmation. A click does nothing while input is locked or
 * cards are selected. When the current mode's game time is zero, the game restarts at once;
 * otherwise a message box with mode-specific text opens, and on confirmation the current game is
 * finished and a new one starts or the new game screen opens, by mode.
 */
namespace Klondike
{
    public class PlayerOperNewGame
    {
        /// <summary>
        /// Built once in OnInit and reused for every message box this class opens.
        /// </summary>
        private MessageBoxUI.OnMessageCallback callback;

        public PlayerOperNewGame()
        {
        }

        public void OnInit()
        {
            callback = OnMessageBoxCallback;
        }

        public void OnRelease()
        {
        }

        private void OnMessageBoxCallback(MessageBoxUI.ReturnFlag flag)
        {
            // Any flag other than Cancle goes on to a new game.
            if(flag == MessageBoxUI.ReturnFlag.Cancle)
            {
                return ;
            }

            DirectDoStartNewGame();
        }

        public void DirectDoStartNewGame()
        {
            // The current game is finished through the mode action before the new one is started.
            GameMode.Inst.action.OnActionGameFinished();

            DoStartNewGame();
        }

        private void DoStartNewGame()
        {
            // Kids and daily leisure modes start a new game at once; every other mode shows the
            // new game screen instead.
            if(GameModeMgr.Inst.currentMode == GameMode.Mode.Kids)
            {
                GameMode.Inst.newGameOp.OnStartNewGame();
            }
            else if(GameModeMgr.Inst.currentMode == GameMode.Mode.DialyLeisure)
            {
                GameMode.Inst.newGameOp.OnStartNewGame();
            }
            else
            {
                GameMode.Inst.newGameOp.ShowNewGameUI();
            }
        }

        private void DoRestartNewGame()
        {
            GameMode.Inst.newGameOp.OnDirectStart();
        }

        public void DoNow()
        {
            // Skips the finishing step that DirectDoStartNewGame performs.
            DoStartNewGame();
        }
            
        public void DoOnClick()
        {
            if(PlayerInputMgr.Inst.isLock)
            {
                return;
            }

            if(SelectorContainer.Inst.selectPockerList.Count > 0)
            {
                return;
            }

            //kids daily time 0secs 
            if(AppKlondikeModeMgr.Inst.current.data.gameTime == 0)
            {
                // With zero game time, the game starts over through OnDirectStart with no box and
                // no finishing step.
                DoRestartNewGame();
                return ;
            }

            string content;
            if(GameModeMgr.Inst.currentMode == GameMode.Mode.DialyLeisure)
            {
                content = MultiLanguageOp.Inst.languageContent.GetStatement(10097);
            }
            else
            {
                //add new game...no change
                content = MultiLanguageOp.Inst.languageContent.GetStatement(10059);
            }

            MessageBoxUI.Inst.Show(content, callback);
        }
    }
}
