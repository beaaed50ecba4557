/*
 * Base types for open-zone animations. A behavior owns a list of animation slots, advances each
 * one by the frame time in list order and can terminate them all together. OpenBehavior adds the
 * open zone whose positions subclasses use as targets.
 */
using UnityEngine;
using System.Collections.Generic;

// support for open zone
namespace Klondike
{
    public class BehaviorBase
    {
        // data
        protected List<AppearSlot> slotList = new List<AppearSlot>();

        public virtual void OnInit()
        {
        }
        /// <summary>
        /// Only empties the list; subclasses release their own slots before calling this.
        /// </summary>
        public virtual void OnRelease()
        {
            slotList.Clear();
        }

        public virtual void Terminate()
        {
            for (int i = 0; i < slotList.Count; i++)
            {
                slotList[i].Terminate();
            }
        }

        public void OnUpdate(float dt)
        {
            for (int i = 0, iCnt = slotList.Count; i < iCnt; i++)
            {
                slotList[i].OnUpdate(dt);
            }
        }
    }

    public class OpenBehavior : BehaviorBase
    {
        protected ZoneOpen zone;

        protected OpenBehavior(ZoneOpen z)
        {
            zone = z;
        }
    }
}
