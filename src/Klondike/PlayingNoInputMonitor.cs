/*
 * Idle timer that asks the hint manager for a hint after a stretch without input. Each hint makes
 * the next wait 20 seconds longer, until Clean resets it.
 */
using UnityEngine;

namespace Klondike
{
    public class PlayingNoInputMonitor
    {
        float time;
        float extraTime;
        float baseTime;

        public PlayingNoInputMonitor()
        {

        }

        public void OnEnable()
        {
            Clean();
        }

        public void OnDisable()
        {

        }

        public void Clean()
        {
            time = 0;
            extraTime = 0;
            // A player who has used a hint gets the first hint after 50 s idle, then 70 s, then 90
            // s. A player who has not starts at 24 s, then 44 s.
            baseTime = 50f;

            if(AppBeginnerData.Inst.isUsedHint == 0)
            {
                baseTime = 24f;
            }
        }

        public void OnNoInput(float dt)
        {
            time += dt;

            if(time > baseTime + extraTime)
            {
                // The timer restarts from zero instead of keeping the overshoot.
                time = 0;
                OnTimeOut();
            }
        }

        void OnTimeOut()
        {
            KlondikeHintMgr.Inst.OnLongTimeNoInput();
            extraTime += 20;
        }
    }
}
