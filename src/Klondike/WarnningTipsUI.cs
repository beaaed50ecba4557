/*
 * Wrong-operation tip window with a close button and a do-not-show-again toggle. ShowTips resets
 * the toggle, shows the text for 3.5 seconds and pauses the game when a pause manager exists.
 * Closing by timer or button resumes the game. If the toggle was ticked, closing also stores 0
 * through ChangeWrongOperTips and saves the app settings.
 */
using UnityEngine;

/// <summary>
/// 显示 提示 的界面支持
/// </summary>
namespace Klondike
{
    public class WarnningTipsUI : MonoBehaviour
    {
        public GameObject btnClose;
        public UILabel tipsLabel;
        public UIToggle doNotShowAgain;

        private static WarnningTipsUI _inst = null;
        public static WarnningTipsUI Inst { get { return _inst; } }

        private const float cSustainTime = 3.5f;

        // Update is called once per frame
        void Update()
        {
            // Update runs only while the object is active, so the countdown stops once CloseUI
            // deactivates it.
            time -= Time.deltaTime;

            if (time < 0)
            {
                CloseUI();
            }
        }

        // private
        float time;
        bool notShowWarnningFlag;

        void Start()
        {
            notShowWarnningFlag = false;

            UIEventListener.Get(btnClose).onClick = OnBtnCloseTips;
            EventDelegate.Add(doNotShowAgain.onChange, OnThisCheckboxChanged);
        }

        private void CloseUI()
        {
            if (KlondikePauseMgr.Inst != null)
            {
                KlondikePauseMgr.Inst.Resume();
            }

            this.gameObject.SetActive(false);

            // The flag follows the toggle through OnThisCheckboxChanged and is cleared by each
            // ShowTips, so the setting is written only when the user ticked the box during this
            // showing.
            if (notShowWarnningFlag)
            {
                AppSettingMgr.Inst.data.ChangeWrongOperTips(0);
                AppSettingMgr.Inst.Save();
            }
        }

        // public 
        public void ShowTips(string text)
        {
            notShowWarnningFlag = false;
            doNotShowAgain.value = false;

            tipsLabel.text = text;
            time = cSustainTime;

            this.gameObject.SetActive(true);

            if (KlondikePauseMgr.Inst != null)
            {
                KlondikePauseMgr.Inst.Pause();
            }
        }

        // lift
        public void OnInit()
        {
            CloseUI();

            _inst = this;
        }
        public void OnRelease()
        {
            _inst = null;
        }

        void OnDestroy()
        {
            OnRelease();

            // The toggle callback is removed on destroy to match the add in Start.
            EventDelegate.Remove(doNotShowAgain.onChange, OnThisCheckboxChanged);
        }

        // notify
        void OnBtnCloseTips(GameObject obj)
        {
            CloseUI();
        }

        void OnThisCheckboxChanged()
        {
            notShowWarnningFlag = doNotShowAgain.value;
        }
    }
}
