/*
 * Shows the current month name and the year from DialyDataMgr in two labels.
 */
using UnityEngine;

namespace Dialy
{
    public class DialyMonthUI : MonoBehaviour
    {
        public UILabel monthLabel;
        public UILabel yearLabel;

        // Use this for initialization
        void Start()
        {

        }

        public void OnUISetting()
        {
            monthLabel.text = GetMonthString(DialyDataMgr.Inst.currentMonth);
            yearLabel.text = DialyDataMgr.Inst.currentYear.ToString();
        }

        private string GetMonthString(int month)
        {
            // Month ids run consecutively from 10033, so month 1 maps to 10033 and month 12 to
            // 10044; the month is expected to be 1..12.
            int statement = 10033 + month - 1;
            return MultiLanguageOp.Inst.languageContent.GetStatement(statement);
        }
    }
}
