/*
 * Win state: on enter it asks the mode UI events for the current mode's winner panel, shows it and
 * plays the win sound. Leaving and updating do nothing.
 */
using UnityEngine;

namespace Klondike
{
    public class StateResult : StateBase
    {
        public StateResult():base(GameState.Result)
        {
            
        }

        public override void OnEnter()
        {
            ModeWinnerInterface winnerUi = GameModeUIEvents.Inst.GetWinnerUI();
            winnerUi.ShowUI();

            KlondikeAudioMgr.Inst.SysPlayGameWin();
        }

        public override void OnExit()
        {
            
        }

        public override void OnUpdate(float dt)
        {

        }
    }

}
