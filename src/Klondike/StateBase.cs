/*
 * Base class of the game's state machine. Each state reacts to enter, exit and a per-frame update
 * with the frame time, and holds the GameState value it was built for. Create is the factory that
 * maps a GameState to a new instance of its state class.
 */
using UnityEngine;

//游戲的狀態機


namespace Klondike
{
    public abstract class StateBase
    {
        public enum GameState
        {
            Idle=0,
            Starting,
            Licensing,
            Playing,
            Happy,
            Result,
            /// <summary>
            /// Create does not map this value. Its numeric value equals the number of states listed
            /// before it.
            /// </summary>
            StateCount
        }

        GameState _state;

        public abstract void OnEnter();
        public abstract void OnExit();
        public abstract void OnUpdate(float dt);

        public StateBase(GameState st)
        {
            // Set once at construction; the state property exposes it read-only.
            _state = st;
        }
        public GameState state
        {
            get { return _state; }
        }


        public static StateBase Create(GameState st)
        {
            StateBase ret = null;
            if (st == GameState.Idle)
            {
                ret = new StateIdle();
            }
            else if (st == GameState.Starting)
            {
                ret = new StateStarting();
            }
            else if (st == GameState.Licensing)
            {
                ret = new StateLicensing();
            }
            else if (st == GameState.Playing)
            {
                ret = new StatePlaying();
            }
            else if (st == GameState.Happy)
            {
                ret = new StateHappy();
            }
            else if (st == GameState.Result)
            {
                ret = new StateResult();
            }

            // Returns null for StateCount or any value not listed above. Each call builds a new
            // instance, so state objects are not shared.
            return ret;
        }
    }

}
