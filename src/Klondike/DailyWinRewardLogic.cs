/*
 * Rolls the rewards for winning a daily game. BuildReward clears every field, then BuildDaily
 * draws the base money, a bonus for the current day and a call reward from the active user-zone
 * count and the flop count. BuildMonth then adds a milestone bonus from the month's finished days.
 * The caller reads the public fields afterwards, and every call gives a fresh random result.
 */
using UnityEngine;

using Dialy;

namespace Klondike
{
    public class DailyWinRewardLogic
    {
        public enum MonthReason
        {
            None,
            Day7,
            Day14,
            Day21,
            All,
        }

        /// <summary>
        /// Base win money: 10 to 14 when the daily flop count is not 1, otherwise 5 to 10.
        /// </summary>
        public uint rewardMoney = 0;

        /// <summary>
        /// Nonzero only when currentDay equals day, and then 5 to 9.
        /// </summary>
        public uint rewardTodayMoney = 0;

        /// <summary>
        /// Number of calls granted: 0, 1 or 2.
        /// </summary>
        public uint rewardCall = 0;

        public uint rewardMonthMoney = 0;

        public MonthReason monthReason = MonthReason.None;

        public DailyWinRewardLogic()
        {

        }

        void OnReset()
        {
            rewardMoney = 0;
            rewardTodayMoney = 0;
            rewardCall = 0;
            rewardMonthMoney = 0;

            monthReason = MonthReason.None;
        }

        public void BuildReward()
        {
            OnReset();

            BuildDaily();
        }

        /// <summary>
        /// Milestones are checked in the order 7, 14, 21, then the month's total, so a fixed
        /// milestone wins when the total equals it. Example: finishDayInMonth 13 gives finishCount
        /// 14, which yields Day14 and 60.
        /// </summary>
        void BuildMonth()
        {
            // One more than the stored finished-day count, the same figure DailyWinnerInfoUI shows
            // outside a replay.
            int finishCount = AppDialyInfoLeisure.Inst.finishDayInMonth + 1;

            int tcount = AppDialyInfoLeisure.Inst.totalDayInMonth;

            if (finishCount == 7)
            {
                monthReason = MonthReason.Day7;

                rewardMonthMoney = 25;

            }
            else if (finishCount == 14)
            {
                monthReason = MonthReason.Day14;

                rewardMonthMoney = 60;
            }
            else if (finishCount == 21)
            {
                monthReason = MonthReason.Day21;

                rewardMonthMoney = 100;
            }
            else if (finishCount == tcount)
            {
                monthReason = MonthReason.All;

                rewardMonthMoney = 200;
            }
        }

        void BuildDaily()
        {
            bool isToday = false;

            if (AppDialyInfoLeisure.Inst.currentDay == AppDialyInfoLeisure.Inst.day)
            {
                // finish first on day
                isToday = true;

                // Integer Random.Range excludes the upper bound, so this yields 5 to 9.
                rewardTodayMoney = (uint)UnityEngine.Random.Range(5, 10);
            }

            rewardCall = 0;

            // Sets the chance of one call: 0 zones 5%, 1 to 2 zones 10%, 3 to 4 zones 30%, 5 to 6
            // zones 40%, and exactly ZoneUserMgr.cMaxUserZone zones 80%. Any other count gets no
            // roll.
            uint userCount = ZoneUserMgr.Inst.GetActiveUserZoneCount();

            float random = UnityEngine.Random.Range(0.0f, 1.0f);

            if (userCount == 0)
            {
                if (random < 0.05)
                {
                    rewardCall = 1;
                }
            }
            else if (userCount <= 2)
            {
                if (random < 0.1f)
                {
                    rewardCall = 1;
                }
            }
            else if (userCount <= 4)
            {
                if (random < 0.3f)
                {
                    rewardCall = 1;
                }
            }
            else if (userCount <= 6)
            {
                if (random < 0.4f)
                {
                    rewardCall = 1;
                }
            }
            else if (userCount == ZoneUserMgr.cMaxUserZone)
            {
                if (rewardCall == 0 && random < 0.8f)
                {
                    rewardCall = 1;
                }

                // A second, independent roll. At full zones on a current-day game it sets the
                // grant to 2 with a 60% chance, whatever the first roll gave.
                if(isToday && UnityEngine.Random.Range(0.0f, 1.0f) < 0.6f)
                {
                    rewardCall = 2;
                }
            }

            // A flop count other than 1 guarantees at least one call, on top of the higher money
            // range.
            if(AppDialyInfoLeisure.Inst.flopCount != 1)
            {
                if(rewardCall == 0)
                {
                    rewardCall = 1;
                }

                rewardMoney = (uint)UnityEngine.Random.Range(10, 15);
            }else
            {
                rewardMoney = (uint)UnityEngine.Random.Range(5, 11);
            }

            // Runs last and only sets monthReason and rewardMonthMoney, leaving the daily fields
            // as they are.
            BuildMonth();
        }
    }
}
