/*
 * Button on the daily win dialog that returns to the daily scene and plays the click.
 */
using UnityEngine;

public class WinnerOperDailyUI : MonoBehaviour
{
    public GameObject btnDailyHome;

    void Start()
    {
        UIEventListener.Get(btnDailyHome).onClick = OnBtnDailyHome;
    }

    void OnBtnDailyHome(GameObject obj)
    {
        AppSceneSwitchHelp.Inst.SwitchSceneDaily();

        KlondikeAudioMgr.Inst.PlayClick();
    }
}
