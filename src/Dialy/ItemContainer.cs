/*
 * Holds one DialyItemLogic per day of the current month, at list index day minus 1. OnSettingInit
 * creates the items, sets finished and selectable state for each, then places every item on the
 * layout grid.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Dialy {
    public class ItemContainer {
        private static ItemContainer _inst = null;
        private List<DialyItemLogic> items = new List<DialyItemLogic>();

        public static ItemContainer Inst {
            get { return _inst; }
        }

        public void OnInit() {
            items.Clear();
            _inst = this;
        }

        public void OnRelease() {
            _inst = null;
            items.Clear();
        }

        bool IsDayFinished(int day) {
            return AppDialySaver.Inst.GetDayFinishState(DialyDataMgr.Inst.currentYear, DialyDataMgr.Inst.currentMonth, day);
        }

        #region IF
        public DialyItemLogic GetItem(int day) {
            // day must be between 1 and the month's day count; any other value is outside the
            // list's range.
            return items[day - 1];
        }

        public int GetTotalDayCount() {
            return items.Count;
        }


        public int GetFinishedCount() {
            int total = 0;
            for (int i = 0; i < items.Count; i++) {
                if (items[i].isFinished) {
                    ++total;
                }
            }
            return total;
        }

        public void OnSettingInit() {
            int daysInMonth = DialyDataMgr.Inst.daysInMonth;
            int firstDayWeek = DialyDataMgr.Inst.firstDayWeek;

            Transform groupTf = DialyUI.Inst.groupUI.transform;
            for (int i = 0; i < daysInMonth; i++) {
                int day = i + 1;
                DialyItemLogic item = ItemCreater.Inst.CreateItem(groupTf, day, firstDayWeek);

                item.isFinished = IsDayFinished(day);
                // Only days up to and including today can be picked.
                item.canSelected = day <= DialyDataMgr.Inst.currentDay;

                items.Add(item);

                // next first week.
                firstDayWeek++;
                // Weekday wraps from Saturday (6) back to Sunday (0), so each item's week follows
                // the calendar.
                if (firstDayWeek > (int)System.DayOfWeek.Saturday) {
                    firstDayWeek = (int)System.DayOfWeek.Sunday;
                }
            }

            AppearSetting();
        }

        private void AppearSetting() {
            int firstDayWeek = DialyDataMgr.Inst.firstDayWeek;
            // Slot index starts at day 1's weekday and grows by one per day, so with 7 slots per
            // row each day lands in its weekday column. Example: day 1 on Tuesday (2) in a 31-day
            // month fills slots 2 to 32, rows 0 to 4. The highest possible slot, 36, stays below
            // the 42 slots.
            int layoutIdx = firstDayWeek;
            for (int i = 0; i < items.Count; i++) {
                LayoutItem(items[i], layoutIdx);
                layoutIdx++;
            }
        }

        void LayoutItem(DialyItemLogic item, int layoutIdx) {
            // Calc position.
            item.ui.transform.localPosition = ItemLayoutMgr.Inst.GetPosition(layoutIdx);

            // Size.
            item.ui.SetSize(ItemLayoutMgr.Inst.itemWidth, ItemLayoutMgr.Inst.itemHeight);
            item.ui.FlushUpdate();
        }

        #endregion
    }
}
