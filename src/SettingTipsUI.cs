/*
 * Shows a short tip popup. ShowTips sets the text and restarts a 3-second timer. The popup closes
 * on a click or when the timer drops below zero.
 */
using UnityEngine;


public class SettingTipsUI : MonoBehaviour
{
    private const float cSustainTime = 3;
    public UILabel tipsLabel;
    public GameObject btn;
    private float time;

    void Start()
    {
        UIEventListener.Get(btn).onClick = OnClickIt;   
    }
    public void ShowTips(string text)
    {
        tipsLabel.text = text;
        time = cSustainTime;
        gameObject.SetActive(true);   
    }
    private void CloseUI()
    {
        gameObject.SetActive(false);
    }
    #region Do_Something
    void OnClickIt(GameObject obj)
    {
       CloseUI();
    }
    void Update()
    {
        // Update runs only while the popup is active, so the timer counts down only while it is
        // shown.
        time -= Time.deltaTime;
        if (time < 0)
        {   CloseUI();  }
    }
    #endregion
}
