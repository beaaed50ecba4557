/*
 * Main menu. The three mode buttons store the chosen GameMode in KlondikeGlobalVar and load the
 * "Klondike" scene, the statistics button loads "stat", and the settings button opens the
 * SettingUI panel. Every button plays the click sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using Klondike;

public class MainCenterUI : MonoBehaviour
{
    public GameObject btnKids;
    public GameObject btnClassics;
    public GameObject btnLeisure;
    public GameObject btnSetting;
    public GameObject btnStatistics;
    public SettingUI settingUI;

    void InitEvent()
    {
        UIEventListener.Get(btnKids).onClick = OnBtnKids;
        UIEventListener.Get(btnClassics).onClick = OnBtnClassics;
        UIEventListener.Get(btnLeisure).onClick = OnBtnLeisure;
        UIEventListener.Get(btnSetting).onClick = OnBtnSetting;
        UIEventListener.Get(btnStatistics).onClick = OnBtnStatistics;
    }

    
    void Start()
    {
        InitEvent();
    }

    void OnBtnAudio()
    {
        KlondikeAudioMgr.Inst.PlayClick();
    }

    void OnBtnKids(GameObject obj)
    {
        KlondikeGlobalVar.Inst.gameMode = GameMode.Mode.Kids;
        // The mode is set before the load so the new scene can read it. LoadScene takes effect on
        // the next frame, so the click sound after it still plays.
        SceneManager.LoadScene("Klondike");
        OnBtnAudio();
    }

    void OnBtnClassics(GameObject obj)
    {
        KlondikeGlobalVar.Inst.gameMode = GameMode.Mode.Classics;
        SceneManager.LoadScene("Klondike");
        OnBtnAudio();
    }

    void OnBtnLeisure(GameObject obj)
    {
        KlondikeGlobalVar.Inst.gameMode = GameMode.Mode.Leisure;
        SceneManager.LoadScene("Klondike");
        OnBtnAudio();
    }

    void OnBtnSetting(GameObject obj)
    {
        // The settings panel opens over this scene, without a scene change.
        settingUI.Show();
        OnBtnAudio();
    }

    void OnBtnStatistics(GameObject obj)
    {
        SceneManager.LoadScene("stat");
        OnBtnAudio();
    }    
}
