/*
 * Drives the popup list of FPS levels, where index 0, 1 and 2 appear as "high", "middle" and
 * "low". A user pick is turned back into its index and forwarded to DebugFPSUI, while
 * OnInitSelectIdx only sets the shown item.
 */
using UnityEngine;

public class DebugFPSSelectUI : MonoBehaviour {
    public DebugFPSUI fpsUI;
    public UIPopupList fpsCountPopupList;

    private void Awake() {
        OnUISettingInit();

        EventDelegate.Add(fpsCountPopupList.onChange, OnUIFpsChanged);
    }

    string GetStringIdx(int idx) {
        if (2 == idx)
            return "low";
        else if (1 == idx)
            return "middle";
        return "high";
    }

    int GetIdxString(string str) {
        if (str == "low") {
            return 2;
        } else if (str == "middle") {
            return 1;
        }
        // Any text other than "low" or "middle" maps to 0, the "high" level.
        return 0;
    }

    void OnUISettingInit() {
        fpsCountPopupList.Clear();
        fpsCountPopupList.AddItem(GetStringIdx(0));
        fpsCountPopupList.AddItem(GetStringIdx(1));
        fpsCountPopupList.AddItem(GetStringIdx(2));
    }

    public void OnInitSelectIdx(int idx) {
        _SetSelect(idx);
    }

    void _SetSelect(int idx) {
        fpsCountPopupList.value = GetStringIdx(idx);
    }

    void SetSelect(int idx) {
        _SetSelect(idx);
        fpsUI.OnSelectFpsChange(idx);
    }

    void OnUIFpsChanged() {
        SetSelect(GetIdxString(fpsCountPopupList.value));
    }
}
