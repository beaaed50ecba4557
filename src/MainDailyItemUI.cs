/*
 * Daily-challenge tile. It shows today's short month name and day number and opens the daily scene
 * when clicked. About 1.2 seconds after Start it loads this year's daily record and shows a red
 * dot if today's challenge is not finished.
 */
using UnityEngine;

using Dialy;
using System;

public class MainDailyItemUI : MonoBehaviour
{
    public  UILabel monthLabel;
    public  UILabel dayLabel;
    /// <summary>
    /// 红点有待完成的
    /// </summary>
    public  GameObject redDotObj;      

    private float time;

    /// <summary>
    /// DateTime.Month runs from 1 to 12, so it is looked up at month - 1; for example August (8)
    /// gives index 7, "Aug".
    /// </summary>
    private static string[] monthShortString = new string[] {
                "Jan",
                "Feb",
                "Mar",
                "Apr",
                "May",
                "Jun",
                "Jul",
                "Aug",
                "Sep",
                "Oct",
                "Nov",
                "Dec"
                };

    void Start()
    {
        UIEventListener.Get(gameObject).onClick = OnBtnDaily;
        OnInitSetting();

        // This defers loading the daily save until shortly after the scene starts.
        time = 1.2f;
    }


    private void OnBtnDaily(GameObject obj)
    {
        AppSceneSwitchHelp.Inst.SwitchSceneDaily();
        KlondikeAudioMgr.Inst.PlayClick();
    }


    void Update()
    {
        // A negative value means DelayInit has already run, so it runs only once.
        if (time < 0.0f)
        {
            return;
        }

        time -= Time.deltaTime;
        if (time < 0.0f)
        {
            DelayInit();
        }
    }

    private void DelayInit()
    {
        RedDotInit();
    }


    private void OnInitSetting()
    {
        DateTime nowTime = DateTime.Now;

        int year = nowTime.Year;
        int month = nowTime.Month;
        int day = nowTime.Day;
        monthLabel.text = GetShortMonthString(month);
        dayLabel.text = day.ToString();

        // Kept hidden until RedDotInit has checked today's state.
        redDotObj.SetActive(false);
    }


    private string GetShortMonthString(int month)
    {
        return monthShortString[month - 1];
    }


    private void RedDotInit()
    {
        DateTime nowTime = DateTime.Now;

        int year = nowTime.Year;
        int month = nowTime.Month;
        int day = nowTime.Day;
        AppDialySaver.Inst.Load(year);
        bool finish = AppDialySaver.Inst.GetDayFinishState(year, month, day);

        redDotObj.SetActive(!finish);
    }
}
