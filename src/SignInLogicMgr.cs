/*
 * Works out the daily sign-in streak and grants its rewards. SignInDayChecker compares today with
 * the last sign-in date stored in AppSignInMgr and returns the streak day, 1 to 7, or 0 when there
 * is nothing to do today. SignInLogicMgr waits 0.75 seconds after OnInit, asks for the day, opens
 * the sign-in panel and records the sign-in. Claiming from the panel grants the normal reward
 * through MainAcquireRewardsUI, and a fully watched rewarded ad grants double.
 */
using UnityEngine;

using UnityEngine.Advertisements;

public class SignInDayChecker
{
    private bool IsHourCanSignIn(int hour)
    {
        // Every hour is currently allowed.
        return true;
    }

    /// <summary>
    /// Returns the streak day to show, or 0. The out values are always today's date, including when
    /// 0 is returned.
    /// </summary>
    public int GetSignInDay(out int year, out int month, out int day)
    {
        System.DateTime now = System.DateTime.Now;
        year = now.Year;
        month = now.Month;
        day = now.Day;

        int hour = now.Hour;
        if (!IsHourCanSignIn(hour))
        {
            return 0;
        }

        int oldYear = (int)AppSignInMgr.Inst.data.signInYear;
        int oldMonth = (int)AppSignInMgr.Inst.data.signInMonth;
        int oldDay = (int)AppSignInMgr.Inst.data.signInDay;

        // Any zero part means no sign-in was ever stored, so the streak starts at day 1.
        if (oldYear == 0 || oldMonth == 0 || oldDay == 0)
        {
            return 1;
        }

        if (year == oldYear && month == oldMonth && day == oldDay)
        {
            return 0;
        }

        // Example: stored 2018-07-31 and today 2018-08-01 gives offset 1, which continues the
        // streak.
        int offset = CalcDayOffset(year, month, day, oldYear, oldMonth, oldDay);
        if (offset == 0)
        {
            return 0;
        }
        else if (offset == 1)
        {
            int signIn = (int)AppSignInMgr.Inst.data.continuousSignIn;
            signIn++;
            // The streak wraps after a week: a stored 7 becomes 8 and then 1.
            if (signIn > 7)
            {
                signIn = 1;
            }
            return signIn;
        }
        else
        {
            //重置为一开始
            return 1;
        }
    }

    /// <summary>
    /// Logs the offset for one date pair; the first three arguments are the newer date, as in
    /// CalcDayOffset.
    /// </summary>
    public void TestFunc(int year1, int month1, int day1, int year2, int month2, int day2)
    {
        int offset = CalcDayOffset(year1, month1, day1, year2, month2, day2);
        Debug.Log(year1 + "-" + month1 + "-" + day1 + " , old : " + year2 + "-" + month2 + "-" + day2 + " , offset " + offset);
    }

    public void Test()
    {
        TestFunc(2018, 8, 1, 2018, 8, 2);
        TestFunc(2018, 8, 2, 2018, 8, 1);
        TestFunc(2018, 8, 10, 2018, 8, 1);
        TestFunc(2018, 8, 10, 2019, 8, 1);
        TestFunc(2018, 8, 10, 2019, 10, 1);
        TestFunc(2018, 8, 1, 2018, 7, 31);
        TestFunc(2018, 8, 1, 2018, 7, 30);
        TestFunc(2018, 8, 1, 2018, 7, 1);
        TestFunc(2018, 8, 1, 2018, 6, 30);
        TestFunc(2019, 1, 1, 2018, 12, 30);
        TestFunc(2019, 1, 1, 2018, 12, 31);
        TestFunc(2019, 1, 1, 2019, 12, 31);
    }

    /// <summary>
    /// Returns -1 when the first date is before the second, 0 when they are the same, 1 when the
    /// first is the day after the second, and 2 otherwise. Within one year it compares month and
    /// then day. Example: 2018-08-01 against 2018-07-31 has month1 = month2 + 1, and
    /// DaysInMonth(2018, 7) is 31, so it returns 1; against 2018-06-30 the month gap gives 2.
    /// </summary>
    private int CalcDayOffset(int year1, int month1, int day1, int year2, int month2, int day2)
    {
        if (year1 < year2)
        {
            return -1;
        }

        if (year1 > year2)
        {
            // Across years, only 31 Dec to 1 Jan of the next year counts as consecutive; everything
            // else is 2, even for a reversed date within the later year.
            if (year1 == year2 + 1 && month1 == 1 && month2 == 12 && day1 == 1 && day2 == 31)
            {
                return 1;
            }
            return 2;
        }

        //year1 == year2

        if (month1 < month2)
        {
            return -1;
        }

        if (month1 > month2)
        {
            if (month1 == month2 + 1)
            {
                // DaysInMonth accounts for leap years, so 2020-03-01 after 2020-02-29 counts as
                // consecutive.
                int days = System.DateTime.DaysInMonth(year2, month2);
                if (day1 == 1 && day2 == days)
                {
                    return 1;
                }
            }
            return 2;
        }

        if (day1 < day2)
        {
            return -1;
        }

        //day1 >= day2

        if (day1 == day2)
        {
            return 0;
        }

        // Same month and year, so a plain difference works: the 10th after the 1st gives 9, which
        // returns 2.
        int off = day1 - day2;
        if (off == 1)
        {
            return 1;
        }

        return 2;
    }
}

public class SignInLogicMgr
{
    private SignInUI            signInUI;
    private SignInDayChecker    dayChecker = new SignInDayChecker();
    private float               delayTime;
    /// <summary>
    /// The streak day whose reward is waiting to be claimed; 0 means none.
    /// </summary>
    private int                 signDays;

    private AdsMgr.AdsResultCallback watchAdsCallback;

    public void OnInit(SignInUI ui)
    {
        signInUI = ui;
        ui.logic = this;
        ui.doubleBtnUI.logic = this;
        delayTime = 0.75f;
        signDays = 0;
        watchAdsCallback = new AdsMgr.AdsResultCallback(OnWatchAdsCallback);

        // The panel stays hidden until DoSignIn finds a sign-in due.
        signInUI.CloseUI();
    }

    private void DoSignIn()
    {
        int year;
        int month;
        int day;
        signDays = dayChecker.GetSignInDay(out year, out month, out day);
        if (signDays == 0)
        {
            return;
        }
        DoShowSignIn(signDays);
        // The date and streak are stored as soon as the panel opens, so a later check on the same
        // day returns 0 whether or not the reward was claimed.
        AppSignInMgr.Inst.data.ChangeSignIn(year, month, day, signDays);
    }

    public void OnRelease()
    {
    }

    public void OnUpdate(float dt)
    {
        // A one-shot timer: once it goes negative, DoSignIn does not run again for this instance.
        if (delayTime < 0.0f)
        {
            return;
        }

        delayTime -= dt;
        if (delayTime < 0.0f)
        {
            DoSignIn();
        }
    }

    private void DoShowSignIn(int signDays)
    {
        signInUI.ShowSignInDays(signDays);
    }

    /// <summary>
    /// The reward table by streak day: 5, 10, 1 call, 15, 20, 25, 2 calls. The multiplier scales
    /// each one, so day 5 with an ad gives 20 × 2 = 40 money. Days outside 1..7, including 0, grant
    /// nothing.
    /// </summary>
    private void DoAcquireMulti(int mul)
    {
        if (signDays <= 0 || signDays > 7)
        {
            return;
        }

        if (signDays == 1)
        {
            MainAcquireRewardsUI.Inst.ShowRewardMoney(5 * mul);
        }
        else if (signDays == 2)
        {
            MainAcquireRewardsUI.Inst.ShowRewardMoney(10 * mul);
        }
        else if (signDays == 3)
        {
            MainAcquireRewardsUI.Inst.ShowRewardCall(1 * mul);
        }
        else if (signDays == 4)
        {
            MainAcquireRewardsUI.Inst.ShowRewardMoney(15 * mul);
        }
        else if (signDays == 5)
        {
            MainAcquireRewardsUI.Inst.ShowRewardMoney(20 * mul);
        }
        else if (signDays == 6)
        {
            MainAcquireRewardsUI.Inst.ShowRewardMoney(25 * mul);
        }
        else if (signDays == 7)
        {
            MainAcquireRewardsUI.Inst.ShowRewardCall(2 * mul);
        }
    }

    public void DoAcquireReward()
    {
        // The sign-in panel closes before the reward popup opens.
        signInUI.CloseUI();
        DoAcquireMulti(1);
    }

    private void OnFinishWatchAds()
    {
        signInUI.CloseUI();
        DoAcquireMulti(2);
    }

    private void OnWatchAdsCallback(ShowResult result)
    {
        // Only a fully finished ad grants the doubled reward.
        if (result == ShowResult.Finished)
        {
            OnFinishWatchAds();
        }
    }

    public void WatchAdsDouble()
    {
        // Uses the callback delegate created once in OnInit.
        AdsMgr.Inst.ShowAdsAsync(AdsMgr.AdsType.Rewarded, watchAdsCallback);
    }
}
