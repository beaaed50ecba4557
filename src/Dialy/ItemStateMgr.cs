/*
 * Tracks the selected calendar day. OnSettingInit picks the focus day and draws it; later clicks
 * go through SetSelected, which notifies DialyEventMgr and redraws the old and new cells.
 */
using UnityEngine;

namespace Dialy {
    public class ItemStateMgr {
        private static ItemStateMgr _inst = null;

        private int _selectedDay;
        private bool _isSelectedDayFinished;

        public static ItemStateMgr Inst {
            get { return _inst; }
        }

        public int selectedDay {
            get { return _selectedDay; }
        }

        public bool isSelectedDayFinished {
            get { return _isSelectedDayFinished; }
        }

        #region IF

        public void OnInit() {
            // -1 means nothing is selected until OnSettingInit.
            _selectedDay = -1;
            _inst = this;
        }

        int GetFocusDay() {
            // Searches from today back to day 1 for the latest unfinished day, and falls back to
            // today when all are finished. Example: today 15, with 15 and 14 finished and 13 not,
            // gives 13.
            for (int i = DialyDataMgr.Inst.currentDay; i >= 1; i--) {
                if (!ItemContainer.Inst.GetItem(i).isFinished) {
                    return i;
                }
            }
            return DialyDataMgr.Inst.currentDay;
        }

        public void OnSettingInit() {
            _selectedDay = GetFocusDay();
            _isSelectedDayFinished = ItemContainer.Inst.GetItem(_selectedDay).isFinished;

            ForceSetSelected(ItemContainer.Inst.GetItem(_selectedDay));
        }

        public void OnRelease() {
            _inst = null;
        }

        void OnSelectedDayChanged() {
            DialyEventMgr.Inst.OnSelectDayChanged();
        }

        void ForceSetSelected(DialyItemLogic item) {
            _isSelectedDayFinished = item.isFinished;

            OnSelectedDayChanged();

            ItemContainer.Inst.GetItem(_selectedDay).ui.FlushUpdate();
        }

        public void SetSelected(DialyItemLogic item) {
            int day = item.day;
            if (day == _selectedDay) {
                return;
            }

            // Later days are refused here as well as by the cell's canSelected check.
            if (day > DialyDataMgr.Inst.currentDay) {
                return;
            }
            int beforeSelectDay = _selectedDay;
            _selectedDay = day;

            _isSelectedDayFinished = item.isFinished;

            OnSelectedDayChanged();

            // The previous cell is redrawn to drop its green background. It must be a valid day,
            // so OnSettingInit has to run first.
            ItemContainer.Inst.GetItem(beforeSelectDay).ui.FlushUpdate();
            ItemContainer.Inst.GetItem(day).ui.FlushUpdate();
        }
        #endregion
    }
}
