/*
 * Owns the shared dialog and tip panels and passes the lifecycle calls on to them. OnInit
 * initializes all seven in a fixed order, and OnRelease releases whichever of them is still
 * assigned.
 */
using UnityEngine;

namespace Klondike
{
    public class ComUICtrl : MonoBehaviour
    {
        public MessageBoxUI messageBoxUI;
        public MessageWarnningUI messageWarnningUI;
        public MiniTipsUI miniTipsUI;
        public WarnningTipsUI warnningTipsUI;
        public GameSettingUI gameSettingUI;
        public NoEnoughCallUI noEnoughCallUI;
        public GameAcquireCallUI acquireCallUI;

        public void OnInit()
        {
            // Every panel must be assigned here. There is no null check, so a missing reference
            // throws and the panels after it are not initialized.
            messageBoxUI.OnInit();
            messageWarnningUI.OnInit();
            miniTipsUI.OnInit();
            warnningTipsUI.OnInit();
            gameSettingUI.OnInit();
            noEnoughCallUI.OnInit();
            acquireCallUI.OnInit();
        }

        public void OnRelease()
        {
            // The null checks let release continue when a panel is unassigned or already
            // destroyed, because Unity's overloaded comparison reports a destroyed component as
            // null.
            if (acquireCallUI != null)
            {
                acquireCallUI.OnRelease();
            }

            if (gameSettingUI != null)
            {
                gameSettingUI.OnRelease();
            }

            if (messageBoxUI != null)
            {
                messageBoxUI.OnRelease();
            }
            if (messageWarnningUI != null)
            {
                messageWarnningUI.OnRelease();
            }
            if (miniTipsUI != null)
            {
                miniTipsUI.OnRelease();
            }
            if (warnningTipsUI != null)
            {
                warnningTipsUI.OnRelease();
            }
            if (noEnoughCallUI != null)
            {
                noEnoughCallUI.OnRelease();
            }
        }

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
