/*
 * Wrapper around the settings panel that keeps the game paused while it is open. Show activates
 * this object and the inner panel and then pauses. Closing ends in OnSettingClose, which resumes
 * the game and deactivates this object.
 */
using UnityEngine;

namespace Klondike
{
    public class GameSettingUI : MonoBehaviour
    {
        static GameSettingUI _inst = null;
        public SettingUI settingUI ;

        public static GameSettingUI Inst
        {
            get { return _inst; }
        }

        public void OnInit()
        {
            // Closing at start-up also runs OnSettingClose, so the panel starts hidden. Inst is
            // published only after that.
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
        }

        public void Show()
        {
            gameObject.SetActive(true);

            settingUI.Show();


            if (KlondikePauseMgr.Inst != null)
            {
                KlondikePauseMgr.Inst.Pause();
            }
        }

        public void CloseUI()
        {
            settingUI.CloseUI();

            // The inner panel is hidden first. OnSettingClose can also be called on its own, which
            // resumes and hides this object without touching the inner panel.
            OnSettingClose();
        }

        public void OnSettingClose()
        {
            if (KlondikePauseMgr.Inst != null)
            {
                KlondikePauseMgr.Inst.Resume();
            }
            gameObject.SetActive(false);
        }

    }
}
