/*
 * Runs the settings tab for card faces. Start links each face button back to this page. Show marks
 * the button at the saved face index. OnSelectFace moves the mark and stores the new index in app
 * settings.
 */
using System;
using UnityEngine;
using Klondike;


public class PageFaceUI : MonoBehaviour , EuiTabCtrlPageInterface
{
    public CardFaceItemUI[] faceItems;
    
    private int currentIdx = 0;

    void Start()
    {
        for (int i = 0; i < faceItems.Length; i++)
        {
            faceItems[i].faceUI = this;
        }
    }
    public void SetPageActive(bool active)
    {
         if (active)
         {   Show(); }
         else
         {   Hide(); }
    }

#region Display
    private void InitCurrent()
    {
        for (int i = 0; i < faceItems.Length; i++)
        {
                faceItems[i].SetSelect(false);
        }
        int cur = (int)AppSettingMgr.Inst.data.cardFace;
        // -1 means no item is marked, so SetCurrentItem skips clearing a previous one.
        currentIdx = -1;
        SetCurrentItem(cur);
    }
    private void SetCurrentItem(int cur)
    {
        if (currentIdx >= 0)
        {
            faceItems[currentIdx].SetSelect(false);
        }
        currentIdx = cur;
        // cur must be a valid index into faceItems, so the saved face value has to stay below the
        // array length.
        faceItems[currentIdx].SetSelect(true);
    }
    
    private void Show()
    {
        InitCurrent();
        gameObject.SetActive(true);
    }
    private void Hide()
    {
        gameObject.SetActive(false);
    }
#endregion
    
#region Do_Something
    public void OnSelectFace(int idx)
    {
        if (currentIdx == idx)
        {   return; }
        SetCurrentItem(idx);
        AppSettingMgr.Inst.data.ChangeCardFace((UInt32)idx);
        KlondikeAudioMgr.Inst.PlayClick();
    }
#endregion

}
