/*
 * Panel showing the monthly milestone bonus on the daily win dialog. OnInitSetting hides it when
 * the logic reports no milestone. Otherwise it sets a localized title chosen by the milestone and
 * the bonus amount, then shows the panel. It only reads the DailyWinRewardLogic, which must
 * already be built.
 */
using UnityEngine;

using Dialy;

namespace Klondike {
    public class DailyWinMonthRewardUI : MonoBehaviour {

        public UILabel titleLabel;

        public UILabel moneyValueLabel;

        void Start() {

        }

        void Update() {

        }

        /// <summary>
        /// Maps each milestone to its own statement id. None has no id and yields an empty string,
        /// but OnInitSetting hides the panel before that case is reached.
        /// </summary>
        string GetTitleString(DailyWinRewardLogic logic)
        {
            string str = string.Empty;

            if(logic.monthReason == DailyWinRewardLogic.MonthReason.Day7)
            {
                str = MultiLanguageOp.Inst.languageContent.GetStatement(10117);
            }else if(logic.monthReason == DailyWinRewardLogic.MonthReason.Day14)
            {
                str = MultiLanguageOp.Inst.languageContent.GetStatement(10118);
            }
            else if (logic.monthReason == DailyWinRewardLogic.MonthReason.Day21)
            {
                str = MultiLanguageOp.Inst.languageContent.GetStatement(10119);
            }
            else if (logic.monthReason == DailyWinRewardLogic.MonthReason.All)
            {
                str = MultiLanguageOp.Inst.languageContent.GetStatement(10120);
            }

            return str;
        }

        public void OnInitSetting(DailyWinRewardLogic logic)
        {
            if(logic.monthReason == DailyWinRewardLogic.MonthReason.None)
            {
                Hide();
                return;
            }

            titleLabel.text = GetTitleString(logic);

            // Example: a Day14 milestone has rewardMonthMoney 60, shown as "60".
            moneyValueLabel.text = logic.rewardMonthMoney.ToString();

            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
