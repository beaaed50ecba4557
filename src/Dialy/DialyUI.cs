/*
 * Scene root of the daily calendar. Start wires the play button and then builds the logic
 * managers, the group UI, the day items, and finally the title, month and reward panels. OnDestroy
 * releases the UI and then the logic. The back key also returns to the main scene.
 */
using UnityEngine;

namespace Dialy {
    public class DialyUI : MonoBehaviour {
        private static DialyUI _inst = null;

        public DialyLayoutUI layoutUI;
        public DialyGroupUI groupUI;
        public GroupTitleUI groupTitleUI;
        public DialyBtnPlayUI btnPlayUI;
        public DialyMonthUI monthUI;
        public DailyMonthRewardUI rewardUI;

        DialyLogicMgr logicMgr;

        public static DialyUI Inst {
            get { return _inst; }
        }

        void OnLogicInit() {
            logicMgr = new DialyLogicMgr();
            logicMgr.OnInit();
        }

        void OnLogicRelease() {
            logicMgr.OnRelease();
        }

        void OnUIInit() {
            groupUI.OnInit();
        }

        void OnUIRelease() {
            if (groupUI != null) {
                groupUI.OnRelease();
            }
        }

        void OnUISetting() {
            groupTitleUI.OnUISetting();
            monthUI.OnUISetting();
            rewardUI.OnUISetting();
        }

        void OnInit() {
            // Inst is set first because the managers reach the layout points, group UI and play
            // button through DialyUI.Inst while building items.
            _inst = this;
            OnLogicInit();

            OnUIInit();

            // Day items and selection are built before OnUISetting, so the panels are set up after
            // they exist.
            logicMgr.OnSettingInit();
            OnUISetting();
        }

        void OnRelease() {
            OnUIRelease();
            OnLogicRelease();
            _inst = null;
        }

        #region unity life cycle
        void Update() {
            if (KeyCodeChecker.HasBackKey()) {
                AppSceneSwitchHelp.Inst.SwitchSceneMain();
            }
        }

        // Use this for initialization
        void Start() {
            UIEventListener.Get(btnPlayUI.gameObject).onClick = OnBtnPlay;

            OnInit();
        }

        void OnDestroy() {
            OnRelease();
        }
        #endregion

        #region Event
        void OnBtnPlay(GameObject obj) {
            KlondikeAudioMgr.Inst.PlayClick();

            DialyPlayMgr.Inst.Play();
        }
        #endregion
    }
}
