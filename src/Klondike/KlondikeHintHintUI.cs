/*
 * Plays one hint effect sprite on demand. OnInit hides it; StartFx rewinds the scale and alpha
 * tweens, enables them and shows the sprite, so every start replays from the beginning; StopFx
 * just hides the sprite.
 */
using UnityEngine;

namespace Klondike
{
    using UnityEngine;

    public class KlondikeHintHintUI : MonoBehaviour 
    {
        public UISprite hintHintFx;
        public TweenScale tweenScale;
        public TweenAlpha tweenAlpha;

        public void OnInit()
        {
            hintHintFx.gameObject.SetActive(false);
        }

        public void OnRelease()
        {
        }

        public void StartFx()
        {
            ResetFx();
            hintHintFx.gameObject.SetActive(true);
        }

        public void StopFx()
        {
            hintHintFx.gameObject.SetActive(false);
        }

        private void ResetFx()
        {
            this.transform.localScale = Vector3.one;
            tweenScale.ResetToBeginning();
            tweenAlpha.ResetToBeginning();

            tweenScale.enabled = true;
            tweenAlpha.enabled = true;
        }
    }
}
