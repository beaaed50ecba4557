/*
 * Shows the version label. In debug builds, five taps on the label toggle a hidden button that
 * opens the debug scene, provided each tap comes within 0.3 seconds of the one before. The
 * button's visibility is kept in a static flag, so it carries over when the scene is loaded again
 * in the same run.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class VersionCtrlUI : MonoBehaviour
{
    public GameObject   btnDebug;
    public UILabel      versionValueLabel;

    private int clickCount;
    private float waitTime;

    static private bool sShowDebug = false;

    private string GetVersionString()
    {
        string str = MultiLanguageOp.Inst.languageContent.GetStatement(10096);
        // The localized caption is followed by the version, with ".x" appended in debug builds and
        // " pad" added on pad layouts.
        str = str + ":  " + AppMgr.Inst.gameVersion;
        if (AppMgr.Inst.isDebug)
        {
            str += ".x";
            if (AppLayoutMgr.Inst.isPadDev)
            {
                str += " pad";
            }
        }
        return str;
    }

    // Use this for initialization
    void Start()
    {
        versionValueLabel.text = GetVersionString();

        UIEventListener.Get(btnDebug).onClick = OnBtnDebug;
        // Restores whatever visibility the static flag held from an earlier load.
        btnDebug.SetActive(sShowDebug);

        if (AppMgr.Inst.isDebug)
        {
            UIEventListener.Get(gameObject).onClick = OnClickVersion;
        }

        OnResetDebugVar();
    }

    // Update is called once per frame
    void Update()
    {
        // A value of zero or less means no tap sequence is in progress.
        if (waitTime <= 0.0f)
        {
            return;
        }

        waitTime -= Time.deltaTime;
        if (waitTime <= 0.0f)
        {
            // If 0.3 seconds pass without another tap, the tap count starts over.
            OnResetDebugVar();

        }
    }

    void OnBtnDebug(GameObject obj)
    {
        SceneManager.LoadScene("debug");

        KlondikeAudioMgr.Inst.PlayClick();
    }

    private void OnAppearDebugButton()
    {
        if (! AppMgr.Inst.isDebug)
        {
            return;
        }

        sShowDebug = !sShowDebug;
        btnDebug.SetActive(sShowDebug);
    }

    private void OnClickVersion(GameObject obj)
    {
        // Each tap restarts the 0.3-second window.
        waitTime = 0.3f; //0.3秒内点击几次 , 
        ++clickCount;
        if (clickCount >= 5)
        {
            OnAppearDebugButton();
            // The counter resets after toggling, so the next toggle needs five fresh taps.
            OnResetDebugVar();
        }
    }

    private void OnResetDebugVar()
    {
        clickCount = 0;
        waitTime = -1.0f;
    }
}
