/*
 * Daily win reward panel. For a replay, OnInitSetting shows the no-reward state. Otherwise it
 * builds a new DailyWinRewardLogic result and shows one item per nonzero reward. It then passes
 * the logic to the month panel and credits and saves the rewards, so each non-replay call grants a
 * new reward.
 */
using UnityEngine;

using Dialy;

namespace Klondike
{
    public class DailyWinRewardUI : MonoBehaviour
    {
        public DailyWinMonthRewardUI monthRewardUI;

        public GameObject moneyItemObj;

        public GameObject callItemObj;

        public GameObject todayItemObj;

        public GameObject noRewardObj;

        public UILabel moneyLabel;

        public UILabel todayMoneyLabel;

        public UILabel callLabel;

        /// <summary>
        /// Reused across calls; BuildReward resets it, so no value carries over from the previous
        /// win.
        /// </summary>
        private DailyWinRewardLogic logic = new DailyWinRewardLogic();

        /// <summary>
        /// A replay shows only the no-reward marker and grants nothing.
        /// </summary>
        void OnInitSettingReplay()
        {
            noRewardObj.SetActive(true);

            moneyItemObj.SetActive(false);
            callItemObj.SetActive(false);
            todayItemObj.SetActive(false);

            monthRewardUI.Hide();
        }

        public void OnInitSetting()
        {
            if(AppDialyInfoLeisure.Inst.isReplay)
            {
                OnInitSettingReplay();
                return;
            }

            noRewardObj.SetActive(false);

            logic.BuildReward();

            moneyLabel.text = logic.rewardMoney.ToString();
            todayMoneyLabel.text = logic.rewardTodayMoney.ToString();
            callLabel.text = logic.rewardCall.ToString();

            if (logic.rewardMoney > 0)
            {
                moneyItemObj.SetActive(true);
            }
            else
            {
                moneyItemObj.SetActive(false);
            }

            if(logic.rewardTodayMoney > 0)
            {
                todayItemObj.SetActive(true);
            }else
            {
                todayItemObj.SetActive(false);
            }

            if (logic.rewardCall > 0)
            {
                callItemObj.SetActive(true);
            }
            else
            {
                callItemObj.SetActive(false);
            }

            // The logic must already be built here, because the month panel reads monthReason and
            // rewardMonthMoney.
            monthRewardUI.OnInitSetting(logic);

            DoAcquireReward();
        }

        void DoAcquireReward()
        {
            // Adds all three money parts in one call, e.g. 12 + 7 + 25 credits 44; a zero part
            // adds nothing.
            AppMoneyData.Inst.AddMoney(logic.rewardMoney + logic.rewardTodayMoney + logic.rewardMonthMoney);

            if (logic.rewardCall > 0)
            {
                AppMoneyData.Inst.AddCall(logic.rewardCall);
            }

            // Saves once, after both additions.
            AppMoneyMgr.Inst.Save();
        }
    }
}
