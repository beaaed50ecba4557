/*
 * MonoBehaviours that size and place the on-screen markers for zones through UISprite. Collect and
 * user markers own a ZoneUIUserFx highlight that rewinds its scale and alpha tweens when triggered
 * and hides itself after tweenTime seconds, counted down in Update. User markers also pick their
 * sprite by the suit their zone accepts.
 */
using UnityEngine;

namespace Klondike
{
    //zone外观类，1->设置大小 2->设置位置     
    public class ZoneUIClose : MonoBehaviour
    {

        public void SetSize(float width, float height)
        {
            // Sizes are truncated to whole units, so 99.7 becomes 99; without a UISprite the size
            // stays unchanged.
            UISprite sprite = gameObject.GetComponent<UISprite>();
            if (sprite == null)
            {
                return;
            }
            sprite.width = (int)width;
            sprite.height = (int)height;
        }

        public void SetPosition(Vector3 pos)
        {
            gameObject.transform.localPosition = pos;
        }

    }

    //集牌区界面，有ZoneUIUserFx的
    public class ZoneUICollect : MonoBehaviour
    {
        public ZoneUIUserFx fx;

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        public void DoShowFx()
        {
            fx.DoShowFx();
        }

        public void SetSize(float width, float height)
        {
            // The fx is sized before the sprite check, so it is resized even when this object has
            // no UISprite.
            fx.SetSize(width,height);

            UISprite sprite = gameObject.GetComponent<UISprite>();
            if (sprite == null)
            {
                return;
            }
            sprite.width = (int)width;
            sprite.height = (int)height;
        }

        public void SetPosition(Vector3 pos)
        {
            gameObject.transform.localPosition = pos;
        }
    }

    //------ for remind c_zone if some user_zone can put pocker---
    public class ZoneUIUser : MonoBehaviour
    {
        public ZoneUIUserFx fx;

        [HideInInspector]
        public ZoneUser userZone;

        public void SetSize(float width, float height)
        {
            fx.SetSize(width, height);

            UISprite sprite = gameObject.GetComponent<UISprite>();
            if (sprite == null)
            {
                return;
            }
            sprite.width = (int)width;
            sprite.height = (int)height;
        }

        public void SetPosition(Vector3 pos)
        {
            gameObject.transform.localPosition = pos;
        }

        public void OnCalling()
        {
            // Refreshes visibility and suit sprite before playing the highlight.
            OnAppearUpdate();
            fx.DoShowFx();
        }

        public void OnAppearUpdate()
        {
            // Visibility follows userZone.isActive, so userZone must be assigned before this runs.
            gameObject.SetActive(userZone.isActive);
            OnSuitUIInit();
        }

        public void OnSuitUIInit()
        {
            // A suit matching none of the four branches leaves the sprite name empty.
            string spriteName = string.Empty;
            // Each suit has its own sprite.
            if (userZone.acceptSuit == PockerCardLogic.Suit.Spades)
            {
                spriteName = "uzb";
            }
            else if (userZone.acceptSuit == PockerCardLogic.Suit.Hearts)
            {
                spriteName = "uzh";
            }
            else if (userZone.acceptSuit == PockerCardLogic.Suit.Plum)
            {
                spriteName = "uzp";
            }
            else if (userZone.acceptSuit == PockerCardLogic.Suit.Square)
            {
                spriteName = "uzs";
            }

            UISprite sprite = gameObject.GetComponent<UISprite>();
            if (sprite == null)
            {
                return;
            }
            sprite.spriteName = spriteName;
        }
    }

    #region  for ZoneUIUserFx class

    public class ZoneUIUserFx : MonoBehaviour
    {
        public UISprite sprite;
        public TweenScale tweenScale;
        public TweenAlpha tweenAlpha;
        public float tweenTime;

        private float time;

        private bool isRunning;

        public void SetSize(float width, float height)
        {
            sprite.width = (int)width;
            sprite.height = (int)height;
        }

        private void ResetFx()
        {
            // Resets alpha and scale to 1 and rewinds both tweens, so every trigger plays from the
            // start even if a previous one is still running.
            Color color = sprite.color;
            color.a = 1f;
            sprite.color = color;

            transform.localScale = Vector3.one;
            tweenScale.ResetToBeginning();
            tweenAlpha.ResetToBeginning();
            tweenScale.enabled = true;
            tweenAlpha.enabled = true;
        }

        public void DoShowFx()
        {
            ResetFx();
            gameObject.SetActive(true);
            isRunning = true;
            // The lifetime restarts from tweenTime on each call; Update hides the object once it
            // drops below zero.
            time = tweenTime;
        }

        private void StopFx()
        {
            isRunning = false;
            gameObject.SetActive(false);
        }

        void Update()
        {
            if (!isRunning)
            {
                return;
            }
            time -= Time.deltaTime;
            if (time < 0)
            {
                StopFx();
            }
        }
    }

    #endregion
}
