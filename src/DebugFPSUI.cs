/*
 * Checkbox and popup for the FPS options. Start copies the saved values from DebugFPSData into the
 * controls, and later user changes are passed back to DebugFPSData, which applies and saves them.
 */
using UnityEngine;

public class DebugFPSUI : MonoBehaviour {
    public DebugFPSSelectUI selectUI;
    public UIToggle showFpsCheckbox;

    private bool isShowFps;
    private int fpsSelectIdx;

    // Use this for initialization
    void Start() {
        LoadData();
        InitSetting();

        // Added after the checkbox value is set, so that first assignment does not reach the
        // handler.
        EventDelegate.Add(showFpsCheckbox.onChange, OnShowCheckBoxChanged);

        AppDebugUI.Inst.ShowFpsCount(isShowFps);
    }

    void LoadData() {
        isShowFps = DebugFPSData.Inst.showFps;
        fpsSelectIdx = DebugFPSData.Inst.fpsSelectIdx;
    }

    void InitSetting() {
        // Init ui.
        showFpsCheckbox.value = isShowFps;
        selectUI.OnInitSelectIdx(fpsSelectIdx);
    }

    public void OnSelectFpsChange(int idx) {
        fpsSelectIdx = idx;

        DebugFPSData.Inst.ChangeFpsSelect(idx);
    }

    void OnShowCheckBoxChanged() {
        isShowFps = showFpsCheckbox.value;

        DebugFPSData.Inst.ChangeShowFps(isShowFps);
    }
}
