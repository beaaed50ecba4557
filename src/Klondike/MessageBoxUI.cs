/*
 * Modal OK/Cancel dialog that holds a single pending callback. Show stores the callback, sets the
 * text, opens the panel, pauses the game and plays the dialog sound. Each button first closes the
 * dialog and resumes the game, then reports Ok or Cancle to the callback once. The close button
 * reports Cancle, the same as the cancel button. Only one callback is held, so a second Show
 * before any press replaces the first one, which is then never called.
 */
using UnityEngine;

namespace Klondike
{
    public class MessageBoxUI : MonoBehaviour
    {
        public enum ReturnFlag
        {
            Ok,
            Cancle
        };
        public delegate void OnMessageCallback(ReturnFlag flag);

        MessageBoxUI.OnMessageCallback retFunc = null;
        static MessageBoxUI _inst = null;
        public GameObject btnOk;
        public GameObject btnCancle;
        public GameObject btnClose;
        public UILabel messageTextLabel;

        public static MessageBoxUI Inst
        {
            get { return _inst; }
        }

        public void OnInit()
        {
            // Starts hidden. CloseUI also calls Resume here, and Inst is published afterwards.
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

        // Use this for initialization
        void Start () 
        {
            UIEventListener.Get(btnOk).onClick = OnBtnOk;
            UIEventListener.Get(btnCancle).onClick = OnBtnCancle;
            UIEventListener.Get(btnClose).onClick = OnBtnCancle;
        }

        public void Show(string text, OnMessageCallback func)
        {
            retFunc = func;
            messageTextLabel.text = text;
            gameObject.SetActive(true);

            if (KlondikePauseMgr.Inst != null)
            {
                KlondikePauseMgr.Inst.Pause();
            }

            
            KlondikeAudioMgr.Inst.PlayDialog();
        }

        /// <summary>
        /// The callback is cleared before it runs, so a second button press cannot call it again
        /// and a Show from inside it keeps its new callback.
        /// </summary>
        void OnEventReturn(ReturnFlag flag)
        {
            if (retFunc == null)
                return;
            OnMessageCallback func = retFunc;
            retFunc = null;
            func(flag);
        }

        void CloseUI()
        {
            if (KlondikePauseMgr.Inst != null)
            {
                KlondikePauseMgr.Inst.Resume();
            }
            gameObject.SetActive(false);
        }

        void OnBtnOk(GameObject obj)
        {
            // Closing and resuming come before the callback, so a callback that calls Show again
            // leaves the new dialog open and the game paused.
            CloseUI();
            OnEventReturn(ReturnFlag.Ok);
            // Only OK plays the click sound; cancel and close are silent.
            KlondikeAudioMgr.Inst.PlayClick();
        }

        void OnBtnCancle(GameObject obj)
        {
            CloseUI();
            OnEventReturn(ReturnFlag.Cancle);
        }
    }
}
