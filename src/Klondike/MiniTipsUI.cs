/*
 * Shows a short text strip that fades in with two alpha tweens and hides itself after 3.5 seconds;
 * unlike the dialog boxes, it does not pause the game.
 */
using UnityEngine;

/// <summary>
/// 封装  小提示条  功能的UI
/// </summary>
/// 
namespace Klondike
{
    public class MiniTipsUI : MonoBehaviour
    {
        public UILabel tipsLabel;
        public TweenAlpha tweenAlpha;
        public TweenAlpha tweenAlpha2;

        // inst
        private static MiniTipsUI _inst = null;
        public static MiniTipsUI Inst { get { return _inst; } }
        
        // life
        public void OnInit()
        {
            _inst = this;
            CloseUI();
        }
        public void OnRelease()
        {
            _inst = null;
        }

        void OnDestroy()
        {
            OnRelease();
        }

        // private
        void CloseUI()
        {
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// Runs only while the object is active, so the countdown stops once CloseUI deactivates
        /// it.
        /// </summary>
        void Update()
        {
            time -= Time.deltaTime;

            if (time < 0)
            {
                CloseUI();
            }
        }

        const float cSustainTime = 3.5f;
        float time;
        private void ResetFx()
        {
            tweenAlpha.ResetToBeginning();
            tweenAlpha.enabled = true;

            tweenAlpha2.ResetToBeginning();
            tweenAlpha2.enabled = true;
        }

        // public 
        public void ShowTips(string text)
        {
            // Calling again while the strip is visible replaces the text, restarts the 3.5 s timer
            // and restarts both fades from the beginning.
            tipsLabel.text = text;
            time = cSustainTime;
                
            ResetFx();

            this.gameObject.SetActive(true);
        }
    }
}
