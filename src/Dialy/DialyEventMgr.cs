/*
 * Passes a change of selected day on to the play button of DialyUI, so DialyUI.Inst must be set
 * before any selection.
 */
using UnityEngine;

namespace Dialy {
    public class DialyEventMgr {
        private static DialyEventMgr _inst = null;

        public static DialyEventMgr Inst {
            get { return _inst; }
        }

        public void OnInit() {
            _inst = this;
        }

        public void OnRelease() {
            _inst = null;
        }

        public void OnSelectDayChanged() {
            DialyUI.Inst.btnPlayUI.OnSelectDayChanged();
        }
    }
}
