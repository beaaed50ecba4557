/*
 * Tells a click from a drag on the score board. OnPressDown records the start point and clears the
 * drag flag. OnPressMove sets the flag once the pointer strays more than a fifth of a card width
 * from that point. IsClick then reports whether the press stayed within range. OnEnable must run
 * first so the threshold comes from the current layout.
 */
using UnityEngine;

namespace Klondike
{
    public class InputScoreBoard
    {
        float clickThreshold;
        bool isPressDown;
        Vector3 pressDownPosition;

        bool isMoveOutOfClickRange;

        public InputScoreBoard()
        {

        }

        public Vector3 GetPressDownPos()
        {
            return pressDownPosition;
        }

        void VarConfigInit()
        {
            // E.g. a card width of 100 gives a threshold of 20 units.
            clickThreshold = KlondikeLayout.Inst.pockerWidth / 5f;
        }
        void CacheVarReset()
        {
            isMoveOutOfClickRange = false;
        }

        public void OnEnable()
        {
            VarConfigInit();
        }

        public void OnDisable()
        {

        }


        public void OnPressDown(Vector3 pos)
        {
            isPressDown = true;
            pressDownPosition = pos;
            CacheVarReset();
        }

        public void OnPressMove(Vector3 pos)
        {
            // Once set, the flag stays set until the next press, so moving back near the start
            // does not make it a click again.
            if (isMoveOutOfClickRange)
            {
                return;
            }
            float dist = Vector3.Distance(pos, pressDownPosition);
            if (dist > clickThreshold)
            {
                isMoveOutOfClickRange = true;
            }
        }

        public void OnPressUp(Vector3 pos)
        {
            isPressDown = false;
        }

        public bool IsClick()
        {
            if(isMoveOutOfClickRange)
            {
                return false;
            }
            return true;
        }

    }
}
