/*
 * Holds a needUpdate flag that is true after init or reset and is switched by EnableUpdate and
 * DisableUpdate. Appearance refreshes are passed on to the zone manager and then the game UI.
 */
using UnityEngine;

namespace Klondike
{
    public class KlondikeAppearMgr
    {
        public static KlondikeAppearMgr Inst
        {
            get { return _inst; }
        }

        bool _needUpdate;
        public bool needUpdate
        {
            get { return _needUpdate; }
        }

        public void OnInit()
        {
            _needUpdate = true;
            _inst = this;
        }

        public void OnRelease()
        {
            _inst = null;
        }

        public void OnReset()
        {
            _needUpdate = true;
        }

        public void EnableUpdate()
        {
            _needUpdate = true;
        }

        public void DisableUpdate()
        {
            _needUpdate = false;
        }

        public void FlushAppearUpdate()
        {
            // The needUpdate flag is not checked here, and zones refresh before the game UI.
            KlondikeZoneMgr.Inst.AppearUpdate();
            KlondikeGameUI.Inst.FlushAppearUpdate();
        }

        static KlondikeAppearMgr _inst = null;
    }


}
