/*
 * Handles the button that calls a new user zone. A click does nothing while input is locked or
 * cards are selected. If ZoneUserMgr refuses a call, a warning is shown. Otherwise the checker
 * chooses between a free call with a tip and a normal call, which needs calls left or opens the
 * shortage screen.
 */
using UnityEngine;

namespace Klondike
{
    public class PlayerOperCallUserZone
    {
        public const int cFreeCallCount = 2;

        public PlayerOperCallChecker callChecker;

        public PlayerOperCallUserZone()
        {
        }

        public void OnInit()
        {
            callChecker = new PlayerOperCallChecker();
            callChecker.OnInit();
        }

        public void OnRelease()
        {
            callChecker.OnRelease();
        }
            
        private void DoCallFree()
        {
            // The first free call shows one tip and records that the first call happened; every
            // later free call shows a different tip. Both go on to CallFree.
            if(AppBeginnerData.Inst.isFirstCall == 0)
            {
                string tipsContent = MultiLanguageOp.Inst.languageContent.GetStatement(10094);
                MiniTipsUI.Inst.ShowTips(tipsContent);

                AppBeginnerData.Inst.SetFirstCall();
            }
            else
            {
                string tipsContent = MultiLanguageOp.Inst.languageContent.GetStatement(10106);
                MiniTipsUI.Inst.ShowTips(tipsContent);
            }

            ZoneUserMgr.Inst.CallFree();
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

            if( ! ZoneUserMgr.Inst.CanCall())
            {
                string tipsContent = MultiLanguageOp.Inst.languageContent.GetStatement(10058);
                MessageWarnningUI.Inst.Show(tipsContent);
                return;
            }

            //check free case
            if(callChecker.IsCallFree())
            {
                DoCallFree();
                return ;
            }

            // The free case is checked before the balance, so a free call still works with zero
            // calls left.
            if(AppMoneyData.Inst.call == 0)
            {
                NoEnoughCallUI.Inst.Show();
                return ;
            }

            ZoneUserMgr.Inst.CallNormal();
        }
    }
}
