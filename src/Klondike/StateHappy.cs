/*
 * Celebration state. On enter it enables the happy manager, starts its action sequence and plays a
 * sustained sound. Each frame advances the action, and on exit it disables the manager, ends the
 * action and stops the sound.
 */
using UnityEngine;


namespace Klondike
{
    public class StateHappy : StateBase
    {
        /// <summary>
        /// Created together with the state and reused every time this instance is entered.
        /// </summary>
        HappyActionMgr action = new HappyActionMgr();

        public StateHappy():base(GameState.Happy)
        {
            
        }

        public override void OnEnter()
        {
            HappyMgr.Inst.Enable();

            action.OnEnter();
            action.DoAction();

            KlondikeAudioMgr.Inst.sustainPlayer.PlayClip(KlondikeAudioMgr.Inst.audioUI.containerUI.sys_happy1);
        }

        public override void OnExit()
        {
            HappyMgr.Inst.Disable();
            action.OnExit();

            KlondikeAudioMgr.Inst.sustainPlayer.StopClip();

        }

        public override void OnUpdate(float dt)
        {
            action.OnUpdate(dt);

        }
    }

}
