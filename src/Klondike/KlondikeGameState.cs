/*
 * Holds one state object per StateBase.GameState value and switches between them, calling OnExit
 * on the old state and then OnEnter on the new one. OnUpdate passes the frame time to whichever
 * state is current. OnInit must run before GoTo or Inst are used, because it builds the state
 * table and publishes the static instance.
 */
using UnityEngine;

namespace Klondike
{
    public class KlondikeGameState
    {
        /// <summary>
        /// Reports Idle while no state has been entered yet, so callers get a state value even
        /// before OnInit.
        /// </summary>
        public StateBase.GameState state {
            get {
                if (currentState == null) {
                    return StateBase.GameState.Idle;
                }
                return currentState.state;
            }
        }

        public void GoTo(StateBase.GameState st)
        {
            // Asking for the state that is already current is logged and ignored, so OnExit and
            // OnEnter do not run twice for the same state.
            if (null != currentState && currentState.state == st) {
                Debug.LogError("State no need switch " + st.ToString());
                return;
            }

            if (null != currentState) {
                currentState.OnExit();
            }
            // The enum value is used as the array index, so only values below StateCount exist in
            // the table built by StateActionInit.
            currentState = stateActions[(int)st];
            currentState.OnEnter();
        }

        public void OnInit()
        {
            // Clearing the current state first lets GoTo(Idle) enter Idle without calling OnExit
            // on a state left from an earlier run.
            currentState = null;
            StateActionInit();
            this.GoTo(StateBase.GameState.Idle);
            _inst = this;
        }

        public void OnRelease()
        {
            _inst = null;
        }

        public void OnReset()
        {
            this.GoTo(StateBase.GameState.Idle);
        }

        public void OnUpdate(float dt)
        {
            if (null != this.currentState) {
                this.currentState.OnUpdate(dt);
            }
        }

        public static KlondikeGameState Inst {
            get {
                return _inst;
            }
        }

        public KlondikeGameState()
        { }

        private void StateActionInit()
        {
            int st = (int)StateBase.GameState.StateCount;
            this.stateActions = new StateBase[st];
            for (int i = 0; i < st; ++i) {
                this.stateActions[i] = StateBase.Create((StateBase.GameState)i);
            }
        }


        private StateBase[] stateActions;
        private StateBase currentState;

        private static KlondikeGameState _inst = null;

    }
}
