/*
 * Win reward panel. OnInitSetting builds a new WinRewardLogic result, shows one item per nonzero
 * reward, then credits the reward and saves. Every call rolls and credits a new reward.
 */
using UnityEngine;

namespace Klondike
{
    public class WinnerRewardUI : MonoBehaviour
    {
        public GameObject moneyItemObj;

        public GameObject callItemObj;

        public UILabel moneyCountLabel;

        public UILabel callCountLabel;

        /// <summary>
        /// Reused; BuildReward resets both fields each time.
        /// </summary>
        private WinRewardLogic rewardLogic = new WinRewardLogic();

        public void OnInitSetting()
        {
            rewardLogic.BuildReward();

            moneyCountLabel.text = rewardLogic.rewardMoney.ToString();
            callCountLabel.text = rewardLogic.rewardCall.ToString();

            if(rewardLogic.rewardMoney > 0)
            {
                moneyItemObj.SetActive(true);
            }else
            {
                moneyItemObj.SetActive(false);
            }

            if(rewardLogic.rewardCall > 0)
            {
                callItemObj.SetActive(true);
            }else
            {
                callItemObj.SetActive(false);
            }

            DoAcquireReward();
        }

        /// <summary>
        /// Adds only nonzero amounts but always saves, even in Classics where both are zero.
        /// </summary>
        void DoAcquireReward()
        {
            if(rewardLogic.rewardMoney > 0)
            {
                AppMoneyData.Inst.AddMoney(rewardLogic.rewardMoney);
            }

            if(rewardLogic.rewardCall > 0)
            {
                AppMoneyData.Inst.AddCall(rewardLogic.rewardCall);
            }

            AppMoneyMgr.Inst.Save();
        }
    }
}
