/*
 * Pauses and resumes the game clock by setting the isPause flag of KlondikeTimeMgr, whose Inst
 * must exist when Pause or Resume is called.
 */
using UnityEngine;

namespace Klondike
{
    public class KlondikePauseMgr
    {
        public static KlondikePauseMgr Inst
        {
            get { return _inst; }
        }

        public void OnInit()
        {
            _inst = this;
        }

        public void OnRelease()
        {
            _inst = null;
        }

        public void OnReset()
        {

        }

        public void Pause()
        {
            KlondikeTimeMgr.Inst.isPause = true;
        }

        public void Resume()
        {
            KlondikeTimeMgr.Inst.isPause = false;
        }

        static KlondikePauseMgr _inst = null;
    }
}
