/*
 * Lazily created store for the FPS debug options, loaded from PlayerPrefs under "fpsShow" and
 * "fpsSelect" on first access. A change that matches the current value returns early; any other
 * change applies its effect and then saves both keys.
 */
using UnityEngine;

public class DebugFPSData {
    private static DebugFPSData _inst = null;

    /// <summary>
    /// Kept as 0 or 1 so it fits PlayerPrefs.SetInt; any nonzero stored value reads as true.
    /// </summary>
    private int _showFps;
    private int _fpsSelectIdx;

    public static DebugFPSData Inst {
        get {
            if (_inst == null) {
                _inst = new DebugFPSData();
                _inst.Load();
            }
            return _inst;
        }
    }

    public bool showFps {
        get { return int_2_bool(_showFps); }
    }

    public int fpsSelectIdx {
        get { return _fpsSelectIdx; }
    }

    private void Load() {
        _showFps = PlayerPrefs.GetInt("fpsShow", 0);
        _fpsSelectIdx = PlayerPrefs.GetInt("fpsSelect", 0);
    }
    private void Save() {
        PlayerPrefs.SetInt("fpsShow", _showFps);
        PlayerPrefs.SetInt("fpsSelect", _fpsSelectIdx);
        PlayerPrefs.Save();
    }

    public void ChangeFpsSelect(int idx) {
        if (_fpsSelectIdx == idx) return;
        _fpsSelectIdx = idx;

        OnChangeFpsSelect();
    }

    public void ChangeShowFps(bool show) {
        if (show == showFps) return;
        _showFps = bool_2_int(show);
        OnChangeFpsShow();
    }

    /// <summary>
    /// Maps the select index to frames per second: 0 gives 30, 1 gives 24, 2 gives 15, and any
    /// other index falls back to 30.
    /// </summary>
    public int GetCurrentFpsRate() {
        int rate = 30;
        if (_fpsSelectIdx == 0) {
            rate = 30;
        } else if (_fpsSelectIdx == 1) {
            rate = 24;
        } else if (_fpsSelectIdx == 2) {
            rate = 15;
        }
        return rate;
    }

    private void OnChangeFpsSelect() {
        int rate = GetCurrentFpsRate();
        Application.targetFrameRate = rate;

        Save();
    }

    private bool int_2_bool(int v) {
        if (v == 0)
            return false;
        return true;
    }

    private int bool_2_int(bool v) {
        if (v) return 1;
        return 0;
    }

    private void OnChangeFpsShow() {
        Debug.Log("Show Fps : " + showFps);
        // Needs AppDebugUI.OnInit to have run, since Inst is null otherwise.
        AppDebugUI.Inst.ShowFpsCount(showFps);

        Save();
    }
}
