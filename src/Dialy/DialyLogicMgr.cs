/*
 * Builds the calendar logic: creates the event, date, grid and play managers, and releases them in
 * the order play, grid, date, event. OnSettingInit then builds the day items.
 */
using UnityEngine;

namespace Dialy {
    public class DialyLogicMgr {
        private static DialyLogicMgr _inst = null;

        DialyGroupItemMgr groupItemMgr;
        DialyDataMgr dialyDataMgr;

        DialyPlayMgr dialyPlayMgr;
        DialyEventMgr eventMgr;

        public static DialyLogicMgr Inst {
            get { return _inst; }
        }

        public void OnInit() {
            _inst = this;

            eventMgr = new DialyEventMgr();
            eventMgr.OnInit();

            dialyDataMgr = new DialyDataMgr();
            dialyDataMgr.OnInit();
            // Saved finish states for the current year are loaded before the grid exists, since
            // the container reads each day's state while creating items.
            AppDialySaver.Inst.Load(dialyDataMgr.currentYear);

            groupItemMgr = new DialyGroupItemMgr();
            groupItemMgr.OnInit();

            dialyPlayMgr = new DialyPlayMgr();
            dialyPlayMgr.OnInit();
        }

        public void OnRelease() {
            dialyPlayMgr.OnRelease();
            groupItemMgr.OnRelease();
            dialyDataMgr.OnRelease();

            eventMgr.OnRelease();
            _inst = null;
        }

        // Setting Day Item UI.
        public void OnSettingInit() {
            groupItemMgr.OnSettingInit();
        }
    }
}
