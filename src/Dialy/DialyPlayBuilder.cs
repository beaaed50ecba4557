/*
 * Fills AppDialyInfoLeisure with the chosen date and the current state of the calendar before the
 * game scene loads.
 */
namespace Dialy {
    // 게임 모드에 진입 시 게임에 대한 정보를 설정해준다.
    public class DialyPlayBuilder {
        public void OnInit() {
        }

        public void OnRelease() {
        }

        public void BuildGame(int year, int month, int day) {
            BuildLeisure(year, month, day);
        }

        void BuildLeisure(int year, int month, int day) {
            AppDialyInfoLeisure.Inst.year = year;
            AppDialyInfoLeisure.Inst.month = month;
            AppDialyInfoLeisure.Inst.day = day;

            // Copied from the selection, so a day already finished is started as a replay.
            AppDialyInfoLeisure.Inst.isReplay = ItemStateMgr.Inst.isSelectedDayFinished;
            AppDialyInfoLeisure.Inst.currentDay = DialyDataMgr.Inst.currentDay;

            AppDialyInfoLeisure.Inst.finishDayInMonth = ItemContainer.Inst.GetFinishedCount();
            AppDialyInfoLeisure.Inst.totalDayInMonth = ItemContainer.Inst.GetTotalDayCount();

            // The seeds come from the date, so one date always gives the same two seeds; for
            // example month 10, day 4 gives month*day 40.
            AppDialyInfoLeisure.Inst.ranSeeds[0] = (uint)year;
            AppDialyInfoLeisure.Inst.ranSeeds[1] = (uint)(month * day);

            AppDialyInfoLeisure.Inst.flopCount = 1;
            // Days listed in IsUseFlop3 use a flop count of 3; all others use 1.
            if (IsUseFlop3(day)) {
                AppDialyInfoLeisure.Inst.flopCount = 3;
            }
        }

        // 4, 9, 12, 17, 21, 26, 31
        public static bool IsUseFlop3(int day) {
            if (day == 4 || day == 9 || day == 12 || day == 17 ||
                day == 21 || day == 26 || day == 31) {
                return true;
            }
            return false;
        }
    }
}
