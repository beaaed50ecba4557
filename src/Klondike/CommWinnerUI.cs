/*
 * Shared win dialog. ShowUI activates it, pauses the game and fills the reward and game-info
 * panels; CloseUI resumes the game and hides it. OnInit hides it through CloseUI, which also
 * issues a Resume.
 */
using UnityEngine;

namespace Klondike
{
    public class CommWinnerUI : MonoBehaviour, ModeWinnerInterface
    {
        public WinnerGameInfoUI gameInfoUI;
        public WinnerRewardUI winRewardUI;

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

        public void CloseUI()
        {
            if(KlondikePauseMgr.Inst != null)
            {
                 KlondikePauseMgr.Inst.Resume();
            }

            gameObject.SetActive(false);
        }

        public void ShowUI()
        {
            gameObject.SetActive(true);

            if (KlondikePauseMgr.Inst != null)
            {
                KlondikePauseMgr.Inst.Pause();
            }

            // Runs after activation, and each run rolls and credits a new reward through
            // WinnerRewardUI.
            OnInitSetting();
        }

        void OnInitSetting()
        {
            winRewardUI.OnInitSetting();
            gameInfoUI.OnInitSetting();
        }
    }
}
