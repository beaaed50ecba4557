/*
 * Handles the hint button: it does nothing while input is locked or any card is selected;
 * otherwise it asks the hint manager for tips and then marks the hint as used in beginner data.
 */
namespace Klondike
{
    public class PlayerOperHint
    {
        public PlayerOperHint()
        {
        }

        public void OnInit()
        {
        }

        public void OnRelease()
        {
        }

        public void DoOnClick()
        {
            if(PlayerInputMgr.Inst.isLock)
            {
                return;
            }

            if(SelectorContainer.Inst.selectPockerList.Count > 0)
            {
                return;
            }

            KlondikeHintMgr.Inst.HintTips();

            AppBeginnerData.Inst.SetUsedHint();
        }    
    }
}
