/*
 * Runs the settings tab for sound volume, wrong-move tips and hand mode. Awake subscribes to the
 * controls' change events, and OnDestroy removes those subscriptions. Each Show copies the stored
 * values into the controls. Each change handler converts the control value with TypeOperation and
 * writes it through the matching AppSettingData setter. Letting go of the volume slider plays a
 * test sound.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Klondike;

public class PageSettingUI : MonoBehaviour, EuiTabCtrlPageInterface
{
    public UISlider soundEffects;
    public UIToggle wrongOperTips;
    public UIToggle rightHandMode;

    void Awake()
    {
        UIEventListener.Get( soundEffects.gameObject).onPress =OnBarPress;
        EventDelegate.Add(soundEffects.onChange, OnSoundEffectsChange);
        EventDelegate.Add(wrongOperTips.onChange, OnWrongOperTipsChange);
        EventDelegate.Add(rightHandMode.onChange, OnRightHandChange);
    }
    void OnDestroy()
    {
        EventDelegate.Remove(soundEffects.onChange, OnSoundEffectsChange);
        EventDelegate.Remove(wrongOperTips.onChange, OnWrongOperTipsChange);
        EventDelegate.Remove(rightHandMode.onChange, OnRightHandChange);
    }
    public void SetPageActive(bool active)
    {
        if (active)
        {   Show();    }
        else
        {   Hide();    }  
    }
    private void Show()
    {
        gameObject.SetActive(true);
        OnInitSetting();
    }
    private void Hide()
    {
        gameObject.SetActive(false);   
    }
    private void OnInitSetting()
    {
        soundEffects.value= TypeOperation.Int_2_Float(AppSettingMgr.Inst.data.audioVolum);
        wrongOperTips.value = TypeOperation.Int_2_Bool(AppSettingMgr.Inst.data.wrongOperTips);
        // The toggle value maps to the useLeftHand setting as it is, with no inversion.
        rightHandMode.value = TypeOperation.Int_2_Bool(AppSettingMgr.Inst.data.useLeftHand);
    }
    void OnSoundEffectsChange()
    {
        UInt32 vol = TypeOperation.Float_2_Int(soundEffects.value);
        // When the slider value converts to the volume already stored, ChangeAudioVolum is not
        // called.
        if (vol == AppSettingMgr.Inst.data.audioVolum)
        {
           return;  
        }
        AppSettingMgr.Inst.data.ChangeAudioVolum(vol);
    }
    void OnWrongOperTipsChange()
    {
        UInt32 value = TypeOperation.Bool_2_Int(wrongOperTips.value);
        AppSettingMgr.Inst.data.ChangeWrongOperTips(value);
    }
    void OnRightHandChange()
    {
        UInt32 value = TypeOperation.Bool_2_Int(rightHandMode.value);
        AppSettingMgr.Inst.data.ChangeUseLeftHand(value);
    } 
    void OnBarPress(GameObject obj , Boolean press)
    {
        // The test sound plays only on release, so dragging the slider plays it once, at the end.
        if (!press)
        { KlondikeAudioMgr.Inst.PlayTestSoundEffect(); }
    }
}
