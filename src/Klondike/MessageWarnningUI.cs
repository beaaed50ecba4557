/*
 * Modal message box with a single OK button. Show fills the text, activates the object, pauses the
 * game when a pause manager exists and plays the dialog sound. OK hides the box again, resumes the
 * game and plays a click.
 */
using UnityEngine;

/// <summary>
/// 封装  对话框  的UI
/// </summary>
namespace Klondike
{
    public class MessageWarnningUI : MonoBehaviour
    {
        public GameObject btnOk;                    /// 确定按钮
        public UILabel warnningText;                /// 提示语

        private static MessageWarnningUI _inst = null;
        public static MessageWarnningUI Inst { get { return _inst; } }

        /// <summary>
        /// Hides the box before publishing the instance, so this first CloseUI also sends Resume to
        /// any existing pause manager.
        /// </summary>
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
        }
        void Start()
        {
            UIEventListener.Get(btnOk).onClick = OnBtnOk;
        }

        public void Show(string text)
        {
            warnningText.text = text;
            this.gameObject.SetActive(true);

            if (KlondikePauseMgr.Inst != null)
            {
                KlondikePauseMgr.Inst.Pause();
            }

            KlondikeAudioMgr.Inst.PlayDialog();
        }
        private void CloseUI()
        {
            if (KlondikePauseMgr.Inst != null)
            {
                KlondikePauseMgr.Inst.Resume();
            }

            this.gameObject.SetActive(false);
        }

        void OnBtnOk(GameObject obj)
        {
            CloseUI();
            KlondikeAudioMgr.Inst.PlayClick();
        }
    }
}
