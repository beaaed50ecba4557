/*
 * Reports whether the left mouse button went down this frame; the enable and disable hooks do
 * nothing.
 */
using UnityEngine;

namespace Klondike
{
    public class LicensingInputMgr
    {
        public LicensingInputMgr()
        {

        }

        public void OnEnable()
        {

        }

        public void OnDisable()
        {

        }


        public bool CheckInput()
        {
            if (Input.GetMouseButtonDown(0))
            {
                return true;
            }

            return false;
        }
    }
}
