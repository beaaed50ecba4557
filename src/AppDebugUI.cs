using UnityEngine;

// 게임 디버깅 UI
public class AppDebugUI : MonoBehaviour {
    /// <summary>
    /// Set by OnInit and cleared by OnRelease; Inst is null outside that window.
    /// </summary>
    private static AppDebugUI _inst = null;

    public NcDrawFpsRect showFpsObj;

    #region IF

    public static AppDebugUI Inst {
        get { return _inst; }
    }

    /// <summary>
    /// Registers the singleton and starts hidden; ShowFpsCount shows it again with the FPS child
    /// object.
    /// </summary>
    public void OnInit() {
        _inst = this;

        gameObject.SetActive(false);
    }

    public void OnRelease() {
        _inst = null;
    }

    #endregion

    #region unity function

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    #endregion
    public void ShowFpsCount(bool show) {
        if (show) gameObject.SetActive(true);
        showFpsObj.gameObject.SetActive(show);
    }
}
