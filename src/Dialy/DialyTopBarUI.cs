/*
 * Back button of the daily screen: plays a click and switches to the main scene.
 */
using UnityEngine;

namespace Dialy {
    public class DialyTopBarUI : MonoBehaviour {
        public GameObject btnBack;

        // Use this for initialization
        void Start() {
            UIEventListener.Get(btnBack).onClick = OnBtnBack;
        }

        void OnBtnBack(GameObject obj) {
            KlondikeAudioMgr.Inst.PlayClick();

            AppSceneSwitchHelp.Inst.SwitchSceneMain();
        }
    }
}
