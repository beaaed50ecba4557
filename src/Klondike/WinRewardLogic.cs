/*
 * Rolls the reward for a won game by mode. BuildReward clears both fields and fills them for
 * Classics, Leisure or Kids; any other mode leaves both at zero. Leisure and Kids share one
 * call-chance table based on active user zones and differ only in the money range.
 */
using UnityEngine;

namespace Klondike
{
    public class WinRewardLogic
    {
        /// <summary>
        /// Classics gives 0, Leisure 2 to 9 and Kids 1 to 2.
        /// </summary>
        public uint rewardMoney = 0;

        public uint rewardCall = 0;

        public WinRewardLogic()
        {

        }

        void OnReset()
        {
            rewardMoney = 0;
            rewardCall = 0;
        }

        public void BuildReward()
        {
            OnReset();

            if (GameModeMgr.Inst.currentMode == GameMode.Mode.Classics)
            {
                BuildClassics();
            }
            else if (GameModeMgr.Inst.currentMode == GameMode.Mode.Leisure)
            {
                BuildLeisure();
            }
            else if (GameModeMgr.Inst.currentMode == GameMode.Mode.Kids)
            {
                BuildKids();
            }
        }

        /// <summary>
        /// Classics grants nothing, so the reward panel hides both items.
        /// </summary>
        void BuildClassics()
        {
            rewardMoney = 0;
            rewardCall = 0;
        }

        void BuildLeisure()
        {
            // Integer Random.Range excludes the upper bound, so this yields 2 to 9.
            rewardMoney = (uint)UnityEngine.Random.Range(2, 10);

            rewardCall = 0;

            // Chance of one call: 0 zones 5%, 1 to 2 zones 10%, 3 to 4 zones 30%, 5 to 6 zones
            // 40%, exactly ZoneUserMgr.cMaxUserZone zones 80%; other counts get none. Example: 4
            // zones and a roll of 0.25 grant one call.
            uint userCount = ZoneUserMgr.Inst.GetActiveUserZoneCount();

            float random = UnityEngine.Random.Range(0.0f, 1.0f);

            if(userCount == 0)
            {
                if(random < 0.05)
                {
                    rewardCall = 1;
                }
            }else if(userCount <= 2)
            {
                if(random < 0.1f)
                {
                    rewardCall = 1;
                }
            }else if(userCount <= 4)
            {
                if(random < 0.3f)
                {
                    rewardCall = 1;
                }
            }else if(userCount <= 6)
            {
                if(random < 0.4f)
                {
                    rewardCall = 1;
                }
            }else if(userCount == ZoneUserMgr.cMaxUserZone)
            {
                if(random < 0.8f)
                {
                    rewardCall = 1;
                }
            }
        }

        void BuildKids()
        {
            // Gives 1 or 2.
            rewardMoney = (uint)UnityEngine.Random.Range(1, 3);

            rewardCall = 0;

            // Uses the same call table as Leisure.
            uint userCount = ZoneUserMgr.Inst.GetActiveUserZoneCount();

            float random = UnityEngine.Random.Range(0.0f, 1.0f);

            if (userCount == 0)
            {
                if (random < 0.05)
                {
                    rewardCall = 1;
                }
            }
            else if (userCount <= 2)
            {
                if (random < 0.1f)
                {
                    rewardCall = 1;
                }
            }
            else if (userCount <= 4)
            {
                if (random < 0.3f)
                {
                    rewardCall = 1;
                }
            }
            else if (userCount <= 6)
            {
                if (random < 0.4f)
                {
                    rewardCall = 1;
                }
            }
            else if (userCount == ZoneUserMgr.cMaxUserZone)
            {
                if (random < 0.8f)
                {
                    rewardCall = 1;
                }
            }
        }
    }
}
