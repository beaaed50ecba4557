/*
 * Debug buttons that change saved money. One adds 3000; the other resets money, back and face
 * states, back card nodes and beginner data. Each then switches to the main scene so it reloads
 * with the new values.
 */
using UnityEngine;

public class DebugAddMoneyUI : MonoBehaviour {
    public GameObject btnAddMoney;
    public GameObject btnZero;

    void Start() {
        UIEventListener.Get(btnAddMoney).onClick = OnClickAddMoney;
        UIEventListener.Get(btnZero).onClick = OnClickZeroMoney;
    }

    void OnClickAddMoney(GameObject obj) {
        AppMoneyData.Inst.AddMoney(3000u);
        AppSceneSwitchHelp.Inst.SwitchSceneMain();
    }

    void OnClickZeroMoney(GameObject obj) {
        // Reset All Money Data. And save it.
        AppMoneyData.Inst.SetDefaultValue();
        // Saved right after the reset so the reloaded main scene reads the default values.
        AppMoneyMgr.Inst.Save();

        // Reset All back and face nodes.
        for (int i = 0; i < AppSettingData.cBackCount; i++) {
            AppSettingData.Inst.ChangeBackState(i, 0);
        }
        for (int i = 0; i < AppSettingData.cFaceCount; i++) {
            AppSettingData.Inst.ChangeFaceState(i, 0);
        }
        PlayerData.Inst.backCard.OnResetNodes();
        AppSettingMgr.Inst.Save();

        // Delete beginner information.
        AppBeginnerData.Inst.OnDebugClean();

        // Switch to main scene.
        AppSceneSwitchHelp.Inst.SwitchSceneMain();
    }
}
