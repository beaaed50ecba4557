/*
 * Daily win dialog. ShowUI activates it, pauses the game and fills the info and reward panels;
 * CloseUI resumes the game and hides it. OnInit hides it through CloseUI.
 */
using UnityEngine;

namespace Klondike
{
    public class DailyWinnerUI : MonoBehaviour, ModeWinnerInterface
    {
        public DailyWinnerInfoUI dailyInfoUI;

        public DailyWinRewardUI dailyWinRewardUI;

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

            OnInitSetting();
        }

        void OnInitSetting()
        {
            dailyInfoUI.OnInitSetting();

            // Credits a reward on every call unless the daily mode is replaying.
            dailyWinRewardUI.OnInitSetting();
        }
    }
}
