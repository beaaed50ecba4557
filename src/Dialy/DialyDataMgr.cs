/*
 * Takes the current date once, at OnInit, and keeps the year, month, day, the number of days in
 * the month and the weekday of day 1 for the calendar managers. Weekdays use System.DayOfWeek
 * numbering, Sunday 0 to Saturday 6.
 */
using UnityEngine;
using System;

namespace Dialy {
    // 년(예:2016), 월(예:10), 일의 데이터
    public class DialyDataMgr {
        private static DialyDataMgr _inst = null;

        private int _firstDayWeek;
        private int _daysInMonth;
        private int _currentDay;
        private int _currentMonth;
        private int _currentYear;

        public static DialyDataMgr Inst {
            get { return _inst; }
        }

        public int firstDayWeek {
            get { return _firstDayWeek; }
        }
        public int daysInMonth {
            get { return _daysInMonth; }
        }
        public int currentDay {
            get { return _currentDay; }
        }
        public int currentMonth {
            get { return _currentMonth; }
        }
        public int currentYear {
            get { return _currentYear; }
        }

        /// <summary>
        /// Walks back from today's weekday one day at a time until day 1, wrapping below Sunday to
        /// Saturday. Example: day 10 on a Wednesday (3) takes nine steps, 3,2,1,0,6,5,4,3,2,1, so
        /// day 1 is a Monday. On day 1 the loop does not run.
        /// </summary>
        private int CalcFirstDayWeek(int day, int week) {
            int beforeWeekDay = week;
            int idx = day;
            while (idx > 1) {
                beforeWeekDay--;
                idx--;

                if (beforeWeekDay < 0) {
                    beforeWeekDay = (int)DayOfWeek.Saturday;
                }
            }
            return beforeWeekDay;
        }

        public void OnInit() {
            DateTime timenow = DateTime.Now;
            int year = timenow.Year;
            int month = timenow.Month;
            int day = timenow.Day;
            DayOfWeek week = timenow.DayOfWeek;
            int daysInMonth = DateTime.DaysInMonth(year, month);

            _firstDayWeek = CalcFirstDayWeek(day, (int)week);
            _daysInMonth = daysInMonth;
            _currentDay = day;
            _currentMonth = month;
            _currentYear = year;

            _inst = this;
        }

        public void OnRelease() {
            _inst = null;
        }
    }
}
