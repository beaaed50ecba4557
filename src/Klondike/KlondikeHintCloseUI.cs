/*
 * Shows and hides a hint effect placed on the close zone and sized to the current card width.
 * OnInit hides the sprite, sizes it and moves it to the close zone's position, so the zone manager
 * and layout instances must already exist; OnLeftHandChange moves it again when that position
 * changes. StartFx rewinds and enables the scale and alpha tweens before showing the sprite.
 */
using UnityEngine;

namespace Klondike
{
    using UnityEngine;

    public class KlondikeHintCloseUI : MonoBehaviour 
    {
        public UISprite hintCloseFx;
        public TweenScale tweenScale;
        public TweenAlpha tweenAlpha;

        public void OnInit()
        {
            hintCloseFx.gameObject.SetActive(false);
            AdjustSize();
            this.transform.localPosition = KlondikeZoneMgr.Inst.closeZone.GetPosition();
        }

        public void OnLeftHandChange()
        {
            this.transform.localPosition = KlondikeZoneMgr.Inst.closeZone.GetPosition();
        }

        public void OnRelease()
        {
        }

        private void AdjustSize()
        {
            // Scales a base size of 125 by 168 by the ratio of the layout card width to the base
            // card width; a ratio of 0.8 gives 100 by 134, since the int cast drops the fraction
            // of 134.4.
            float f = KlondikeLayout.Inst.pockerWidth / PockerSizeCfg.cBasePockerWidth;
            hintCloseFx.width = (int)(125*f);
            hintCloseFx.height = (int)(168*f);
        }

        public void StartFx()
        {
            ResetFx();
            hintCloseFx.gameObject.SetActive(true);
        }

        public void StopFx()
        {
            hintCloseFx.gameObject.SetActive(false);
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
