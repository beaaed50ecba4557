/*
 * Holds main-city flags behind Inst, which is set only by calling OnInit on an instance and is
 * null before that and after OnRelease. InitVar turns isPlayerInterestingAds on, while hasWelcome
 * keeps its default of false.
 */
using UnityEngine;

// ============================================================
// 文件名：AppMainCityMgr.cs
// 功能描述：主城管理
// ============================================================

public class AppMainCityMgr 
{
    static private AppMainCityMgr _inst = null;
    static public AppMainCityMgr Inst
    {
        get { return _inst; }
    }

    public bool isPlayerInterestingAds;
    public bool hasWelcome;

    //-----------------------------
    void InitVar()
    {
        isPlayerInterestingAds = true;
    }
    //-----------------------------
    public void OnInit()
    {
        _inst = this;
        InitVar();
    }
    public void OnRelease()
    {
        _inst = null;
    }
    //-----------------------------
}
