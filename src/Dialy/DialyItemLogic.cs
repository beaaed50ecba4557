/*
 * Per-day data, with week in System.DayOfWeek numbering, linked to its DialyItemUI.
 */
using UnityEngine;

namespace Dialy {
    // a day logic. 
    public class DialyItemLogic {
        public int day;
        public int week;
        public bool isFinished;
        public bool canSelected;
        public DialyItemUI ui;
    }
}
