/*
 * Decides whether the next call of a user zone costs nothing, from beginner data and the number of
 * active user zones.
 */
namespace Klondike
{
    public class PlayerOperCallChecker
    {
        public PlayerOperCallChecker()
        {
        }

        public void OnInit()
        {
        }

        public void OnRelease()
        {
        }


        /// <summary>
        /// Free when no call has been used yet or fewer than 2 wins came with a used call. With 2
        /// to 4 such wins it needs fewer than 4 active user zones, with 5 to 7 fewer than 2, with 8
        /// to 11 none, and from 12 on it is never free. E.g. 6 wins with 1 active zone is free,
        /// with 2 zones it is not.
        /// </summary>
        public bool IsCallFree()
        {
            uint count = ZoneUserMgr.Inst.GetActiveUserZoneCount();

            if(AppBeginnerData.Inst.isUsedCall == 0)
            {
                return true;
            }

            uint winOnUseCallCnt = AppBeginnerData.Inst.winOnUseCall;

            //if count forbidden wining ,
            if(winOnUseCallCnt < 2)
            {
                return true;
            }

            //do can free call, e.g... we need 10-15 call to make 12 trank
            if(winOnUseCallCnt < 5)
            {
                if(count < 4)
                {
                    return true;
                }
            }
            else if(winOnUseCallCnt < 8)
            {
                if(count < 2)
                {
                    return true;
                }
            }
            else if(winOnUseCallCnt < 12 )
            {
                if(count < 1)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
