/*
 * Shows and hides one hint effect sprite. StartFx rewinds the scale and alpha tweens to their
 * beginning, enables them and then shows the sprite, so every start replays from the first frame;
 * StopFx only hides the sprite. OnInit hides it.
 */
using UnityEngine;

namespace Klondike
{
    using UnityEngine;

    public class KlondikeHintCallUI : MonoBehaviour 
    {
        public UISprite hintCallFx;
        public TweenScale tweenScale;
        public TweenAlpha tweenAlpha;

        public void OnInit()
        {
            hintCallFx.gameObject.SetActive(false);
        }

        public void OnRelease()
        {
        }

        public void StartFx()
        {
            ResetFx();
            hintCallFx.gameObject.SetActive(true);
        }

        public void StopFx()
        {
            hintCallFx.gameObject.SetActive(false);
        }

        private void ResetFx()
        {
            // The scale is reset on this component's own transform, then both tweens rewind and
            // are switched on.
            this.transform.localScale = Vector3.one;
            tweenScale.ResetToBeginning();
            tweenAlpha.ResetToBeginning();

            tweenScale.enabled = true;
            tweenAlpha.enabled = true;
        }
    }
}
