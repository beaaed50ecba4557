/*
 * Shows how many days of this month are finished, on the daily win dialog.
 */
using UnityEngine;

using Dialy;

namespace Klondike
{
    public class DailyWinnerInfoUI : MonoBehaviour
    {
        public UILabel finishDayLabel;

        void Start()
        {

        }

        void Update()
        {

        }

        public void OnInitSetting()
        {
            int day = AppDialyInfoLeisure.Inst.finishDayInMonth;

            if (!AppDialyInfoLeisure.Inst.isReplay)
            {
                // Outside a replay the shown count is one more than the stored value, matching
                // BuildMonth; a replay shows the stored value.
                day += 1;
            }

            finishDayLabel.text = day.ToString();
        }
    }
}
