/*
 * Reacts to a detected dead game. When ZoneUserMgr allows a call and CallHelpChecker finds it
 * useful, it shows a localized tip and a call hint; otherwise it opens the current mode's
 * dead-game UI.
 */
using UnityEngine;

namespace Klondike
{
    //处理死局后续的响应工作
    public class DeadGameProcess
    {
        CallHelpChecker callHelp = new CallHelpChecker();
        public DeadGameProcess()
        {
        }
        public void OnInit()
        {
        }
        public void OnRelease()
        {
        }
        public void OnReset()
        {
        }
        public void AfterFindDeadGame()
        {
            bool callCanUse = CanUseCallHelp();
            if (callCanUse) {
                TipsToUseCall();
            } else {
                ModeDeadInterface deadUI = GameModeUIEvents.Inst.GetDeadUI();
                deadUI.ShowUI();
            }
        }
        private bool CanUseCallHelp()
        {
            // The zone scan in CallHelpChecker runs only when ZoneUserMgr allows a call.
            bool isUse = ZoneUserMgr.Inst.CanCall();
            
            if (!isUse) {
                return false;
            }

            isUse = callHelp.IsCallCanHelp();

            return isUse;
        }
        private void TipsToUseCall()
        {
            string str = MultiLanguageOp.Inst.languageContent.GetStatement(10064);
            MiniTipsUI.Inst.ShowTips(str);
            //提示可以使用Call
            KlondikeHintMgr.Inst.OnHintCall();
        }
    }
}
