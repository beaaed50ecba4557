/*
 * Shows or hides the HappyUI and tracks whether the player terminated it. Enable shows the UI and
 * clears the flag, OnPlayerTerminate sets the flag, and OnReset hides the UI and clears the flag.
 */
using UnityEngine;

namespace Klondike
{
    public class HappyMgr
    {
        public static HappyMgr Inst
        {
            get { return _inst; }
        }

        bool _isTerminate;
        public bool isTerminate
        {
            get { return _isTerminate; }
        }
        HappyUI happyUI;

        public void OnInit(HappyUI ui)
        {
            _inst = this;

            _isTerminate = false;
            happyUI = ui;
            happyUI.Hide();
        }

        public void OnRelease()
        {
            _inst = null;
        }

        public void OnReset()
        {
            _isTerminate = false;
            happyUI.Hide();
        }

        public void Enable()
        {
            happyUI.Show();
            _isTerminate = false;
        }

        public void Disable()
        {
            // Hiding leaves isTerminate unchanged, so an earlier termination still reads true.
            happyUI.Hide();
        }

        public void OnPlayerTerminate()
        {
            _isTerminate = true;
        }

        static HappyMgr _inst = null;
    }
}
