/*
 * Idle state with no behaviour: entering, leaving and updating all do nothing.
 */
using UnityEngine;

namespace Klondike
{
    public class StateIdle : StateBase
    {
        public StateIdle():base(GameState.Idle)
        {
            
        }

        public override void OnEnter()
        {

        }

        public override void OnExit()
        {

        }

        public override void OnUpdate(float dt)
        {

        }
    }
}
