/*
 * Starts the daily game. It takes the current year and month with the selected day, lets
 * DialyPlayBuilder fill the game info, sets the DialyLeisure mode and loads the Klondike scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using Klondike;

namespace Dialy {
    public class DialyPlayMgr {
        private static DialyPlayMgr _inst = null;

        private DialyPlayBuilder builder;

        public static DialyPlayMgr Inst {
            get { return _inst; }
        }

        public void OnInit() {
            _inst = this;

            builder = new DialyPlayBuilder();
            builder.OnInit();
        }

        public void OnRelease() {
            builder.OnRelease();

            _inst = null;
        }

        public void Play() {
            int year = DialyDataMgr.Inst.currentYear;
            int month = DialyDataMgr.Inst.currentMonth;
            // Requires ItemStateMgr.OnSettingInit to have set a day; before that the value is -1.
            int selectDay = ItemStateMgr.Inst.selectedDay;

            builder.BuildGame(year, month, selectDay);

            KlondikeGlobalVar.Inst.gameMode = GameMode.Mode.DialyLeisure;
            SceneManager.LoadScene("Klondike");
        }
    }
}
