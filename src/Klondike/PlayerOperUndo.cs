/*
 * Handles the undo button, undoing the last command only when nothing on the table blocks it.
 */
namespace Klondike
{
    public class PlayerOperUndo
    {   
        public PlayerOperUndo()
        {
        }

        public void OnInit()
        {
        }

        public void OnRelease()
        {
        }

        public void ExecuteOnClick()
        {
            // Each guard returns silently: input lock, a selection, a missing or moving card
            // mover, a missing zone manager, the open zone still animating, or no command left.
            // The null checks come before the member reads that depend on them.
            if(PlayerInputMgr.Inst.isLock)
            {
                return;
            }

            if(SelectorContainer.Inst.selectPockerList.Count > 0)
            {
                return;
            }

            if(FunctionMovingPocker.Inst == null)
            {
                return;
            }

            if(FunctionMovingPocker.Inst.isMoving)
            {
                return;
            }

            if(KlondikeZoneMgr.Inst == null)
            {
                return;
            }

            if(KlondikeZoneMgr.Inst.openZone.openAppearBeh.IsMoving())
            {
                return;
            }

            if(CmdMgr.Inst.container.IsEmpty())
            {
                return;
            }

            ExecuteNow();
        }

        public void ExecuteNow()
        {
            // Called directly, it skips every guard in ExecuteOnClick.
            CmdMgr.Inst.Undo();
        }
    }
}
